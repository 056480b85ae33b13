/*
 * Shows the session cart for checkout to a logged-in customer. On Pay it hands the cart to
 * OrderManager.order, then empties the cart and goes to Result.aspx, or goes to ErrorPage.aspx if
 * the order fails. Customers with no session id are sent to LogIn.aspx, which returns them here
 * after login.
 */
namespace BelvaNor
{
	using System;
	using System.Data;
	using System.Web.UI;
	using System.Web.UI.WebControls;


	/// <summary>
	///		OrderProduct에 대한 요약 설명입니다.
	/// </summary>
	public partial class OrderProduct : System.Web.UI.Page
	{
		private const string KEY_CART = "ShoppingCart";
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Panel MsgPanel;
		protected System.Web.UI.WebControls.DataGrid cartDataSet;
		protected System.Web.UI.WebControls.Label QuantityLabel;
		protected System.Web.UI.WebControls.Label PriceLabel;
		protected System.Web.UI.WebControls.Button updateCart;
		protected System.Web.UI.WebControls.Panel CartPanel;
		protected System.Web.UI.HtmlControls.HtmlForm order;
		protected System.Web.UI.WebControls.Button PayButton;
		/// <summary>
		/// Set only in the first, non-postback load, so getTotalQuantity and getTotalPrice must run
		/// after that assignment.
		/// </summary>
		private Cart cart;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["CustomerId"] == null)
				Response.Redirect("LogIn.aspx?destination=OrderProduct");
			else
			{
				// Binding and totals happen only on the first request; postbacks such as Pay do
				// not rebind or recompute them.
				if(!Page.IsPostBack)
				{						
					cart = (Cart) Session[KEY_CART];
					if(isCartNull(cart))
					{												
						Msg.Text = "쇼핑카트가 비어 있습니다.";
						MsgPanel.Visible = true;
						CartPanel.Visible = false;					
					}
					else
					{
						cartDataSet.DataSource = cart.CartTable.DefaultView;
						cartDataSet.DataBind(); 	

						QuantityLabel.Text = getTotalQuantity().ToString();
						PriceLabel.Text = getTotalPrice().ToString();				
						MsgPanel.Visible = false;
						CartPanel.Visible = true;
					}				
				}
			}
		}		

		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: 이 호출은 ASP.NET Web Form 디자이너에 필요합니다.
			//
			InitializeComponent();
		}		

		private bool isCartNull(Cart cart)
		{
			// A cart with no rows counts as empty, the same as a missing cart.
			if((cart == null)||(0 == cart.CartTable.Rows.Count))
            {                
            	return true;
			}
			return false;
		}			
		
		private int getTotalQuantity()
		{			
			int total=0;
			foreach(DataRow dr in cart.CartTable.Rows)
				total = total + (int)dr["Quantity"];
			return total;
		}

		public int getTotalPrice()
		{			
			int totalPrice = 0;
			foreach(DataRow dr in cart.CartTable.Rows)
				totalPrice = totalPrice + (int)dr["ProductPriceTotal"];
			return totalPrice;
		}	

		private void PayButton_Click(object sender, System.EventArgs e)
		{			
			// Pay does nothing if the cart or the login has dropped out of session between
			// requests.
			if(Session[KEY_CART]!=null && Session["CustomerId"]!=null)
			{
				OrderManager orderManager = new OrderManager();
				bool result = orderManager.order((Cart)Session[KEY_CART], (string)Session["CustomerId"]);
				// Clearing the rows leaves the session cart in place but empty, so ShowCart then
				// reports an empty cart.
				if(result)
				{
					((Cart)Session[KEY_CART]).CartTable.Rows.Clear();				
					Response.Redirect("Result.aspx");
				}
				else
					Response.Redirect("ErrorPage.aspx");
			}
		}				
	}
}
