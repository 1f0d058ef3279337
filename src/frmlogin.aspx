<%-- Stands in for the larger program's sign-in: it checks no password and no user store. --%>
<%@ Page Language="C#" CodeFile="frmlogin.aspx.cs" Inherits="frmlogin" %>
<form id="form1" runat="server">
    <asp:TextBox ID="txtUserName" runat="server" />
    <asp:DropDownList ID="ddlRole" runat="server">
        <asp:ListItem>Admin</asp:ListItem>
        <asp:ListItem>Sample Receiver</asp:ListItem>
        <asp:ListItem>Reviewing Officer</asp:ListItem>
        <asp:ListItem>Testing Personnel</asp:ListItem>
        <asp:ListItem>Office Staff</asp:ListItem>
    </asp:DropDownList>
    <asp:Button ID="btnLogin" runat="server" Text="Sign In" OnClick="btnLogin_Click" />
</form>
