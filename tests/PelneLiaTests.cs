/*
 * Tests the mobile supplier page over HTTP. The list shows each company name with an apostrophe
 * HTML-encoded. A postback that names the "suppliers" control and an item index shows that
 * supplier's labels and its products in descending id order.
 */
using System.IO;
using Xunit;

namespace Tests
{
	public class PelneLiaHost : WebHost
	{
		public PelneLiaHost() : base(Path.Combine(Root, "004_PelneLia", "src"), 8184) { }
	}

	public class PelneLiaTests : IClassFixture<PelneLiaHost>
	{
		readonly PelneLiaHost host;

		public PelneLiaTests(PelneLiaHost host)
		{
			this.host = host;
		}

		[Fact]
		public void SupplierListShowsEveryCompany()
		{
			string html = new WebSession(host.BaseUrl).Get("MobileWebForm1.aspx");
			Assert.Contains(">Exotic Liquids</a>", html);
			Assert.Contains(">Grandma Kelly&#39;s Homestead</a>", html);
			Assert.Contains(">Tokyo Traders</a>", html);
		}

		[Fact]
		public void ChoosingASupplierShowsItsProductsNewestIdFirst()
		{
			var session = new WebSession(host.BaseUrl);
			session.Get("MobileWebForm1.aspx");
			// These two hidden fields imitate the postback a click on item 0 of the suppliers list
			// sends, and index 0 maps to supplier1.
			string html = session.Post("__EVENTTARGET", "suppliers", "__EVENTARGUMENT", "0");
			Assert.Contains("<div id=\"lblSupplierID\">supplier1</div>", html);
			Assert.Contains("<div id=\"lblCompanyname\">nameExotic Liquids</div>", html);
			// The labels carry the fixed prefixes "supplier" and "name" before their values. Each
			// product line is preceded by <br />, giving ids 3, 2, 1.
			Assert.Contains("<div id=\"productsinfo\"><br />id = 3 name = Aniseed Syrup contact = Charlotte Cooper<br />id = 2 name = Chang contact = Charlotte Cooper<br />id = 1 name = Chai contact = Charlotte Cooper</div>", html);
			Assert.DoesNotContain("Tokyo Traders", html);

			// The list page is fetched again because Post takes its hidden fields and form action
			// from the current page, which is now the detail view.
			session.Get("MobileWebForm1.aspx");
			// Item 3 is supplier4, which has no products, so the products div is empty.
			html = session.Post("__EVENTTARGET", "suppliers", "__EVENTARGUMENT", "3");
			Assert.Contains("<div id=\"lblSupplierID\">supplier4</div>", html);
			Assert.Contains("<div id=\"productsinfo\"></div>", html);
		}
	}
}
