<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frm_Add_User_Edit.aspx.cs" Inherits="WorkPlatform.TestTracker.admin.frm_Add_User_Edit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑用户</title></head>
<body>
    <form id="form1" runat="server">
        编号：<asp:TextBox ID="txt_ID" runat="server" ReadOnly="true" /><br />
        账号：<asp:TextBox ID="txt_ACCOUNT" runat="server" /><br />
        姓名：<asp:TextBox ID="txt_USERNAME" runat="server" /><br />
        邮箱：<asp:TextBox ID="txt_EMAIL" runat="server" /><br />
        项目：<asp:DropDownList ID="ddl_Project" runat="server" /><br />
        <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
    </form>
</body>
</html>
