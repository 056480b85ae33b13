<%@ Control Language="C#" AutoEventWireup="true" Inherits="BelvaNor.C_Search" %>
<div>
	<asp:DropDownList id="searchCondition" runat="server">
		<asp:ListItem Value="1">제품명</asp:ListItem>
		<asp:ListItem Value="2">벤더명</asp:ListItem>
	</asp:DropDownList>
	<asp:TextBox id="txtSearch" runat="server" />
	<asp:Button id="search" runat="server" Text="검색" CausesValidation="false" />
</div>
