<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.ErrorPage" %>
<html>
<head><title>BelvaNor</title></head>
<body>
	<h3>오류가 발생했습니다.</h3>
	<p>요청을 처리하는 중에 오류가 발생했습니다. <a href="Default.aspx">처음으로</a></p>
</body>
</html>
