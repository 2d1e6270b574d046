<%@ Page Title="Home" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="WebApplication2._Default" %>
<%@ Register TagPrefix="ej" Namespace="Syncfusion.JavaScript.Web" Assembly="WebApplication2" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <script type="text/javascript">
        function Dragging(args) { console.log("Dragging", args); }
        function Textchanging(args) { console.log("Textchanging", args); }
        function sizechange(args) { console.log("sizechange", args); }
        function connectionchange(args) { console.log("connectionchange", args); }
        function nodeCollectionChange(args) { console.log("nodeCollectionChange", args); }
    </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <ej:SymbolPalette ID="symbolpalette" runat="server" />
    <ej:Diagram ID="Diagram1" runat="server" />
</asp:Content>
