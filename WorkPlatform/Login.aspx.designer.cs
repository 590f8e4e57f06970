namespace WorkPlatform
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Project;
        protected global::System.Web.UI.WebControls.Button btnLogin;
    }
}
