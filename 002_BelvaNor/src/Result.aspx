<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.Result" %>
<html>
<head><title>BelvaNor</title></head>
<body>
	<form id="Form1" runat="server">
		<h3><asp:Label id="Label3" runat="server" Text="주문 완료" /></h3>
		<p>주문이 완료되었습니다. <a href="Default.aspx">처음으로</a></p>
	</form>
</body>
</html>
