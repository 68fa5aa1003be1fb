// Stand-in for SQL Server used to run the ElnoZa library and its tests; it is not SQL Server.
// It loads the T-SQL of src/Database/*.sql into one in-memory SQLite database and serves the
// stored procedures over TDS (Tds.cs) on 127.0.0.1:1433.
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

if (args.Length != 1)
{
	Console.Error.WriteLine("usage: SqlServer <folder of *.sql files>");
	return 2;
}
var database = new Database();
database.Load(args[0]);
var listener = new TcpListener(IPAddress.Loopback, 1433);
listener.Start();
Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:1433");
while (true)
{
	var client = listener.AcceptTcpClient();
	new Thread(() => new TdsSession(client, database).Run()) { IsBackground = true }.Start();
}

/// <summary>An error that goes back to the client as a TDS ERROR token.</summary>
class SqlError(int number, string message) : Exception(message)
{
	public int Number { get; } = number;
}

class Procedure
{
	public string Name;
	public List<string> Parameters;
	public string Body;
	// The OUTPUT parameter that "SET @parameter = SCOPE_IDENTITY()" after the statement fills, and its type.
	public string Identity, IdentityType;
}

/// <summary>What a procedure gave: a result set (Columns, Types, Rows) or a count of changed rows,
/// and the values of its OUTPUT parameters by name, with their types.</summary>
class Result
{
	public List<string> Columns, Types;
	public List<object[]> Rows;
	public int Changes;
	public Dictionary<string, (string Type, object Value)> Outputs = new(StringComparer.OrdinalIgnoreCase);
}

class Database
{
	const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
	readonly SqliteConnection connection = new("Data Source=:memory:");
	readonly Dictionary<string, Procedure> procedures = new(StringComparer.OrdinalIgnoreCase);
	// "Schema.Table.Column" -> the T-SQL type that CREATE TABLE declared, e.g. "tinyint", "decimal(8,4)".
	readonly Dictionary<string, string> declaredTypes = new(StringComparer.OrdinalIgnoreCase);

	public void Load(string folder)
	{
		connection.Open();
		// Each schema ([dbo], and [Person], [Sales], ... as CREATE SCHEMA makes them) is an attached in-memory database.
		Execute("ATTACH ':memory:' AS [dbo]");
		foreach (var file in Directory.GetFiles(folder, "*.sql").OrderBy(f => f, StringComparer.Ordinal))
			foreach (var batch in Regex.Split(File.ReadAllText(file), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
			{
				var sql = Regex.Replace(batch, @"^\s*--.*$", "", RegexOptions.Multiline).Trim();
				if (sql.Length == 0)
					continue;
				try
				{
					if (Regex.IsMatch(sql, @"^CREATE\s+PROC(EDURE)?\b", Options))
						AddProcedure(sql);
					else if (Regex.IsMatch(sql, @"^CREATE\s+TABLE\b", Options))
						Execute(TranslateTable(sql));
					else if (Regex.Match(sql, @"^CREATE\s+SCHEMA\s+(\[?\w+\]?)$", Options) is { Success: true } schema)
						Execute($"ATTACH ':memory:' AS {schema.Groups[1].Value}");
					else
						Execute(sql);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine($"{Path.GetFileName(file)}: {e.Message}\n{sql}\n");
				}
			}

		// Compile every procedure once now, so that one naming a missing table or column is reported at start.
		foreach (var procedure in procedures.Values.Where(p => !IsExec(p.Body).Success))
			try
			{
				using var command = new SqliteCommand(procedure.Body, connection);
				command.Prepare();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine($"procedure {procedure.Name}: {e.Message}\n{procedure.Body}\n");
			}
	}

	void Execute(string sql)
	{
		using var command = new SqliteCommand(sql, connection);
		command.ExecuteNonQuery();
	}

	// CREATE PROCEDURE [dbo].[Name] @a type, @b type AS <one statement>, or
	// CREATE PROCEDURE [dbo].[Name] @a type, @id int OUTPUT AS <INSERT statement> SET @id = SCOPE_IDENTITY()
	void AddProcedure(string sql)
	{
		var m = Regex.Match(sql, @"^CREATE\s+PROC(?:EDURE)?\s+(?<name>[^\s(]+)(?<parameters>.*?)(?<![@\w])AS\b(?<body>.*?)(;?\s*SET\s+(?<identity>@\w+)\s*=\s*SCOPE_IDENTITY\(\))?\s*$", Options);
		if (!m.Success)
			throw new Exception("not a CREATE PROCEDURE ... AS <statement>");
		var name = Unquote(m.Groups["name"].Value);
		var identity = m.Groups["identity"];
		procedures[name] = new Procedure
		{
			Name = name,
			Parameters = Regex.Matches(m.Groups["parameters"].Value, @"@\w+").Select(p => p.Value).ToList(),
			Body = m.Groups["body"].Value.Trim().TrimEnd(';'),
			Identity = identity.Success ? identity.Value : null,
			IdentityType = identity.Success ? Regex.Match(m.Groups["parameters"].Value, Regex.Escape(identity.Value) + @"\s+(\w+)").Groups[1].Value : null,
		};
	}

	static string Unquote(string name) => name.Split('.').Last().Trim('[', ']', ' ');

	static Match IsExec(string body) =>
		Regex.Match(body, @"^EXEC(?:UTE)?\s*\(\s*'(?<sql>(?:[^']|'')*)'\s*\+\s*(?<parameter>@\w+)\s*\)$", Options);

	// CREATE TABLE: records each column's declared type; an IDENTITY column becomes SQLite's
	// INTEGER PRIMARY KEY AUTOINCREMENT (a table-level PRIMARY KEY beside it becomes UNIQUE);
	// (max) is dropped from type names, which SQLite does not take. A computed column,
	// [Column] AS (CAST(expression AS type)), stays as it is (SQLite's generated column) and has the CAST's type.
	string TranslateTable(string sql)
	{
		var m = Regex.Match(sql, @"^CREATE\s+TABLE\s+(?<name>.+?)\s*\((?<body>.*)\)\s*;?$", Options);
		if (!m.Success)
			throw new Exception("not a CREATE TABLE name (...)");
		var parts = m.Groups["name"].Value.Split('.').Select(p => p.Trim('[', ']', ' ')).ToArray();
		var table = parts.Length > 1 ? parts[^2] + "." + parts[^1] : "main." + parts[0];
		var items = SplitOnCommas(m.Groups["body"].Value);
		bool hasIdentity = items.Any(i => Regex.IsMatch(i, @"\bIDENTITY\b", Options));
		var columns = new List<string>();
		foreach (var item in items)
		{
			if (Regex.IsMatch(item, @"^(PRIMARY\s+KEY|UNIQUE|CONSTRAINT|CHECK)\b", Options))
			{
				columns.Add(hasIdentity ? Regex.Replace(item, @"PRIMARY\s+KEY", "UNIQUE", Options) : item);
				continue;
			}
			var c = Regex.Match(item, @"^(?<column>\[[^\]]+\]|\w+)\s+(AS\s*\(.*\bAS\s+(?<type>\w+(\s*\([^)]*\))?)\s*\)\s*\)|(?<type>\w+(\s*\([^)]*\))?)(?<rest>.*))$", Options);
			if (!c.Success)
				throw new Exception("cannot read the column " + item);
			declaredTypes[table + "." + c.Groups["column"].Value.Trim('[', ']')] = Regex.Replace(c.Groups["type"].Value, @"\s", "").ToLowerInvariant();
			columns.Add(!c.Groups["rest"].Success ? item
				: Regex.IsMatch(c.Groups["rest"].Value, @"\bIDENTITY\b", Options)
				? c.Groups["column"].Value + " INTEGER PRIMARY KEY AUTOINCREMENT"
				: c.Groups["column"].Value + " " + Regex.Replace(c.Groups["type"].Value, @"\(\s*max\s*\)", "", Options) + c.Groups["rest"].Value);
		}
		return $"CREATE TABLE {m.Groups["name"].Value} (\n\t{string.Join(",\n\t", columns)}\n)";
	}

	static List<string> SplitOnCommas(string text)
	{
		var items = new List<string>();
		int depth = 0, start = 0;
		for (int i = 0; i <= text.Length; i++)
		{
			if (i == text.Length || (text[i] == ',' && depth == 0))
			{
				items.Add(text[start..i].Trim());
				start = i + 1;
			}
			else if (text[i] == '(')
				depth++;
			else if (text[i] == ')')
				depth--;
		}
		return items.Where(i => i.Length > 0).ToList();
	}

	/// <summary>BEGIN, COMMIT or ROLLBACK on the one SQLite connection: one transaction at a time, seen by every client.</summary>
	public void Transaction(string statement)
	{
		lock (connection)
			try
			{
				// A second BEGIN before COMMIT or ROLLBACK fails here, unlike SQL Server, which
				// nests it and counts @@TRANCOUNT.
				Execute(statement);
			}
			catch (SqliteException e)
			{
				throw new SqlError(50000, e.Message);
			}
	}

	/// <summary>Runs a stored procedure; arguments are keyed by their names with the @.</summary>
	public Result Call(string procedureName, Dictionary<string, object> arguments)
	{
		if (!procedures.TryGetValue(Unquote(procedureName), out var procedure))
			throw new SqlError(2812, $"Could not find stored procedure '{procedureName}'.");
		foreach (var name in arguments.Keys)
			if (!procedure.Parameters.Contains(name, StringComparer.OrdinalIgnoreCase))
				throw new SqlError(8144, $"Procedure or function {procedure.Name} has too many arguments specified.");
		// Every parameter is required here. SQL Server lets a caller omit one whose declaration
		// gives a default.
		foreach (var name in procedure.Parameters)
			if (!arguments.ContainsKey(name))
				throw new SqlError(201, $"Procedure or function '{procedure.Name}' expects parameter '{name}', which was not supplied.");

		lock (connection)
		{
			try
			{
				using var command = new SqliteCommand(procedure.Body, connection);
				var exec = IsExec(procedure.Body);
				if (exec.Success) // EXEC ('SELECT ... WHERE ' + @whereExpression)
					command.CommandText = exec.Groups["sql"].Value.Replace("''", "'") + arguments[exec.Groups["parameter"].Value];
				else
					foreach (var name in procedure.Parameters)
						command.Parameters.AddWithValue(name, ToSqlite(arguments[name]));
				using var reader = command.ExecuteReader();
				if (reader.FieldCount == 0)
				{
					var changes = new Result { Changes = reader.RecordsAffected };
					if (procedure.Identity != null)
					{
						using var lastRowid = new SqliteCommand("SELECT last_insert_rowid()", connection);
						changes.Outputs[procedure.Identity] = (procedure.IdentityType, lastRowid.ExecuteScalar());
					}
					return changes;
				}

				var result = new Result { Columns = [], Types = [], Rows = [] };
				for (int i = 0; i < reader.FieldCount; i++)
					result.Columns.Add(reader.GetName(i));
				foreach (System.Data.DataRow column in reader.GetSchemaTable().Rows)
					result.Types.Add(declaredTypes[$"{column["BaseCatalogName"]}.{column["BaseTableName"]}.{column["BaseColumnName"]}"]);
				while (reader.Read())
				{
					var row = new object[reader.FieldCount];
					reader.GetValues(row);
					result.Rows.Add(row);
				}
				return result;
			}
			catch (SqliteException e)
			{
				// SQLite's code 19 covers every constraint, so NOT NULL, CHECK and foreign key
				// failures also come back here as 2627. SQL Server gives 2627 only for a primary
				// key or unique constraint, 515 for a NULL and 547 for a CHECK or foreign key.
				throw new SqlError(e.SqliteErrorCode == 19 ? 2627 : 50000, e.Message);
			}
		}
	}

	// How values are kept: datetime as text 'yyyy-MM-dd HH:mm:ss.fff', Guid as text, bit as 0/1,
	// decimal as its text (Microsoft.Data.Sqlite's way), which a numeric column keeps as a number.
	static object ToSqlite(object value) => value switch
	{
		null => DBNull.Value,
		DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture),
		Guid g => g.ToString().ToUpperInvariant(),
		bool b => b ? 1 : 0,
		_ => value,
	};
}
