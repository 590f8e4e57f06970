<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left.aspx.cs" Inherits="WorkPlatform.left" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>菜单</title></head>
<body>
    <form id="form1" runat="server">
        <p><a href="TestTracker/frm_Bug_Add.aspx" target="main">录入缺陷</a></p>
        <p><a href="TestTracker/frm_Assign_Bugs.aspx" target="main">分配缺陷</a></p>
        <p><a href="TestTracker/frm_Bug_Manager.aspx" target="main">缺陷管理</a></p>
        <p><a href="TestTracker/admin/frm_Add_Project.aspx" target="main">项目管理</a></p>
        <p><a href="TestTracker/admin/frm_Add_User.aspx" target="main">用户管理</a></p>
        <p><a href="Test/Test.aspx" target="main">公式测试</a></p>
    </form>
</body>
</html>
