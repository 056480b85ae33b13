namespace BelvaNor
{
	/// <summary>
	/// Plain field holder that mirrors the columns of a cart row; Cart itself stores DataRows.
	/// </summary>
	public class CartItem
	{
		public string ProductId;
        public string ProductName;
        public int Quantity;        
        public int ProductPrice;
        public int ProductPriceTotal;

		public CartItem()
		{		
		}
	}
}
