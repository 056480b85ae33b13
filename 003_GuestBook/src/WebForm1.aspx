<%@ Page Language="C#" AutoEventWireup="false" Inherits="GuestBook.WebForm1" %>
<html>
<head><title>방명록</title></head>
<body>
	<form id="Form1" runat="server">
		<h3>방명록</h3>
		<asp:DataList id="DataList1" runat="server">
			<ItemTemplate>
				<p>
					<b><%# DataBinder.Eval(Container.DataItem, "name") %></b>
					(<%# DataBinder.Eval(Container.DataItem, "email") %>)
					<%# DataBinder.Eval(Container.DataItem, "website") %>
					<%# DataBinder.Eval(Container.DataItem, "date") %><br />
					<%# DataBinder.Eval(Container.DataItem, "entry_Text") %>
				</p>
			</ItemTemplate>
		</asp:DataList>
		<p>이름: <asp:TextBox id="txtName" runat="server" /></p>
		<p>E-mail: <asp:TextBox id="txtMail" runat="server" /></p>
		<p>홈페이지: <asp:TextBox id="txtHomepage" runat="server" /></p>
		<p><asp:TextBox id="txtContent" runat="server" TextMode="MultiLine" Rows="5" Columns="40" /></p>
		<asp:Button id="saveIt" runat="server" Text="저장" />
	</form>
</body>
</html>
