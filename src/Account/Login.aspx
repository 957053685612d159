<%@ Page Title="Log In" MasterPageFile="~/Site.Master" Inherits="SylaFen.Account.Login" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Log In</h2>
    <asp:HyperLink ID="RegisterHyperLink" runat="server">Register</asp:HyperLink> if you have no account.
    <asp:Login ID="LoginUser" runat="server" />
</asp:Content>
