<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.SearchResult" %>
<html>
<head><title>BelvaNor</title></head>
<body>
	<form id="Form1" runat="server">
		<a href="Default.aspx">BelvaNor</a>
		<h3><asp:Label id="Label1" runat="server" Text="검색 결과" /></h3>
		<asp:DataGrid id="searchResultList" runat="server" AutoGenerateColumns="false">
			<Columns>
				<asp:TemplateColumn HeaderText="상품명">
					<ItemTemplate>
						<asp:HyperLink runat="server" NavigateUrl='<%# getTargetUrl(DataBinder.Eval(Container.DataItem, "ProductId")) %>'
							Text='<%# DataBinder.Eval(Container.DataItem, "ProductName") %>' />
					</ItemTemplate>
				</asp:TemplateColumn>
				<asp:BoundColumn DataField="CategoryName" HeaderText="카테고리" />
				<asp:BoundColumn DataField="VendorName" HeaderText="벤더" />
				<asp:BoundColumn DataField="ProductDesc" HeaderText="설명" />
				<asp:BoundColumn DataField="ProductPrice" HeaderText="가격" />
			</Columns>
		</asp:DataGrid>
	</form>
</body>
</html>
