<%@ Page Title="Register" MasterPageFile="~/Site.Master" Inherits="SylaFen.Account.Register" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Register</h2>
    <asp:CreateUserWizard ID="RegisterUser" runat="server" OnCreatedUser="RegisterUser_CreatedUser">
        <WizardSteps>
            <asp:CreateUserWizardStep ID="RegisterUserWizardStep" runat="server" />
        </WizardSteps>
    </asp:CreateUserWizard>
</asp:Content>
