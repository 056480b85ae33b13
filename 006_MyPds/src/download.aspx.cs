/*
 * Streams one stored file back to the browser as an attachment. The file is chosen by the numeric
 * "fileID" query-string value and fetched with the sp_get_file stored procedure. The row's name,
 * MIME type, bytes and size fill the download headers and body, and a missing row gives a 404.
 */
namespace MyPds {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using System.Configuration;
	/// <summary>
	///		download에 대한 요약 설명입니다.
	/// </summary>
	public class download : System.Web.UI.Page {

		private void Page_Load(object sender, System.EventArgs e) {
			int	selectedFileID;
			// Int32.Parse throws when fileID is absent or not a number, before any connection is
			// opened.
			selectedFileID = Int32.Parse(Request.QueryString["fileID"]);
			SqlConnection mydb = new SqlConnection(ConfigurationSettings.AppSettings["ConnectionString"]);
			SqlCommand mycmd = new SqlCommand("sp_get_file",mydb);
			mycmd.CommandType = CommandType.StoredProcedure;	
			mycmd.Parameters.Add("@selected_file",selectedFileID);
			mydb.Open();
			try
			{
				SqlDataReader myreader = mycmd.ExecuteReader();
				if(myreader.Read())
				{
					Response.AddHeader("Content-Disposition","attachment;filename=\""+myreader["file_name"]+"\"");
					Response.ContentType = myreader["file_mime"].ToString();
					byte[] arrData = (byte[])myreader["file_stream"];
					// Writes file_size bytes from the stored array, so that column's value must
					// not exceed the array's length.
					Response.OutputStream.Write(arrData,0,Convert.ToInt32(myreader["file_size"]));
				}
				else
					Response.StatusCode = 404;
			}
			finally
			{
				mydb.Close();
			}
			Response.End();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: 이 호출은 ASP.NET Web Form 디자이너에 필요합니다.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		디자이너 지원에 필요한 메서드입니다.
		///		이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent() {    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
