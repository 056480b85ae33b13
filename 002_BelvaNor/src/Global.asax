<%@ Application Inherits="BelvaNor.Global" %>
