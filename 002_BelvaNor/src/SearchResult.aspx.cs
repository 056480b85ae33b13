/*
 * Runs the search named by the searchCondition and txtSearch request values and binds the first
 * result table to the grid.
 */
namespace BelvaNor
{
	using System;


	using System.Data;
	
	public partial class SearchResult : System.Web.UI.Page
	{		
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid searchResultList;

		private void Page_Load(object sender, System.EventArgs e)
		{			
			SearchManager searchManager = new SearchManager();

			DataSet ds = searchManager.Search(Request["searchCondition"], Request["txtSearch"]);		
			// A null DataSet means an unknown condition, and the grid is then left unbound.
			if(ds != null)
			{
				searchResultList.DataSource = ds.Tables[0].DefaultView;

				searchResultList.DataBind();								
			}
		}
		/// <summary>
		/// For product id 7 this returns ProductDetail.aspx?productId=7.
		/// </summary>
		public string getTargetUrl(object productId)
		{
			return "ProductDetail.aspx?productId=" + productId;
		}

		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: 이 호출은 ASP.NET Web Form 디자이너에 필요합니다.
			//
			InitializeComponent();
		}		
	}
}
