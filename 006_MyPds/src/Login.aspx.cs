/*
 * Checks a submitted login ID and password against user_table over an OLE DB connection named by
 * the "dsn" app setting. On a match it stores the user's id, login ID and name in session and
 * sends the browser to Main.aspx. All of the page's logic is in the button handler; Page_Load does
 * nothing. Main.aspx reads the "username" and "userid" session keys set here, so those key names
 * must stay in step between the two pages.
 */
namespace MyPds {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using System.Configuration;
	/// <summary>
	///		Login에 대한 요약 설명입니다.
	/// </summary>
	public class Login : System.Web.UI.Page {
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label serverMessage;
		protected System.Web.UI.WebControls.TextBox txtUserID;
		protected System.Web.UI.WebControls.TextBox txtUserPW;
		protected System.Web.UI.WebControls.Button Button1;

		private void Page_Load(object sender, System.EventArgs e) {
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

		private void Button1_Click(object sender, System.EventArgs e) {
			string userid,userpw;
			string dsn,cmd;
			dsn = ConfigurationSettings.AppSettings["dsn"];
			// 데이터베이스 열기
			System.Data.OleDb.OleDbConnection mydb = new System.Data.OleDb.OleDbConnection();
			mydb.ConnectionString = dsn;
			mydb.Open();

			userid = txtUserID.Text;
			userpw = txtUserPW.Text;
			
			cmd = "select user_id, user_loginid, user_name from user_table ";
			cmd +=" where user_loginid= ? and user_password = ?";

			try
			{
			System.Data.OleDb.OleDbCommand myCommand = new OleDbCommand(cmd,mydb);
			// OLE DB binds "?" placeholders by position, not by parameter name, so these two Adds
			// must stay in the same order as the placeholders in the query: login ID first, then
			// password.
			myCommand.Parameters.Add(new OleDbParameter("@user_loginid", userid));
			myCommand.Parameters.Add(new OleDbParameter("@user_password", userpw));
			System.Data.OleDb.OleDbDataReader myReader = myCommand.ExecuteReader();
			if(myReader.Read() != true)
				serverMessage.Text = "로그인정보가 틀립니다.";
			else
			{
				// user_id is stored as a string; Main.aspx parses it back with Int32.Parse, so
				// this column must hold a numeric value.
				Session["userid"]=myReader["user_id"].ToString();
				Session["userLoginID"]=userid;
				Session["username"]=myReader["user_name"];
				Response.Redirect("Main.aspx");
			}			
			}
			catch(Exception err)
				{
				serverMessage.Text +="예외 발생" + err.ToString();
			}
			finally
			{
				mydb.Close();
			}
		}

	

	
	
	}
}
