<%@ Page Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>Error</title></head>
<body>Sorry, an error occurred while processing your request.</body>
</html>
