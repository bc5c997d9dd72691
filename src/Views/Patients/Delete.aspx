<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<EHRForce.Models.Patient>" %>
<html>
<head><title>Delete Patient</title></head>
<body>
    <h2>Delete Confirmation</h2>
    <p>Please confirm you want to delete the patient
        <%= Html.Encode(Model.FirstName) %> <%= Html.Encode(Model.LastName) %> (<%= Html.Encode(Model.ChartNumber) %>).</p>
    <% using (Html.BeginForm()) { %>
        <input name="confirmButton" type="submit" value="Delete" />
    <% } %>
    <p><%= Html.ActionLink("Back to List", "Index") %></p>
</body>
</html>
