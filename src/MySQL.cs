/*
 * Runs SQL against a Jet database file in a Database folder under the application's startup path,
 * through static helpers. Most helpers call getcon to open a new connection into the shared
 * My_con, run one command, then close it with con_close. getcom leaves My_con open for its reader.
 * Bind_sql fills the shared DT through SDA so Updata_sql can write edits back. ExecuteNonQuery,
 * ExecuteReader and ExecuteDataset instead use a local connection that is disposed on return.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace 切换器控制软件
{
    class MySQL
    {
     public static  OleDbConnection My_con;
     public static OleDbDataAdapter SQLda;
     public static  DataSet My_DataSet;
     public static  DataTable DT;
     public static OleDbDataAdapter SDA = new OleDbDataAdapter();
     public static string Login_Name = "";

     public static string Mean_SQL = "";
     public static string Mean_Table = "";
     public static string Mean_Field = "";
     public static string M_str_sqlcon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + @"\Database\xw.mdb;";


     /// <summary>
     /// Each call creates and opens a new connection and stores it in My_con, replacing any earlier
     /// one, so con_close acts only on the latest.
     /// </summary>
     public static OleDbConnection getcon()
     {
         My_con = new OleDbConnection(M_str_sqlcon);
         My_con.Open();
         return My_con;
     }

     public void con_open()
     {
         getcon();
     }

     public static void con_close()
     {
         if (My_con.State == ConnectionState.Open)
         {
             My_con.Close();
             My_con.Dispose();
         }
     }

     /// <summary>
     /// The reader needs My_con to stay open, so it is not closed here; call con_close after
     /// reading.
     /// </summary>
     public static OleDbDataReader getcom(String SQLstr)
     {
         getcon();
         OleDbCommand com = My_con.CreateCommand();
         com.CommandText = SQLstr;
         return com.ExecuteReader();
     }

     public static void getsqlcom(string SQLstr)
     {
         getcon();
         OleDbCommand com = new OleDbCommand(SQLstr, My_con);
         com.ExecuteNonQuery();
         com.Dispose();
         MySQL.con_close();
     }

     /// <summary>
     /// Rows go into a table named tableName inside a new DataSet, which also replaces My_DataSet.
     /// </summary>
     public static DataSet getDataSet(String SQLstr, String tableName)
     {
         getcon();
         SQLda = new OleDbDataAdapter(SQLstr, My_con);
         My_DataSet = new DataSet();
         SQLda.Fill(My_DataSet, tableName);
         MySQL.con_close();
         return My_DataSet;
     }

     public static int UpdateDataBase(String tempStrSQL)
     {
         getcon();
         OleDbCommand com = new OleDbCommand(tempStrSQL, My_con);
         int resultNum = com.ExecuteNonQuery();
         com.Dispose();
         MySQL.con_close();
         return resultNum;
     }

     /// <summary>
     /// Keeps the command in SDA and the rows in DT so that Updata_sql can later save changes made
     /// to DT.
     /// </summary>
     public static void Bind_sql(string SQLstr)
     {
         getcon();
         DT = new DataTable();
         OleDbCommand command = new OleDbCommand(SQLstr, My_con);
         SDA.SelectCommand = command;
         SDA.Fill(DT);
         MySQL.con_close();
     }

     /// <summary>
     /// Needs an earlier Bind_sql. It points the saved select command at a newly opened connection,
     /// and the command builder derives the insert, update and delete statements for the changed
     /// rows of DT.
     /// </summary>
     public static void Updata_sql()               
     {
         SDA.SelectCommand.Connection = getcon();
         new OleDbCommandBuilder(SDA);//为 SDA 生成更新命令
         SDA.Update(DT);
         MySQL.con_close();
     }


     public static void bind_sql(DataGridView dd, string sql)
     {
         // Any failure is swallowed and leaves the grid as it was.
         try
         {
             Bind_sql(sql);
             dd.DataSource = DT;
             dd.AllowUserToAddRows = false;
             dd.Focus();
         }
         catch
         { }
     }


     public static void delete_datagridview(DataGridView d)
     {
         try
         {
             // Removes rows from the front until none remain, then turns the new-row line back on.
             while (d.Rows.Count != 0)
             {
                 d.Rows.RemoveAt(0);
             }
             d.AllowUserToAddRows = true;

         }
         catch { }
     }


     public static int ExecuteNonQuery(string cmdText)
     {
         using (OleDbConnection conn = new OleDbConnection(M_str_sqlcon))
         {
             OleDbCommand cmd = new OleDbCommand();
             PrepareCommand(cmd, conn, cmdText);//准备查询命令
             return cmd.ExecuteNonQuery();
         }

     }

     //执行查询 
     public static bool ExecuteReader(string cmdText)
     {
         using (OleDbConnection conn = new OleDbConnection(M_str_sqlcon))
         {
             OleDbCommand cmd = new OleDbCommand();
             PrepareCommand(cmd, conn, cmdText);//准备命令
             // True when the query returns at least one row. The connection is disposed when the
             // using block ends.
             return cmd.ExecuteReader().Read();
         }
     }

     //准备执行查询
     public static void PrepareCommand(OleDbCommand cmd, OleDbConnection conn, string cmdText)
     {
         // Opens the connection only when needed, so a caller may pass one that is already open.
         if (conn.State != ConnectionState.Open)
         {
             conn.Open();
         }
         cmd.Connection = conn;
         cmd.CommandType = CommandType.Text;
         cmd.CommandText = cmdText;
     }

     public static DataSet ExecuteDataset(string cmdText)
     {
         OleDbCommand cmd = new OleDbCommand();
         using (OleDbConnection conn = new OleDbConnection(M_str_sqlcon))
         {
             PrepareCommand(cmd, conn, cmdText);
             OleDbDataAdapter da = new OleDbDataAdapter(cmd);
             DataSet ds = new DataSet();
             // With no table name given, Fill names the result table "Table".
             da.Fill(ds);
             return ds;
         }
     }
    }
}
