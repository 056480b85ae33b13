/*
 * Turns the search form into a redirect to SearchResult.aspx, passing the selected condition value
 * and the typed text in the query string.
 */
namespace BelvaNor
{
	using System;
	using System.Web.UI;
	using System.Text;

	public abstract partial class C_Search : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox txtSearch;		
		protected System.Web.UI.WebControls.Button search;
		protected System.Web.UI.WebControls.DropDownList searchCondition;

		private void Page_Load(object sender, EventArgs e)
        {
        }

		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: 이 호출은 ASP.NET Web Form 디자이너에 필요합니다.
			//
			InitializeComponent();
		}				

        public void search_Click(Object sender, EventArgs e)
        {
            // SearchManager compares the selected item's Value, not its display text, against "1"
            // and "2". The free text is URL-encoded so that spaces and ampersands survive the
            // query string.
            int index = searchCondition.SelectedIndex;
			Response.Redirect(
				new StringBuilder().Append("SearchResult.aspx?searchCondition=")                  
				.Append(Server.HtmlEncode(searchCondition.Items[index].Value))
                .Append("&txtSearch=")
                .Append(Server.UrlEncode(txtSearch.Text)).ToString()
            );
        }		
	}
}
