// Stand-in for System.Web.UI.MobileControls.Label and TextView, which Mono does not have: only the
// members that PelneLia uses, rendering plain HTML on System.Web.
namespace System.Web.UI.MobileControls
{
	/// <summary>A line of text.</summary>
	public class Label : Control
	{
		public string Text
		{
			get { return (string)ViewState["Text"] ?? ""; }
			set { ViewState["Text"] = value; }
		}

		protected virtual string Html
		{
			get { return HttpUtility.HtmlEncode(Text); }
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<div id=\"" + ClientID + "\">" + Html + "</div>");
		}
	}

	/// <summary>A block of text that keeps its line breaks.</summary>
	public class TextView : Label
	{
		protected override string Html
		{
			get { return base.Html.Replace("\n", "<br />"); }
		}
	}
}
