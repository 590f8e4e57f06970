namespace WorkPlatform.TestTracker.admin
{
    public partial class frm_Add_User_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txt_ACCOUNT;
        protected global::System.Web.UI.WebControls.TextBox txt_USERNAME;
        protected global::System.Web.UI.WebControls.TextBox txt_EMAIL;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Project;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.TextBox txt_ID;
    }
}
