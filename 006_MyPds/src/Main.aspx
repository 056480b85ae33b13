<%@ Page Language="C#" AutoEventWireup="false" Inherits="MyPds.WebForm1" %>
<html>
<head><title>자료실</title></head>
<body>
	<form id="Form1" runat="server" enctype="multipart/form-data">
		<p><asp:Label id="Label1" runat="server" /> <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="logout.aspx" Text="로그아웃" /></p>
		<p>파일: <input type="file" id="fileUpload" runat="server" /></p>
		<p>설명: <asp:TextBox id="txtFileDesc" runat="server" /> <asp:Button id="Button1" runat="server" Text="올리기" /></p>
		<h3><asp:Label id="Label2" runat="server" Text="내 파일" /></h3>
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false">
			<Columns>
				<asp:HyperLinkColumn HeaderText="파일" DataTextField="file_name" DataNavigateUrlField="file_id" DataNavigateUrlFormatString="download.aspx?fileID={0}" />
				<asp:BoundColumn HeaderText="설명" DataField="file_desc" />
				<asp:BoundColumn HeaderText="크기" DataField="file_size" />
			</Columns>
		</asp:DataGrid>
		<p><asp:Label id="serverMessage" runat="server" /></p>
	</form>
</body>
</html>
