<%@ Control Language="C#" AutoEventWireup="true" Inherits="BelvaNor.C_Header" %>
<div>
	<a href="Default.aspx">BelvaNor</a>
	<asp:Panel id="LogInPanel" runat="server">
		<a href="LogIn.aspx">로그인</a> | <a href="CustomerJoin.aspx">회원가입</a>
	</asp:Panel>
	<asp:Panel id="LogOutPanel" runat="server">
		<asp:Label id="LogInMsg" runat="server" />
		<asp:Button id="logOut" runat="server" Text="로그아웃" CausesValidation="false" />
	</asp:Panel>
</div>
