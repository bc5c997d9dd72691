<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<EHRForce.Helpers.PaginatedList<EHRForce.Models.Patient>>" %>
<html>
<head><title>Patients</title></head>
<body>
    <h2>Patients</h2>
    <table>
        <tr><th>Last Name</th><th>First Name</th><th>Chart Number</th><th></th></tr>
    <% foreach (var patient in Model) { %>
        <tr>
            <td><%= Html.Encode(patient.LastName) %></td>
            <td><%= Html.Encode(patient.FirstName) %></td>
            <td><%= Html.Encode(patient.ChartNumber) %></td>
            <td>
                <%= Html.ActionLink("Details", "Details", new { id = patient.PatientUID }) %> |
                <%= Html.ActionLink("Edit", "Edit", new { id = patient.PatientUID }) %> |
                <%= Html.ActionLink("Delete", "Delete", new { id = patient.PatientUID }) %>
            </td>
        </tr>
    <% } %>
    </table>
    <p>
    <% if (Model.HasPreviousPage) { %>
        <%= Html.ActionLink("Previous", "Index", new { page = Model.PageIndex - 1 }) %>
    <% } %>
    <% if (Model.HasNextPage) { %>
        <%= Html.ActionLink("Next", "Index", new { page = Model.PageIndex + 1 }) %>
    <% } %>
    </p>
    <p><%= Html.ActionLink("Create New", "Create") %></p>
</body>
</html>
