/*
 * Shows the logout panel when a CustomerId is in session and the login panel when none is, and
 * clears the session on logout.
 */
namespace BelvaNor
{
	using System;
	using System.Web.UI;

	public abstract partial class C_Header : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Panel LogInPanel;
		protected System.Web.UI.WebControls.Label LogInMsg;
		protected System.Web.UI.WebControls.Panel LogOutPanel;
		protected System.Web.UI.WebControls.Button logOut;

		private void Page_Load(object sender, EventArgs e)
        {	
            if(Session["CustomerId"]!=null)
            {
                // LogIn and CustomerJoin always set CustomerName together with CustomerId. For id
                // user1 and name Name1, the label reads user1( Name1 ) followed by the greeting
                // text.
                LogInMsg.Text = Session["CustomerId"].ToString()
								+ "(" + " "
								+ Session["CustomerName"].ToString() + " " + ")"
                                + "님 반갑습니다";
				LogOutPanel.Visible = true;
				LogInPanel.Visible = false;
			}
			else
			{
				LogInPanel.Visible = true;
				LogOutPanel.Visible = false;
			}
        }

		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: 이 호출은 ASP.NET Web Form 디자이너에 필요합니다.
			//
			InitializeComponent();
		}				

		private void logOut_Click(object sender, System.EventArgs e)
		{
			// Clear drops every session key, including the shopping cart, not only the login
			// values.
			Session.Clear();
			Response.Redirect("Default.aspx");
		}
	}
}
