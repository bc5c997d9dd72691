<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html>
<head><title>Patient Deleted</title></head>
<body>
    <h2>Patient Deleted</h2>
    <p>The patient and its accounts were deleted.</p>
    <p><%= Html.ActionLink("Back to List", "Index") %></p>
</body>
</html>
