<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.Default" %>
<%@ Register TagPrefix="BelvaNor" TagName="Header" Src="C_Header.ascx" %>
<%@ Register TagPrefix="BelvaNor" TagName="Category" Src="C_Category.ascx" %>
<%@ Register TagPrefix="BelvaNor" TagName="Search" Src="C_Search.ascx" %>
<%@ Register TagPrefix="BelvaNor" TagName="TodayProduct" Src="C_TodayProduct.ascx" %>
<html>
<head><title>BelvaNor</title></head>
<body>
	<form id="Form1" runat="server">
		<BelvaNor:Header id="Header" runat="server" />
		<BelvaNor:Search id="Search" runat="server" />
		<BelvaNor:Category id="Category" runat="server" />
		<BelvaNor:TodayProduct id="TodayProduct" runat="server" />
	</form>
</body>
</html>
