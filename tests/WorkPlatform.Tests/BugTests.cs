/*
 * Drives the bug pages through Site as a browser would and checks what they show. Each test logs
 * in with a project of its own, enters bugs through AddBug and then finds them in the grids by the
 * text of their titles, reading cells by position.
 */
using System.Globalization;
using static WorkPlatform.Tests.ProjectTests;
using static WorkPlatform.Tests.UserTests;

namespace WorkPlatform.Tests;

public class BugTests
{
    /// <summary>Enters a bug on frm_Bug_Add in the session's project and returns its ID.</summary>
    static string AddBug(Site site, string title, string description = "描述")
    {
        site.Get("TestTracker/frm_Bug_Add.aspx");
        site.Post(("txt_BugTitle", title), ("txt_Description", description), ("btnSave", "保存"));
        // The lists cut titles to 14 characters, so the row is looked up by that prefix:
        // "LongTitle-abcdefghij" is found as "LongTitle-abcd", while "Entry" is used whole; cell 2
        // of that row holds the ID.
        return site.Cells(title[..Math.Min(14, title.Length)])[2];
    }

    [Fact]
    public void BugEntryListsTheSessionProjectsNewBugsAndDeletesAndCancels()
    {
        var site = new Site();
        var project = LogIn(site);
        var account = NewName("u");
        AddUser(site, account, "赵六", project);
        var id = AddBug(site, "Entry");
        Assert.Contains("新增成功", site.Html);
        // After saving, the page keeps the session's project selected and lists the user just
        // added as an option.
        Assert.Contains("<option selected=\"selected\" value=\"" + project + "\">", site.Html);
        Assert.Contains("<option value=\"" + account + "\">赵六</option>", site.Html);
        Assert.Contains("frm_Bug_Detail.aspx?ID=" + id, site.Row("Entry"));
        // Cell 5 holds the entry time, which must parse in the invariant culture and lie within
        // five seconds ahead of and one minute behind the test's clock.
        var filled = DateTime.Parse(site.Cells("Entry")[5], CultureInfo.InvariantCulture);
        Assert.InRange(DateTime.Now - filled, TimeSpan.FromSeconds(-5), TimeSpan.FromMinutes(1));
        Assert.Equal("", site.Value("txt_BugTitle"));
        site.Post(("txt_BugTitle", "x"), ("txt_Description", "y"), ("txtPicPath", "z"), ("btnCancel", "取消"));
        Assert.Equal(("", "", ""), (site.Value("txt_BugTitle"), site.Value("txt_Description"), site.Value("txtPicPath")));
        Assert.Contains("删除成功", site.Delete("Entry"));
        Assert.Equal("", site.Row("Entry"));
    }

    [Fact]
    public void BugListsCutTitleTo14AndDescriptionTo30WithDots()
    {
        var site = new Site();
        LogIn(site);
        AddBug(site, "LongTitle-abcdefghij", new string('长', 40));
        AddBug(site, "Short", "短");
        // Title and description sit in cells 3 and 4 here and in cells 1 and 2 on the manager
        // page. Titles are cut to 14 characters with no dots, and descriptions to 30 with "..."
        // added; even the one-character "短" gets the dots.
        Assert.Equal(["LongTitle-abcd", new string('长', 30) + "..."], site.Cells("LongTitle")[3..5]);
        Assert.Equal("短...", site.Cells("Short")[4]);
        site.Get("TestTracker/frm_Bug_Manager.aspx");
        Assert.Equal(["LongTitle-abcd", new string('长', 30) + "..."], site.Cells("LongTitle")[1..3]);
    }

    [Fact]
    public void BugDetailShowsTheWholeBugAndSaves()
    {
        var site = new Site();
        LogIn(site);
        var id = AddBug(site, "Detail-abcdefghij", "完整的描述");
        site.Get("TestTracker/frm_Bug_Detail.aspx?ID=" + id);
        Assert.Equal((id, "Detail-abcdefghij", "完整的描述"), (site.Value("Txt_BugID"), site.Value("txt_BugTitle"), site.Value("txt_Description")));
        Assert.Contains("保存成功", site.Post(("txt_BugTitle", "Changed"), ("txt_Description", "新描述"), ("txtReason", "原因"), ("btnSave", "保存")));
        site.Get("TestTracker/frm_Bug_Detail.aspx?ID=" + id);
        Assert.Equal(("Changed", "新描述"), (site.Value("txt_BugTitle"), site.Value("txt_Description")));
    }

    [Fact]
    public void AssignGivesTheTickedNewBugsOfTheChosenProjectToThePersonInState2()
    {
        var site = new Site();
        var project = LogIn(site);
        var account = NewName("u");
        AddUser(site, account, "钱七", project);
        AddBug(site, "One");
        AddBug(site, "Two");
        AddBug(site, "Three");
        var other = AddProject(site, NewName("P"));
        site.Get("TestTracker/frm_Assign_Bugs.aspx");
        Assert.Contains("<option value=\"" + account + "\">钱七</option>", site.Html);
        // Posting __EVENTTARGET as ddl_Project acts like the list's auto-postback; the other
        // project is new and has no bugs, so "One" is not listed.
        site.Post(("ddl_Project", other), ("__EVENTTARGET", "ddl_Project"));
        Assert.Equal("", site.Row("One"));
        site.Post(("ddl_Project", project), ("__EVENTTARGET", "ddl_Project"));
        Assert.Contains("Operation Succeed", site.Post((site.Box("One"), "on"), (site.Box("Two"), "on"), ("ddl_Person", account), ("btnSave", "保存")));
        Assert.Equal(("", "", true), (site.Row("One"), site.Row("Two"), site.Row("Three") != ""));
        // Assigned bugs drop out of the add page's list too, while "Three" stays.
        site.Get("TestTracker/frm_Bug_Add.aspx");
        Assert.Equal(("", "", true), (site.Row("One"), site.Row("Two"), site.Row("Three") != ""));
        site.Get("TestTracker/frm_Bug_Manager.aspx");
        // ddlState is the manager's filter; cells 4 and 5 then hold the assignee's name and state
        // 2.
        site.Post(("ddlState", "2"), ("__EVENTTARGET", "ddlState"));
        Assert.Equal(["钱七", "2"], site.Cells("One")[4..6]);
        Assert.Equal(["钱七", "2"], site.Cells("Two")[4..6]);
        Assert.Equal("", site.Row("Three"));
    }

    [Fact]
    public void ManagerSetsTheStateOfTickedBugsAndColoursState3()
    {
        var site = new Site();
        LogIn(site);
        AddBug(site, "Fixed");
        AddBug(site, "Open");
        site.Get("TestTracker/frm_Bug_Manager.aspx");
        // ddl_State is the state to set on the ticked bugs, unlike the ddlState filter; the list
        // then drops "Fixed" and leaves "Open" in state 1.
        Assert.Contains("Operation Succeed", site.Post((site.Box("Fixed"), "on"), ("ddl_State", "3"), ("btnSave", "保存")));
        Assert.Equal(("", "1"), (site.Row("Fixed"), site.Cells("Open")[5]));
        Assert.DoesNotContain("background-color", site.Row("Open"));
        site.Post(("ddlState", "3"), ("__EVENTTARGET", "ddlState"));
        Assert.Equal("3", site.Cells("Fixed")[5]);
        Assert.Contains("background-color:#FFC125", site.Row("Fixed"));
    }

    [Fact]
    public void ManagerDateBoundsAreInclusiveOfTheirDayAndABoxWithNoDateSetsNone()
    {
        var site = new Site();
        LogIn(site);
        AddBug(site, "Dated");
        site.Get("TestTracker/frm_Bug_Manager.aspx");
        var filled = DateTime.Parse(site.Cells("Dated")[3], CultureInfo.InvariantCulture);
        // Shown returns "begin|end" when the query lists "Dated" and "" when it doesn't, so a
        // failed Assert names the bounds that went wrong.
        string Shown(string begin, string end) =>
            site.Post(("txtBegin", begin), ("txtEnd", end), ("btnQuery", "查询")).Contains("Dated") ? begin + "|" + end : "";
        string At(int seconds) => filled.AddSeconds(seconds).ToString(CultureInfo.InvariantCulture);
        // Bounds equal to the entry time both include it; a begin one second later or an end one
        // second earlier excludes it, and empty boxes set no bound.
        Assert.Equal(At(0) + "|" + At(0), Shown(At(0), At(0)));
        Assert.Equal("", Shown(At(1), ""));
        Assert.Equal("", Shown("", At(-1)));
        Assert.Equal(At(-1) + "|", Shown(At(-1), ""));
        Assert.Equal("|", Shown("", ""));
        // The "d" format gives the date alone, which as an end bound must still take in the bug
        // entered later that day; the unparsable "abc" sets no bound.
        var day = filled.ToString("d", CultureInfo.InvariantCulture);
        Assert.Equal("|" + day, Shown("", day));
        Assert.Equal("abc|", Shown("abc", ""));
    }
}
