<%@ Application Codebehind="Global.asax.cs" Inherits="MvcMicrodata.MvcApplication" Language="C#" %>
