<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<EHRForce.Models.PatientFormViewModel>" %>
<html>
<head><title>Create Patient</title></head>
<body>
    <h2>Create Patient</h2>
    <% Html.RenderPartial("PatientForm"); %>
    <p><%= Html.ActionLink("Back to List", "Index") %></p>
</body>
</html>
