/*
 * Runs the product catalogue queries through DBManager. The list methods return open SqlDataReader
 * objects that hold their connection until the caller closes them, and closing a reader also
 * closes its connection. getProduct reads into a Product and closes its reader itself.
 * Parameterised queries replace a null argument with an empty string.
 */
namespace BelvaNor
{
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	using System.Web.UI.WebControls;

	public class ProductManager
	{
		public ProductManager()
		{
		}

		/// <summary>
		/// 카테고리 정보를 얻어온다.
		/// </summary>   
		/// <returns>DataReader.</returns>
		public SqlDataReader getCategory()
		{
			StringBuilder query = new StringBuilder();
			query.Append("select CategoryId, CategoryName from Category ");
			DBManager dbManager = new DBManager();			
			return dbManager.ExecuteReader(query.ToString());
		}

		/// <summary>
		/// 밴더 정보를 얻어온다.
		/// </summary>   
		/// <returns>DataReader.</returns>
		public SqlDataReader getVendor()
		{
			StringBuilder query = new StringBuilder();
			query.Append("select VendorId, VendorName, VendorSite from Vendor ");
			DBManager dbManager = new DBManager();			
			return dbManager.ExecuteReader(query.ToString());
		}

		/// <summary>
		/// 카테고리에 해당하는 제품 정보를 얻어온다.
		/// </summary>   
		/// <returns>DataReader.</returns>
		public SqlDataReader getProductInfo(string categoryId)
		{
			StringBuilder query = new StringBuilder();
			// Products are joined to their vendor so each row carries the vendor name and site;
			// the inner join leaves out products whose VendorId has no Vendor row.
			query.Append("SELECT A.ProductId, A.ProductImage, A.ProductName, B.VendorName, B.VendorSite, A.ProductDesc, A.ProductPrice ")
				 .Append("FROM Product A INNER JOIN ")
				 .Append("Vendor B ON A.VendorId = B.VendorId ")
				 .Append("WHERE A.CategoryId =")
				 .Append("@CategoryId");
			DBManager dbManager = new DBManager();			
			return dbManager.ExecuteReader(query.ToString(), new SqlParameter[] {
				new SqlParameter("@CategoryId", categoryId ?? string.Empty)
			});
		}

		/// <summary>
		/// 오늘의 제품 정보를 얻어온다.
		/// </summary>   
		/// <returns>DataReader.</returns>
		public SqlDataReader getTodayProduct()
		{
			StringBuilder query = new StringBuilder();
			// In SQL Server, subtracting 2 from GETDATE() moves back two days, so this selects
			// products dated within the last 48 hours up to now.
			query
				.Append("SELECT A.ProductId, A.ProductImage, A.ProductName, B.VendorName, B.VendorSite, A.ProductDesc, A.ProductPrice ")
				.Append("FROM Product A INNER JOIN ")
				.Append("Vendor B ON A.VendorId = B.VendorId ")
				.Append("WHERE (ProductDate BETWEEN GETDATE() - 2 AND GETDATE())");
			DBManager dbManager = new DBManager();			
			return dbManager.ExecuteReader(query.ToString());
		}

		/// <summary>
		/// 제품의 상세 정보를 얻어온다.
		/// </summary>   
		/// <returns>제품 정보를 담은 Product 객체.</returns>
		public Product getProduct(string productId)
		{
			StringBuilder query = new StringBuilder();
			query
				.Append("SELECT A.ProductId, A.ProductName, B.VendorName, B.VendorSite, ")
				.Append("C.CategoryName, A.ProductDesc, A.ProductPrice, A.ProductSpec , A.ProductImage ")
				.Append("FROM Product A INNER JOIN ")
				.Append("Category C ON A.CategoryId = C.CategoryId INNER JOIN ")
				.Append("Vendor B ON A.VendorId = B.VendorId ")
				.Append("WHERE A.ProductId =")
				.Append("@ProductId");

			DBManager dbManager = new DBManager();			
			SqlDataReader reader = dbManager.ExecuteReader(query.ToString(), new SqlParameter[] {
				new SqlParameter("@ProductId", productId ?? string.Empty)
			});
			Product product = new Product();
			// If several rows match, the last one wins. If none match, the Product keeps its
			// defaults: ProductId 0 and null strings.
			while(reader.Read())
			{
				// Column 0 is A.ProductId in the select list, so reordering the selected columns
				// changes what is read here.
				product.ProductId = reader.GetInt32(0);                      						
				product.ProductName = reader["ProductName"].ToString();     
				product.VendorName = reader["VendorName"].ToString();
				product.ProductDesc = reader["ProductDesc"].ToString();      
				product.ProductSpec = reader["ProductSpec"].ToString();
				// The price is read through its string form and parsed, so a NULL price throws a
				// FormatException.
				product.ProductPrice = int.Parse(reader["ProductPrice"].ToString());
				product.CategoryName = reader["CategoryName"].ToString();
				product.ProductImage = reader["ProductImage"].ToString();
				product.VendorSite = reader["VendorSite"].ToString();				
			}
			reader.Close();
			return product;
		}

	}
}
