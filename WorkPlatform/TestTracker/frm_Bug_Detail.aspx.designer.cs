namespace WorkPlatform.TestTracker
{
    public partial class frm_Bug_Detail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txt_BugTitle;
        protected global::System.Web.UI.WebControls.TextBox txt_Description;
        protected global::System.Web.UI.WebControls.TextBox txtReason;
        protected global::System.Web.UI.WebControls.TextBox txtPicPath;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.TextBox Txt_BugID;
    }
}
