// Stand-in for System.Data.OleDb with the Microsoft Jet provider, which does not exist under Mono on Linux:
// just the members that ForumPortal.Ole calls, running the Jet SQL that it sends on SQLite (Mono.Data.Sqlite).
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType
	{
		VarChar
	}

	public class OleDbConnection
	{
		private string connectionString;
		internal SqliteConnection Sqlite;

		public OleDbConnection()
		{
		}

		public OleDbConnection(string connectionString)
		{
			this.connectionString = connectionString;
		}

		/// <summary>
		/// Opens the file that Data Source names; like Jet, never creates a missing one.
		/// </summary>
		public void Open()
		{
			string dataSource = null;
			foreach (string part in (connectionString ?? string.Empty).Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0 && part.Substring(0, eq).Trim().ToLower() == "data source")
					dataSource = part.Substring(eq + 1).Trim();
			}
			if (dataSource == null || !File.Exists(dataSource))
				throw new InvalidOperationException("Could not find file '" + dataSource + "'.");
			Sqlite = new SqliteConnection("Data Source=" + dataSource + ";FailIfMissing=True");
			Sqlite.Open();
		}

		public void Close()
		{
			if (Sqlite != null)
				Sqlite.Close();
			Sqlite = null;
		}
	}

	public class OleDbParameter
	{
		public object Value;
	}

	public class OleDbParameterCollection
	{
		internal ArrayList Items = new ArrayList();

		public OleDbParameter Add(string name, OleDbType type, int size)
		{
			OleDbParameter parameter = new OleDbParameter();
			Items.Add(parameter);
			return parameter;
		}
	}

	public class OleDbCommand
	{
		private static readonly Regex selectTop = new Regex(@"\bselect\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
		private static readonly Regex marker = new Regex(@"'[^']*'|@\w+|\?");
		private OleDbConnection connection;
		private OleDbParameterCollection parameters = new OleDbParameterCollection();
		public string CommandText;

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			this.connection = connection;
		}

		public OleDbParameterCollection Parameters
		{
			get { return parameters; }
		}

		/// <summary>
		/// Jet's "SELECT TOP n ..." becomes "SELECT ... LIMIT n" at the end of the same SELECT,
		/// which inside parentheses ends at the bracket that closes them.
		/// </summary>
		public static string ToSqlite(string jetSql)
		{
			// The outermost TOP first, each found again in the text as changed so far, so that a
			// nested TOP's LIMIT does not move the place where the outer one's goes.
			string sql = jetSql;
			for (Match m = selectTop.Match(sql); m.Success; m = selectTop.Match(sql))
			{
				int end = m.Index + m.Length, depth = 0;
				for (; end < sql.Length; end++)
				{
					if (sql[end] == '(') depth++;
					else if (sql[end] == ')' && depth-- == 0) break;
				}
				sql = sql.Substring(0, m.Index) + "SELECT " + sql.Substring(m.Index + m.Length, end - m.Index - m.Length) + " LIMIT " + m.Groups[1].Value + sql.Substring(end);
			}
			// OleDb binds parameters by position, whatever their names.
			return marker.Replace(sql, delegate(Match p) { return p.Value[0] == '\'' ? p.Value : "?"; });
		}

		private SqliteCommand Create()
		{
			if (connection.Sqlite == null)
				throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
			SqliteCommand cmd = new SqliteCommand(ToSqlite(CommandText), connection.Sqlite);
			foreach (OleDbParameter p in parameters.Items)
				cmd.Parameters.Add(new SqliteParameter(null, p.Value));
			return cmd;
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(Create().ExecuteReader());
		}

		public object ExecuteScalar()
		{
			return Create().ExecuteScalar();
		}

		public int ExecuteNonQuery()
		{
			return Create().ExecuteNonQuery();
		}
	}

	public class OleDbDataReader
	{
		private SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool Read()
		{
			return reader.Read();
		}

		public object this[string name]
		{
			get { return reader[name]; }
		}

		public void Close()
		{
			reader.Close();
		}
	}
}
