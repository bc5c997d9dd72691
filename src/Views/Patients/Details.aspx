<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<EHRForce.Models.Patient>" %>
<html>
<head><title>Patient Details</title></head>
<body>
    <h2>Patient Details</h2>
    <p>Last Name: <%= Html.Encode(Model.LastName) %></p>
    <p>First Name: <%= Html.Encode(Model.FirstName) %></p>
    <p>Chart Number: <%= Html.Encode(Model.ChartNumber) %></p>
    <p>Marital Status: <%= Html.Encode(Model.MaritalStatus) %></p>
    <p>Date of Birth: <%= Html.Encode(Model.DateOfBirth) %></p>
    <p>Gender: <%= Html.Encode(Model.Gender) %></p>
    <p>SSN: <%= Html.Encode(Model.SSN) %></p>
    <p>Created By: <%= Html.Encode(Model.CreatedByUser) %></p>
    <p>
        <%= Html.ActionLink("Edit", "Edit", new { id = Model.PatientUID }) %> |
        <%= Html.ActionLink("Delete", "Delete", new { id = Model.PatientUID }) %> |
        <%= Html.ActionLink("Back to List", "Index") %>
    </p>
</body>
</html>
