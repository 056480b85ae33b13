// Stand-in for Microsoft SQL Server, which can't be had here: a small TDS 7.4 listener on localhost
// (port 1433) that answers SqlClient's PRELOGIN and LOGIN7, and hands every SQL batch and RPC
// (sp_executesql, or a named procedure called as the PostgreSQL function of that name) on to
// PostgreSQL through Npgsql. The login's database selects the PostgreSQL database of that name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
			string postgres = Environment.GetEnvironmentVariable("SQLSERVER_POSTGRES")
				?? "Host=127.0.0.1;Username=sqlserver;Password=sqlserver";
			var threads = new List<Thread>();
			foreach (IPAddress address in new[] { IPAddress.Loopback, IPAddress.IPv6Loopback })
			{
				var listener = new TcpListener(address, port);
				try { listener.Start(); }
				catch (SocketException) when (address.Equals(IPAddress.IPv6Loopback)) { continue; }
				var thread = new Thread(() =>
				{
					while (true)
					{
						TcpClient client = listener.AcceptTcpClient();
						new Thread(() => new Session(client, postgres).Run()) { IsBackground = true }.Start();
					}
				});
				thread.Start();
				threads.Add(thread);
			}
			Console.WriteLine("SQL Server stand-in listening on localhost:" + port);
			foreach (Thread thread in threads)
				thread.Join();
		}
	}

	/// <summary>One client connection: TDS messages in, PostgreSQL work, TDS token streams out.</summary>
	class Session
	{
		const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
		const int PacketSize = 4096;
		// Korean_Wansung_CI_AS: varchar parameters arrive in code page 949.
		static readonly byte[] Collation = { 0x12, 0x04, 0xD0, 0x00, 0x00 };
		static readonly Encoding Ansi = Encoding.GetEncoding(949);

		readonly TcpClient client;
		readonly Stream stream;
		readonly string postgres;
		NpgsqlConnection connection;

		public Session(TcpClient client, string postgres)
		{
			this.client = client;
			this.postgres = postgres;
			stream = client.GetStream();
		}

		public void Run()
		{
			try
			{
				byte type;
				byte[] message;
				while ((message = ReadMessage(out type)) != null)
				{
					switch (type)
					{
						case PreLogin: AnswerPreLogin(); break;
						case Login7: AnswerLogin(message); break;
						case SqlBatch: Execute(message, false); break;
						case Rpc: Execute(message, true); break;
						// Real SQL Server cancels the running request on an attention. Here each
						// message runs to completion before the next one is read, so only the
						// acknowledgement is sent.
						case Attention: WriteMessage(new Tokens().Done(0xFD, 0x20, 0, 0).ToArray()); break;
					}
				}
			}
			catch (IOException) { }
			finally
			{
				connection?.Dispose();
				client.Close();
			}
		}

		byte[] ReadMessage(out byte type)
		{
			var message = new MemoryStream();
			byte[] header = new byte[8];
			type = 0;
			while (true)
			{
				if (!ReadFull(header, 8))
					return null;
				type = header[0];
				int length = (header[2] << 8) | header[3];
				byte[] body = new byte[length - 8];
				if (!ReadFull(body, body.Length))
					return null;
				message.Write(body, 0, body.Length);
				if ((header[1] & 0x01) != 0)
					return message.ToArray();
			}
		}

		bool ReadFull(byte[] buffer, int count)
		{
			int read = 0;
			while (read < count)
			{
				int n = stream.Read(buffer, read, count - read);
				if (n == 0)
					return false;
				read += n;
			}
			return true;
		}

		void WriteMessage(byte[] data)
		{
			byte packetId = 1;
			int offset = 0;
			do
			{
				int length = Math.Min(PacketSize - 8, data.Length - offset);
				bool last = offset + length == data.Length;
				byte[] packet = new byte[length + 8];
				packet[0] = Reply;
				packet[1] = (byte)(last ? 0x01 : 0x00);
				packet[2] = (byte)((length + 8) >> 8);
				packet[3] = (byte)(length + 8);
				packet[6] = packetId++;
				Buffer.BlockCopy(data, offset, packet, 8, length);
				stream.Write(packet, 0, packet.Length);
				offset += length;
			} while (offset < data.Length);
			stream.Flush();
		}

		void AnswerPreLogin()
		{
			// Options VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then the terminator.
			byte[] data = {
				0x00, 0x00, 0x1A, 0x00, 0x06,
				0x01, 0x00, 0x20, 0x00, 0x01,
				0x02, 0x00, 0x21, 0x00, 0x01,
				0x03, 0x00, 0x22, 0x00, 0x04,
				0x04, 0x00, 0x26, 0x00, 0x01,
				0xFF,
				0x0F, 0x00, 0x00, 0x00, 0x00, 0x00,
				0x02,
				0x00,
				0x00, 0x00, 0x00, 0x00,
				0x00 };
			WriteMessage(data);
		}

		void AnswerLogin(byte[] login)
		{
			// Only the database name is read from LOGIN7. The user name and password are ignored,
			// so any login succeeds if the PostgreSQL database opens, unlike SQL Server, which
			// checks the credentials.
			int offset = BitConverter.ToUInt16(login, 68), length = BitConverter.ToUInt16(login, 70);
			string database = Encoding.Unicode.GetString(login, offset, length * 2);
			var builder = new NpgsqlConnectionStringBuilder(postgres) { Database = database.ToLowerInvariant() };
			var tokens = new Tokens();
			try
			{
				connection = new NpgsqlConnection(builder.ConnectionString);
				connection.Open();
			}
			catch (Exception e)
			{
				WriteMessage(tokens.Error(18456, e.Message).Done(0xFD, 0x02, 0, 0).ToArray());
				return;
			}
			tokens.EnvChange(1, Tokens.BVarChar(database), Tokens.BVarChar("master"));
			tokens.EnvChange(7, Tokens.BVarByte(Collation), Tokens.BVarByte(new byte[0]));
			// Whatever packet size the client asks for is ignored and 4096 is always reported,
			// where SQL Server takes the client's value.
			tokens.EnvChange(4, Tokens.BVarChar(PacketSize.ToString()), Tokens.BVarChar(PacketSize.ToString()));
			var ack = new Tokens();
			ack.Byte(1).Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }).Bytes(Tokens.BVarChar("SQL Server stand-in")).Bytes(new byte[] { 15, 0, 0, 0 });
			byte[] ackData = ack.ToArray();
			tokens.Byte(0xAD).UShort(ackData.Length).Bytes(ackData);
			WriteMessage(tokens.Done(0xFD, 0, 0, 0).ToArray());
		}

		/// <summary>Runs a SQL batch, or each call of an RPC batch, and writes the reply.</summary>
		void Execute(byte[] message, bool rpc)
		{
			var tokens = new Tokens();
			var reader = new Reader(message);
			reader.SkipAllHeaders();
			if (!rpc)
			{
				string text = Encoding.Unicode.GetString(message, reader.Position, message.Length - reader.Position);
				bool failed = !Run(tokens, new NpgsqlCommand(text, connection), text, 0xFD);
				WriteMessage(tokens.Done(0xFD, failed ? 0x02 : 0, 0, 0).ToArray());
				return;
			}
			while (reader.Position < message.Length)
			{
				int nameLength = reader.UShort();
				// Among procedure ids, only the one for sp_executesql is recognised; SQL Server
				// also accepts the other special procedure ids.
				string procedure = nameLength == 0xFFFF ? (reader.UShort() == 10 ? "sp_executesql" : "") : reader.Unicode(nameLength);
				reader.UShort();
				var names = new List<string>();
				var values = new List<object>();
				while (reader.Position < message.Length && message[reader.Position] != 0xFF && message[reader.Position] != 0x80)
				{
					names.Add(reader.Unicode(reader.Byte()).TrimStart('@'));
					reader.Byte();
					values.Add(reader.Value());
				}
				NpgsqlCommand command;
				string text;
				int first;
				if (procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
				{
					text = (string)values[0];
					command = new NpgsqlCommand(text, connection);
					// The parameter declaration string of sp_executesql is skipped. Parameter
					// types come from the values sent, not from the declarations as in SQL Server.
					first = Math.Min(2, values.Count);
				}
				else
				{
					var call = new StringBuilder("SELECT * FROM ").Append(procedure).Append('(');
					for (int i = 0; i < names.Count; i++)
						call.Append(i > 0 ? ", " : "").Append(names[i]).Append(" => @").Append(names[i]);
					text = call.Append(')').ToString();
					command = new NpgsqlCommand(text, connection);
					first = 0;
				}
				for (int i = first; i < values.Count; i++)
					command.Parameters.Add(Parameter(names[i], values[i]));
				bool failed = !Run(tokens, command, text, 0xFF);
				// No output parameter values are sent back, unlike SQL Server.
				tokens.Byte(0x79).Int(failed ? -6 : 0);
				if (reader.Position < message.Length)
					reader.Byte();
				tokens.Done(0xFE, (reader.Position < message.Length ? 0x01 : 0) | (failed ? 0x02 : 0), 0, 0);
			}
			WriteMessage(tokens.ToArray());
		}

		static NpgsqlParameter Parameter(string name, object value)
		{
			var parameter = new NpgsqlParameter(name, value ?? DBNull.Value);
			// Strings go untyped, so that PostgreSQL converts them as SQL Server would.
			if (value == null || value is string)
				parameter.NpgsqlDbType = NpgsqlDbType.Unknown;
			return parameter;
		}

		/// <summary>Runs one command: each result set, then the rows it touched; false on an error.</summary>
		bool Run(Tokens tokens, NpgsqlCommand command, string text, byte done)
		{
			try
			{
				using (command)
				using (NpgsqlDataReader reader = command.ExecuteReader())
				{
					bool results = false;
					do
					{
						if (reader.FieldCount == 0 || (reader.FieldCount == 1 && reader.GetDataTypeName(0) == "void"))
							continue;
						results = true;
						var columns = new Column[reader.FieldCount];
						for (int i = 0; i < columns.Length; i++)
							columns[i] = new Column(reader.GetFieldType(i), NameAsWritten(reader.GetName(i), text));
						tokens.ColumnMetadata(columns);
						long rows = 0;
						while (reader.Read())
						{
							tokens.Byte(0xD1);
							for (int i = 0; i < columns.Length; i++)
								tokens.Value(columns[i], reader.IsDBNull(i) ? null : reader.GetValue(i));
							rows++;
						}
						tokens.Done(done, 0x01 | 0x10, 0xC1, rows);
					} while (reader.NextResult());
					if (!results)
						tokens.Done(done, reader.RecordsAffected < 0 ? 0x01 : 0x11, 0xC3, Math.Max(reader.RecordsAffected, 0));
				}
				return true;
			}
			catch (Exception e) when (e is PostgresException || e is NpgsqlException || e is InvalidCastException)
			{
				// Every PostgreSQL error is reported under the one number 50000, not the specific
				// error numbers SQL Server uses.
				tokens.Error(50000, (e as PostgresException)?.MessageText ?? e.Message);
				return false;
			}
		}

		/// <summary>PostgreSQL folds unquoted names to lower case: give back the spelling the SQL text used.</summary>
		static string NameAsWritten(string name, string text)
		{
			Match match = Regex.Match(text, @"\b" + Regex.Escape(name) + @"\b", RegexOptions.IgnoreCase);
			return match.Success ? match.Value : name;
		}

		/// <summary>Reads the values of an RPC's parameters.</summary>
		class Reader
		{
			readonly byte[] data;
			public int Position;

			public Reader(byte[] data) { this.data = data; }

			public void SkipAllHeaders()
			{
				if (data.Length >= 4)
				{
					int length = BitConverter.ToInt32(data, 0);
					if (length >= 4 && length <= data.Length)
						Position = length;
				}
			}

			public byte Byte() { return data[Position++]; }
			public int UShort() { Position += 2; return BitConverter.ToUInt16(data, Position - 2); }
			public int Int() { Position += 4; return BitConverter.ToInt32(data, Position - 4); }

			public byte[] Bytes(int count)
			{
				byte[] result = new byte[count];
				Buffer.BlockCopy(data, Position, result, 0, count);
				Position += count;
				return result;
			}

			public string Unicode(int chars)
			{
				Position += chars * 2;
				return Encoding.Unicode.GetString(data, Position - chars * 2, chars * 2);
			}

			public object Value()
			{
				byte type = Byte();
				switch (type)
				{
					case 0x26: case 0x68: case 0x6D: case 0x6F:	// INTN, BITN, FLTN, DATETIMN
						Byte();
						return Fixed(type, Byte());
					case 0x30: return Fixed(0x26, 1);
					case 0x34: return Fixed(0x26, 2);
					case 0x38: return Fixed(0x26, 4);
					case 0x7F: return Fixed(0x26, 8);
					case 0x32: return Fixed(0x68, 1);
					case 0x3E: return Fixed(0x6D, 8);
					case 0x3D: return Fixed(0x6F, 8);
					case 0x22: case 0x23: case 0x63:	// IMAGE, TEXT, NTEXT
					{
						Int();
						if (type != 0x22)
							Position += 5;
						int length = Int();
						return length < 0 ? null : Convert(type, Bytes(length));
					}
					case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
					{
						int max = UShort();
						if (type != 0xA5 && type != 0xAD)
							Position += 5;
						if (max == 0xFFFF)
							return Plp(type);
						int length = UShort();
						return length == 0xFFFF ? null : Convert(type, Bytes(length));
					}
					default:
						throw new IOException("parameter type 0x" + type.ToString("X2") + " is not supported");
				}
			}

			object Fixed(byte type, int length)
			{
				if (length == 0)
					return null;
				byte[] b = Bytes(length);
				switch (type)
				{
					case 0x68: return b[0] != 0;
					case 0x6D: return length == 4 ? (double)BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
					case 0x6F:
						return length == 4
							? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
							: new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) / 0.3);
					default:
						switch (length)
						{
							case 1: return (int)b[0];
							case 2: return (int)BitConverter.ToInt16(b, 0);
							case 4: return BitConverter.ToInt32(b, 0);
							default: return BitConverter.ToInt64(b, 0);
						}
				}
			}

			object Plp(byte type)
			{
				long total = BitConverter.ToInt64(data, Position);
				Position += 8;
				if (total == -1)
					return null;
				var value = new MemoryStream();
				int chunk;
				while ((chunk = Int()) > 0)
					value.Write(Bytes(chunk), 0, chunk);
				return Convert(type, value.ToArray());
			}

			static object Convert(byte type, byte[] value)
			{
				switch (type)
				{
					case 0x22: case 0xA5: case 0xAD: return value;
					case 0x63: case 0xE7: case 0xEF: return Encoding.Unicode.GetString(value);
					default: return Ansi.GetString(value);
				}
			}
		}

		/// <summary>A result column: the TDS type it is sent as.</summary>
		class Column
		{
			public readonly byte Type;
			public readonly byte Length;
			public readonly string Name;

			public Column(Type type, string name)
			{
				Name = name;
				if (type == typeof(short) || type == typeof(int) || type == typeof(long))
				{
					Type = 0x26;
					Length = (byte)(type == typeof(short) ? 2 : type == typeof(int) ? 4 : 8);
				}
				else if (type == typeof(bool)) { Type = 0x68; Length = 1; }
				else if (type == typeof(float) || type == typeof(double) || type == typeof(decimal)) { Type = 0x6D; Length = 8; }
				else if (type == typeof(DateTime)) { Type = 0x6F; Length = 8; }
				else if (type == typeof(byte[])) Type = 0xA5;
				else Type = 0xE7;
			}
		}

		/// <summary>A TDS token stream being written.</summary>
		class Tokens
		{
			readonly MemoryStream data = new MemoryStream();

			public byte[] ToArray() { return data.ToArray(); }
			public Tokens Byte(int b) { data.WriteByte((byte)b); return this; }
			public Tokens Bytes(byte[] b) { data.Write(b, 0, b.Length); return this; }
			public Tokens UShort(int v) { return Bytes(BitConverter.GetBytes((ushort)v)); }
			public Tokens Int(int v) { return Bytes(BitConverter.GetBytes(v)); }
			public Tokens Long(long v) { return Bytes(BitConverter.GetBytes(v)); }

			public static byte[] BVarChar(string s)
			{
				byte[] chars = Encoding.Unicode.GetBytes(s);
				byte[] result = new byte[chars.Length + 1];
				result[0] = (byte)s.Length;
				Buffer.BlockCopy(chars, 0, result, 1, chars.Length);
				return result;
			}

			public static byte[] BVarByte(byte[] b)
			{
				byte[] result = new byte[b.Length + 1];
				result[0] = (byte)b.Length;
				Buffer.BlockCopy(b, 0, result, 1, b.Length);
				return result;
			}

			public Tokens EnvChange(byte type, byte[] newValue, byte[] oldValue)
			{
				return Byte(0xE3).UShort(1 + newValue.Length + oldValue.Length).Byte(type).Bytes(newValue).Bytes(oldValue);
			}

			public Tokens Done(byte token, int status, int command, long rows)
			{
				return Byte(token).UShort(status).UShort(command).Long(rows);
			}

			public Tokens Error(int number, string message)
			{
				byte[] text = Encoding.Unicode.GetBytes(message);
				byte[] server = BVarChar("localhost");
				Byte(0xAA).UShort(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4);
				return Int(number).Byte(1).Byte(16).UShort(message.Length).Bytes(text).Bytes(server).Byte(0).Int(1);
			}

			public void ColumnMetadata(Column[] columns)
			{
				Byte(0x81).UShort(columns.Length);
				foreach (Column column in columns)
				{
					Int(0).UShort(0x0001).Byte(column.Type);
					if (column.Length > 0)
						Byte(column.Length);
					else
						UShort(0xFFFF);
					if (column.Type == 0xE7)
						Bytes(Collation);
					Bytes(BVarChar(column.Name));
				}
			}

			public void Value(Column column, object value)
			{
				if (column.Length > 0)
				{
					if (value == null)
					{
						Byte(0);
						return;
					}
					Byte(column.Length);
					switch (column.Type)
					{
						case 0x26:
							if (column.Length == 2) UShort(System.Convert.ToInt16(value));
							else if (column.Length == 4) Int(System.Convert.ToInt32(value));
							else Long(System.Convert.ToInt64(value));
							break;
						case 0x68: Byte((bool)value ? 1 : 0); break;
						case 0x6D: Bytes(BitConverter.GetBytes(System.Convert.ToDouble(value))); break;
						default:
						{
							DateTime time = (DateTime)value;
							int days = (int)(time.Date - new DateTime(1900, 1, 1)).TotalDays;
							long ticks = (long)Math.Round(time.TimeOfDay.TotalMilliseconds * 0.3);
							if (ticks >= 300L * 86400)
							{
								days++;
								ticks = 0;
							}
							Int(days).Int((int)ticks);
							break;
						}
					}
					return;
				}
				if (value == null)
				{
					Long(-1);
					return;
				}
				byte[] bytes = value as byte[] ?? Encoding.Unicode.GetBytes(System.Convert.ToString(value, CultureInfo.InvariantCulture));
				Long(bytes.Length);
				for (int offset = 0; offset < bytes.Length; offset += 0x10000)
				{
					int chunk = Math.Min(0x10000, bytes.Length - offset);
					Int(chunk);
					data.Write(bytes, offset, chunk);
				}
				Int(0);
			}
		}
	}
}
