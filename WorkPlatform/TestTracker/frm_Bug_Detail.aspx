<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frm_Bug_Detail.aspx.cs" Inherits="WorkPlatform.TestTracker.frm_Bug_Detail" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>缺陷详细</title></head>
<body>
    <form id="form1" runat="server">
        编号：<asp:TextBox ID="Txt_BugID" runat="server" ReadOnly="true" /><br />
        标题：<asp:TextBox ID="txt_BugTitle" runat="server" /><br />
        描述：<asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" /><br />
        原因：<asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" /><br />
        图片：<asp:TextBox ID="txtPicPath" runat="server" /><br />
        <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
    </form>
</body>
</html>
