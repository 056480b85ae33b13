/*
 * Application and session lifecycle handlers for the site. Every handler body is empty, so start,
 * end and each request pass through here without extra work.
 */
namespace BelvaNor
{
	using System;
	using System.Web;
	using System.Web.SessionState;

	/// <summary>
	///		Global에 대한 요약 설명입니다.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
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

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
			
	}
}
