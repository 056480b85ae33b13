<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.testcart" %>
<html>
<head><title>testcart</title></head>
<body>
	<form id="Form1" runat="server">
		<asp:Label id="Label3" runat="server" Text="testcart" />
		<asp:DataGrid id="cartDataSet" runat="server" AutoGenerateColumns="false" ShowFooter="true">
			<Columns>
				<asp:BoundColumn DataField="ProductName" HeaderText="상품명" />
				<asp:BoundColumn DataField="ProductPrice" HeaderText="가격" />
				<asp:TemplateColumn HeaderText="수량">
					<ItemTemplate>
						<asp:TextBox id="QuantityTextBox" runat="server" Columns="4" Text='<%# DataBinder.Eval(Container.DataItem, "Quantity") %>' />
					</ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="합계">
					<ItemTemplate><%# getItemTotal(DataBinder.Eval(Container.DataItem, "Quantity"), DataBinder.Eval(Container.DataItem, "ProductPrice")) %></ItemTemplate>
					<FooterTemplate>total=<%# getTotalPrice() %></FooterTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn HeaderText="삭제">
					<ItemTemplate><asp:CheckBox id="itemDelete" runat="server" /></ItemTemplate>
				</asp:TemplateColumn>
			</Columns>
		</asp:DataGrid>
		<asp:Button id="updateCart" runat="server" Text="변경" />
		<asp:Button id="orderProduct" runat="server" Text="주문하기" />
		<asp:Label id="Label1" runat="server" />
	</form>
</body>
</html>
