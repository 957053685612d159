<%@ Page Title="About" MasterPageFile="~/Site.Master" Inherits="SylaFen.About" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>About</h2>
    <p>A Web Forms site showing routing, tag mapping, health monitoring and bundles.</p>
</asp:Content>
