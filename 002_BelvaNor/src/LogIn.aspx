<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.LogIn" %>
<html>
<head><title>BelvaNor</title></head>
<body>
	<form id="Form1" runat="server">
		<a href="Default.aspx">BelvaNor</a>
		<h3><asp:Label id="Label3" runat="server" Text="로그인" /></h3>
		<asp:Panel id="OrderPanel" runat="server"><asp:Label id="OrderMsg" runat="server" /></asp:Panel>
		<p>ID: <asp:TextBox id="txtCustomerId" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtCustomerId" ErrorMessage="ID를 입력하세요." /></p>
		<p>비밀번호: <asp:TextBox id="txtCustomerPass" runat="server" TextMode="Password" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtCustomerPass" ErrorMessage="비밀번호를 입력하세요." /></p>
		<asp:Button id="LogInButton" runat="server" Text="로그인" />
	</form>
</body>
</html>
