<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Test.aspx.cs" Inherits="WorkPlatform.Test.frm_Test_Page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>公式测试</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" />
    </form>
</body>
</html>
