/*
 * Runs the file archive web part against the local SQL Server database "pds" and tests login, the
 * empty file list, upload, download and logout over HTTP. LogIn inserts a fresh user row with a
 * unique login and then signs in through the login form. Each test therefore gets its own user and
 * sees no files uploaded by another test. The fixed "guest" account is read, not created, so it
 * must already exist in the database.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	public class MyPdsHost : WebHost
	{
		public MyPdsHost() : base(Path.Combine(Root, "006_MyPds", "src"), 8186) { }
	}

	public class MyPdsTests : IClassFixture<MyPdsHost>
	{
		readonly MyPdsHost host;

		public MyPdsTests(MyPdsHost host)
		{
			this.host = host;
		}

		/// <summary>A new user of the archive, logged in on a new session.</summary>
		WebSession LogIn(string name = "사용자")
		{
			// NewId keeps the inserted login apart from rows left by earlier runs or parallel
			// tests.
			string login = WebHost.NewId("u");
			using (var connection = new SqlConnection("server=localhost;uid=sa;pwd=x;database=pds"))
			{
				connection.Open();
				var command = new SqlCommand("insert into user_table (user_loginid, user_password, user_name) values (@Login, @Password, @Name)", connection);
				command.Parameters.AddWithValue("@Login", login);
				command.Parameters.AddWithValue("@Password", "pw");
				command.Parameters.AddWithValue("@Name", name);
				command.ExecuteNonQuery();
			}
			var session = new WebSession(host.BaseUrl);
			session.Get("Login.aspx");
			session.Post("txtUserID", login, "txtUserPW", "pw", "Button1", "로그인");
			return session;
		}

		[Fact]
		public void LogInGreetsTheUserOnlyWithTheRightPassword()
		{
			var session = new WebSession(host.BaseUrl);
			session.Get("Main.aspx");
			// An anonymous request for Main.aspx ends on Login.aspx because WebSession follows the
			// redirect and records the final Url.
			Assert.EndsWith("/Login.aspx", session.Url);
			session.Post("txtUserID", "guest", "txtUserPW", "wrong", "Button1", "로그인");
			Assert.Contains("로그인정보가 틀립니다.", session.Html);
			session.Post("txtUserID", "guest", "txtUserPW", "guest", "Button1", "로그인");
			Assert.EndsWith("/Main.aspx", session.Url);
			Assert.Contains("손님 님 안녕하세요", session.Html);
			Assert.Equal("text/html; charset=utf-8", session.Headers["Content-Type"]);
		}

		[Fact]
		public void MyFilesSaysWhenThereAreNone()
		{
			Assert.Contains("업로드된 파일이 없습니다.", LogIn().Html);
		}

		[Fact]
		public void UploadStoresAndListsTheFileAndAnEmptyPostShowsTheSizeMessage()
		{
			WebSession session = LogIn();
			// A zero-byte upload is refused with the size message.
			session.PostFile("fileUpload", "empty.txt", new byte[0], "txtFileDesc", "", "Button1", "올리기");
			Assert.Contains("파일 용량이 크거나, 없습니다.", session.Html);
			session.PostFile("fileUpload", "메모.txt", new byte[] { 65, 66 }, "txtFileDesc", "첫 파일", "Button1", "올리기");
			// The listing row links by numeric id and shows the name, description and a size of 2
			// for the two bytes sent.
			Assert.Matches("<a href=\"download.aspx\\?fileID=\\d+\">메모.txt</a></td><td>첫 파일</td><td>2</td>", session.Html);
		}

		[Fact]
		public void DownloadReturnsTheFileByteForByte()
		{
			WebSession session = LogIn();
			// Seed 7 makes every run upload the same 3 MiB of data.
			var file = new byte[3 * 1024 * 1024];
			new Random(7).NextBytes(file);
			session.PostFile("fileUpload", "data.bin", file, "txtFileDesc", "binary", "Button1", "올리기");
			// The new file's id is taken from the download link in the listing just returned.
			string id = Regex.Match(session.Html, "download.aspx\\?fileID=(\\d+)").Groups[1].Value;
			session.Get("download.aspx?fileID=" + id);
			Assert.Equal("application/octet-stream", session.Headers["Content-Type"]);
			Assert.Equal("attachment;filename=\"data.bin\"", session.Headers["Content-Disposition"]);
			// The whole body must match, not only its length.
			Assert.Equal(file, session.Bytes);
		}

		[Fact]
		public void LogOutEndsTheSession()
		{
			WebSession session = LogIn();
			session.Get("logout.aspx");
			Assert.EndsWith("/Login.aspx", session.Url);
			// Main.aspx redirecting again after logout shows the server dropped the login, not
			// only that the logout page redirected.
			session.Get("Main.aspx");
			Assert.EndsWith("/Login.aspx", session.Url);
		}
	}
}
