// 替身：Mono 没有 OLE DB，Jet 只在 Windows 上有。
// 只在非 Windows 编译，把 MySQL.cs 用到的 OleDb 类型交给 Mono.Data.Sqlite。
global using OleDbConnection = Mono.Data.Sqlite.SqliteConnection;
global using OleDbCommand = Mono.Data.Sqlite.SqliteCommand;
global using OleDbDataReader = Mono.Data.Sqlite.SqliteDataReader;
global using OleDbDataAdapter = Mono.Data.Sqlite.SqliteDataAdapter;
global using OleDbCommandBuilder = Mono.Data.Sqlite.SqliteCommandBuilder;
