/*
 * Checks a customer id and password against the Customer table and stores the id and name in
 * session on success. It then sends the customer to OrderProduct.aspx when the request carries
 * destination=OrderProduct, and to Default.aspx otherwise.
 */
namespace BelvaNor
{
	using System;
	using System.Web.UI;
	using System.Web.Security;
	
	public partial class LogIn : System.Web.UI.Page
	{		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox txtCustomerPass;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Panel OrderPanel;
		protected System.Web.UI.WebControls.Label OrderMsg;
		protected System.Web.UI.WebControls.Button LogInButton;
		protected System.Web.UI.WebControls.TextBox txtCustomerId;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// OrderProduct redirects here with destination=OrderProduct, and only that value shows
			// the order notice panel.
			if(Request["destination"]!=null &&
				Request["destination"].Equals("OrderProduct"))
			{
				OrderMsg.Text = "주문하시려면 먼저 로그인을 하셔야 됩니다.";
				OrderPanel.Visible = true;
			}
			else
				OrderPanel.Visible = false;
		}					

		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: 이 호출은 ASP.NET Web Form 디자이너에 필요합니다.
			//
			InitializeComponent();
		}		

		private void LogInButton_Click(object sender, System.EventArgs e)
		{
			CustomerManager customerManager = new CustomerManager();
			// Hashed exactly as CustomerJoin stores passwords, so CustomerManager.LogIn compares
			// two SHA1 hex strings.
			string pass = FormsAuthentication.HashPasswordForStoringInConfigFile(txtCustomerPass.Text, "SHA1");
			string customerName = customerManager.LogIn(txtCustomerId.Text, pass);
			// A null name means no match, and a failed attempt also goes to Default.aspx without
			// any message.
			if(customerName!=null)
			{
				Session["CustomerId"] = txtCustomerId.Text;
				Session["CustomerName"] = customerName;				
				if(Request["destination"]!=null && 
					Request["destination"].Equals("OrderProduct"))
					Response.Redirect("OrderProduct.aspx");
				else
					Response.Redirect("Default.aspx");	
			}
			else
				Response.Redirect("Default.aspx");

		}
	}
}
