/*
 * Keeps the shopping cart as one DataTable inside a DataSet, with one row per product id.
 */
namespace BelvaNor
{
	using System;
	using System.Data;
	using System.Web.UI.WebControls;

	[Serializable]
	public class Cart
	{
		public DataSet CartDataSet;
		public DataTable CartTable;
		private int numOfItems = 0;

		public Cart()
		{
			buildTable();
		}

		/// <summary>
		/// If the product already has a row, quantity is added to it and the total is recomputed
		/// with the given price: quantity 2 plus 1 at 500 gives 3 and 1500. A new row always starts
		/// at quantity 1.
		/// </summary>
		public void addCartItem(string productId, string productName, int quantity, int price)
		{
			DataTable dt = CartTable;
			DataView dv = new DataView(dt);
			// Single quotes are doubled so the id stays one string literal in the filter
			// expression.
			dv.RowFilter = "productId = '" + productId.Replace("'", "''") + "'";
			if(dv.Count>0)
			{
				DataRowView dr = dv[0];				
				dr["Quantity"] = quantity + (int)dr["Quantity"];
				dr["ProductPriceTotal"] = (int)dr["Quantity"]* price;
			}
			else
			{
				DataRow dr = dt.NewRow();
				dr["ProductId"] = productId;
				dr["Quantity"] = 1;
				dr["ProductName"] = productName;
				dr["ProductPrice"] = price;
				dr["ProductPriceTotal"] = price;			
				dt.Rows.Add(dr);
				// Accepting the new row leaves it Unchanged, so a later Delete in ShowCart only
				// marks it instead of removing it at once.
				dt.AcceptChanges();
			}		
			numOfItems++;
		}

		public DataSet getCartDataSet() 
		{
			return CartDataSet;
		}

		private void buildTable()
		{
			//1.DataSet 객체를 생성
			CartDataSet = new DataSet();
			// 2.DataTable 객체를 생성
			CartTable = new DataTable("cartTable");
			CartTable.Columns.Add(new DataColumn("ProductId", typeof(string)));
			CartTable.Columns.Add(new DataColumn("ProductName", typeof(string)));
			CartTable.Columns.Add(new DataColumn("Quantity", typeof(int)));			
			CartTable.Columns.Add(new DataColumn("ProductPrice", typeof(int)));
			CartTable.Columns.Add(new DataColumn("ProductPriceTotal", typeof(int)));
			// 3.DataSet 객체에 DataTable 객체를 추가 			
			CartDataSet.Tables.Add(CartTable);		
		}
	}
}
