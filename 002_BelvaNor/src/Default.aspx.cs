namespace BelvaNor
{
	using System;
	using System.Web.UI;
	
	/// <summary>
	///		Default에 대한 요약 설명입니다.
	/// </summary>
	public partial class Default : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label3;
	
		/// <summary>
		/// No data is bound on load.
		/// </summary>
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
	}
}
