// Stand-in for System.Data.OleDb, whose Mono implementation throws NotImplementedException: the members
// that MyPds's Login calls, compiled into MyPds in place of Mono's and handing on to SqlClient. The
// connection string is the OLE DB one without its Provider part; the ? markers are bound in order.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal SqlConnection Connection;

		public string ConnectionString { get; set; }

		public void Open()
		{
			var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
			builder.Remove("Provider");
			Connection = new SqlConnection(builder.ConnectionString);
			Connection.Open();
		}

		public void Close()
		{
			Connection.Close();
		}
	}

	public class OleDbParameter
	{
		internal readonly object Value;

		public OleDbParameter(string name, object value)
		{
			Value = value;
		}
	}

	public class OleDbParameterCollection
	{
		internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

		public OleDbParameter Add(OleDbParameter parameter)
		{
			Items.Add(parameter);
			return parameter;
		}
	}

	public class OleDbCommand
	{
		readonly string text;
		readonly OleDbConnection connection;
		public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			text = cmdText;
			this.connection = connection;
		}

		public OleDbDataReader ExecuteReader()
		{
			// Each ? outside a quoted string becomes @p0, @p1, ... bound to the parameters in order.
			var sql = new StringBuilder();
			bool quoted = false;
			int n = 0;
			foreach (char c in text)
			{
				if (c == '\'')
					quoted = !quoted;
				if (c == '?' && !quoted)
					sql.Append("@p").Append(n++);
				else
					sql.Append(c);
			}
			var command = new SqlCommand(sql.ToString(), connection.Connection);
			for (int i = 0; i < Parameters.Items.Count; i++)
				command.Parameters.AddWithValue("@p" + i, Parameters.Items[i].Value ?? DBNull.Value);
			return new OleDbDataReader(command.ExecuteReader());
		}
	}

	public class OleDbDataReader
	{
		readonly SqlDataReader reader;

		internal OleDbDataReader(SqlDataReader reader)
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
	}
}
