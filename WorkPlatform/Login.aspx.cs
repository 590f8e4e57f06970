/*
 * Lets the user pick a project and records that choice for the rest of the site. On first load the
 * drop-down is filled from the project table, with PROJECTID as the value and PROJECTNAME as the
 * text. Clicking login stores the chosen project ID in Session["Project"], which the bug pages
 * read back, and then redirects to index.html.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SOLRARO.TestTracker.DAL;

namespace WorkPlatform
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // This runs only on the first request; on postbacks the list keeps its items
                // through view state, so the user's selection survives.
                PageLoad();
            }
        }

        private void PageLoad()
        {
            BindProject();
            
        }
        private void BindProject()
        {
            DAL_BugManager dal = new DAL_BugManager();
            System.Data.DataTable mydata = new System.Data.DataTable();
            mydata = dal.getProject();
            ddl_Project.DataSource = mydata;
            ddl_Project.DataValueField = "PROJECTID";
            ddl_Project.DataTextField = "PROJECTNAME";
            ddl_Project.DataBind();
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            SOLRARO.TestTracker.Utility.SessionUser sessionUser = new SOLRARO.TestTracker.Utility.SessionUser();
            sessionUser.ProjectID = this.ddl_Project.SelectedValue;
            Session["Project"] = this.ddl_Project.SelectedValue;
            Response.Redirect("index.html");

        }
    }
}
