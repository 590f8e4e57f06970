<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="WorkPlatform._Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>首页</title></head>
<body>
    <form id="form1" runat="server">
        <h3>欢迎使用测试跟踪平台，请从左侧菜单选择功能。</h3>
    </form>
</body>
</html>
