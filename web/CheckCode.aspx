<%@ Page Language="C#" Inherits="ForumPortal.Web.CheckCode" %>
