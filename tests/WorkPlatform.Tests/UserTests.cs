/*
 * Tests the user pages and gives BugTests an AddUser helper, which enters a user of a given
 * project and reads the new ID from the grid row holding the account.
 */
using static WorkPlatform.Tests.ProjectTests;

namespace WorkPlatform.Tests;

public class UserTests
{
    /// <summary>Adds a user of the project on frm_Add_User and returns the user's ID.</summary>
    public static string AddUser(Site site, string account, string name, string projectId)
    {
        site.Get("TestTracker/admin/frm_Add_User.aspx");
        site.Post(("txt_ACCOUNT", account), ("txt_USERNAME", name), ("txt_EMAIL", account + "@example.com"),
            ("ddl_Project", projectId), ("btnSave", "保存"));
        // The e-mail is built from the account, so it is as unique as the account; the ID sits in
        // cell 5 of the grid.
        return site.Cells(account)[5];
    }

    [Fact]
    public void UsersAreAddedWithTheirProjectListedDeletedAndCancelled()
    {
        var site = new Site();
        var project = NewName("P");
        var account = NewName("u");
        var id = AddUser(site, account, "张三", AddProject(site, project));
        Assert.Contains("新增成功", site.Html);
        // Cells 1 to 5 hold the account, the name, the e-mail, the project's name rather than its
        // ID, and the user's ID.
        Assert.Equal([account, "张三", account + "@example.com", project, id], site.Cells(account)[1..6]);
        Assert.Contains("frm_Add_User_Edit.aspx?ID=" + id, site.Row(account));
        Assert.Equal("", site.Value("txt_ACCOUNT"));
        site.Post(("txt_ACCOUNT", "a"), ("txt_USERNAME", "b"), ("txt_EMAIL", "c"), ("btnCancel", "取消"));
        Assert.Equal(("", "", ""), (site.Value("txt_ACCOUNT"), site.Value("txt_USERNAME"), site.Value("txt_EMAIL")));
        Assert.Contains("删除成功", site.Delete(account));
        Assert.DoesNotContain(account, site.Get("TestTracker/admin/frm_Add_User.aspx"));
    }

    [Fact]
    public void UserEditShowsSavesAndCancels()
    {
        var site = new Site();
        var account = NewName("u");
        var id = AddUser(site, account, "李四", AddProject(site, NewName("P")));
        var project = NewName("P");
        var other = AddProject(site, project);
        site.Get("TestTracker/admin/frm_Add_User_Edit.aspx?ID=" + id);
        Assert.Equal((id, account, "李四"), (site.Value("txt_ID"), site.Value("txt_ACCOUNT"), site.Value("txt_USERNAME")));
        Assert.Contains("保存成功", site.Post(("txt_USERNAME", "王五"), ("txt_EMAIL", "w@example.com"), ("ddl_Project", other), ("btnSave", "保存")));
        // Cancel discards the typed "x" and reloads the saved values, with the new project still
        // selected.
        site.Post(("txt_USERNAME", "x"), ("btnCancel", "取消"));
        Assert.Equal(("王五", "w@example.com"), (site.Value("txt_USERNAME"), site.Value("txt_EMAIL")));
        Assert.Contains("<option selected=\"selected\" value=\"" + other + "\">", site.Html);
        site.Get("TestTracker/admin/frm_Add_User.aspx");
        // The grid then shows the changed name and e-mail and the other project's name.
        Assert.Equal([account, "王五", "w@example.com", project], site.Cells(account)[1..5]);
    }
}
