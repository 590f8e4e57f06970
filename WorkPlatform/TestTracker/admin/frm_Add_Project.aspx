<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frm_Add_Project.aspx.cs" Inherits="WorkPlatform.TestTracker.admin.frm_Add_Project" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>项目管理</title></head>
<body>
    <form id="form1" runat="server">
        项目名称：<asp:TextBox ID="txt_PROJECTNAME" runat="server" /><br />
        备注：<asp:TextBox ID="txt_Remark" runat="server" /><br />
        <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
        <asp:GridView ID="gv_Project" runat="server" AutoGenerateColumns="false" OnRowDeleting="gv_Project_RowDeleting">
            <Columns>
                <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
                <asp:BoundField DataField="PROJECTID" HeaderText="编号" />
                <asp:BoundField DataField="PROJECTNAME" HeaderText="项目名称" />
                <asp:BoundField DataField="Remark" HeaderText="备注" />
                <asp:HyperLinkField Text="编辑" DataNavigateUrlFields="PROJECTID" DataNavigateUrlFormatString="frm_Add_Project_Edit.aspx?ID={0}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
