<%@ Page Language="C#" AutoEventWireup="false" Inherits="MyPds.Login" %>
<html>
<head><title>자료실</title></head>
<body>
	<form id="Form1" runat="server">
		<h3>자료실 로그인</h3>
		<p><asp:Label id="Label1" runat="server" Text="아이디" /> <asp:TextBox id="txtUserID" runat="server" /></p>
		<p><asp:Label id="Label2" runat="server" Text="비밀번호" /> <asp:TextBox id="txtUserPW" runat="server" TextMode="Password" /></p>
		<asp:Button id="Button1" runat="server" Text="로그인" />
		<p><asp:Label id="serverMessage" runat="server" /></p>
	</form>
</body>
</html>
