<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frm_Add_Project_Edit.aspx.cs" Inherits="WorkPlatform.TestTracker.admin.frm_Add_Project_Edit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑项目</title></head>
<body>
    <form id="form1" runat="server">
        编号：<asp:TextBox ID="txt_ProjectID" runat="server" ReadOnly="true" /><br />
        项目名称：<asp:TextBox ID="txt_PROJECTNAME" runat="server" /><br />
        备注：<asp:TextBox ID="txt_Remark" runat="server" /><br />
        <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
    </form>
</body>
</html>
