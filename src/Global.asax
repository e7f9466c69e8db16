<%@ Application Inherits="TelerikGridState.MvcApplication" %>
