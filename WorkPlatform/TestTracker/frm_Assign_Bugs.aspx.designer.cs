namespace WorkPlatform.TestTracker
{
    public partial class frm_Assign_Bugs
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Project;
        protected global::System.Web.UI.WebControls.GridView gv_Bugs;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Person;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
