<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.ProductDetail" %>
<html>
<head><title>BelvaNor</title></head>
<body>
	<form id="Form1" runat="server">
		<a href="Default.aspx">BelvaNor</a>
		<h3><asp:Label id="Label1" runat="server" Text="상품 상세 정보" /></h3>
		<asp:Image id="ProductImage" runat="server" />
		<p>상품명: <asp:Label id="ProductName" runat="server" /></p>
		<p>가격: <asp:Label id="ProductPrice" runat="server" />원</p>
		<p>제조사: <asp:HyperLink id="VendorName" runat="server" /></p>
		<p>설명: <asp:Label id="ProductDesc" runat="server" /></p>
		<p>사양: <asp:Label id="ProductSpec" runat="server" /></p>
		<asp:HyperLink id="cart" runat="server" Text="장바구니에 담기" />
	</form>
</body>
</html>
