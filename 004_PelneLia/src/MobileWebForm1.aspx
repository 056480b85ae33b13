<%@ Page Language="C#" AutoEventWireup="false" Inherits="PelneLia.MobileWebForm1" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<html>
<head><title>PelneLia</title></head>
<body>
	<mobile:Form id="SupplierListForm" runat="server">
		<mobile:Label id="instruct" runat="server" Text="공급업체를 고르세요." />
		<mobile:List id="suppliers" runat="server" DataTextField="companyname" DataValueField="companyid" />
		<mobile:Label id="serverMessage" runat="server" />
	</mobile:Form>
	<mobile:Form id="ProductsInfoForm" runat="server">
		<mobile:Label id="lblSupplierID" runat="server" />
		<mobile:Label id="lblCompanyname" runat="server" />
		<mobile:TextView id="productsinfo" runat="server" />
		<mobile:Label id="message" runat="server" />
	</mobile:Form>
</body>
</html>
