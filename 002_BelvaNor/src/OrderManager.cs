/*
 * Writes a cart as one Orders row plus one OrderDetail row per cart line. Each order is numbered
 * as the current maximum OrderId plus one, and its header carries the sum of the line totals. A
 * static lock serialises orders, and if any detail fails to insert, the order and its stored
 * details are deleted before false is returned.
 */
namespace BelvaNor
{
	using System;
	using System.Data;	
	using System.Data.SqlClient;
	using System.Text;
	using System.Web.UI.WebControls;
	
	public class OrderManager
	{
		private DBManager dbManager;
		/// <summary>
		/// Static, so every OrderManager in this process shares one lock.
		/// </summary>
		private static readonly object orderLock = new object();

		public OrderManager()
		{
			dbManager = new DBManager();
		}

		public bool order(Cart cart, string customerId ) 
		{
			// Order ids are the largest one plus one, so orders are numbered and stored one at a time.
			lock(orderLock)
			{
				int result;
				int orderId = getOrderId();
				StringBuilder query = new StringBuilder();
				query.Append("insert into Orders( OrderId, OrderDate, CustomerId, " 
					+ "TotalPrice ) values(")
					.Append(orderId.ToString()).Append(", @OrderDate, @CustomerId, ")
					.Append(getTotalPrice(cart).ToString()).Append(")");
			
				// OrderDate is sent as a short date string in the current culture, not as a
				// DateTime.
				result = dbManager.ExecuteSQL(query.ToString(), new SqlParameter[] {
					new SqlParameter("@OrderDate", string.Format("{0:d}",DateTime.Now)),
					new SqlParameter("@CustomerId", customerId ?? string.Empty)
				});

				if(result>0)
				{
					foreach(DataRow dr in cart.CartTable.Rows)
					{					
						query = new StringBuilder();
						query.Append("insert into OrderDetail( OrderId, ProductId, " 
							+ "Quantity, SubTotalPrice ) values(")				
							.Append(orderId.ToString()).Append(", @ProductId, ")
							.Append(dr["Quantity"].ToString()).Append(", ")
							.Append(dr["ProductPriceTotal"].ToString())
							.Append(")");					
						result = dbManager.ExecuteSQL(query.ToString(), new SqlParameter[] {
							new SqlParameter("@ProductId", dr["ProductId"].ToString())
						});

						if(result<1)
						{
							// A detail that is not stored takes the order and its stored details back out.
							dbManager.ExecuteSQL("delete from OrderDetail where OrderId=@OrderId", new SqlParameter[] { new SqlParameter("@OrderId", orderId) });
							dbManager.ExecuteSQL("delete from Orders where OrderId=@OrderId", new SqlParameter[] { new SqlParameter("@OrderId", orderId) });
							return false;
						}
					}				
				}			
				// After the loop this holds the last detail insert's count. With an empty cart it
				// is still the header insert's count, so an order with no details returns true.
				return result>0;
			}
		}

		public int getOrderId()
		{
			StringBuilder query = new StringBuilder();
			query.Append("select Max(OrderId) as OrderId from Orders");
			SqlDataReader reader = dbManager.ExecuteReader(query.ToString());
			int orderId = 1;
			if(reader.Read())
			{
				string maxOrderId = reader["OrderId"].ToString();
				// MAX over an empty table gives NULL, whose string is empty, so the first id is 1;
				// a maximum of 41 gives 42.
				orderId = (maxOrderId.Length == 0 ? 0 : int.Parse(maxOrderId)) + 1;
			}
			reader.Close();
			return orderId;
		}

		public int getTotalPrice(Cart cart ) 
		{						
			int totalPrice = 0;					
			foreach(DataRow dr in cart.CartTable.Rows)
				totalPrice = totalPrice + (int)dr["ProductPriceTotal"];
			return totalPrice;
		}
	}
}
