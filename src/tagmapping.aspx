<%@ Page Title="Tag mapping" MasterPageFile="~/Site.Master" Inherits="SylaFen.TagMapping" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Tag mapping</h2>
    <asp:TextBox runat="server" CssClass="plain" />
</asp:Content>
