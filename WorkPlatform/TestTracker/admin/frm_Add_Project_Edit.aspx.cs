/*
 * Edits one project's name and remark. The project ID arrives in the ID query string on first load
 * and is kept in txt_ProjectID, so later postbacks still know which row to load and update.
 * BindText fills the fields from the database, Save writes them back, and Cancel reloads them,
 * discarding unsaved edits.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using SOLRARO.TestTracker.DAL;

namespace WorkPlatform.TestTracker.admin
{
    public partial class frm_Add_Project_Edit : System.Web.UI.Page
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
            if (Request.QueryString["ID"] != null)
            {
                // Without an ID, the textbox stays empty and BindText still runs with an empty
                // key.
                this.txt_ProjectID.Text = Request.QueryString["ID"];
            } 
            
            this.BindText();
        }

        private void BindText()
        {
            System.Data.DataTable mydata = new System.Data.DataTable();
            DAL_BugManager dal = new DAL_BugManager();
            mydata = dal.GetSingleProjectbyID(this.txt_ProjectID.Text);
            // This assumes the lookup returned a row; an empty table makes Rows[0] throw
            // IndexOutOfRangeException.
            this.txt_PROJECTNAME.Text = mydata.Rows[0]["PROJECTNAME"].ToString();
            this.txt_Remark.Text = mydata.Rows[0]["Remark"].ToString();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strSql = "";
                strSql += " UPDATE   T_PROJECT  ";
                strSql += " SET  PROJECTNAME ='" + this.txt_PROJECTNAME.Text.Replace("'", "''") + "'  ,     ";
                strSql += "    Remark ='" + this.txt_Remark.Text.Replace("'", "''") + "'    ";
                // The WHERE clause limits the update to the row whose PROJECTID matches; an
                // unknown ID updates no rows.
                strSql += " WHERE PROJECTID = '" + this.txt_ProjectID.Text.Replace("'", "''") + "'  ";
                strSql += "   ";
                strSql += "   ";
                DAL_BugManager dal = new DAL_BugManager();
                dal.ExecuteSQL(strSql);
                Response.Write("<script> alert('保存成功!')   </script>  ");

            }
            catch (Exception)
            {
                Response.Write("<script> alert('保存失败!')   </script>  ");
            }




        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            this.BindText();
        }
    }
}
