/*
 * xUnit tests that drive the BelvaNor pages over HTTP through one shared host, check the HTML they
 * render, and read rows back from the BelvaNor database through Query. Each test starts a new
 * WebSession, so carts and logins do not leak between tests. Tests that need a customer join a
 * fresh one under an id from WebHost.NewId, so repeated runs do not collide on the same customer.
 * The expected names, prices and product ids assume the catalogue data already in the database.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Tests
{
	public class BelvaNorHost : WebHost
	{
		/// <summary>
		/// Serves the 002_BelvaNor/src folder on port 8182; IClassFixture makes xUnit build one
		/// host and share it with every test in BelvaNorTests.
		/// </summary>
		public BelvaNorHost() : base(Path.Combine(Root, "002_BelvaNor", "src"), 8182) { }
	}

	public class BelvaNorTests : IClassFixture<BelvaNorHost>
	{
		readonly BelvaNorHost host;

		public BelvaNorTests(BelvaNorHost host)
		{
			this.host = host;
		}

		static object Query(string sql, string id)
		{
			using (var connection = new SqlConnection("server=localhost;user id=sa;password=x;database=BelvaNor"))
			{
				connection.Open();
				var command = new SqlCommand(sql, connection);
				command.Parameters.Add(new SqlParameter("@Id", id));
				return command.ExecuteScalar();
			}
		}

		/// <summary>
		/// Loads the join page before posting so the post goes to that page's form. The same
		/// password goes into both password fields, and the e-mail is built from the id. Callers
		/// get the session back so they can check where the post ended up.
		/// </summary>
		WebSession Join(string id, string pass, string name)
		{
			var session = new WebSession(host.BaseUrl);
			session.Get("CustomerJoin.aspx");
			session.Post("txtCustomerId", id, "txtPass", pass, "txtPassConfirm", pass,
				"txtCustomerName", name, "txtCustomerEmail", id + "@example.com", "register", "가입");
			return session;
		}

		[Fact]
		public void HomeShowsHeaderCategoriesSearchAndTodaysProducts()
		{
			string html = new WebSession(host.BaseUrl).Get("Default.aspx");
			Assert.Contains("href=\"LogIn.aspx\"", html);
			Assert.Contains("<a href=\"ProductInfo.aspx?categoryId=2\">카메라</a>", html);
			Assert.Contains("name=\"Search$txtSearch\"", html);
			Assert.Contains("ProductDetail.aspx?productId=3", html);
			Assert.DoesNotContain("ProductDetail.aspx?productId=2", html);
		}

		[Fact]
		public void CategoryPageListsItsProducts()
		{
			string html = new WebSession(host.BaseUrl).Get("ProductInfo.aspx?categoryId=1");
			Assert.Contains("노트북 A15", html);
			Assert.Contains("데스크톱 D7", html);
			Assert.DoesNotContain("미러리스 M2", html);
		}

		[Fact]
		public void ProductDetailShowsTheProduct()
		{
			string html = new WebSession(host.BaseUrl).Get("ProductDetail.aspx?productId=3");
			Assert.Contains("<span id=\"ProductName\">미러리스 M2</span>", html);
			Assert.Contains("src=\"imgs/blank.gif\"", html);
			Assert.Contains("<span id=\"ProductPrice\">750000</span>", html);
			Assert.Contains("href=\"http://www.example.org\">누리광학</a>", html);
			Assert.Contains("작은 미러리스 카메라", html);
			Assert.Contains("2400만 화소", html);
			Assert.Contains("href=\"AddCart.aspx?productId=3\"", html);
		}

		[Fact]
		public void SearchByProductNameAndByVendorName()
		{
			var session = new WebSession(host.BaseUrl);
			session.Get("Default.aspx");
			// The Search$ prefix is the naming container of the search user control; condition 1
			// is paired with a product name here and condition 2 with a vendor name below.
			string html = session.Post("Search$searchCondition", "1", "Search$txtSearch", "노트북", "Search$search", "검색");
			Assert.Contains("SearchResult.aspx", session.Url);
			Assert.Contains("href=\"ProductDetail.aspx?productId=1\">노트북 A15</a>", html);
			Assert.DoesNotContain("데스크톱", html);
			session.Get("Default.aspx");
			html = session.Post("Search$searchCondition", "2", "Search$txtSearch", "누리", "Search$search", "검색");
			Assert.Contains("href=\"ProductDetail.aspx?productId=3\">미러리스 M2</a>", html);
			Assert.Contains("href=\"ProductDetail.aspx?productId=4\">렌즈 50mm</a>", html);
			Assert.DoesNotContain("노트북", html);
		}

		[Fact]
		public void JoinStoresTheCustomerWithTheHashAndLogsIn()
		{
			string id = WebHost.NewId("c");
			WebSession session = Join(id, "secret", "홍길동");
			Assert.EndsWith("/Default.aspx", session.Url);
			Assert.Contains(id + "( 홍길동 )님 반갑습니다", session.Html);
			// The expected stored password is the SHA-1 of the UTF-8 bytes as upper-case hex:
			// BitConverter writes "AB-CD-…" and Replace drops the dashes.
			string sha1 = BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes("secret"))).Replace("-", "");
			Assert.Equal(sha1, Query("select Pass from Customer where CustomerId = @Id", id));
		}

		[Fact]
		public void JoinPageValidatesItsFieldsInTheBrowserBeforeItPosts()
		{
			// A desktop browser user agent is sent so the page renders its client-side validation
			// script; only the markup is checked, and no script runs.
			var browser = new WebSession(host.BaseUrl) { UserAgent = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) HeadlessChrome/156.0.0.0 Safari/537.36" };
			string html = browser.Get("CustomerJoin.aspx");
			Assert.Contains("onsubmit=\"javascript:return window.WebForm_OnSubmit();\"", html);
			Assert.Contains("RequiredFieldValidator4.controltovalidate = \"txtCustomerName\";", html);
		}

		[Fact]
		public void LogInWithTheRightPasswordOnlyAndLogOut()
		{
			string id = WebHost.NewId("c");
			Join(id, "right", "고객");
			var session = new WebSession(host.BaseUrl);
			session.Get("LogIn.aspx");
			// A wrong password still lands on Default.aspx, but the login link is still shown, so
			// the customer is not logged in.
			session.Post("txtCustomerId", id, "txtCustomerPass", "wrong", "LogInButton", "로그인");
			Assert.EndsWith("/Default.aspx", session.Url);
			Assert.Contains("href=\"LogIn.aspx\"", session.Html);
			session.Get("LogIn.aspx");
			session.Post("txtCustomerId", id, "txtCustomerPass", "right", "LogInButton", "로그인");
			Assert.Contains(id + "( 고객 )님 반갑습니다", session.Html);
			session.Post("Header$logOut", "로그아웃");
			Assert.Contains("href=\"LogIn.aspx\"", session.Html);
			Assert.DoesNotContain("님 반갑습니다", session.Get("Default.aspx"));
		}

		[Fact]
		public void ErrorPageShowsWhenAPageFailsAndDefault2Renders()
		{
			string id = WebHost.NewId("c");
			Join(id, "p", "first");
			// A second join under an existing id fails on the page and ends on ErrorPage.aspx.
			WebSession session = Join(id, "p", "second");
			Assert.Contains("ErrorPage.aspx", session.Url);
			Assert.Contains("오류가 발생했습니다.", session.Html);
			Assert.Contains("BelvaNor", new WebSession(host.BaseUrl).Get("Default2.aspx"));
		}

		/// <summary>Posts the cart grid back: the row numbers to delete, the quantity for each row, and the button.</summary>
		static void PostCart(WebSession session, int[] delete, string[] quantities, string button)
		{
			var fields = new List<string>();
			// Each row's quantity box is found by its name, and the captured prefix also names
			// that row's delete checkbox. A checkbox is posted as "on" only for the rows listed in
			// delete, as a browser sends only checked boxes. quantities needs at least one entry
			// per row. For example, delete {0} with {"1","3","-1"} posts a quantity for each of
			// the three rows and a delete for row 0 only.
			MatchCollection boxes = Regex.Matches(session.Html, "name=\"([^\"]*)QuantityTextBox\"");
			for (int i = 0; i < boxes.Count; i++)
			{
				fields.Add(boxes[i].Groups[1].Value + "QuantityTextBox");
				fields.Add(quantities[i]);
				if (Array.IndexOf(delete, i) >= 0)
				{
					fields.Add(boxes[i].Groups[1].Value + "itemDelete");
					fields.Add("on");
				}
			}
			fields.Add(button);
			fields.Add(button == "updateCart" ? "변경" : "주문하기");
			session.Post(fields.ToArray());
		}

		[Fact]
		public void AddToCartAddsOneAndAgainAddsOne()
		{
			var session = new WebSession(host.BaseUrl);
			session.Get("AddCart.aspx?productId=3");
			string html = session.Get("AddCart.aspx?productId=3");
			Assert.EndsWith("/ShowCart.aspx", session.Url);
			// The same product added twice gives quantity 2 and a line total of 2 × 750000 =
			// 1500000.
			Assert.Matches("미러리스 M2</td><td>750000</td><td>\\s*<input [^>]*value=\"2\"[^>]*/>\\s*</td><td>1500000</td>", html);
		}

		[Fact]
		public void CartUpdateAppliesQuantitiesAndRemovesCheckedRows()
		{
			var session = new WebSession(host.BaseUrl);
			Assert.Contains("쇼핑카트가 비어 있습니다.", session.Get("ShowCart.aspx"));
			session.Get("AddCart.aspx?productId=1");
			session.Get("AddCart.aspx?productId=3");
			session.Get("AddCart.aspx?productId=5");
			// Removes product 1 and sets product 3 to 3 (3 × 750000 = 2250000). The totals of 4
			// items and 2400000 show that the -1 leaves product 5 at one item costing 150000.
			PostCart(session, new[] { 0 }, new[] { "1", "3", "-1" }, "updateCart");
			Assert.DoesNotContain("노트북", session.Html);
			Assert.Contains("<td>2250000</td>", session.Html);
			Assert.Contains("<span id=\"QuantityLabel\">4</span>", session.Html);
			Assert.Contains("<span id=\"PriceLabel\">2400000</span>", session.Html);
			// A blank quantity and a non-numeric quantity leave the cart as it was, so the total
			// stays 2400000.
			PostCart(session, new int[0], new[] { "", "x" }, "updateCart");
			Assert.Contains("<span id=\"PriceLabel\">2400000</span>", session.Html);
			PostCart(session, new[] { 0, 1 }, new[] { "3", "1" }, "updateCart");
			Assert.Contains("쇼핑카트가 비어 있습니다.", session.Html);
		}

		[Fact]
		public void OrderAfterLogInStoresTheOrderAndEmptiesTheCart()
		{
			string id = WebHost.NewId("c");
			Join(id, "p", "주문자");
			var session = new WebSession(host.BaseUrl);
			session.Get("AddCart.aspx?productId=1");
			session.Get("AddCart.aspx?productId=5");
			// Ordering without a login redirects to LogIn.aspx with the destination set. Logging
			// in then goes on to OrderProduct, where the total is 1200000 + 150000 = 1350000.
			PostCart(session, new int[0], new[] { "1", "1" }, "orderProduct");
			Assert.Contains("LogIn.aspx?destination=OrderProduct", session.Url);
			session.Post("txtCustomerId", id, "txtCustomerPass", "p", "LogInButton", "로그인");
			Assert.EndsWith("/OrderProduct.aspx", session.Url);
			Assert.Contains("<span id=\"PriceLabel\">1350000</span>", session.Html);
			session.Post("PayButton", "결제");
			Assert.EndsWith("/Result.aspx", session.Url);
			Assert.Equal(1350000, Query("select TotalPrice from Orders where CustomerId = @Id", id));
			// Written as 2L so it equals the boxed 64-bit count; a boxed int 2 would not be equal.
			Assert.Equal(2L, Query("select count(*) from OrderDetail D join Orders O on D.OrderId = O.OrderId where O.CustomerId = @Id", id));
			Assert.Contains("쇼핑카트가 비어 있습니다.", session.Get("ShowCart.aspx"));
		}

		[Fact]
		public void OrdersPaidAtOnceAreAllStored()
		{
			// The eight customers join and open OrderProduct one after another. Only the pay posts
			// run in parallel, and every one must reach Result.aspx.
			var sessions = new WebSession[8];
			for (int i = 0; i < sessions.Length; i++)
			{
				sessions[i] = Join(WebHost.NewId("c"), "p", "동시");
				sessions[i].Get("AddCart.aspx?productId=2");
				sessions[i].Get("OrderProduct.aspx");
			}
			System.Threading.Tasks.Parallel.ForEach(sessions, session => session.Post("PayButton", "결제"));
			foreach (WebSession session in sessions)
				Assert.EndsWith("/Result.aspx", session.Url);
		}

		[Fact]
		public void TestCartShowsTotalsUpdatesAndGoesOnToOrder()
		{
			var session = new WebSession(host.BaseUrl);
			session.Get("AddCart.aspx?productId=1");
			session.Get("AddCart.aspx?productId=3");
			string html = session.Get("testcart.aspx");
			// 1200000 for product 1 plus 750000 for product 3.
			Assert.Contains("total=1950000", html);
			PostCart(session, new[] { 0 }, new[] { "1", "2" }, "updateCart");
			Assert.DoesNotContain("노트북", session.Html);
			Assert.Contains("total=1500000", session.Html);
			PostCart(session, new int[0], new[] { "" }, "updateCart");
			Assert.Contains("total=1500000", session.Html);
			PostCart(session, new int[0], new[] { "2" }, "orderProduct");
			Assert.Contains("LogIn.aspx?destination=OrderProduct", session.Url);
			// The cart survives the redirect to login, holding product 3 at quantity 2, so its
			// total is 1500000.
			Assert.Contains("<span id=\"PriceLabel\">1500000</span>", session.Get("ShowCart.aspx"));
		}
	}
}
