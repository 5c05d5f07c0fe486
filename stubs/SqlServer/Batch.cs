// Stand-in for SQL Server (see Program.cs): runs a connection's requests on SQLite and answers with TDS tokens.
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    public class Batch : IDisposable
    {
        private const RegexOptions Ignore = RegexOptions.IgnoreCase;
        private static readonly Regex StatementStart = new Regex(@"\G(SELECT|INSERT|UPDATE|DELETE)\b", Ignore);
        private readonly SqliteConnection connection;
        private long transaction;

        /// <summary>
        /// The WelsaLor database file, made on first start from the schema script, rewritten for SQLite.
        /// </summary>
        public static string CreateDatabase(string folder)
        {
            string file = Path.Combine(folder, "WelsaLor.db");
            if (!File.Exists(file))
            {
                string script = new StreamReader(typeof(Batch).Assembly.GetManifestResourceStream("WelsaLor.sql")).ReadToEnd();
                script = script.Replace("[dbo].", "").Replace("INT IDENTITY (1, 1) NOT NULL PRIMARY KEY", "INTEGER PRIMARY KEY");
                script = Regex.Replace(script, @"N?(VAR)?CHAR \(\d+\)", "$0 COLLATE NOCASE");
                using var create = new SqliteConnection("Data Source=" + file);
                create.Open();
                new SqliteCommand(script, create).ExecuteNonQuery();
            }
            return "Data Source=" + file + ";Foreign Keys=True";
        }

        public Batch(string database)
        {
            connection = new SqliteConnection(database);
            connection.Open();
        }

        public void Dispose() => connection.Dispose();

        /// <summary>
        /// Answers one request: SQL batch (0x01), RPC sp_executesql (0x03) or transaction manager (0x0E).
        /// </summary>
        public byte[] Run(byte type, byte[] data)
        {
            var tokens = new Tokens();
            var reader = new BinaryReader(new MemoryStream(data));
            reader.ReadBytes(reader.ReadInt32() - 4);  // ALL_HEADERS
            // Only these three request types are served. Any other type throws, and Session.Run
            // then closes the connection. An attention that cancels a running request is one such
            // type; SQL Server answers it with a DONE token instead.
            if (type == 0x01)
                Execute(tokens, Encoding.Unicode.GetString(reader.ReadBytes(data.Length)), new Dictionary<string, object>());
            else if (type == 0x03)
            {
                // Only sp_executesql, sent by its procedure id, is served. SQL Server runs any
                // stored procedure named or numbered in an RPC request.
                if (reader.ReadUInt16() != 0xFFFF || reader.ReadUInt16() != 10)
                    throw new NotSupportedException("only sp_executesql is served");
                reader.ReadUInt16();
                var values = new List<(string, object)>();
                while (reader.BaseStream.Position < data.Length)
                    values.Add((Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadByte() * 2)), ReadValue(reader)));
                Execute(tokens, (string)values[0].Item2, values.Skip(2).ToDictionary(v => v.Item1, v => v.Item2));
            }
            else if (type == 0x0E)
                Transaction(tokens, reader.ReadUInt16());
            else
                throw new NotSupportedException(string.Format("request type 0x{0:X2}", type));
            return tokens.ToArray();
        }

        private void Transaction(Tokens tokens, ushort request)
        {
            if (request == 5)
                transaction++;
            var descriptor = BitConverter.GetBytes(transaction).Prepend((byte)8).ToArray();
            // Request 5 begins a transaction and request 7 commits it. Every other request runs
            // ROLLBACK here, a save point included, whereas SQL Server keeps save points. The
            // descriptor is a plain counter rather than a SQL Server transaction id.
            new SqliteCommand(request == 5 ? "BEGIN" : request == 7 ? "COMMIT" : "ROLLBACK", connection).ExecuteNonQuery();
            if (request == 5)
                tokens.EnvChange(8, descriptor, new byte[] { 0 });
            else
                tokens.EnvChange((byte)(request == 7 ? 9 : 10), new byte[] { 0 }, descriptor);
            tokens.Done(0, 0, 0);
        }

        /// <summary>
        /// The types EF sends: INTN, BITN, NCHAR and NVARCHAR (PLP for nvarchar(max)); null for a NULL.
        /// </summary>
        private static object ReadValue(BinaryReader reader)
        {
            reader.ReadByte();  // status flags
            byte type = reader.ReadByte();
            if (type == 0x26 || type == 0x68)
            {
                reader.ReadByte();
                int length = reader.ReadByte();
                return length == 0 ? null : length == 1 ? reader.ReadByte() : length == 2 ? reader.ReadInt16() : length == 4 ? reader.ReadInt32() : (object)reader.ReadInt64();
            }
            if (type != 0xE7 && type != 0xEF)
                throw new NotSupportedException(string.Format("parameter type 0x{0:X2}", type));
            ushort max = reader.ReadUInt16();
            reader.ReadBytes(5);  // collation
            if (max != 0xFFFF)
            {
                ushort length = reader.ReadUInt16();
                return length == 0xFFFF ? null : Encoding.Unicode.GetString(reader.ReadBytes(length));
            }
            if (reader.ReadUInt64() == ulong.MaxValue)
                return null;
            var text = new MemoryStream();
            for (int chunk = reader.ReadInt32(); chunk != 0; chunk = reader.ReadInt32())
                text.Write(reader.ReadBytes(chunk));
            return Encoding.Unicode.GetString(text.ToArray());
        }

        private void Execute(Tokens tokens, string sql, Dictionary<string, object> parameters)
        {
            // db_id(N'name') is answered without running it: 1 for a name in Program.Databases and
            // 0 otherwise. SQL Server gives the database's id, or NULL for an unknown name. The
            // rest of such a batch is not run.
            var exists = Regex.Match(sql, @"db_id\(N'([^']*)'\)", Ignore);
            if (exists.Success)
            {
                bool served = Program.Databases.Contains(exists.Groups[1].Value, StringComparer.OrdinalIgnoreCase);
                tokens.Result(new[] { "" }, new[] { Tokens.Int }, new List<object[]> { new object[] { served ? 1L : 0L } });
                tokens.Done(0x10, 0xC1, 1);
                return;
            }
            var statements = Split(sql);
            for (int i = 0; i < statements.Count; i++)
            {
                ushort more = (ushort)(i < statements.Count - 1 ? 0x01 : 0x00);
                try
                {
                    var command = new SqliteCommand(Rewrite(statements[i]), connection);
                    foreach (var parameter in parameters)
                        command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
                    using var reader = command.ExecuteReader();
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    if (reader.FieldCount == 0)
                    {
                        string verb = statements[i].TrimStart().ToUpperInvariant();
                        tokens.Done((ushort)(more | 0x10), (ushort)(verb.StartsWith("INSERT") ? 0xC3 : verb.StartsWith("DELETE") ? 0xC4 : 0xC5), reader.RecordsAffected);
                        continue;
                    }
                    var names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
                    // Columns are only ever described as int, bit or nvarchar, never as bigint,
                    // datetime or the other types SQL Server would send for them.
                    var types = Enumerable.Range(0, reader.FieldCount).Select(c => TypeOf(reader, c, rows, sql)).ToArray();
                    tokens.Result(names, types, rows);
                    tokens.Done((ushort)(more | 0x10), 0xC1, rows.Count);
                }
                catch (SqliteException e)
                {
                    // Every SQLite error is sent as number 50000 with severity 16, and it stops
                    // the rest of the batch. SQL Server sends its own error number, for example
                    // for a key violation. After most statement errors, SQL Server also goes on
                    // with the next statement.
                    tokens.Error(50000, 16, e.Message);
                    tokens.Done(0x02, 0, 0);
                    return;
                }
            }
        }

        /// <summary>
        /// A result column's type: from the declared type of the table column it comes from, else from a CAST
        /// to bit, else NVARCHAR for text and int for other integers.
        /// </summary>
        private static byte TypeOf(SqliteDataReader reader, int column, List<object[]> rows, string sql)
        {
            string declared = reader.GetDataTypeName(column).ToUpperInvariant();
            if (declared.Contains("BIT") || Regex.IsMatch(sql, @"AS bit\)[^,]*?\bAS \[" + Regex.Escape(reader.GetName(column)) + @"\]", Ignore))
                return Tokens.Bit;
            if (declared.Contains("CHAR") || rows.Any(r => r[column] is string))
                return Tokens.NVarChar;
            return Tokens.Int;
        }

        /// <summary>
        /// Splits a batch at the statements that start outside brackets, quotes and parentheses.
        /// </summary>
        private static List<string> Split(string sql)
        {
            var statements = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '[')
                    i = sql.IndexOf(c == '[' ? ']' : '\'', i + 1);
                else if (c == '(' || c == ')')
                    depth += c == '(' ? 1 : -1;
                else if (depth == 0 && i > start && !char.IsLetterOrDigit(sql[i - 1]) && StatementStart.IsMatch(sql, i)
                    && !Regex.IsMatch(sql.Substring(0, i), @"\b(UNION|ALL)\s*$", Ignore) && sql.Substring(start, i - start).Trim().Length > 0)
                {
                    statements.Add(sql.Substring(start, i - start));
                    start = i;
                }
                if (i < 0)
                    break;
            }
            statements.Add(sql.Substring(start));
            return statements;
        }

        /// <summary>
        /// T-SQL as EF writes it, rewritten for SQLite.
        /// </summary>
        private static string Rewrite(string sql)
        {
            // Only these T-SQL forms are rewritten. Other T-SQL reaches SQLite as it is, and if
            // SQLite rejects it, it comes back as error 50000.
            sql = Regex.Replace(sql.Replace("[dbo].", ""), @"\bN'", "'");
            sql = Regex.Replace(sql, @"\bINSERT \[", "INSERT INTO [", Ignore);
            sql = Regex.Replace(sql, @"\bDELETE \[", "DELETE FROM [", Ignore);
            sql = Regex.Replace(sql, "@@ROWCOUNT", "changes()", Ignore);
            sql = Regex.Replace(sql, @"scope_identity\(\)", "last_insert_rowid()", Ignore);
            // TOP (n) becomes LIMIT n at the end of its own SELECT, the innermost first.
            for (var top = Regex.Match(sql, @"\bTOP \((\d+)\)", Ignore | RegexOptions.RightToLeft); top.Success;
                top = Regex.Match(sql, @"\bTOP \((\d+)\)", Ignore | RegexOptions.RightToLeft))
            {
                int end = top.Index + top.Length, depth = 0;
                for (; end < sql.Length && depth >= 0; end++)
                    depth += sql[end] == '(' ? 1 : sql[end] == ')' ? -1 : 0;
                if (depth < 0)
                    end--;
                sql = sql.Substring(0, top.Index) + sql.Substring(top.Index + top.Length, end - top.Index - top.Length)
                    + " LIMIT " + top.Groups[1].Value + " " + sql.Substring(end);
            }
            return sql;
        }
    }

    /// <summary>
    /// Writes the TDS tokens of a response.
    /// </summary>
    public class Tokens
    {
        public const byte Int = 0x26, Bit = 0x68, NVarChar = 0xE7;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private readonly MemoryStream data = new MemoryStream();
        private readonly BinaryWriter writer;

        public Tokens()
        {
            writer = new BinaryWriter(data, Encoding.Unicode);
        }

        public byte[] ToArray() => data.ToArray();

        public static byte[] BVarChar(string text) => Encoding.Unicode.GetBytes(text).Prepend((byte)text.Length).ToArray();

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            writer.Write((byte)0xE3);
            writer.Write((ushort)(1 + newValue.Length + oldValue.Length));
            writer.Write(type);
            writer.Write(newValue);
            writer.Write(oldValue);
        }

        public void LoginAck()
        {
            var name = BVarChar("Microsoft SQL Server");
            writer.Write((byte)0xAD);
            writer.Write((ushort)(1 + 4 + name.Length + 4));
            writer.Write(new byte[] { 1, 0x74, 0x00, 0x00, 0x04 });
            writer.Write(name);
            writer.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        }

        public void Error(int number, byte severity, string message)
        {
            var server = BVarChar("127.0.0.1");
            writer.Write((byte)0xAA);
            writer.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + server.Length + 1 + 4));
            writer.Write(number);
            writer.Write((byte)1);
            writer.Write(severity);
            writer.Write((ushort)message.Length);
            writer.Write(Encoding.Unicode.GetBytes(message));
            writer.Write(server);
            writer.Write((byte)0);
            writer.Write(1);
        }

        public void Done(ushort status, ushort command, long rows)
        {
            writer.Write((byte)0xFD);
            writer.Write(status);
            writer.Write(command);
            writer.Write(rows);
        }

        /// <summary>
        /// COLMETADATA, then a ROW for each row.
        /// </summary>
        public void Result(string[] names, byte[] types, List<object[]> rows)
        {
            writer.Write((byte)0x81);
            writer.Write((ushort)names.Length);
            for (int c = 0; c < names.Length; c++)
            {
                writer.Write(0);
                writer.Write((ushort)0x0001);
                writer.Write(types[c]);
                if (types[c] == NVarChar)
                {
                    writer.Write((ushort)8000);
                    writer.Write(Collation);
                }
                else
                    writer.Write((byte)(types[c] == Int ? 4 : 1));
                writer.Write(BVarChar(names[c]));
            }
            foreach (var row in rows)
            {
                writer.Write((byte)0xD1);
                for (int c = 0; c < names.Length; c++)
                {
                    object value = row[c] is DBNull ? null : row[c];
                    if (types[c] == NVarChar && value == null)
                        writer.Write((ushort)0xFFFF);
                    else if (types[c] == NVarChar)
                    {
                        var text = Encoding.Unicode.GetBytes(Convert.ToString(value));
                        writer.Write((ushort)text.Length);
                        writer.Write(text);
                    }
                    else if (value == null)
                        writer.Write((byte)0);
                    else if (types[c] == Int)
                    {
                        writer.Write((byte)4);
                        writer.Write(Convert.ToInt32(value));
                    }
                    else
                    {
                        writer.Write((byte)1);
                        writer.Write(Convert.ToByte(value));
                    }
                }
            }
        }
    }
}
