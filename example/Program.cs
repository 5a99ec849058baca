/*
 * Creates a table with an id and a name column, ignoring failure, and inserts one row for each
 * command-line argument. It then shows the table in a grid that fills the window, and writes the
 * grid's edits back to the table when the window closes.
 */
using System;
using System.Windows.Forms;

namespace 切换器控制软件
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // The empty catch ignores any failure here, such as the table already existing, so
                // the inserts and the window still run.
                MySQL.getsqlcom("create table 示例 (id integer primary key, name text)");
            }
            catch { }
            //每个参数插入一行
            foreach (string name in args)
            {
                // Doubling single quotes keeps each argument inside the SQL string literal; for
                // example, it's becomes 'it''s'.
                MySQL.UpdateDataBase("insert into 示例 (name) values ('" + name.Replace("'", "''") + "')");
            }
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            Form form = new Form();
            form.Text = "切换器控制软件";
            form.Controls.Add(grid);
            form.Load += delegate { MySQL.bind_sql(grid, "select * from 示例"); };
            //关闭时保存修改
            form.FormClosing += delegate
            {
                grid.EndEdit();
                // Both EndEdit calls commit a cell that is still being edited into MySQL.DT before
                // Updata_sql saves it.
                form.BindingContext[MySQL.DT].EndCurrentEdit();
                MySQL.Updata_sql();
            };
            Application.Run(form);
        }
    }
}
