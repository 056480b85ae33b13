<%@ Page Language="C#" AutoEventWireup="false" Inherits="MyPds.download" %>
