namespace WorkPlatform.TestTracker
{
    public partial class frm_Bug_Manager
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Project;
        protected global::System.Web.UI.WebControls.DropDownList ddlState;
        protected global::System.Web.UI.WebControls.TextBox txtBegin;
        protected global::System.Web.UI.WebControls.TextBox txtEnd;
        protected global::System.Web.UI.WebControls.Button btnQuery;
        protected global::System.Web.UI.WebControls.GridView gv_Bugs;
        protected global::System.Web.UI.WebControls.DropDownList ddl_State;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
