<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frm_Bug_Add.aspx.cs" Inherits="WorkPlatform.TestTracker.frm_Bug_Add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>录入缺陷</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="btnAdd" runat="server" Text="新增" />
        <asp:Button ID="btnEdit" runat="server" Text="修改" />
        <asp:Button ID="btnDel" runat="server" Text="删除" /><br />
        项目：<asp:DropDownList ID="ddl_Project" runat="server" /><br />
        标题：<asp:TextBox ID="txt_BugTitle" runat="server" /><br />
        描述：<asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" /><br />
        图片：<asp:TextBox ID="txtPicPath" runat="server" /><br />
        人员：<asp:DropDownList ID="ddl_Person" runat="server" /><br />
        <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
        <asp:GridView ID="gv_Bugs" runat="server" AutoGenerateColumns="false" OnRowDeleting="gv_Bugs_RowDeleting">
            <Columns>
                <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
                <asp:HyperLinkField Text="详细" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="frm_Bug_Detail.aspx?ID={0}" />
                <asp:BoundField DataField="ID" HeaderText="编号" />
                <asp:BoundField DataField="TITLE" HeaderText="标题" />
                <asp:BoundField DataField="DESCRIPTION" HeaderText="描述" />
                <asp:BoundField DataField="FILL_DATE" HeaderText="录入时间" />
                <asp:BoundField DataField="USERNAME" HeaderText="负责人" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
