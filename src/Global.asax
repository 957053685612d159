<%@ Application Inherits="SylaFen.Global" %>
