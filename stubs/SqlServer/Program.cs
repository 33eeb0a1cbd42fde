// Stand-in for SQL Server: the part of TDS 7.4 that Mono's System.Data.SqlClient speaks. Each stored-procedure
// call and transaction runs on MariaDB through MySqlConnector. Usage: SqlServer PORT MARIADB-CONNECTION-STRING
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
while (true)
{
	var client = listener.AcceptTcpClient();
	new Thread(() => Serve(client.GetStream(), args[1])).Start();
}

static void Serve(NetworkStream stream, string mariaDb)
{
	using var db = new MySqlConnection(mariaDb);
	try
	{
		db.Open();
		while (true)
		{
			var (type, r) = Receive(stream);
			var w = new BinaryWriter(new MemoryStream());
			if (type == 0x12) // PRELOGIN: version 15.0.2000, encryption not supported
				w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 15, 0, 7, 0xD0, 0, 0, 2 });
			else if (type == 0x10) // LOGIN7: LOGINACK of TDS 7.4, ENVCHANGEs of the collation and packet size 4096
				w.Write(new byte[] { 0xAD, 10, 0, 1, 0x74, 0, 0, 4, 0, 15, 0, 0, 0, 0xE3, 8, 0, 7, 5, 9, 4, 0xD0, 0, 0x34, 0,
					0xE3, 11, 0, 4, 4, 52, 0, 48, 0, 57, 0, 54, 0, 0 });
			else
			{
				r.ReadBytes(r.ReadInt32() - 4); // ALL_HEADERS
				if (type == 3)
					Rpc(r, w, db);
				else
					Transaction(r, w, db);
			}
			if (type != 0x12)
				Done(w, type == 3 ? 0xFE : 0xFD, 0, 0, 0); // DONEPROC or DONE
			Send(stream, ((MemoryStream)w.BaseStream).ToArray());
		}
	}
	catch (Exception e)
	{
		if (e is not EndOfStreamException) // the client closed the connection
			Console.Error.WriteLine(e);
	}
}

// A message may span packets; the last one has the EOM bit. The RESETCONNECTION bit needs nothing here.
static (byte, BinaryReader) Receive(Stream stream)
{
	var message = new MemoryStream();
	var header = new byte[8];
	do
	{
		stream.ReadExactly(header);
		var payload = new byte[(header[2] << 8 | header[3]) - 8];
		stream.ReadExactly(payload);
		message.Write(payload);
	} while ((header[1] & 1) == 0);
	message.Position = 0;
	return (header[0], new BinaryReader(message));
}

static void Send(Stream stream, byte[] data)
{
	for (int offset = 0, id = 1; offset < data.Length; id++)
	{
		int size = Math.Min(4088, data.Length - offset);
		byte last = (byte)(offset + size == data.Length ? 1 : 0);
		stream.Write(new byte[] { 4, last, (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, (byte)id, 0 });
		stream.Write(data, offset, size);
		offset += size;
	}
}

// Types are kept as TDS type bytes: 0x26 int, 0x6F datetime, 0xE7 nvarchar (varchar is read as nvarchar).
static void Rpc(BinaryReader r, BinaryWriter w, MySqlConnection db)
{
	var name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadUInt16() * 2)).Replace("[dbo].", "");
	r.ReadUInt16(); // option flags
	var command = new MySqlCommand(name.Replace("[", "").Replace("]", ""), db) { CommandType = CommandType.StoredProcedure };
	var types = new List<byte>();
	while (r.BaseStream.Position < r.BaseStream.Length)
	{
		var parameter = command.Parameters.AddWithValue(Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2)), null);
		if ((r.ReadByte() & 1) != 0)
			parameter.Direction = ParameterDirection.Output;
		var (type, value) = ReadValue(r);
		parameter.Value = value;
		types.Add(type);
	}
	try
	{
		using (var reader = command.ExecuteReader())
		{
			do
			{
				if (reader.FieldCount == 0)
					continue;
				var columns = Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetFieldType(i))
					.Select(t => (byte)(t == typeof(int) ? 0x26 : t == typeof(DateTime) ? 0x6F : 0xE7)).ToArray();
				w.Write((byte)0x81); // COLMETADATA: user type, flags (nullable), type, name of each column
				w.Write((ushort)columns.Length);
				for (int i = 0; i < columns.Length; i++)
				{
					w.Write(new byte[] { 0, 0, 0, 0, 1, 0 });
					WriteType(w, columns[i]);
					WriteName(w, reader.GetName(i));
				}
				int rows = 0;
				for (; reader.Read(); rows++)
				{
					w.Write((byte)0xD1); // ROW
					for (int i = 0; i < columns.Length; i++)
						WriteValue(w, columns[i], reader.GetValue(i));
				}
				Done(w, 0xFF, 0x11, 0xC1, rows); // DONEINPROC of a SELECT
			} while (reader.NextResult());
			Done(w, 0xFF, 0x11, 0xC5, reader.RecordsAffected); // the rows changed, which ExecuteNonQuery returns
		}
		for (int i = 0; i < command.Parameters.Count; i++)
		{
			if (command.Parameters[i].Direction != ParameterDirection.Output)
				continue;
			w.Write((byte)0xAC); // RETURNVALUE: ordinal, name, status, user type, flags, type, value
			w.Write((ushort)i);
			WriteName(w, command.Parameters[i].ParameterName);
			w.Write(new byte[] { 1, 0, 0, 0, 0, 1, 0 });
			WriteType(w, types[i]);
			WriteValue(w, types[i], command.Parameters[i].Value);
		}
	}
	catch (MySqlException e)
	{
		var message = Encoding.Unicode.GetBytes(e.Message);
		w.Write((byte)0xAA); // ERROR: number, state, class 16, message, no server or procedure name, line
		w.Write((ushort)(14 + message.Length));
		w.Write(50000);
		w.Write(new byte[] { 1, 16 });
		w.Write((ushort)e.Message.Length);
		w.Write(message);
		w.Write(new byte[6]);
	}
}

// A transaction-manager request: begin (5), commit (7) or rollback (8); the ENVCHANGE names transaction 1.
static void Transaction(BinaryReader r, BinaryWriter w, MySqlConnection db)
{
	int request = r.ReadUInt16();
	new MySqlCommand(request == 5 ? "START TRANSACTION" : request == 7 ? "COMMIT" : "ROLLBACK", db).ExecuteNonQuery();
	var transaction = new byte[] { 8, 1, 0, 0, 0, 0, 0, 0, 0 };
	w.Write(new byte[] { 0xE3, 11, 0, (byte)(request == 5 ? 8 : request == 7 ? 9 : 10) });
	w.Write(request == 5 ? transaction : new byte[1]); // the new transaction, then the old one
	w.Write(request == 5 ? new byte[1] : transaction);
}

static void Done(BinaryWriter w, int token, ushort status, ushort command, long rows)
{
	w.Write((byte)token);
	w.Write(status);
	w.Write(command);
	w.Write(rows);
}

static (byte, object) ReadValue(BinaryReader r)
{
	byte type = r.ReadByte();
	if (type == 0x26 || type == 0x6F) // INTN, DATETIMEN: length, then 0 (NULL) or a value of that length
	{
		r.ReadByte();
		if (r.ReadByte() == 0)
			return (type, DBNull.Value);
		if (type == 0x26)
			return (type, r.ReadInt32());
		return (type, new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddTicks(r.ReadUInt32() * 100000L / 3));
	}
	if (type != 0xE7 && type != 0xA7) // NVARCHAR, VARCHAR
		throw new NotSupportedException("TDS type " + type);
	int max = r.ReadUInt16();
	r.ReadBytes(5); // collation
	var bytes = new MemoryStream();
	if (max < 0xFFFF) // a length of 0xFFFF is NULL
	{
		int length = r.ReadUInt16();
		if (length == 0xFFFF)
			return (0xE7, DBNull.Value);
		bytes.Write(r.ReadBytes(length));
	}
	else if (r.ReadUInt64() == ulong.MaxValue) // PLP: the whole length (all ones: NULL), then chunks up to an empty one
		return (0xE7, DBNull.Value);
	else
		for (uint size; (size = r.ReadUInt32()) > 0; )
			bytes.Write(r.ReadBytes((int)size));
	return (0xE7, (type == 0xE7 ? Encoding.Unicode : Encoding.Latin1).GetString(bytes.ToArray()));
}

static void WriteName(BinaryWriter w, string name)
{
	w.Write((byte)name.Length);
	w.Write(Encoding.Unicode.GetBytes(name));
}

// nvarchar is written as nvarchar(max), in one PLP chunk
static void WriteType(BinaryWriter w, byte type) =>
	w.Write(type == 0xE7 ? new byte[] { 0xE7, 0xFF, 0xFF, 9, 4, 0xD0, 0, 0x34 } : new byte[] { type, (byte)(type == 0x26 ? 4 : 8) });

static void WriteValue(BinaryWriter w, byte type, object value)
{
	if (value is DBNull)
		w.Write(type == 0xE7 ? new byte[] { 255, 255, 255, 255, 255, 255, 255, 255 } : new byte[1]);
	else if (type == 0xE7)
	{
		var bytes = Encoding.Unicode.GetBytes(value.ToString());
		w.Write((ulong)bytes.Length);
		if (bytes.Length > 0)
			w.Write(bytes.Length);
		w.Write(bytes);
		w.Write(0);
	}
	else if (type == 0x26)
	{
		w.Write((byte)4);
		w.Write(Convert.ToInt32(value));
	}
	else
	{
		w.Write((byte)8);
		w.Write(((DateTime)value - new DateTime(1900, 1, 1)).Days);
		w.Write((uint)(((DateTime)value).TimeOfDay.Ticks * 3 / 100000));
	}
}
