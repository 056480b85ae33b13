namespace GuestBook
{
	public partial class WebForm1
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtMail;
		protected System.Web.UI.WebControls.TextBox txtHomepage;
		protected System.Web.UI.WebControls.TextBox txtContent;
		protected System.Web.UI.WebControls.Button saveIt;
	}
}
