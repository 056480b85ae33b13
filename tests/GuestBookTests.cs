/*
 * Runs the guest book web part from a throwaway copy of its source folder and checks it over HTTP.
 * Viewing lists the stored entry, and signing twice puts newer entries above older ones and
 * HTML-encodes the name both on the page and in the saved XML. Both tests share one host and one
 * copied folder, so entries written by one test stay in guestbook.xml for the rest of the class
 * run.
 */
using System.Diagnostics;
using System.IO;
using System.Xml;
using Xunit;

namespace Tests
{
	/// <summary>Serves a copy of the guest book's web root, so the shipped guestbook.xml stays as it is.</summary>
	public class GuestBookHost : WebHost
	{
		public static readonly string Copy = Path.Combine(Path.GetTempPath(), "guestbook-test");

		public GuestBookHost() : base(MakeCopy(), 8183) { }

		static string MakeCopy()
		{
			// The old copy is removed first so each run starts again from the shipped
			// guestbook.xml. Both commands are waited on before the base constructor starts the
			// server on the copy.
			Process.Start("rm", "-rf " + Copy).WaitForExit();
			Process.Start("cp", "-r \"" + Path.Combine(Root, "003_GuestBook", "src") + "\" " + Copy).WaitForExit();
			return Copy;
		}
	}

	public class GuestBookTests : IClassFixture<GuestBookHost>
	{
		readonly GuestBookHost host;

		public GuestBookTests(GuestBookHost host)
		{
			this.host = host;
		}

		[Fact]
		public void ViewShowsEachEntry()
		{
			string html = new WebSession(host.BaseUrl).Get("WebForm1.aspx");
			Assert.Matches("관리자</b>\\s*\\(admin@example.com\\)\\s*www.example.com\\s*12/13/2026 09:00:00<br />\\s*방명록을 열었습니다.", html);
		}

		[Fact]
		public void SigningSavesEncodedEntriesNewestFirst()
		{
			var session = new WebSession(host.BaseUrl);
			session.Get("WebForm1.aspx");
			session.Post("txtName", "Tom & \"Jerry\"", "txtMail", "tom@example.com", "txtHomepage", "www.example.com",
				"txtContent", "첫 번째 글", "saveIt", "저장");
			string html = session.Post("txtName", "둘째", "txtMail", "b@example.com", "txtHomepage", "b.example.com",
				"txtContent", "두 번째 글", "saveIt", "저장");
			// IndexOf gives -1 for missing text. So requiring 0 < second, and then second < first
			// < opening, proves all three entries are present and newest first.
			int second = html.IndexOf("두 번째 글"), first = html.IndexOf("첫 번째 글"), opening = html.IndexOf("방명록을 열었습니다.");
			Assert.True(0 < second && second < first && first < opening);
			Assert.Contains("Tom &amp; &quot;Jerry&quot;", html);

			var xml = new XmlDocument();
			xml.Load(Path.Combine(GuestBookHost.Copy, "guestbook.xml"));
			// With the newest entry first and the opening entry last, index 1 is the first entry
			// signed here.
			XmlElement entry = (XmlElement)xml.DocumentElement.ChildNodes[1];
			// After XML parsing the attribute still holds the entities, so the name is
			// HTML-encoded before it is written.
			Assert.Equal("Tom &amp; &quot;Jerry&quot;", entry.GetAttribute("name"));
			Assert.Equal("첫 번째 글", entry.InnerText);
			Assert.NotEqual("", entry.GetAttribute("date"));
			// Three children are the opening entry plus the two signed in this test.
			Assert.Equal(3, xml.DocumentElement.ChildNodes.Count);
		}
	}
}
