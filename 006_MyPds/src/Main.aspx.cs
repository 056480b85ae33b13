/*
 * Lists the logged-in user's uploaded files in a grid and accepts new uploads, both through SQL
 * Server stored procedures on the "ConnectionString" app setting. Page_Load turns away requests
 * with no "username" in session, greets the user and rebinds the grid on every request, postbacks
 * included. The upload handler reads the posted file into memory and passes its name, description,
 * owner, MIME type, bytes and length to sp_uploadfile. It then redirects back to this page so a
 * fresh load rebuilds the grid. The owner id for both listing and upload comes from the "userid"
 * session value set at login.
 */
namespace MyPds {
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using System.IO;
	using System.Configuration;

	/// <summary>
	///		WebForm1에 대한 요약 설명입니다.
	/// </summary>
	public class WebForm1 : System.Web.UI.Page {
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label serverMessage;
		protected System.Web.UI.WebControls.TextBox txtFileDesc;
		protected System.Web.UI.HtmlControls.HtmlInputFile fileUpload;

		private void Page_Load(object sender, System.EventArgs e) {
			// Response.Redirect ends the current response, so the greeting below is not reached
			// when there is no session user.
			if(Session["username"] == null)
				Response.Redirect("Login.aspx");
			Label1.Text = Session["username"].ToString()+" 님 안녕하세요";
			BindData();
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		public void BindData() {
			
			try
			{

			string strConn;
			strConn = ConfigurationSettings.AppSettings["ConnectionString"];

			SqlConnection mydb = new SqlConnection(strConn);
			mydb.Open();

			SqlCommand mycmd = new SqlCommand("sp_get_myfiles",mydb);
			
			mycmd.CommandType = CommandType.StoredProcedure;
			

			SqlParameter paramOwner = new SqlParameter("@owner",SqlDbType.Int,0);
			// Session "userid" holds the numeric user_id as a string; this throws if the value is
			// absent or not numeric, and the catch below then shows the exception text.
			paramOwner.Value = Int32.Parse(Session["userid"].ToString());
			mycmd.Parameters.Add(paramOwner);
			
			SqlDataAdapter myDA = new SqlDataAdapter(mycmd);
			DataSet myDS = new DataSet();
			myDA.Fill(myDS);
			mydb.Close();
			// An empty result leaves the grid unbound and shows a no-files message instead.
			if(myDS.Tables[0].Rows.Count != 0)
			{
				DataGrid1.DataSource = myDS.Tables[0].DefaultView;
				DataGrid1.DataBind();
			}
			else
			{
				serverMessage.Text = "업로드된 파일이 없습니다.";
			}
			}
			catch(Exception ex)
			{
				serverMessage.Text = ex.ToString();
			}
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			if( fileUpload.PostedFile == null)
				Response.Redirect("Main.aspx");
			long	iLen= fileUpload.PostedFile.InputStream.Length;
			// Rejects empty files and anything over 10,000,000 bytes: a 0-byte file and a
			// 10,000,001-byte file are both refused, while exactly 10,000,000 bytes is accepted.
			if(iLen <= 0 || iLen > 10000000 )
				serverMessage.Text = "파일 용량이 크거나, 없습니다. 10MB미만으로 보내세요";
			else
			{
				// 파일 업로드하고 데이터 베이스에 추가하는 코드
			try
			{
				byte[]	arrData = new Byte[iLen];
				// FileInfo is used only to take the last path segment of the client-supplied name,
				// so a browser that sends a full path has just the file name stored.
				FileInfo myfile = new FileInfo(fileUpload.PostedFile.FileName);

				fileUpload.PostedFile.InputStream.Read(arrData,0,Convert.ToInt32(iLen));
				string strConn;
				strConn = ConfigurationSettings.AppSettings["ConnectionString"];

				using(SqlConnection mydb = new SqlConnection(strConn))
				{
					mydb.Open();

					SqlCommand mycmd = new SqlCommand("sp_uploadfile",mydb);
			
					mycmd.CommandType = CommandType.StoredProcedure;
			
					SqlParameter paramName= new SqlParameter("@file_name",SqlDbType.VarChar,255);
					paramName.Value = myfile.Name;
					mycmd.Parameters.Add(paramName);


					SqlParameter paramDesc= new SqlParameter("@file_desc",SqlDbType.VarChar,255);
					paramDesc.Value = txtFileDesc.Text;
					mycmd.Parameters.Add(paramDesc);

					SqlParameter paramOwner = new SqlParameter("@file_owner",SqlDbType.Int,0);
					paramOwner.Value = Int32.Parse(Session["userid"].ToString());
					mycmd.Parameters.Add(paramOwner);

					SqlParameter paramMIME= new SqlParameter("@file_mime",SqlDbType.VarChar,50);
					paramMIME.Value = fileUpload.PostedFile.ContentType;
					mycmd.Parameters.Add(paramMIME);

					SqlParameter paramData = new SqlParameter("@file_stream",SqlDbType.Image,0);
					paramData.Value = arrData;
					mycmd.Parameters.Add(paramData);

					SqlParameter paramSize = new SqlParameter("@file_size",SqlDbType.Int,0);
					paramSize.Value = iLen;
					mycmd.Parameters.Add(paramSize);
				
					mycmd.ExecuteNonQuery();
				}
				Response.Redirect("Main.aspx");
			}
			catch(Exception ex)
			{
				serverMessage.Text = ex.ToString();
			}
			}
		}
		
	}
}
