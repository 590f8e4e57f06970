<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frm_Bug_Manager.aspx.cs" Inherits="WorkPlatform.TestTracker.frm_Bug_Manager" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>缺陷管理</title></head>
<body>
    <form id="form1" runat="server">
        项目：<asp:DropDownList ID="ddl_Project" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Project_SelectedIndexChanged" />
        状态：<asp:DropDownList ID="ddlState" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlState_SelectedIndexChanged">
            <asp:ListItem Value="1" Text="新建" />
            <asp:ListItem Value="2" Text="已分配" />
            <asp:ListItem Value="3" Text="已修复" />
        </asp:DropDownList>
        录入时间从 <asp:TextBox ID="txtBegin" runat="server" /> 到 <asp:TextBox ID="txtEnd" runat="server" />
        <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
        <asp:GridView ID="gv_Bugs" runat="server" AutoGenerateColumns="false" OnRowDataBound="gv_Bugs_RowDataBound">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="cbCheckBox" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="TITLE" HeaderText="标题" />
                <asp:BoundField DataField="DESCRIPTION" HeaderText="描述" />
                <asp:BoundField DataField="FILL_DATE" HeaderText="录入时间" />
                <asp:BoundField DataField="USERNAME" HeaderText="负责人" />
                <asp:BoundField DataField="BUG_STATE" HeaderText="状态" />
                <asp:BoundField DataField="ID" HeaderText="编号" />
            </Columns>
        </asp:GridView>
        改为：<asp:DropDownList ID="ddl_State" runat="server">
            <asp:ListItem Value="1" Text="新建" />
            <asp:ListItem Value="2" Text="已分配" />
            <asp:ListItem Value="3" Text="已修复" />
        </asp:DropDownList>
        <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
    </form>
</body>
</html>
