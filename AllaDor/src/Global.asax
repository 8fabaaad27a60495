<%@ Application Inherits="AllaDor.MvcApplication" Language="C#" %>
