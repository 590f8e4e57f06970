/*
 * Admin page for adding and deleting projects in T_PROJECT. The grid is filled from the shared
 * project list and is rebound after each successful insert or delete, so it reflects the table.
 * Each action builds SQL text, runs it through DAL_BugManager.ExecuteSQL, and reports the outcome
 * by writing an alert script into the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using SOLRARO.TestTracker.DAL;

namespace WorkPlatform.TestTracker.admin
{
    public partial class frm_Add_Project : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindGV();
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strSql = "";
                strSql += " INSERT INTO  T_PROJECT  ";
                strSql += " (  PROJECTNAME       ";
                strSql += "      ";
                strSql += " )   ";
                strSql += " VALUES   ";
                strSql += " (    ";
                // Single quotes are doubled so a name containing an apostrophe stays inside the
                // quoted SQL literal; only PROJECTNAME is written, and no other column is set
                // here.
                strSql += "  '" + this.txt_PROJECTNAME.Text.Replace("'", "''") + "'             ";
                strSql += "  )   ";
                DAL_BugManager dal = new DAL_BugManager();
                dal.ExecuteSQL(strSql);
                Response.Write("<script> alert('新增成功!')   </script>  ");
                BindGV();
                // The name is cleared only after success; on failure the typed text stays for
                // another try.
                this.txt_PROJECTNAME.Text = "";
            }
            catch (Exception)
            {
                Response.Write("<script> alert('新增失败!')   </script>  ");
            }




        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            this.txt_PROJECTNAME.Text = "";
            this.txt_Remark.Text = "";
        }

        private void BindGV()
        {
            System.Data.DataTable mydata = new System.Data.DataTable();
            DAL_BugManager dal = new DAL_BugManager();
            mydata = dal.getProject();
            gv_Project.DataSource = mydata;
            gv_Project.DataBind();
        }

        protected void gv_Project_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            try
            {
                // The key is read from the grid's second cell, so the GridView column order must
                // keep the project ID bound there.
                string projectid = this.gv_Project.Rows[e.RowIndex].Cells[1].Text;
                string strSql = "";
                strSql += " DELETE  FROM  T_PROJECT WHERE  PROJECTID = '" + projectid.Replace("'", "''") + "' ";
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
