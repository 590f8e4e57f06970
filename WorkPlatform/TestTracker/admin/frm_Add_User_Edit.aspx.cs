/*
 * Edits one user's account, name, email and project. The user ID comes from the ID query string on
 * first load and is held in txt_ID across postbacks. BindText loads the row into the fields, Save
 * issues an UPDATE for that ID, and Cancel reloads from the database to discard edits.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using SOLRARO.TestTracker.DAL;

namespace WorkPlatform.TestTracker.admin
{
    public partial class frm_Add_User_Edit : System.Web.UI.Page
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
                this.txt_ID.Text = Request.QueryString["ID"];
            } 
            // BindProject must run before BindText. Setting SelectedValue on a bound DropDownList
            // to a value not among its items throws ArgumentOutOfRangeException, so the list has
            // to be filled first.
            BindProject();
            this.BindText();
        }

        private void BindText()
        {
            System.Data.DataTable mydata = new System.Data.DataTable();
            DAL_BugManager dal = new DAL_BugManager();
            // With no ID in the query string, an empty key is passed; if no row comes back,
            // Rows[0] throws IndexOutOfRangeException.
            mydata = dal.GetSingleUserbyID(this.txt_ID.Text);
            this.txt_ACCOUNT.Text = mydata.Rows[0]["ACCOUNT"].ToString();
            this.txt_USERNAME.Text = mydata.Rows[0]["USERNAME"].ToString();
            this.txt_EMAIL.Text = mydata.Rows[0]["EMAIL"].ToString();
            // If the user's PROJECTID matches no project in the list, this assignment throws.
            this.ddl_Project.SelectedValue = mydata.Rows[0]["PROJECTID"].ToString();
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
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strSql = "";
                strSql += " UPDATE   USERS  ";
                strSql += " SET  ACCOUNT ='" + this.txt_ACCOUNT.Text.Replace("'", "''") + "'  ,     ";
                strSql += "   USERNAME ='" + this.txt_USERNAME.Text.Replace("'", "''") + "'  ,     ";
                strSql += "   EMAIL ='" + this.txt_EMAIL.Text.Replace("'", "''") + "'  ,     ";
                strSql += "   PROJECTID ='" + this.ddl_Project.SelectedValue.Replace("'", "''") + "'      ";
                strSql += " WHERE ID = '" + this.txt_ID.Text.Replace("'", "''") + "'  ";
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
            // Rereads the stored values, including the project selection, replacing anything typed
            // since the last save.
            this.BindText();
        }
    }
}
