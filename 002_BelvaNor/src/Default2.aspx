<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.Default2" %>
<html>
<head><title>BelvaNor</title></head>
<body>
	<p>BelvaNor</p>
	<p><a href="Default.aspx">처음으로</a></p>
</body>
</html>
