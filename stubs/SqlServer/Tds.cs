// Stand-in for SQL Server used to run the ElnoZa library and its tests; it is not SQL Server.
// The part of TDS 7.4 ([MS-TDS]) that System.Data.SqlClient uses for stored procedure calls and transactions.
using System.Globalization;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;

class TdsSession(TcpClient client, Database database)
{
	// SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, case and accent flags, sort id 52.
	static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
	static readonly DateTime SqlEpoch = new(1900, 1, 1);
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	readonly NetworkStream stream = client.GetStream();
	int packetSize = 4096;
	byte packetId;
	long transaction;

	public void Run()
	{
		try
		{
			using (client)
				while (ReadMessage() is { } message)
				{
					var (type, data) = message;
					// Any message type not handled above, such as a SQL batch (type 1), gets an
					// error token and nothing is run, whereas SQL Server would run the batch.
					Send(type switch
					{
						0x12 => PreLogin(),
						0x10 => Login(data),
						0x03 => Rpc(data),
						0x0E => TransactionManager(data),
						0x06 => Tokens(w => Done(w, 0xFD, 0x20, 0)), // ATTENTION: acknowledged
						_ => Tokens(w => { Error(w, 50000, $"TDS message type {type} is not supported here"); Done(w, 0xFD, 0x02, 0); }),
					});
				}
		}
		catch (Exception e) when (e is IOException or SocketException)
		{
		}
	}

	// A message may come in several packets; the last has the EOM bit (0x01) in its status.
	(byte, byte[])? ReadMessage()
	{
		var data = new MemoryStream();
		var header = new byte[8];
		while (true)
		{
			if (stream.ReadAtLeast(header, 8, throwOnEndOfStream: false) < 8)
				return null;
			var body = new byte[(header[2] << 8 | header[3]) - 8];
			stream.ReadExactly(body);
			data.Write(body);
			if ((header[1] & 0x01) != 0)
				return (header[0], data.ToArray());
		}
	}

	// Answers go as "tabular result" packets (type 4) of at most the negotiated packet size.
	void Send(byte[] message)
	{
		int room = packetSize - 8;
		for (int offset = 0; ; offset += room)
		{
			int length = Math.Min(room, message.Length - offset);
			bool last = offset + length >= message.Length;
			stream.Write([0x04, (byte)(last ? 0x01 : 0x00), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0x33, ++packetId, 0]);
			stream.Write(message, offset, length);
			if (last)
				return;
		}
	}

	static byte[] Tokens(Action<BinaryWriter> write)
	{
		var buffer = new MemoryStream();
		using (var w = new BinaryWriter(buffer, Encoding.Unicode))
			write(w);
		return buffer.ToArray();
	}

	// PRELOGIN answer: VERSION, ENCRYPTION = not supported, INSTOPT, THREADID, MARS off.
	static byte[] PreLogin()
	{
		byte[][] options = [[15, 0, 0x07, 0xD0, 0, 0], [0x02], [0x00], [], [0x00]];
		var answer = new List<byte>();
		int offset = options.Length * 5 + 1;
		for (int i = 0; i < options.Length; i++)
		{
			answer.AddRange([(byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length]);
			offset += options[i].Length;
		}
		answer.Add(0xFF);
		foreach (var option in options)
			answer.AddRange(option);
		return answer.ToArray();
	}

	// LOGIN7: any login is taken as it comes; only the packet size it asks for is read.
	byte[] Login(byte[] login)
	{
		int asked = BitConverter.ToInt32(login, 8);
		var answer = Tokens(w =>
		{
			Token(w, 0xAD, b => // LOGINACK
			{
				b.Write((byte)1);
				b.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
				BVarChar(b, "Microsoft SQL Server");
				b.Write(new byte[] { 15, 0, 0x07, 0xD0 });
			});
			Token(w, 0xE3, b => { b.Write((byte)1); BVarChar(b, "elnoza"); BVarChar(b, "master"); });
			Token(w, 0xE3, b => { b.Write((byte)4); BVarChar(b, (asked > 0 ? asked : packetSize).ToString(Invariant)); BVarChar(b, "4096"); });
			Token(w, 0xE3, b => { b.Write((byte)7); b.Write((byte)Collation.Length); b.Write(Collation); b.Write((byte)0); });
			Done(w, 0xFD, 0, 0);
		});
		if (asked > 0)
			packetSize = asked;
		return answer;
	}

	// RPC request: ALL_HEADERS, procedure name, option flags, then the named parameters; the OUTPUT ones
	// (status flag 0x01) come back as RETURNVALUE tokens.
	byte[] Rpc(byte[] request)
	{
		var r = new BinaryReader(new MemoryStream(request), Encoding.Unicode);
		r.ReadBytes(r.ReadInt32() - 4);
		int nameLength = r.ReadUInt16();
		var name = Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
		r.ReadUInt16();
		try
		{
			var arguments = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			var outputs = new List<(int Ordinal, string Name)>();
			while (r.BaseStream.Position < r.BaseStream.Length)
			{
				var parameter = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
				if ((r.ReadByte() & 0x01) != 0)
					outputs.Add((arguments.Count, parameter));
				arguments[parameter] = ReadValue(r);
			}
			var result = database.Call(name, arguments);
			return Tokens(w =>
			{
				if (result.Columns != null)
				{
					ColumnMetadata(w, result);
					foreach (var row in result.Rows)
					{
						w.Write((byte)0xD1);
						for (int i = 0; i < row.Length; i++)
							WriteValue(w, result.Types[i], row[i]);
					}
				}
				Done(w, 0xFF, 0x11, result.Columns != null ? result.Rows.Count : result.Changes, result.Columns != null ? 0xC1 : 0xC3); // DONEINPROC
				// The return status is always 0 here, whereas SQL Server sends the value that the
				// procedure's RETURN gave.
				w.Write((byte)0x79); // RETURNSTATUS
				w.Write(0);
				foreach (var (ordinal, parameter) in outputs)
				{
					if (!result.Outputs.TryGetValue(parameter, out var output))
						continue;
					var (type, value) = output;
					w.Write((byte)0xAC); // RETURNVALUE
					w.Write((ushort)ordinal);
					BVarChar(w, parameter);
					w.Write((byte)0x01); // an OUTPUT parameter
					TypeInfo(w, type);
					WriteValue(w, type, value);
				}
				Done(w, 0xFE, 0, 0); // DONEPROC
			});
		}
		catch (Exception e)
		{
			return Tokens(w =>
			{
				Error(w, e is SqlError s ? s.Number : 50000, e.Message, name);
				Done(w, 0xFE, 0x02, 0);
			});
		}
	}

	// Transaction manager request: ALL_HEADERS, then TM_BEGIN_XACT (5), TM_COMMIT_XACT (7) or TM_ROLLBACK_XACT (8),
	// run as BEGIN, COMMIT or ROLLBACK and answered with the ENVCHANGE (8, 9 or 10) that carries the descriptor.
	byte[] TransactionManager(byte[] request)
	{
		var r = new BinaryReader(new MemoryStream(request));
		r.ReadBytes(r.ReadInt32() - 4);
		int type = r.ReadUInt16();
		try
		{
			// Only these three requests are served. A save point (TM_SAVE_XACT, 9) or a
			// distributed transaction request gets error 50000 here, whereas SQL Server carries
			// them out.
			database.Transaction(type switch { 5 => "BEGIN", 7 => "COMMIT", 8 => "ROLLBACK", _ => throw new SqlError(50000, $"transaction request {type} is not supported here") });
			if (type == 5)
				transaction++;
			return Tokens(w =>
			{
				Token(w, 0xE3, b =>
				{
					byte[] descriptor = [8, .. BitConverter.GetBytes(transaction)], none = [0];
					b.Write((byte)(type == 5 ? 8 : type + 2));
					b.Write(type == 5 ? descriptor : none); // new value
					b.Write(type == 5 ? none : descriptor); // old value
				});
				Done(w, 0xFD, 0, 0);
			});
		}
		catch (SqlError e)
		{
			return Tokens(w => { Error(w, e.Number, e.Message); Done(w, 0xFD, 0x02, 0); });
		}
	}

	static object ReadValue(BinaryReader r)
	{
		// Parameter types outside this list, such as date, datetime2, time or varchar, are refused
		// with error 50000 in this stub, though SQL Server accepts them.
		byte type = r.ReadByte();
		switch (type)
		{
			case 0x26: // INTN
			case 0x68: // BITN
			case 0x6D: // FLTN
			case 0x6E: // MONEYN
			case 0x6F: // DATETIMN
			case 0x24: // GUID
				r.ReadByte();
				int length = r.ReadByte();
				if (length == 0)
					return null;
				return (type, length) switch
				{
					(0x26, 1) => r.ReadByte(),
					(0x26, 2) => r.ReadInt16(),
					(0x26, 4) => r.ReadInt32(),
					(0x26, _) => r.ReadInt64(),
					(0x68, _) => r.ReadByte() != 0,
					(0x6D, 4) => (double)r.ReadSingle(),
					(0x6D, _) => r.ReadDouble(),
					(0x6E, 4) => r.ReadInt32() / 10000m,
					(0x6E, _) => ((long)r.ReadInt32() << 32 | r.ReadUInt32()) / 10000m,
					(0x6F, _) => SqlEpoch.AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() / 0.3)),
					_ => new Guid(r.ReadBytes(16)),
				};
			case 0x6A: // DECIMALN
			case 0x6C: // NUMERICN, as the client sends decimals
			{
				r.ReadByte();
				r.ReadByte();
				byte scale = r.ReadByte();
				int size = r.ReadByte();
				if (size == 0)
					return null;
				bool negative = r.ReadByte() == 0;
				var digits = r.ReadBytes(size - 1);
				Array.Resize(ref digits, 12);
				return new decimal(BitConverter.ToInt32(digits, 0), BitConverter.ToInt32(digits, 4), BitConverter.ToInt32(digits, 8), negative, scale);
			}
			case 0xE7: // NVARCHAR
			{
				int maxLength = r.ReadUInt16();
				r.ReadBytes(Collation.Length);
				var bytes = ReadBytes(r, maxLength);
				return bytes == null ? null : Encoding.Unicode.GetString(bytes);
			}
			case 0xA5: // BIGVARBINARY
				return ReadBytes(r, r.ReadUInt16());
			default:
				throw new SqlError(50000, $"parameter type 0x{type:X2} is not supported here");
		}
	}

	// A USHORTLEN value, or PLP (chunked) where the type's length is 0xFFFF (max).
	static byte[] ReadBytes(BinaryReader r, int maxLength)
	{
		if (maxLength != 0xFFFF)
		{
			int length = r.ReadUInt16();
			return length == 0xFFFF ? null : r.ReadBytes(length);
		}
		if (r.ReadUInt64() == ulong.MaxValue)
			return null;
		var data = new MemoryStream();
		for (int chunk; (chunk = r.ReadInt32()) != 0;)
			data.Write(r.ReadBytes(chunk));
		return data.ToArray();
	}

	/// <summary>How a column of a declared T-SQL type goes over the wire.</summary>
	record Column(byte Type, int Length, byte Precision = 0, byte Scale = 0)
	{
		public bool Plp => Length == 0xFFFF;

		/// <summary>
		/// money and smallmoney columns go out as DECIMALN with scale 4 in this stub, whereas SQL
		/// Server sends them as MONEYN.
		/// </summary>
		public static Column Of(string declared)
		{
			var m = Regex.Match(declared, @"^(\w+)(?:\((\w+)(?:,(\d+))?\))?");
			int size = int.TryParse(m.Groups[2].Value, out var n) ? n : -1; // -1: (max) or none
			byte scale = m.Groups[3].Success ? byte.Parse(m.Groups[3].Value) : (byte)0;
			return m.Groups[1].Value switch
			{
				"tinyint" => new(0x26, 1),
				"smallint" => new(0x26, 2),
				"int" => new(0x26, 4),
				"bit" => new(0x68, 1),
				"money" => new(0x6A, 17, 19, 4),
				"smallmoney" => new(0x6A, 17, 10, 4),
				"decimal" => new(0x6A, 17, (byte)(size > 0 ? size : 18), scale),
				"datetime" => new(0x6F, 8),
				"uniqueidentifier" => new(0x24, 16),
				"varbinary" => new(0xA5, size is > 0 and <= 8000 ? size : 0xFFFF),
				"xml" => new(0xF1, 0xFFFF),
				_ => new(0xE7, size is > 0 and <= 4000 ? size * 2 : 0xFFFF), // every text type as nvarchar
			};
		}
	}

	static void ColumnMetadata(BinaryWriter w, Result result)
	{
		w.Write((byte)0x81);
		w.Write((ushort)result.Columns.Count);
		for (int i = 0; i < result.Columns.Count; i++)
		{
			TypeInfo(w, result.Types[i]);
			BVarChar(w, result.Columns[i]);
		}
	}

	// A column's or a RETURNVALUE's user type, flags and TYPE_INFO.
	static void TypeInfo(BinaryWriter w, string declared)
	{
		var c = Column.Of(declared);
		w.Write(0); // user type
		w.Write((ushort)0x0001); // flags: nullable
		w.Write(c.Type);
		switch (c.Type)
		{
			case 0x6A:
				w.Write((byte)c.Length);
				w.Write(c.Precision);
				w.Write(c.Scale);
				break;
			case 0xA5:
				w.Write((ushort)c.Length);
				break;
			case 0xE7:
				w.Write((ushort)c.Length);
				w.Write(Collation);
				break;
			case 0xF1:
				w.Write((byte)0); // no schema
				break;
			default:
				w.Write((byte)c.Length);
				break;
		}
	}

	// A value as SQLite gave it (long, double, string, byte[] or DBNull) in the column's TDS type.
	static void WriteValue(BinaryWriter w, string declared, object value)
	{
		var c = Column.Of(declared);
		if (value is DBNull)
		{
			if (c.Plp)
				w.Write(ulong.MaxValue);
			else if (c.Type is 0xE7 or 0xA5)
				w.Write((ushort)0xFFFF);
			else
				w.Write((byte)0);
			return;
		}
		switch (c.Type)
		{
			case 0x26:
				long integer = Convert.ToInt64(value, Invariant);
				w.Write((byte)c.Length);
				if (c.Length == 1) w.Write((byte)integer);
				else if (c.Length == 2) w.Write((short)integer);
				else w.Write((int)integer);
				break;
			case 0x68:
				w.Write((byte)1);
				w.Write((byte)(Convert.ToInt64(value, Invariant) != 0 ? 1 : 0));
				break;
			case 0x6A:
				var number = Math.Round(value is double d ? (decimal)d : Convert.ToDecimal(value, Invariant), c.Scale);
				var magnitude = BigInteger.Parse(Math.Abs(number).ToString("F" + c.Scale, Invariant).Replace(".", ""), Invariant).ToByteArray();
				Array.Resize(ref magnitude, 16);
				w.Write((byte)17);
				w.Write((byte)(number < 0 ? 0 : 1));
				w.Write(magnitude);
				break;
			case 0x6F:
				var time = DateTime.Parse((string)value, Invariant);
				w.Write((byte)8);
				w.Write((time.Date - SqlEpoch).Days);
				w.Write((int)Math.Round(time.TimeOfDay.TotalMilliseconds * 0.3));
				break;
			case 0x24:
				w.Write((byte)16);
				w.Write((value is byte[] b ? new Guid(b) : Guid.Parse((string)value)).ToByteArray());
				break;
			default: // nvarchar, varbinary, xml
				var bytes = value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value, Invariant));
				if (!c.Plp)
				{
					w.Write((ushort)bytes.Length);
					w.Write(bytes);
					break;
				}
				w.Write((ulong)bytes.Length);
				if (bytes.Length > 0)
				{
					w.Write(bytes.Length);
					w.Write(bytes);
				}
				w.Write(0); // PLP terminator
				break;
		}
	}

	static void Token(BinaryWriter w, byte type, Action<BinaryWriter> write)
	{
		var body = Tokens(write);
		w.Write(type);
		w.Write((ushort)body.Length);
		w.Write(body);
	}

	static void Done(BinaryWriter w, byte token, int status, long count, int command = 0)
	{
		w.Write(token);
		w.Write((ushort)status);
		w.Write((ushort)command);
		w.Write(count);
	}

	static void Error(BinaryWriter w, int number, string message, string procedure = "")
	{
		Token(w, 0xAA, b =>
		{
			b.Write(number);
			b.Write((byte)1); // state
			b.Write((byte)16); // class
			b.Write((ushort)message.Length);
			b.Write(Encoding.Unicode.GetBytes(message));
			BVarChar(b, "ELNOZA");
			BVarChar(b, procedure);
			b.Write(1); // line
		});
	}

	static void BVarChar(BinaryWriter w, string text)
	{
		w.Write((byte)text.Length);
		w.Write(Encoding.Unicode.GetBytes(text));
	}
}
