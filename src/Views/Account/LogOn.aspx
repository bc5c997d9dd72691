<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html>
<head><title>Log On</title></head>
<body>
    <h2>Log On</h2>
    <%= Html.ValidationSummary("Login was unsuccessful.") %>
    <% using (Html.BeginForm()) { %>
        <p>User name: <%= Html.TextBox("userName") %></p>
        <p>Password: <%= Html.Password("password") %></p>
        <p><input type="submit" value="Log On" /></p>
    <% } %>
</body>
</html>
