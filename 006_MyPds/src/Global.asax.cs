namespace MyPds
{
	using System;
	using System.Web;
	using System.Web.SessionState;

	/// <summary>
	/// Global 대한 요약 설명입니다.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		/// <summary>
		/// ASP.NET may create several HttpApplication instances, so this constructor can run more
		/// than once. Setup meant to happen once belongs in Application_Start.
		/// </summary>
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

		protected void Application_Error(Object sender, EventArgs e)
		{

		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
			
		#region Web 양식 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
