// Stands in for the SimpleSQL plug-in (SimpleSQLManager, PrimaryKey), handing on to sqlite-net-pcl.
// The database ships as the script Database.sql; the first open makes the working copy from it.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SimpleSQL
{
	[AttributeUsage(AttributeTargets.Property)]
	public class PrimaryKeyAttribute : Attribute
	{
	}

	public class SimpleSQLManager : MonoBehaviour
	{
		public static string ScriptPath = Path.Combine(AppContext.BaseDirectory, "Database.sql");
		public static string DatabasePath = Path.Combine(AppContext.BaseDirectory, "Database.db");
		SQLite.SQLiteConnection connection;
		bool closed;

		SQLite.SQLiteConnection Open()
		{
			if (closed) {
				throw new InvalidOperationException("SimpleSQLManager: the database was closed");
			}
			if (connection == null) {
				bool fresh = !File.Exists(DatabasePath);
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(DatabasePath)));
				connection = new SQLite.SQLiteConnection(DatabasePath);
				// Unlike SimpleSQL, which copies a shipped database file, this stub runs the
				// script in one transaction. If the script fails, the file is deleted, so the next
				// open runs the script again.
				if (fresh) {
					string script = File.ReadAllText(ScriptPath);
					if (SQLitePCL.raw.sqlite3_exec(connection.Handle, "BEGIN;" + script + ";COMMIT;") != SQLitePCL.raw.SQLITE_OK) {
						string error = SQLitePCL.raw.sqlite3_errmsg(connection.Handle).utf8_to_string();
						connection.Close();
						connection = null;
						File.Delete(DatabasePath);
						throw new InvalidOperationException("SimpleSQLManager: " + ScriptPath + ": " + error);
					}
				}
			}
			return connection;
		}

		public List<T> Query<T>(string sql, params object[] args) where T : new()
		{
			return Open().Query<T>(sql, args);
		}

		public int Execute(string sql, params object[] args)
		{
			return Open().Execute(sql, args);
		}

		public void Close()
		{
			if (connection != null) {
				connection.Close();
				connection = null;
			}
			closed = true;
		}
	}
}
