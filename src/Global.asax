<%@ Application Inherits="EHRForce.MvcApplication" Language="C#" %>
