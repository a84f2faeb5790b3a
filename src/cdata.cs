using System;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Windows;

namespace server5
{
    /// <summary>
    /// All helpers share one static connection, and most of them open and close it around each
    /// call.
    /// </summary>
    class cdata
    {
        public static FbConnection con;

        /// <summary>
        /// Creates con from the "zenvolio" connection string in App.config, so it must run before
        /// any other helper. Returns true only if Open succeeded, and closes the connection either
        /// way.
        /// </summary>
        public static bool login()
        {
            bool r = true;
            con = new FbConnection(System.Configuration.ConfigurationManager.ConnectionStrings["zenvolio"].ConnectionString);

            try
            {
                con.Open();
            }
            catch (Exception e)
            {
                r = false;
                System.Windows.MessageBox.Show("SQL Error " + e.ToString());
            }

            con.Close();
            return r;
        }
        /// <summary>
        /// Returns false and shows the command text if execution throws.
        /// </summary>
        public static bool sqlcommand(string text)
        {
            bool uspech = true;
            FbCommand loginUser = new FbCommand(text, con);
            con.Open();
            try
            {
                loginUser.ExecuteNonQuery();
            }
            catch (Exception)
            {
                uspech = false;
                System.Windows.MessageBox.Show("SQL Error " + text);
            }
            con.Close();
            return uspech;
        }
        //volajici musi na konci uzavrit spojení
        public static FbDataReader sqlkursor(string sqltxt)
        {
            // Closing first stops Open from failing on a connection left open by an earlier
            // reader.
            con.Close();
            con.Open();

            FbCommand loginUser = new FbCommand(sqltxt, con);
            return loginUser.ExecuteReader();
        }

        //vraci hodnotu nejakeho SQL prikazu
        public static string sqlkursor2(string sqltxt)
        {
            // Returns the first column of the last row read. It returns an empty string when there
            // are no rows, or after showing the error when anything throws.
            string r = "";
            try
            {
                con.Close();
                con.Open();

                FbCommand loginUser = new FbCommand(sqltxt, con);
                FbDataReader reader = loginUser.ExecuteReader();
                while (reader.Read())
                {
                    r=Convert.ToString(reader[0]);

                }

                con.Close();
            }
            catch
            {
                con.Close();
                MessageBox.Show("SQL Error " + sqltxt);
            }
            return r;
        }
        public static string sqlstoredprocedur(string sqltxt)
        {
            FbParameter myParameter;
            FbCommand loginUser = new FbCommand(sqltxt, con);
            loginUser.CommandType = CommandType.StoredProcedure;
            myParameter = loginUser.CreateParameter();
            myParameter.ParameterName = "@result";
            myParameter.Direction = ParameterDirection.Output;
            myParameter.FbDbType = FbDbType.Text;
            loginUser.Parameters.Add(myParameter);

            con.Open();
            try
            {
                loginUser.ExecuteNonQuery();
            }
            finally
            {
                con.Close();
            }
            return myParameter.Value.ToString();
        }
        /// <summary>
        /// vstupem je pole sql prikazu - kazdy  na rade je provedem a na konci commitnem
        /// </summary>
        public static bool transakce(params string[] sqlcomm)
        {
            // All commands run in one transaction. If a command or the commit fails, it is rolled
            // back and false is returned.
            con.Open();
            FbTransaction xact = con.BeginTransaction();
            FbCommand cmd = con.CreateCommand();

            try
            {
                for (int i = 0; i < sqlcomm.Length; i++)
                {
                    cmd.CommandText = sqlcomm[i];
                    cmd.Transaction = xact;
                    cmd.ExecuteNonQuery();
                }
                xact.Commit();
                con.Close();
                return true;
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show("SQL Error " + e.Message);
                xact.Rollback();
                con.Close();
                return false;
            }
        }
        //vraci true pokud v DB neni žádný z tìchto záznamù, hodí se pro unikost
        public static bool testexistencezaznamu(string sql)
        {
            // Returns true only when the query yields no rows. Closing con also ends the reader's
            // use of it.
            bool uspech = true;
            FbDataReader reader = sqlkursor(sql);

            while (reader.Read())
            {
                uspech = false;
            }
            
            con.Close();
            return uspech;
        }
    }
}
