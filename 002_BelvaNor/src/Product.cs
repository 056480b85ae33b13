/*
 * Plain field holder for one product as ProductManager.getProduct fills it, including vendor and
 * category names from joined tables.
 */
namespace BelvaNor
{
	public class Product
	{
		public int ProductId;
		public string ProductName;		
		public string ProductDesc;
		public string ProductSpec;
		public int ProductPrice;	
		public string CategoryName;
		public string VendorName;
		public string ProductImage;
		public string VendorSite;

		public Product()
		{
		}
	}
}
