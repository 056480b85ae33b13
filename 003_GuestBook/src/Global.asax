<%@ Application Inherits="GuestBook.Global" %>
