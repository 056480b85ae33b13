/*
 * Searches products, together with their vendor and category names, by a contains match on either
 * the product name or the vendor name, as the condition value selects. The matching rows come back
 * as a DataSet.
 */
namespace BelvaNor
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	using System.Web.UI.WebControls;
	
	public class SearchManager
	{
		public SearchManager()
		{
		}

		public DataSet Search(string searchCondition, string search)
		{
			StringBuilder sbQuery = new StringBuilder();
			sbQuery.Append("SELECT A.ProductId, A.ProductName , ");
			sbQuery.Append("B.CategoryName , C.VendorName , ");
			sbQuery.Append("A.ProductDesc , A.ProductPrice  ");
			sbQuery.Append("FROM Product A INNER JOIN ");
			sbQuery.Append("Category B ON A.CategoryId = B.CategoryId INNER JOIN ");
			sbQuery.Append("Vendor C ON A.VendorId = C.VendorId ");
			
			DBManager dbManager = new DBManager();
			DataSet ds=null;

			// 제품명으로 검색할 경우         
			if("1".Equals(searchCondition))
			{
				// The text is joined with % in SQL, so "pen" matches any name containing pen and
				// an empty text matches every row. A % or _ typed by the user still acts as a
				// wildcard.
				sbQuery.Append("WHERE (A.ProductName LIKE '%' + ");
				sbQuery.Append("@Search");
				sbQuery.Append(" + '%')");
				ds=dbManager.GetDataSet(sbQuery.ToString(), new SqlParameter[] {
					new SqlParameter("@Search", search ?? string.Empty)
				});
			}
			// 밴더명으로 검색할 경우
			else if("2".Equals(searchCondition)) 
			{
				sbQuery.Append("WHERE (C.VendorName LIKE '%' + ");
				sbQuery.Append("@Search");
				sbQuery.Append(" + '%')");			 
				ds=dbManager.GetDataSet(sbQuery.ToString(), new SqlParameter[] {
					new SqlParameter("@Search", search ?? string.Empty)
				});
			}
			
			// Any condition other than "1" or "2" leaves ds null.
			return ds;
		}
	}
}
