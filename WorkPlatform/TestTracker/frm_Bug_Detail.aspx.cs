/*
 * Shows one bug's title and description for editing and saves them together with a reason. The bug
 * ID comes from the ID query string on first load and is kept in Txt_BugID for the save postback.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using SOLRARO.TestTracker.DAL;

namespace WorkPlatform.TestTracker
{
    public partial class frm_Bug_Detail : System.Web.UI.Page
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
                this.Txt_BugID.Text = Request.QueryString["ID"];
            } 
           
            // This runs even when no ID was given, passing an empty key; an empty result makes
            // Rows[0] throw IndexOutOfRangeException.
            this.BindText();
        }

        private void BindText()
        {
            System.Data.DataTable mydata = new System.Data.DataTable();
            DAL_BugManager dal = new DAL_BugManager();
            mydata = dal.GetSingleBugbyID(this.Txt_BugID.Text);
            this.txt_BugTitle.Text = mydata.Rows[0]["TITLE"].ToString();
            this.txt_Description.Text = mydata.Rows[0]["DESCRIPTION"].ToString();
        }


        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strSql = "";
                strSql += " UPDATE   TT_BUGS  ";
                strSql += " SET  TITLE ='" + this.txt_BugTitle.Text.Replace("'", "''") + "'  ,     ";
                strSql += "    DESCRIPTION ='" + this.txt_Description.Text.Replace("'", "''") + "'  ,  ";
                // BindText never fills txtReason, so the Reason column is set to whatever is typed
                // on this visit, or an empty string if nothing is.
                strSql += "    Reason ='" + this.txtReason.Text.Replace("'", "''") + "'    ";
                // Quotes in every value are doubled to keep each one inside its SQL literal.
                strSql += " WHERE ID = '" + this.Txt_BugID.Text.Replace("'", "''") + "'  ";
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
}
}
