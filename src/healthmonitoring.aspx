<%@ Page Title="Health monitoring" MasterPageFile="~/Site.Master" Inherits="SylaFen.HealthMonitoring" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Health monitoring</h2>
    <asp:Button ID="btnThrow" runat="server" Text="Throw" />
</asp:Content>
