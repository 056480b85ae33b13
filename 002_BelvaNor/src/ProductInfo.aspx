<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.ProductInfo" %>
<html>
<head><title>BelvaNor</title></head>
<body>
	<form id="Form1" runat="server">
		<a href="Default.aspx">BelvaNor</a>
		<h3><asp:Label id="Label1" runat="server" Text="카테고리 상품" /></h3>
		<asp:DataList id="productInfoList" runat="server">
			<ItemTemplate>
				<img src='imgs/<%# DataBinder.Eval(Container.DataItem, "ProductImage") %>' alt="" />
				<a href='ProductDetail.aspx?productId=<%# DataBinder.Eval(Container.DataItem, "ProductId") %>'><%# DataBinder.Eval(Container.DataItem, "ProductName") %></a>
				<a href='http://<%# DataBinder.Eval(Container.DataItem, "VendorSite") %>'><%# DataBinder.Eval(Container.DataItem, "VendorName") %></a>
				<%# DataBinder.Eval(Container.DataItem, "ProductDesc") %>
				<%# DataBinder.Eval(Container.DataItem, "ProductPrice") %>원
			</ItemTemplate>
		</asp:DataList>
	</form>
</body>
</html>
