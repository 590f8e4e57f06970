/*
 * Assigns selected bugs to a person. First load fills the person list (value ACCOUNT, text
 * USERNAME), then the project list preselected from Session["Project"], then the bug grid for that
 * project. Changing the project rebinds the grid. Save collects the checked rows' keys, passes
 * them with the chosen account to Assign_Bugs_to, and then rebinds.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using SOLRARO.TestTracker.DAL;

namespace WorkPlatform.TestTracker
{
    public partial class frm_Assign_Bugs : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                PageLoad();
            }
        }

        private void PageLoad()
        {
            BindPerson();
            // BindProject has to come before BindGV, because the grid query uses the project
            // selection that BindProject sets from the session.
            BindProject();
            this.BindGV();
        }

        protected void ddl_Project_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindGV();
        }

        private void BindGV()
        {
            System.Data.DataTable mydata = new System.Data.DataTable();
            DAL_BugManager dal = new DAL_BugManager();
            mydata = dal.getBugs(this.ddl_Project.SelectedValue.Trim());
            gv_Bugs.DataSource = mydata;
            gv_Bugs.DataBind();
        }
        private void BindPerson()
        {
            DAL_BugManager dal = new DAL_BugManager();
            System.Data.DataTable mydata = new System.Data.DataTable();
            mydata = dal.getAllUser();
            ddl_Person.DataSource = mydata;
            ddl_Person.DataTextField = "USERNAME";
            ddl_Person.DataValueField = "ACCOUNT";
            ddl_Person.DataBind();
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
            // Session["Project"] is set at login; if it is missing, calling ToString on null
            // throws NullReferenceException.
            this.ddl_Project.SelectedValue = Session["Project"].ToString();

        }

        protected void btnSave_Click(object Sender, EventArgs e)
        {
            List<string> mylist = new List<string>();
            // GridView.Rows holds only the data rows of the current page, so checked boxes on
            // other pages are not seen. Each row's key is taken from cell index 4.
            for (int i = 0; i < gv_Bugs.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)gv_Bugs.Rows[i].Cells[0].FindControl("cbCheckBox");
                if (cb.Checked == true)
                {
                    mylist.Add(gv_Bugs.Rows[i].Cells[4].Text);
                }

            }
            DAL_BugManager dal = new DAL_BugManager();
            // When nothing is checked, the empty list is still passed on.
            dal.Assign_Bugs_to(mylist, ddl_Person.SelectedValue);
            BindGV();
            Response.Write("<SCRIPT>alert('Operation Succeed')</SCRIPT>");
        }
}
}
