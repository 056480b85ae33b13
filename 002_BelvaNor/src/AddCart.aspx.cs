/*
 * Puts one unit of the product named by the productId request value into the session cart,
 * creating and storing an empty cart first if none exists, then always redirects to ShowCart.aspx.
 */
namespace BelvaNor
{
	using System;
	using System.Web.UI;
	
    /// <summary>
	///		'/AddCart.aspx'에 대한 요약 설명입니다.
	/// </summary>
	public partial class AddCart : System.Web.UI.Page
	{
		/// <summary>
		/// ShowCart and OrderProduct use this same session key to read the cart.
		/// </summary>
		private const string KEY_CART = "ShoppingCart";

		private void Page_Load(object sender, System.EventArgs e)
		{					
			Cart cart = (Cart) Session[KEY_CART];
            if(cart==null)
			{
				CartManager cartManager = new CartManager();
				cart = cartManager.getShoppingCart();
				Session.Add(KEY_CART, cart);
			}
				
			if(Request["productId"]!=null)
			{
				ProductManager productManager = new ProductManager();
				Product product = productManager.getProduct(Request["productId"]);
				cart.addCartItem(Request["productId"], product.ProductName, 1, product.ProductPrice);
			}

			Response.Redirect("ShowCart.aspx");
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
