<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frm_Assign_Bugs.aspx.cs" Inherits="WorkPlatform.TestTracker.frm_Assign_Bugs" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>分配缺陷</title></head>
<body>
    <form id="form1" runat="server">
        项目：<asp:DropDownList ID="ddl_Project" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Project_SelectedIndexChanged" />
        <asp:GridView ID="gv_Bugs" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="cbCheckBox" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="TITLE" HeaderText="标题" />
                <asp:BoundField DataField="DESCRIPTION" HeaderText="描述" />
                <asp:BoundField DataField="FILL_DATE" HeaderText="录入时间" />
                <asp:BoundField DataField="ID" HeaderText="编号" />
            </Columns>
        </asp:GridView>
        分配给：<asp:DropDownList ID="ddl_Person" runat="server" />
        <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
    </form>
</body>
</html>
