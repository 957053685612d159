<%@ Page Title="Video" MasterPageFile="~/Site.Master" Inherits="SylaFen.Video" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Video</h2>
</asp:Content>
