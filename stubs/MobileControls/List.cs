// Stand-in for System.Web.UI.MobileControls.List and its item and command types, which Mono does not
// have: only the members that PelneLia uses, rendering plain HTML on System.Web.
using System.Collections;

namespace System.Web.UI.MobileControls
{
	public class MobileListItem
	{
		public MobileListItem(string text, string value)
		{
			Text = text;
			Value = value;
		}

		public string Text { get; private set; }
		public string Value { get; private set; }
	}

	public class ListCommandEventArgs : EventArgs
	{
		public ListCommandEventArgs(MobileListItem item)
		{
			ListItem = item;
		}

		public MobileListItem ListItem { get; private set; }
	}

	public delegate void ListCommandEventHandler(object sender, ListCommandEventArgs e);

	/// <summary>A list bound to data; each item is a link that raises ItemCommand.</summary>
	public class List : Control, IPostBackEventHandler
	{
		public object DataSource { get; set; }
		public string DataTextField { get; set; }
		public string DataValueField { get; set; }
		public event ListCommandEventHandler ItemCommand;

		// Each item's text and value, kept across postbacks.
		ArrayList Items
		{
			get
			{
				if (ViewState["Items"] == null)
					ViewState["Items"] = new ArrayList();
				return (ArrayList)ViewState["Items"];
			}
		}

		protected override void OnDataBinding(EventArgs e)
		{
			base.OnDataBinding(e);
			Items.Clear();
			foreach (object item in (IEnumerable)DataSource)
			{
				Items.Add(DataBinder.GetPropertyValue(item, DataTextField, null));
				Items.Add(DataBinder.GetPropertyValue(item, DataValueField, null));
			}
		}

		protected override void Render(HtmlTextWriter writer)
		{
			for (int i = 0; i < Items.Count; i += 2)
				writer.Write("<div><a href=\"" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(this, (i / 2).ToString()))
					+ "\">" + HttpUtility.HtmlEncode((string)Items[i]) + "</a></div>");
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			int i = int.Parse(eventArgument) * 2;
			if (ItemCommand != null)
				ItemCommand(this, new ListCommandEventArgs(new MobileListItem((string)Items[i], (string)Items[i + 1])));
		}
	}
}
