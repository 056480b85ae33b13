/*
 * Shows the Cart held in session in a grid and applies the user's edits to it. Page_Load binds
 * CartTable on the first request. updateCart_Click pairs each grid item with the table row at the
 * same index to delete or requantify it, then commits and rebinds. getTotalPrice sums line totals,
 * and orderProduct_Click goes to the order page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Drawing.Text;

namespace BelvaNor
{
	/// <summary>
	/// testcart 的摘要说明。
	/// </summary>
	public partial class testcart : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid cartDataSet;
		protected System.Web.UI.WebControls.Button updateCart;
		protected System.Web.UI.WebControls.Button orderProduct;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label3;

		private const string KEY_CART = "ShoppingCart";
		
		/// <summary>
		/// Set only by Page_Load's first-request branch or by updateCart_Click; otherwise null for
		/// the request.
		/// </summary>
		private Cart cart;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding only on the first request keeps the posted-back grid items, with the user's
			// edits, for updateCart_Click.
			if (!IsPostBack)
			{
				cart = (Cart)Session[KEY_CART];
				if (cart==null)Label1.Text="fffffffffffffff";
				else
				{
					cartDataSet.DataSource = cart.CartTable.DefaultView;
					cartDataSet.DataBind();
				}
			}
		}
		private void updateCart_Click(object sender, System.EventArgs e)
		{
			Label1.Text="updateCart_Click----------------------------kkkkkkkkkkkkkkk";
			cart = (Cart)Session[KEY_CART];
			if (cart==null)Label1.Text="null---------------------------kkkkkkkkkkkkkkk";
			else
			{
				DataRowCollection rows =  cart.CartTable.Rows;
				// n is the table row index matched to each grid item, so grid order and row order
				// must agree.
				int n = 0;
				int quantity;
				foreach (DataGridItem item in cartDataSet.Items)
				{
					if(((CheckBox)item.FindControl("itemDelete")).Checked==true)
					{
						rows[n].Delete();
						Label1.Text="delete----------------------------kkkkkkkkkkkkkkk";
					}
					else if(int.TryParse(((TextBox)item.FindControl("QuantityTextBox")).Text, out quantity))
					{
						rows[n]["Quantity"] = quantity;
						// ProductPrice must hold an int; for example, quantity 3 at price 25
						// stores 75.
						rows[n]["ProductPriceTotal"] = quantity * (int)rows[n]["ProductPrice"];
					}
					n++;
					Label1.Text = ((TextBox)item.FindControl("QuantityTextBox")).Text+"         kkkkkkkkkkkkkkk";
				}
				// Commits the deletions and edits before rebinding.
				cart.CartTable.AcceptChanges();
				cartDataSet.DataSource = cart.CartTable.DefaultView;
				cartDataSet.DataBind();
			}
		}

		private void Page_Init(object sender, System.EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
		}

		public int getItemTotal(object itemCount, object price)
		{
			return int.Parse(itemCount.ToString()) * int.Parse(price.ToString());
		}

		/// <summary>
		/// Needs cart set earlier in the same request; for example, rows (2,10) and (1,5) give 25.
		/// </summary>
		public int getTotalPrice()
		{
			int totalPrice = 0;
			foreach(DataRow dr in cart.CartTable.Rows)
				totalPrice = totalPrice + getItemTotal(dr["Quantity"], dr["ProductPrice"]);
			return totalPrice;
		}

		private void orderProduct_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("OrderProduct.aspx");
		}


	}
}
