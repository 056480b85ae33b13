/*
 * Page with no behaviour of its own; Page_Load is empty and Page_Init only calls
 * InitializeComponent.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace BelvaNor
{
	/// <summary>
	/// Default2 的摘要说明。
	/// </summary>
	public partial class Default2 : System.Web.UI.Page
	{
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Init fires before Load in the page lifecycle.
		/// </summary>
		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN:该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
		}
	}
}
