<%@ Page Language="C#" AutoEventWireup="true" Inherits="BelvaNor.AddCart" %>
