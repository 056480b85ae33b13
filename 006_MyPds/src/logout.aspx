<%@ Page Language="C#" AutoEventWireup="false" Inherits="MyPds.logout" %>
