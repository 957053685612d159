<%@ Page Title="Change password" MasterPageFile="~/Site.Master" Inherits="SylaFen.Account.ChangePassword" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Change password</h2>
    <asp:ChangePassword ID="ChangeUserPassword" runat="server" SuccessPageUrl="~/Account/ChangePasswordSuccess.aspx"
        ContinueDestinationPageUrl="~/Account/ChangePasswordSuccess.aspx" />
</asp:Content>
