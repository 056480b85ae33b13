namespace BelvaNor
{
    using System;
    using System.Web.UI;

	/// <summary>
	///		'../../_control/C_TodayProduct.ascx'에 대한 설명입니다.
	/// </summary>
	public abstract partial class C_TodayProduct : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Repeater todayProduct;

		private void Page_Load(object sender, System.EventArgs e)
        {
			ProductManager productManager = new ProductManager();
			// Lists products whose ProductDate falls within the last two days.
			todayProduct.DataSource = productManager.getTodayProduct();
			todayProduct.DataBind();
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
