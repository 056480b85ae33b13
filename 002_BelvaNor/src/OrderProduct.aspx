<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.OrderProduct" %>
<html>
<head><title>BelvaNor</title></head>
<body>
	<form id="order" runat="server">
		<a href="Default.aspx">BelvaNor</a>
		<h3><asp:Label id="Label3" runat="server" Text="주문" /></h3>
		<asp:Panel id="MsgPanel" runat="server"><asp:Label id="Msg" runat="server" /></asp:Panel>
		<asp:Panel id="CartPanel" runat="server">
			<asp:DataGrid id="cartDataSet" runat="server" AutoGenerateColumns="false">
				<Columns>
					<asp:BoundColumn DataField="ProductName" HeaderText="상품명" />
					<asp:BoundColumn DataField="ProductPrice" HeaderText="가격" />
					<asp:BoundColumn DataField="Quantity" HeaderText="수량" />
					<asp:BoundColumn DataField="ProductPriceTotal" HeaderText="합계" />
				</Columns>
			</asp:DataGrid>
			<p>총 수량: <asp:Label id="QuantityLabel" runat="server" /> 총 금액: <asp:Label id="PriceLabel" runat="server" />원</p>
			<asp:Button id="PayButton" runat="server" Text="결제" />
		</asp:Panel>
	</form>
</body>
</html>
