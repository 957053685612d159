<%@ Page Title="Home" MasterPageFile="~/Site.Master" Inherits="SylaFen._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Home</h2>
    <p>Welcome to SylaFen.</p>
</asp:Content>
