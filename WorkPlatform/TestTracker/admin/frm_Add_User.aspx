<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frm_Add_User.aspx.cs" Inherits="WorkPlatform.TestTracker.admin.frm_Add_User" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>用户管理</title></head>
<body>
    <form id="form1" runat="server">
        账号：<asp:TextBox ID="txt_ACCOUNT" runat="server" /><br />
        姓名：<asp:TextBox ID="txt_USERNAME" runat="server" /><br />
        邮箱：<asp:TextBox ID="txt_EMAIL" runat="server" /><br />
        项目：<asp:DropDownList ID="ddl_Project" runat="server" /><br />
        <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
        <asp:GridView ID="gv_Users" runat="server" AutoGenerateColumns="false" OnRowDeleting="gv_Users_RowDeleting">
            <Columns>
                <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
                <asp:BoundField DataField="ACCOUNT" HeaderText="账号" />
                <asp:BoundField DataField="USERNAME" HeaderText="姓名" />
                <asp:BoundField DataField="EMAIL" HeaderText="邮箱" />
                <asp:BoundField DataField="PROJECTNAME" HeaderText="项目" />
                <asp:BoundField DataField="ID" HeaderText="编号" />
                <asp:HyperLinkField Text="编辑" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="frm_Add_User_Edit.aspx?ID={0}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
