<%@ Page Title="Change Password" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="ChangePassword.aspx.cs" Inherits="WebApplication2.Account.ChangePassword" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server" />
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Change Password</h2>
    <asp:ChangePassword ID="ChangeUserPassword" runat="server" SuccessPageUrl="~/Account/ChangePasswordSuccess.aspx" ContinueDestinationPageUrl="~/Account/ChangePasswordSuccess.aspx" />
</asp:Content>
