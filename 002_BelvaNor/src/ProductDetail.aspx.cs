/*
 * Loads one product by the productId request value and fills the detail labels, the image, an
 * add-to-cart link and a vendor link.
 */
namespace BelvaNor
{
	using System;	

	public partial class ProductDetail : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label ProductName;
		protected System.Web.UI.WebControls.Image ProductImage;
		protected System.Web.UI.WebControls.Label ProductPrice;
		protected System.Web.UI.WebControls.Label ProductDesc;
		protected System.Web.UI.WebControls.HyperLink cart;
		protected System.Web.UI.WebControls.HyperLink VendorName;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label ProductSpec;

		private void Page_Load(object sender, System.EventArgs e)
		{
			ProductManager productManager = new ProductManager();			
			// For an unknown id, getProduct returns an empty Product, so the labels stay blank and
			// the cart link ends with productId=0.
			Product product = productManager.getProduct(Request["productId"]);
			ProductName.Text = product.ProductName;
			// Image file names are stored relative to the imgs folder.
			ProductImage.ImageUrl = "imgs/" + product.ProductImage;
			
			cart.NavigateUrl = "AddCart.aspx?productId=" + product.ProductId;			
			ProductPrice.Text = product.ProductPrice.ToString();

			VendorName.Text = product.VendorName;
			VendorName.NavigateUrl = "http://" + product.VendorSite;			
			
			ProductDesc.Text = product.ProductDesc;
			ProductSpec.Text = product.ProductSpec;			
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
