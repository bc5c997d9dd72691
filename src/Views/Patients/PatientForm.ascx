<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<EHRForce.Models.PatientFormViewModel>" %>
<%= Html.ValidationSummary("Please correct the errors and try again.") %>
<% using (Html.BeginForm()) { %>
    <p>Last Name: <%= Html.TextBox("LastName", Model.Patient.LastName) %> <%= Html.ValidationMessage("LastName", "*") %></p>
    <p>First Name: <%= Html.TextBox("FirstName", Model.Patient.FirstName) %> <%= Html.ValidationMessage("FirstName", "*") %></p>
    <p>Chart Number: <%= Html.TextBox("ChartNumber", Model.Patient.ChartNumber) %> <%= Html.ValidationMessage("ChartNumber", "*") %></p>
    <p>Marital Status: <%= Html.TextBox("MaritalStatus", Model.Patient.MaritalStatus) %> <%= Html.ValidationMessage("MaritalStatus", "*") %></p>
    <p>Date of Birth: <%= Html.TextBox("DateOfBirth", Model.Patient.DateOfBirth) %> <%= Html.ValidationMessage("DateOfBirth", "*") %></p>
    <p>Gender: <%= Html.TextBox("Gender", Model.Patient.Gender) %> <%= Html.ValidationMessage("Gender", "*") %></p>
    <p>SSN: <%= Html.TextBox("SSN", Model.Patient.SSN) %> <%= Html.ValidationMessage("SSN", "*") %></p>
    <p><input type="submit" value="Save" /></p>
<% } %>
