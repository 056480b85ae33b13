<%@ Application Inherits="MyPds.Global" %>
