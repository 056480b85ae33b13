/*
 * Lists the products in the category named by the categoryId request value, binding the DataList
 * directly to the data reader from ProductManager.getProductInfo.
 */
namespace BelvaNor
{
	using System;

	using System.Data.SqlClient;
	using System.Web.UI.WebControls;
	
	/// <summary>
	///		ProductInfo에 대한 요약 설명입니다.
	/// </summary>
	public partial class ProductInfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataList productInfoList;

		private void Page_Load(object sender, System.EventArgs e)
		{
			ProductManager productManager = new ProductManager();
			// A missing categoryId reaches the query as an empty string.
			productInfoList.DataSource = productManager.getProductInfo(Request["categoryId"]);	
			productInfoList.DataBind();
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
