/*
 * Records new bugs for the current project and lists that project's bugs in a grid. First load
 * fills the person and project lists, preselecting the project saved in Session["Project"] at
 * login, then binds the grid for that project. Save inserts a TT_BUGS row built from the title,
 * description and selected project. Row deletion removes a bug by the ID read from the grid. Both
 * actions rebind the grid so it matches the table, and outcomes are reported with alert scripts
 * written into the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using SOLRARO.TestTracker.DAL;

namespace WorkPlatform.TestTracker
{
    public partial class frm_Bug_Add : System.Web.UI.Page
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
            this.BindPerson();
            // Project binding must come before BindGV, since the grid is filtered by the project
            // selection made there.
            this.BindProject();
            this.BindGV();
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
            // Throws NullReferenceException if no project was stored in the session, and
            // ArgumentOutOfRangeException if the stored ID is not among the bound projects.
            this.ddl_Project.SelectedValue = Session["Project"].ToString();

        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strSql = "";
                strSql += " INSERT INTO  TT_BUGS  ";
                strSql += " (  TITLE ,     ";
                strSql += "    DESCRIPTION  ,  ";
                strSql += "    BUG_STATE  ,  ";
                strSql += "    FILL_DATE  ,   ";
                strSql += "    FILL_PERSON  ,   ";
                strSql += "    ProjectID     ";
                strSql += " )   ";
                strSql += " VALUES   ";
                strSql += " (    ";
                strSql += "  '" + this.txt_BugTitle.Text.Replace("'", "''") + "'       ,           ";
                strSql += "   '" + this.txt_Description.Text.Replace("'", "''") + "'  ,           ";
                // Every new bug starts with BUG_STATE '1' and an empty FILL_PERSON.
                strSql += "   '1'                             ,           ";
                // The "s" format gives the sortable yyyy-MM-ddTHH:mm:ss pattern in the server's
                // local time.
                strSql += "   '" + System.DateTime.Now.ToString("s") + "'  ,     ";
                strSql += "   ''  ,   ";
                // The project comes from the drop-down rather than directly from the session, so a
                // changed selection files the bug under that project.
                strSql += "   '" + this.ddl_Project.SelectedValue.Replace("'", "''") + "'     ";
                strSql += "  )   ";
                DAL_BugManager dal = new DAL_BugManager();
                dal.ExecuteSQL(strSql);
                Response.Write("<script> alert('新增成功!')   </script>  ");
                BindGV();
                this.txt_BugTitle.Text = "";
                this.txt_Description.Text = "";
                // Inputs are cleared only after a successful insert and grid refresh; on failure
                // they stay filled.
                this.txtPicPath.Text = "";
            }
            catch (Exception)
            {
                Response.Write("<script> alert('新增失败!')   </script>  ");
            }




        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            this.txt_BugTitle.Text = "";
            this.txt_Description.Text = "";
            this.txtPicPath.Text = "";
        }

        protected void gv_Bugs_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            try
            {
                // The bug ID is read from cell index 2, so the grid columns must keep it there.
                string bugid = this.gv_Bugs.Rows[e.RowIndex].Cells[2].Text;
                string strSql = "";
                strSql += " DELETE  FROM  TT_BUGS WHERE  ID = '" + bugid.Replace("'", "''") + "' ";
                DAL_BugManager dal = new DAL_BugManager();
                dal.ExecuteSQL(strSql);
                Response.Write("<script> alert('删除成功!')   </script>  ");
                BindGV();
            }
            catch (Exception)
            {
                Response.Write("<script> alert('删除失败!')   </script>  ");
            }


        }
        
}
}
