/*
 * Each instance creates one new empty Cart and returns it from getShoppingCart.
 */
namespace BelvaNor
{
	using System.Web;

	public class CartManager
	{
		private const string KEY_CART = "ShoppingCart";
		private Cart cart;

		public CartManager()
		{
			cart = new Cart();
		}

		public Cart getShoppingCart()
		{
			return cart;
		}		
	}
}
