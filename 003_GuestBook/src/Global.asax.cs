/*
 * Holds the guestbook's ASP.NET application class: its constructor runs an empty
 * InitializeComponent, and every application and session event handler is empty.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace GuestBook
{
	public class Global : System.Web.HttpApplication
	{
		public Global()
		{
			InitializeComponent();
		}	
		
		protected void Application_Start(Object sender, EventArgs e)
		{

		}
 
		protected void Session_Start(Object sender, EventArgs e)
		{

		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Errors arrive here, but nothing is logged or cleared, so ASP.NET's default error
		/// handling still applies.
		/// </summary>
		protected void Application_Error(Object sender, EventArgs e)
		{

		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
				
		#region 代码Web 窗体设计器生成的代码
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
