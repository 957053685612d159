<%@ Page Title="Routing" MasterPageFile="~/Site.Master" Inherits="SylaFen.Routing" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Routing</h2>
    <p>Year: <%: RouteData.Values["year"] %>, country: <%: RouteData.Values["country"] %></p>
</asp:Content>
