<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.CheckCode" %>
