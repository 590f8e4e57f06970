/*
 * Holds the project helpers that the other test classes import, plus tests of login, the menu
 * frameset, and adding, editing, deleting and cancelling projects. The helpers add a project
 * through its form and read the new PROJECTID back from the grid row that holds the project's
 * name.
 */
namespace WorkPlatform.Tests;

public class ProjectTests
{
    /// <summary>
    /// A prefix plus the first ten hex digits of a new GUID, for example "P" and ten characters, so
    /// each test's rows can be found by text and are unlikely to match rows from other tests or
    /// runs.
    /// </summary>
    public static string NewName(string prefix) => prefix + Guid.NewGuid().ToString("N")[..10];

    /// <summary>Adds a project on frm_Add_Project and returns its PROJECTID.</summary>
    public static string AddProject(Site site, string name)
    {
        site.Get("TestTracker/admin/frm_Add_Project.aspx");
        site.Post(("txt_PROJECTNAME", name), ("btnSave", "保存"));
        return site.Cells(name)[1];
    }

    /// <summary>Logs in with a new project and returns its PROJECTID.</summary>
    public static string LogIn(Site site)
    {
        var id = AddProject(site, NewName("P"));
        site.Get("Login.aspx");
        // Login answers with the frameset, which stays in Html for callers such as the menu test.
        site.Post(("ddl_Project", id), ("btnLogin", "登录"));
        return id;
    }

    [Fact]
    public void LoginListsTheProjectsAndOpensTheFrameset()
    {
        var site = new Site();
        var name = NewName("P");
        var id = AddProject(site, name);
        Assert.Contains("<option value=\"" + id + "\">" + name + "</option>", site.Get("Login.aspx"));
        Assert.Contains("<frameset", site.Post(("ddl_Project", id), ("btnLogin", "登录")));
    }

    [Fact]
    public void FramesetShowsTheMenuAndTheMenuOpensEveryPageInTheMainFrame()
    {
        var site = new Site();
        LogIn(site);
        Assert.Matches("<frame src=\"left.aspx\"[\\s\\S]*<frame src=\"Default.aspx\" name=\"main\"", site.Html);
        var links = System.Text.RegularExpressions.Regex.Matches(site.Get("left.aspx"), "<a href=\"([^\"]*)\" target=\"main\">");
        // The menu holds exactly six links into the main frame, and each target must load without
        // an error status and contain a form.
        Assert.Equal(6, links.Count);
        foreach (var link in links.Select(m => m.Groups[1].Value))
            Assert.Contains("<form", site.Get(link));
    }

    [Fact]
    public void ProjectsAreAddedListedDeletedAndCancelled()
    {
        var site = new Site();
        var name = NewName("P");
        site.Get("TestTracker/admin/frm_Add_Project.aspx");
        Assert.Contains("新增成功", site.Post(("txt_PROJECTNAME", name), ("btnSave", "保存")));
        Assert.Contains("frm_Add_Project_Edit.aspx?ID=" + site.Cells(name)[1], site.Row(name));
        Assert.Equal("", site.Value("txt_PROJECTNAME"));
        site.Post(("txt_PROJECTNAME", "x"), ("txt_Remark", "y"), ("btnCancel", "取消"));
        Assert.Equal(("", ""), (site.Value("txt_PROJECTNAME"), site.Value("txt_Remark")));
        // A 101-character name must be refused with 新增失败 rather than saved.
        Assert.Contains("新增失败", site.Post(("txt_PROJECTNAME", new string('长', 101)), ("btnSave", "保存")));
        Assert.Contains("删除成功", site.Delete(name));
        // The deleted project must be gone both from the page the postback returns and from a
        // fresh load.
        Assert.DoesNotContain(name, site.Html);
        Assert.DoesNotContain(name, site.Get("TestTracker/admin/frm_Add_Project.aspx"));
    }

    [Fact]
    public void ProjectEditShowsSavesAndCancels()
    {
        var site = new Site();
        var id = AddProject(site, NewName("P"));
        var name = NewName("Q");
        site.Get("TestTracker/admin/frm_Add_Project_Edit.aspx?ID=" + id);
        Assert.Contains("保存成功", site.Post(("txt_PROJECTNAME", name), ("txt_Remark", "备注一"), ("btnSave", "保存")));
        // Unlike the add page, Cancel here brings back the saved values instead of emptying the
        // boxes.
        site.Post(("txt_PROJECTNAME", "x"), ("txt_Remark", "y"), ("btnCancel", "取消"));
        Assert.Equal((id, name, "备注一"), (site.Value("txt_ProjectID"), site.Value("txt_PROJECTNAME"), site.Value("txt_Remark")));
        site.Get("TestTracker/admin/frm_Add_Project.aspx");
        Assert.Equal([id, name, "备注一"], site.Cells(name)[1..4]);
    }
}
