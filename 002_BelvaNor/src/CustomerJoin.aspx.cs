/*
 * Registers a customer from the join form. The password is SHA1-hashed and the row is inserted
 * through CustomerManager.AddCustomer. On success, the new id and name go into session, which logs
 * the customer in, before redirecting to Default.aspx.
 */
namespace BelvaNor
{
	using System;
	using System.Web.UI;
	using System.Web.Security;

	/// <summary>
	///		CustomerJoin에 대한 요약 설명입니다.
	/// </summary>
	public partial class CustomerJoin : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtCustomerId;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txtPass;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox txtPassConfirm;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.TextBox txtCustomerName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.TextBox txtCustomerEmail;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.Button register;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button cancel;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: 이 호출은 ASP.NET Web Form 디자이너에 필요합니다.
			//
			InitializeComponent();
		}		

		private void register_Click(object sender, System.EventArgs e)
		{
			string id = txtCustomerId.Text;
			// HashPasswordForStoringInConfigFile returns the SHA1 digest as a hex string. LogIn
			// hashes the typed password the same way, so both must keep the same algorithm or
			// stored rows stop matching.
			string pass = FormsAuthentication.HashPasswordForStoringInConfigFile(txtPass.Text, "SHA1");
			string name = txtCustomerName.Text;
			string email = txtCustomerEmail.Text;						
			
			CustomerManager customerManager = new CustomerManager();

			int result = customerManager.AddCustomer(id, pass, name, email);			
			// AddCustomer returns the affected row count. A negative count returns early, leaving
			// the user on this page with session untouched.
			if(result<0)
				return;
			// C_Header and OrderProduct check these same keys to decide whether a customer is
			// logged in.
			Session["CustomerId"] = id;
			Session["CustomerName"] = name;
			
			Response.Redirect("Default.aspx");	
		}		
	}
}
