<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.ShowCart" %>
<html>
<head><title>BelvaNor</title></head>
<body>
	<form id="cartForm" runat="server">
		<a href="Default.aspx">BelvaNor</a>
		<h3><asp:Label id="Label3" runat="server" Text="쇼핑카트" /></h3>
		<asp:Panel id="MsgPanel" runat="server"><asp:Label id="Msg" runat="server" /></asp:Panel>
		<asp:Panel id="CartPanel" runat="server">
			<asp:DataGrid id="cartDataSet" runat="server" AutoGenerateColumns="false">
				<Columns>
					<asp:BoundColumn DataField="ProductName" HeaderText="상품명" />
					<asp:BoundColumn DataField="ProductPrice" HeaderText="가격" />
					<asp:TemplateColumn HeaderText="수량">
						<ItemTemplate>
							<asp:TextBox id="QuantityTextBox" runat="server" Columns="4" Text='<%# DataBinder.Eval(Container.DataItem, "Quantity") %>' />
						</ItemTemplate>
					</asp:TemplateColumn>
					<asp:BoundColumn DataField="ProductPriceTotal" HeaderText="합계" />
					<asp:TemplateColumn HeaderText="삭제">
						<ItemTemplate><asp:CheckBox id="itemDelete" runat="server" /></ItemTemplate>
					</asp:TemplateColumn>
				</Columns>
			</asp:DataGrid>
			<p>총 수량: <asp:Label id="QuantityLabel" runat="server" /> 총 금액: <asp:Label id="PriceLabel" runat="server" />원</p>
			<asp:Button id="updateCart" runat="server" Text="변경" />
			<asp:Button id="orderProduct" runat="server" Text="주문하기" />
		</asp:Panel>
	</form>
</body>
</html>
