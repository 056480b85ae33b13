// Stand-in for System.Web.UI.MobileControls.MobilePage and Form, which Mono does not have: only the
// members that PelneLia uses, rendering plain HTML on System.Web.
namespace System.Web.UI.MobileControls
{
	/// <summary>A page that shows only its active form: the first form until the code sets another.</summary>
	public class MobilePage : Page
	{
		public Form ActiveForm
		{
			get
			{
				string id = (string)ViewState["ActiveForm"];
				foreach (Form form in Forms(this))
					if (id == null || form.ID == id)
						return form;
				return null;
			}
			set { ViewState["ActiveForm"] = value.ID; }
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Form active = ActiveForm;
			foreach (Form form in Forms(this))
				form.Visible = form == active;
		}

		static Collections.Generic.IEnumerable<Form> Forms(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is Form)
					yield return (Form)control;
				else
					foreach (Form form in Forms(control))
						yield return form;
			}
		}
	}

	/// <summary>One screen of a mobile page, rendered as the page's HTML form.</summary>
	public class Form : HtmlControls.HtmlForm
	{
	}
}
