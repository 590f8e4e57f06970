/*
 * Checks that Test/Test.aspx renders the formula text into the Label1 span.
 */
namespace WorkPlatform.Tests;

public class PageTests
{
    [Fact]
    public void FormulaPageShowsTheInnerTextOfTheDecodeFormula()
    {
        Assert.Contains("<span id=\"Label1\">1<=N<=5,70;6<=N<=10,80</span>", new Site().Get("Test/Test.aspx"));
    }
}
