/*
 * Reads bugs, projects and users from SQL Server into DataTables and writes bug state and
 * assignment changes back. Each read opens the shared connection, fills a new DataTable through a
 * SqlDataAdapter and closes the connection again. The two bulk writes build one batch of UPDATE
 * statements with numbered id parameters and pass it to the parameterized ExecuteSQL, which runs
 * the whole batch as one command. Assigning bugs moves them to state '2', which takes them out of
 * the state '1' list that getBugs returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace SOLRARO.TestTracker.DAL
{
    /// <summary>
    /// Each instance holds one connection that its methods open and close themselves. A write
    /// also disposes it, so no call on the same instance can follow a write.
    /// </summary>
    public class DAL_BugManager
    {

        SqlConnection conn = null;
        public DAL_BugManager()
        {
            // The connection is only created here. Each method opens and closes it, and the write
            // path also disposes it.
            conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["WorkPlatform"].ConnectionString);


        }
        /// <summary>
        /// The left join keeps users whose PROJECTID matches no project, and PROJECTNAME is null
        /// for those rows.
        /// </summary>
        public DataTable getAllUser()
        {
            string strSQL = "";

            strSQL = "  SELECT  A.ID, A.ACCOUNT,A.USERNAME,A.EMAIL ,B.PROJECTNAME FROM  USERS A   LEFT OUTER JOIN T_PROJECT B ON A.PROJECTID = B.PROJECTID  ";
            strSQL += "      ";
            conn.Open();
            DataTable dt = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
            sda.Fill(dt);
            conn.Close();
            return dt;

        }
        /// <summary>
        /// Returns every column of every project. There is no ORDER BY, so the server decides the
        /// row order.
        /// </summary>
        public DataTable getProject()
        {
            string strSQL = "";


            strSQL = "  SELECT   * ";
            strSQL += "  FROM     T_PROJECT  ";
            conn.Open();
            DataTable dt = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
            sda.Fill(dt);
            conn.Close();
            return dt;

        }
        /// <summary>
        /// Lists only the project's bugs in state '1', newest first, with the title and description
        /// cut short for display.
        /// </summary>
        public DataTable getBugs(string projectid)
        {
            string strSQL = "";


            strSQL = "  SELECT    ";
            strSQL += "  A.ID , ";
            // In SQL Server, SUBSTRING starting at 0 with length 15 yields only the first 14
            // characters, so "Login page crashes" becomes "Login page cra".
            strSQL += "  substring( A.TITLE,0,15) AS TITLE , ";
            // The '...' is appended even when the description is shorter than 30 characters. A
            // null description stays null under the default null concatenation setting.
            strSQL += "  LEFT( A.DESCRIPTION,30 ) + '...'  AS DESCRIPTION , ";
            strSQL += "  A.BUG_STATE  , ";
            strSQL += "  A.REMARK  , ";
            strSQL += "  A.FILL_DATE ,  ";
            strSQL += "  A.FILL_PERSON ,  ";
            strSQL += "  A.ASSIGNTO  , ";
            strSQL += "  A.FIXEDBY  ,  ";
            strSQL += "  B.ACCOUNT  ,  ";
            strSQL += "  B.USERNAME    ";
            strSQL += "      ";
            // Unassigned bugs still appear, with null ACCOUNT and USERNAME. A bug appears once per
            // user whose ACCOUNT matches its ASSIGNTO.
            strSQL += "  FROM TT_BUGS  A  LEFT OUTER JOIN USERS  B ON A.ASSIGNTO = B.ACCOUNT  ";
            strSQL += "  WHERE A.BUG_STATE='1'   ";
            strSQL += "  and A.ProjectID=@projectid   ";
            strSQL += "  ORDER BY A.FILL_DATE DESC   ";
            strSQL += "    ";
            strSQL += "     ";

            conn.Open();
            DataTable dt = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
            // A null project id is sent as an empty string rather than DBNull. The query still
            // runs and compares ProjectID with ''.
            sda.SelectCommand.Parameters.AddWithValue("@projectid", projectid ?? "");
            sda.Fill(dt);
            conn.Close();
            return dt;



        }
        /// <summary>
        /// Unlike the list queries, this returns the full title and description. An unknown id
        /// gives an empty table, and the ORDER BY matters only if IDs repeat.
        /// </summary>
        public DataTable GetSingleBugbyID(string ID)
        {
            string strSQL = "";


            strSQL = "  SELECT    ";
            strSQL += "  A.ID , ";
            strSQL += "  A.TITLE , ";
            strSQL += "  A.DESCRIPTION , ";
            strSQL += "  A.BUG_STATE  , ";
            strSQL += "  A.REMARK  , ";
            strSQL += "  A.FILL_DATE ,  ";
            strSQL += "  A.FILL_PERSON ,  ";
            strSQL += "  A.ASSIGNTO  , ";
            strSQL += "  A.FIXEDBY  ,  ";
            strSQL += "  B.ACCOUNT  ,  ";
            strSQL += "  B.USERNAME    ";
            strSQL += "      ";
            strSQL += "  FROM TT_BUGS  A  LEFT OUTER JOIN USERS  B ON A.ASSIGNTO = B.ACCOUNT  ";
            strSQL += "  WHERE A.ID =@id   ";
            strSQL += "  ORDER BY A.FILL_DATE DESC   ";
            strSQL += "    ";
            strSQL += "     ";

            conn.Open();
            DataTable dt = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
            sda.SelectCommand.Parameters.AddWithValue("@id", ID ?? "");
            sda.Fill(dt);
            conn.Close();
            return dt;


        }

        /// <summary>
        /// Returns zero or more rows for the project id, with a null id sent as ''.
        /// </summary>
        public DataTable GetSingleProjectbyID(string ID)
        {
            string strSQL = "";


            strSQL = "  SELECT    ";
            strSQL += "  A.PROJECTID , ";
            strSQL += "  A.PROJECTNAME , ";
            strSQL += "  A.Remark  ";
            strSQL += "      ";
            strSQL += "  FROM    T_PROJECT A   ";
            strSQL += "  WHERE A.PROJECTID =@id   ";
            strSQL += "  ORDER BY A.PROJECTID DESC   ";
            strSQL += "    ";
            strSQL += "     ";

            conn.Open();
            DataTable dt = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
            sda.SelectCommand.Parameters.AddWithValue("@id", ID ?? "");
            sda.Fill(dt);
            conn.Close();
            return dt;


        }

        /// <summary>
        /// Returns the user row or rows whose ID matches, with a null id sent as ''.
        /// </summary>
        public DataTable GetSingleUserbyID(string ID)
        {
            string strSQL = "";


            strSQL = "  SELECT    ";
            strSQL += "  A.ACCOUNT , ";
            strSQL += "  A.USERNAME , ";
            strSQL += "  A.EMAIL , ";
            strSQL += "  A.PROJECTID , ";
            strSQL += "  A.ID  ";
            strSQL += "      ";
            strSQL += "  FROM    USERS A   ";
            strSQL += "  WHERE A.ID =@id   ";
            strSQL += "  ORDER BY A.ID DESC   ";
            strSQL += "    ";
            strSQL += "     ";

            conn.Open();
            DataTable dt = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
            sda.SelectCommand.Parameters.AddWithValue("@id", ID ?? "");
            sda.Fill(dt);
            conn.Close();
            return dt;


        }


        /// <summary>
        /// State and project always filter. Each date bound applies only when its string reads as
        /// a date, and both bounds are inclusive.
        /// </summary>
        public DataTable getBugsbyState(string state, string projectid, string begin, string end)
        {
            string strSQL = "";
            List<SqlParameter> parameters = new List<SqlParameter>();


            strSQL = "  SELECT    ";
            strSQL += "  A.ID , ";
            strSQL += "  substring( A.TITLE,0,15) AS TITLE , ";
            strSQL += "  LEFT( A.DESCRIPTION,30 ) + '...'  AS DESCRIPTION , ";
            strSQL += "  A.BUG_STATE  , ";
            strSQL += "  A.REMARK  , ";
            strSQL += "  A.FILL_DATE ,  ";
            strSQL += "  A.FILL_PERSON ,  ";
            strSQL += "  A.ASSIGNTO  , ";
            strSQL += "  A.FIXEDBY  ,  ";
            strSQL += "  B.ACCOUNT  ,  ";
            strSQL += "  B.USERNAME    ";
            strSQL += "      ";
            strSQL += "  FROM TT_BUGS  A  LEFT OUTER JOIN USERS  B ON A.ASSIGNTO = B.ACCOUNT  ";
            strSQL += "  WHERE A.BUG_STATE=@state   ";
            parameters.Add(new SqlParameter("@state", state ?? ""));
            strSQL += "  AND A.ProjectID=@projectid   ";
            parameters.Add(new SqlParameter("@projectid", projectid ?? ""));
            // One variable serves both parses. Each branch adds its parameter before the next
            // TryParse overwrites it.
            DateTime date;
            // TryParse fails on null, empty or unreadable text. In that case no begin clause and
            // no @begin parameter are added.
            if (DateTime.TryParse(begin, out date))
            {

                strSQL += "  AND A.FILL_DATE  >=@begin   ";
                // The bounds are read in the current culture.
                parameters.Add(new SqlParameter("@begin", date));
            }
            // An end read as midnight becomes 23:59:59.997 of that same day. An end with a time,
            // such as 14:30, is used as given.
            if (DateTime.TryParse(end, out date))
            {

                strSQL += "  AND A.FILL_DATE <=@end   ";
                // A date-only end takes in its whole day, up to the last instant a datetime holds.
                parameters.Add(new SqlParameter("@end", date.TimeOfDay == TimeSpan.Zero ? date.AddDays(1).AddMilliseconds(-3) : date));

            }
            strSQL += "  ORDER BY A.FILL_DATE DESC   ";
            strSQL += "    ";
            strSQL += "     ";

            conn.Open();
            DataTable dt = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);
            // Each parameter in the list was added together with its clause, so the SQL text and
            // the parameters always match.
            sda.SelectCommand.Parameters.AddRange(parameters.ToArray());
            sda.Fill(dt);
            conn.Close();
            return dt;

        }

        /// <summary>
        /// Sets every listed bug's BUG_STATE to stateFlag in a single database round trip.
        /// </summary>
        public void Fix_Bug(List<string> bugs, string stateFlag)
        {

            // Any exception in here is caught and discarded, whether from a null list or from the
            // database, so the method returns normally either way.
            try
            {
                string Sql = "";
                List<SqlParameter> parameters = new List<SqlParameter>();
                // All the statements share @state, so it is added once before the loop.
                parameters.Add(new SqlParameter("@state", stateFlag ?? ""));
                int n = 0;
                // Each id gets its own numbered parameter. For ids "7" and "9" the batch is two
                // UPDATEs, one with WHERE ID =@id0 and one with WHERE ID =@id1, bound to "7" and
                // "9".
                foreach (string i in bugs)
                {
                    Sql += "   UPDATE TT_BUGS ";
                    Sql += "  set  BUG_STATE  =@state ";
                    Sql += "  WHERE ID =@id" + n + "  ";
                    parameters.Add(new SqlParameter("@id" + n, i ?? ""));
                    n++;
                    Sql += "    ";
                    Sql += "  ; ";
                }
                // An empty list leaves Sql empty, and executing empty command text fails. That
                // failure is swallowed by the catch like any other.
                ExecuteSQL(Sql, parameters.ToArray());




            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Assigns every listed bug to Person in one batch and moves each one to state '2'.
        /// </summary>
        public void Assign_Bugs_to(List<string> bugs, string Person)
        {

            try
            {
                string Sql = "";
                List<SqlParameter> parameters = new List<SqlParameter>();
                // @person is added once and shared by every UPDATE in the batch.
                parameters.Add(new SqlParameter("@person", Person ?? ""));
                int n = 0;
                foreach (string i in bugs)
                {
                    Sql += "   UPDATE TT_BUGS ";
                    Sql += "  SET ASSIGNTO = @person ,  ";
                    // Setting the state together with the assignee takes these bugs out of the
                    // state '1' list that getBugs returns.
                    Sql += "  BUG_STATE  ='2' ";
                    Sql += "  WHERE ID =@id" + n + "  ";
                    parameters.Add(new SqlParameter("@id" + n, i ?? ""));
                    n++;
                    Sql += "    ";
                    Sql += "  ; ";
                }
                // Runs the whole batch through the same path as Fix_Bug, so the connection is
                // disposed afterwards here too.
                ExecuteSQL(Sql, parameters.ToArray());




            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Runs raw SQL text with no parameters through the same open, execute and dispose path as
        /// the bulk writes.
        /// </summary>
        public void ExecuteSQL(string strSQL)
        {
            ExecuteSQL(strSQL, new SqlParameter[0]);
        }
        /// <summary>
        /// Errors from opening or executing reach the caller.
        /// </summary>
        private void ExecuteSQL(string strSQL, SqlParameter[] parameters)
        {
            // The command is created outside the try, so the finally block can always dispose it.
            SqlCommand command = new SqlCommand();
            try
            {
                command.CommandText = strSQL;
                command.Connection = conn;
                command.Parameters.AddRange(parameters);
                // Opening happens inside the try, so the finally block runs even when Open itself
                // fails. Calling Close on a connection that never opened does not throw.
                conn.Open();
                command.ExecuteNonQuery();

            }
            finally
            {
                conn.Close();
                conn.Dispose();
                command.Dispose();
            }

        }
    }
}
