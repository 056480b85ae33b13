<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.CustomerJoin" %>
<html>
<head><title>BelvaNor</title></head>
<body>
	<form id="Form1" runat="server">
		<a href="Default.aspx">BelvaNor</a>
		<h3><asp:Label id="Label1" runat="server" Text="회원 가입" /></h3>
		<p>ID: <asp:TextBox id="txtCustomerId" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtCustomerId" ErrorMessage="ID를 입력하세요." /></p>
		<p>비밀번호: <asp:TextBox id="txtPass" runat="server" TextMode="Password" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtPass" ErrorMessage="비밀번호를 입력하세요." /></p>
		<p>비밀번호 확인: <asp:TextBox id="txtPassConfirm" runat="server" TextMode="Password" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtPassConfirm" ErrorMessage="비밀번호 확인을 입력하세요." />
			<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="txtPassConfirm" ControlToCompare="txtPass" ErrorMessage="비밀번호가 일치하지 않습니다." /></p>
		<p>이름: <asp:TextBox id="txtCustomerName" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtCustomerName" ErrorMessage="이름을 입력하세요." /></p>
		<p>E-mail: <asp:TextBox id="txtCustomerEmail" runat="server" />
			<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtCustomerEmail"
				ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="E-mail 형식이 올바르지 않습니다." />
			<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="txtCustomerEmail" ErrorMessage="E-mail을 입력하세요." /></p>
		<asp:Button id="register" runat="server" Text="가입" />
	</form>
</body>
</html>
