/*
 * Admin page for adding and deleting user accounts in USERS. First load fills the project
 * drop-down and the user grid. Save inserts account, name, email and the selected project ID, then
 * rebinds the grid and clears the text boxes. Row deletion takes the user ID from the grid and
 * deletes that row. Each outcome is reported by an alert script written into the response, and any
 * exception is caught and turned into the failure alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using SOLRARO.TestTracker.DAL;

namespace WorkPlatform.TestTracker.admin
{
    public partial class frm_Add_User : System.Web.UI.Page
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
            this.BindProject();
            this.BindGV();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strSql = "";
                strSql += " INSERT INTO  USERS  ";
                strSql += " (  ACCOUNT ,     ";
                strSql += "    USERNAME  ,  ";
                strSql += "    EMAIL  ,  ";
                strSql += "    PROJECTID     ";
                strSql += " )   ";
                strSql += " VALUES   ";
                strSql += " (    ";
                // Every text value has its single quotes doubled so it stays inside its quoted SQL
                // literal.
                strSql += "  '" + this.txt_ACCOUNT.Text.Replace("'", "''") + "'       ,           ";
                strSql += "   '" + this.txt_USERNAME.Text.Replace("'", "''") + "'  ,           ";
                strSql += "   '" + this.txt_EMAIL.Text.Replace("'", "''") + "'  ,           ";
                // The selected value is the PROJECTID bound in BindProject, so the user is tied to
                // a project by its ID, not by its name.
                strSql += "   '" + this.ddl_Project.SelectedValue.Replace("'", "''") + "'     ";
                strSql += "  )   ";
                DAL_BugManager dal = new DAL_BugManager();
                dal.ExecuteSQL(strSql);
                Response.Write("<script> alert('新增成功!')   </script>  ");
                BindGV();
                this.txt_ACCOUNT.Text = "";
                this.txt_USERNAME.Text = "";
                // The project drop-down keeps its selection, so several users can be added to the
                // same project in a row.
                this.txt_EMAIL.Text = "";
            }
            catch (Exception)
            {
                Response.Write("<script> alert('新增失败!')   </script>  ");
            }


        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel clears only the text boxes and leaves the project choice as it is.
            this.txt_ACCOUNT.Text = "";
            this.txt_USERNAME.Text = "";
            this.txt_EMAIL.Text = "";
        }
        private void BindGV()
        {
            System.Data.DataTable mydata = new System.Data.DataTable();
            DAL_BugManager dal = new DAL_BugManager();
            mydata = dal.getAllUser();
            gv_Users.DataSource = mydata;
            gv_Users.DataBind();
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

        protected void gv_Users_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            try
            {
                // The ID is read from the sixth cell, so the grid's column layout must keep the
                // user ID at index 5.
                string userid = this.gv_Users.Rows[e.RowIndex].Cells[5].Text;
                string strSql = "";
                strSql += " DELETE  FROM  USERS WHERE  ID = '" + userid.Replace("'", "''") + "' ";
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
