<%@ Control Language="C#" AutoEventWireup="true" Inherits="BelvaNor.C_TodayProduct" %>
<h3>오늘의 상품</h3>
<asp:Repeater id="todayProduct" runat="server">
	<ItemTemplate>
		<div>
			<a href='ProductDetail.aspx?productId=<%# DataBinder.Eval(Container.DataItem, "ProductId") %>'>
				<img src='imgs/<%# DataBinder.Eval(Container.DataItem, "ProductImage") %>' alt="" />
				<%# DataBinder.Eval(Container.DataItem, "ProductName") %></a>
			<%# DataBinder.Eval(Container.DataItem, "ProductPrice") %>원
		</div>
	</ItemTemplate>
</asp:Repeater>
