<%@ Page Title="Image optimization" MasterPageFile="~/Site.Master" Inherits="SylaFen.Images" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Image optimization</h2>
</asp:Content>
