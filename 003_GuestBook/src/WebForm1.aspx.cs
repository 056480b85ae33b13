/*
 * Shows and extends a guestbook kept in guestbook.xml, which sits beside the page. Every request,
 * postbacks included, runs Page_Load: it parses the file into a DataSet and binds the first table
 * to DataList1. A click on saveIt adds a new entry element at the front of the file, then binds
 * again so the entry appears. Both paths hold the same static lock, which all requests share.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;

namespace GuestBook
{
	public partial class WebForm1 : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			BindData();
		}

		// One request at a time reads or rewrites guestbook.xml, so no entry is lost and no
		// reader meets a half-written file.
		private static readonly object guestbookLock = new object();

		private void BindData()
		{
			lock(guestbookLock)
			{
				XmlTextReader rdrXML = new XmlTextReader(Server.MapPath("guestbook.xml"));
				// With no resolver, the parser does not fetch external resources such as DTDs.
				rdrXML.XmlResolver = null;
				DataSet dstMessages = new DataSet();
				try
				{
					dstMessages.ReadXml(rdrXML);
				}
				finally
				{
					rdrXML.Close();
				}
				DataList1.DataSource = dstMessages.Tables[0];
				DataList1.DataBind ();	
			}
		}

		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			saveIt.Click += new System.EventHandler(this.saveIt_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void saveIt_Click(object sender, System.EventArgs e)
		{
			lock(guestbookLock)
			{
				XmlDocument xmldoc = new XmlDocument ();
				xmldoc.XmlResolver = null;
				xmldoc.Load (Server.MapPath ("guestbook.xml"));
				// New entries go before the current first child, so the newest comes first. If the
				// root is empty, FirstChild is null and InsertBefore appends instead.
				XmlNode node =  xmldoc.DocumentElement.FirstChild;
				XmlElement newEntry = xmldoc.CreateElement("entry");

				newEntry.SetAttribute("name", Server.HtmlEncode (txtName.Text));
				newEntry.SetAttribute("email", Server.HtmlEncode (txtMail.Text));
				newEntry.SetAttribute("website", Server.HtmlEncode (txtHomepage.Text));
				// Uses the server's local time, formatted for the current culture.
				newEntry.SetAttribute("date", System.DateTime.Now.ToString());
				newEntry.InnerText = Server.HtmlEncode (txtContent.Text);

				xmldoc.DocumentElement.InsertBefore(newEntry, node);
				xmldoc.Save(Server.MapPath ("guestbook.xml"));				
			}
			
			BindData();
		}

		public WebForm1()
		{
		}
	}
}
