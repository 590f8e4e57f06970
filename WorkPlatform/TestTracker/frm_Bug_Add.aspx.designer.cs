namespace WorkPlatform.TestTracker
{
    public partial class frm_Bug_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnEdit;
        protected global::System.Web.UI.WebControls.Button btnDel;
        protected global::System.Web.UI.WebControls.TextBox txt_BugTitle;
        protected global::System.Web.UI.WebControls.TextBox txt_Description;
        protected global::System.Web.UI.WebControls.TextBox txtPicPath;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Person;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Project;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.GridView gv_Bugs;
    }
}
