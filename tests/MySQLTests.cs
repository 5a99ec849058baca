/*
 * xUnit tests for the shared static MySQL helper. Each test builds its own table, runs one helper
 * against it and checks the returned row counts or values. Grid tests show a form and bind a
 * query, then read MySQL.DT and the grid rows.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace 切换器控制软件
{
    public class MySQLTests
    {
        //每个测试新建自己的表
        static void 建表(string name)
        {
            // Dropping and rebuilding the table means each test starts with exactly two rows, id 1
            // 甲 and id 2 乙, whatever earlier runs left behind.
            MySQL.getsqlcom("drop table if exists " + name + "; create table " + name
                + " (id integer primary key, name text); insert into " + name + " values (1, '甲'), (2, '乙')");
        }

        //Mono 只在窗体显示后才填充绑定的行
        static DataGridView 表格(string sql)
        {
            DataGridView grid = new DataGridView();
            Form form = new Form();
            form.Controls.Add(grid);
            form.Show();
            MySQL.bind_sql(grid, sql);
            return grid;
        }

        [Fact]
        public void 连接打开与关闭()
        {
            new MySQL().con_open();
            Assert.Equal(ConnectionState.Open, MySQL.My_con.State);
            MySQL.con_close();
            // The second close checks that closing an already closed connection does not throw and
            // leaves it Closed.
            MySQL.con_close();
            Assert.Equal(ConnectionState.Closed, MySQL.My_con.State);
            // getcon must return the same shared connection object as My_con.
            Assert.Same(MySQL.getcon(), MySQL.My_con);
            MySQL.con_close();
        }

        [Fact]
        public void 执行语句返回行数()
        {
            建表("t_exec");
            Assert.Equal(1, MySQL.UpdateDataBase("insert into t_exec values (3, '丙')"));
            // The insert above makes three rows, and an update with no where clause changes all of
            // them, so it returns 3.
            Assert.Equal(3, MySQL.ExecuteNonQuery("update t_exec set name = '丁'"));
        }

        [Fact]
        public void 逐行读取()
        {
            建表("t_read");
            var reader = MySQL.getcom("select name from t_read order by id desc");
            Assert.True(reader.Read());
            // Descending id puts id 2 first, so the first name read is 乙.
            Assert.Equal("乙", reader.GetString(0));
            reader.Close();
            MySQL.con_close();
        }

        [Fact]
        public void 查询是否有行()
        {
            建表("t_has");
            Assert.True(MySQL.ExecuteReader("select * from t_has where id = 2"));
            Assert.False(MySQL.ExecuteReader("select * from t_has where id = 9"));
        }

        [Fact]
        public void 填充数据集()
        {
            建表("t_ds");
            Assert.Equal(2, MySQL.getDataSet("select * from t_ds", "表").Tables["表"].Rows.Count);
            // getDataSet also leaves its result in the shared My_DataSet under the given table
            // name.
            Assert.Equal(2, MySQL.My_DataSet.Tables["表"].Rows.Count);
            Assert.Equal("乙", MySQL.ExecuteDataset("select name from t_ds where id = 2").Tables[0].Rows[0][0]);
        }

        [Fact]
        public void 绑定表格_失败的查询不改表格()
        {
            建表("t_bind");
            DataGridView grid = 表格("select * from t_bind");
            Assert.Same(MySQL.DT, grid.DataSource);
            Assert.False(grid.AllowUserToAddRows);
            // With AllowUserToAddRows off, the grid has no new-row placeholder, so the count is
            // just the two data rows.
            Assert.Equal(2, grid.Rows.Count);
            MySQL.bind_sql(grid, "select * from 无此表");
            // The failed query leaves the earlier binding in place, so the grid still shows two
            // rows.
            Assert.Equal(2, grid.Rows.Count);
        }

        [Fact]
        public void 保存表格的修改()
        {
            建表("t_save");
            表格("select * from t_save");
            MySQL.My_con.ConnectionString = "";//真的 OLE DB 连接释放后没有连接串
            MySQL.DT.Rows[0]["name"] = "改";
            MySQL.Updata_sql();
            Assert.True(MySQL.ExecuteReader("select * from t_save where id = 1 and name = '改'"));
        }

        [Fact]
        public void 清空表格()
        {
            建表("t_clear");
            DataGridView grid = 表格("select * from t_clear");
            MySQL.delete_datagridview(grid);
            Assert.True(grid.AllowUserToAddRows);
            // After clearing, the one row left is the new-row placeholder that AllowUserToAddRows
            // turned back on.
            Assert.Equal(1, grid.Rows.Count);
        }
    }
}
