/*
 * Lists bugs filtered by state, project and a begin/end range, and changes the state of checked
 * bugs. Two state lists are involved: ddlState filters the grid, while ddl_State supplies the new
 * state that Fix_Bug applies. Each filter change or Query click rebinds the grid, and rows whose
 * state cell reads 3 are highlighted during binding.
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
    public partial class frm_Bug_Manager : System.Web.UI.Page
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
            BindProject();
            // BindGV relies on the session project that BindProject has just selected.
            BindGV();
        }

        private void BindGV()
        {
            System.Data.DataTable mydata = new System.Data.DataTable();
            DAL_BugManager dal = new DAL_BugManager();
            // The project value is trimmed before use; the state and range text are passed as
            // typed.
            mydata = dal.getBugsbyState(this.ddlState.SelectedValue, this.ddl_Project.SelectedValue.Trim(), this.txtBegin.Text, this.txtEnd.Text);
            gv_Bugs.DataSource = mydata;
            gv_Bugs.DataBind();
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
            this.ddl_Project.SelectedValue = Session["Project"].ToString();

        }

        protected void btnQuery_Click(object Sender, EventArgs e)
        {
            BindGV();

        }
        protected void btnSave_Click(object Sender, EventArgs e)
        {
            List<string> mylist = new List<string>();
            // Only the current page's rows are visited, and each checked bug's key is taken from
            // cell index 6.
            for (int i = 0; i < gv_Bugs.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)gv_Bugs.Rows[i].Cells[0].FindControl("cbCheckBox");
                if (cb.Checked == true)
                {
                    mylist.Add(gv_Bugs.Rows[i].Cells[6].Text);
                }

            }
            DAL_BugManager dal = new DAL_BugManager();
            dal.Fix_Bug(mylist, ddl_State.SelectedValue);
            BindGV();
            Response.Write("<SCRIPT>alert('Operation Succeed')</SCRIPT>");
        }


        protected void ddlState_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindGV();
        }

        protected void ddl_Project_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindGV();
        }

        protected void gv_Bugs_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            // Pager rows have no data cells to inspect.
            if (e.Row.RowType == DataControlRowType.Pager)
            {
                return;
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // GridView renders an empty cell as &nbsp;, so stripping it turns a blank state
                // into an empty string before the comparison.
                string state = e.Row.Cells[5].Text.Replace("&nbsp;", "");

                if (state == "3")
                {
                    // Rows with state 3 get this RGB background; other rows keep the grid's
                    // styling.
                    e.Row.BackColor = System.Drawing.Color.FromArgb(255, 193, 37);
                }

            }

        }
}
}
