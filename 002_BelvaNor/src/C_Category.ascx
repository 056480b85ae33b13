<%@ Control Language="C#" AutoEventWireup="true" Inherits="BelvaNor.C_Category" %>
<asp:DataList id="categoryList" runat="server">
	<HeaderTemplate>카테고리</HeaderTemplate>
	<ItemTemplate>
		<asp:HyperLink runat="server" NavigateUrl='<%# getTargetUrl(DataBinder.Eval(Container.DataItem, "CategoryId")) %>'
			Text='<%# DataBinder.Eval(Container.DataItem, "CategoryName") %>' />
	</ItemTemplate>
</asp:DataList>
