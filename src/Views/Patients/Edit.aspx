<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<EHRForce.Models.PatientFormViewModel>" %>
<html>
<head><title>Edit Patient</title></head>
<body>
    <h2>Edit Patient</h2>
    <% Html.RenderPartial("PatientForm"); %>
    <p><%= Html.ActionLink("Back to List", "Index") %></p>
</body>
</html>
