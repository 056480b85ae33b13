/*
 * Each time the control loads, it fills the categoryList DataList by binding it to the open data
 * reader that ProductManager.getCategory returns.
 */
namespace BelvaNor
{
    using System;
    using System.Web.UI;

	/// <summary>
	///		'../../_control/C_Category.ascx'에 대한 설명입니다.
	/// </summary>
	public abstract partial class C_Category : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList categoryList;
		protected System.Web.UI.WebControls.DataList category;

		private void Page_Load(object sender, System.EventArgs e)
        {
			ProductManager productManager = new ProductManager();
			categoryList.DataSource = productManager.getCategory();
			categoryList.DataBind();
        }

		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: 이 호출은 ASP.NET Web Form 디자이너에 필요합니다.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Builds the link for one category: for category id 3 it returns
		/// ProductInfo.aspx?categoryId=3, which ProductInfo reads back.
		/// </summary>
		public string getTargetUrl(object categoryId)
        {
			return "ProductInfo.aspx?categoryId=" + categoryId;
        }
	}
}
