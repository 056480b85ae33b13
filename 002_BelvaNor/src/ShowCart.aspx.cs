/*
 * Displays the session cart in a grid with total quantity and price. updateCart deletes lines or
 * changes quantities, and orderProduct moves on to OrderProduct.aspx. The grid is bound from the
 * cart table's DefaultView on the first load and again after each update; a missing or empty cart
 * shows a message panel instead.
 */
namespace BelvaNor
{
	using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;


	
	/// <summary>
	///		ShowCart에 대한 요약 설명입니다.
	/// </summary>
	public partial class ShowCart : System.Web.UI.Page
	{
		private const string KEY_CART = "ShoppingCart";
		protected System.Web.UI.WebControls.DataGrid cartDataSet;
		protected System.Web.UI.WebControls.Button updateCart;
		protected System.Web.UI.WebControls.Button orderProduct;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Panel CartPanel;
		protected System.Web.UI.WebControls.Panel MsgPanel;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label PriceLabel;
		protected System.Web.UI.WebControls.Label QuantityLabel;
		protected System.Web.UI.HtmlControls.HtmlForm cartForm;
		/// <summary>
		/// Page_Load or updateCart_Click assigns this before the total methods read it.
		/// </summary>
		private Cart cart;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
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

		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: 이 호출은 ASP.NET Web Form 디자이너에 필요합니다.
			//
			InitializeComponent();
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

		public void updateCart_Click(object sender, System.EventArgs e)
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
				// Grid items are matched to table rows by position i. This holds because the grid
				// was bound to the unsorted DefaultView of these same rows.
				DataRowCollection dataRows = cart.CartTable.Rows;
				int quantity = 0;
				int i=0;			
				foreach (DataGridItem item in cartDataSet.Items)
				{		
					if(((CheckBox)item.FindControl("itemDelete")).Checked)
					{							
						// Cart.addCartItem or an earlier update has already accepted this row, so
						// Delete only marks it. The row stays in Rows, and later items keep their
						// positions until AcceptChanges.
						dataRows[i].Delete();		
					}                
					else
					{
						// Text that is not a whole number, or is negative, leaves the line
						// unchanged; zero keeps the line with total 0. For quantity 3 at price
						// 1200 the total becomes 3600.
						if(int.TryParse(((TextBox)item.FindControl("QuantityTextBox")).Text, out quantity) && quantity >= 0)
						{
							dataRows[i]["Quantity"] = quantity;
							dataRows[i]["ProductPriceTotal"] = quantity * (int) dataRows[i]["ProductPrice"];                    					
						}
					}
					i++;
				}			
				// AcceptChanges removes the marked rows and commits the new quantities.
				cart.CartTable.AcceptChanges();
				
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

		private void orderProduct_Click(object sender, System.EventArgs e)
		{						
			Response.Redirect("OrderProduct.aspx");
		}

		private bool isCartNull(Cart cart)
		{
			if((cart == null)||(0 == cart.CartTable.Rows.Count))
            {                

            	return true;
			}
			return false;
		}
	}
}
