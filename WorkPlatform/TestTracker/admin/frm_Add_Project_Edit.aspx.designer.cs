namespace WorkPlatform.TestTracker.admin
{
    public partial class frm_Add_Project_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txt_PROJECTNAME;
        protected global::System.Web.UI.WebControls.TextBox txt_Remark;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.TextBox txt_ProjectID;
    }
}
