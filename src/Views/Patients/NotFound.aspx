<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html>
<head><title>Patient Not Found</title></head>
<body>
    <h2>Patient Not Found</h2>
    <p>No patient holds that id.</p>
    <p><%= Html.ActionLink("Back to List", "Index") %></p>
</body>
</html>
