<%@ Page Inherits="System.Web.Mvc.ViewPage" %>
<%@ Import Namespace="System.Web.Mvc.Html" %>
<!DOCTYPE html>
<html>
<head><title>Other page</title></head>
<body><%: Html.ActionLink("Back to the grid", "Index") %></body>
</html>
