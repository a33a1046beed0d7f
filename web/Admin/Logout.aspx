<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.Logout" %>
