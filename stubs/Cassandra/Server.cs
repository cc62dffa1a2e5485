// Stand-in for a Cassandra server: an in-process store (one per process) that really runs a small subset of CQL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Numerics;
using System.Text.RegularExpressions;

namespace Cassandra
{
	internal sealed class Server
	{
		internal static readonly Server Instance = new Server();
		private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		private static readonly IComparer<object> Order = Comparer<object>.Create(Compare);
		private readonly Dictionary<string, Keyspace> keyspaces = new Dictionary<string, Keyspace>();
		private readonly Dictionary<string, Dictionary<string, string>> roles = new Dictionary<string, Dictionary<string, string>>();

		private sealed class Keyspace
		{
			public string Name;
			public Dictionary<string, string> Replication;
			public bool DurableWrites = true;
			public readonly Dictionary<string, Table> Tables = new Dictionary<string, Table>(), Views = new Dictionary<string, Table>();
			// User types by name; functions and aggregates by name(argument types).
			public readonly Dictionary<string, Stmt> Types = new Dictionary<string, Stmt>(), Functions = new Dictionary<string, Stmt>();
		}

		private sealed class Table
		{
			public string Ks, Name;
			public int Pk, Ck;
			public List<string> Names = new List<string>();
			public List<DataType> Types = new List<DataType>();
			public readonly List<object[]> Rows = new List<object[]>();
			public Table Base; // a materialized view's base table, whose rows it shows where NotNull columns are set
			public List<int> NotNull;

			public int Index(string column)
			{
				int i = Names.IndexOf(column);
				if (i < 0)
					throw new InvalidQueryException("Undefined column name " + column);
				return i;
			}

			public string Kind(int i) { return i < Pk ? "partition_key" : i < Pk + Ck ? "clustering" : "regular"; }
		}

		internal sealed class DataType
		{
			private static readonly Dictionary<string, Tuple<ColumnTypeCode, Type>> Simple = new Dictionary<string, Tuple<ColumnTypeCode, Type>>
			{
				["ascii"] = S(ColumnTypeCode.Ascii, typeof(string)), ["text"] = S(ColumnTypeCode.Text, typeof(string)),
				["varchar"] = S(ColumnTypeCode.Varchar, typeof(string)), ["int"] = S(ColumnTypeCode.Int, typeof(int)),
				["bigint"] = S(ColumnTypeCode.Bigint, typeof(long)), ["counter"] = S(ColumnTypeCode.Counter, typeof(long)),
				["smallint"] = S(ColumnTypeCode.SmallInt, typeof(short)), ["tinyint"] = S(ColumnTypeCode.TinyInt, typeof(sbyte)),
				["varint"] = S(ColumnTypeCode.Varint, typeof(BigInteger)), ["boolean"] = S(ColumnTypeCode.Boolean, typeof(bool)),
				["double"] = S(ColumnTypeCode.Double, typeof(double)), ["float"] = S(ColumnTypeCode.Float, typeof(float)),
				["decimal"] = S(ColumnTypeCode.Decimal, typeof(decimal)), ["uuid"] = S(ColumnTypeCode.Uuid, typeof(Guid)),
				["timeuuid"] = S(ColumnTypeCode.Timeuuid, typeof(Guid)), ["timestamp"] = S(ColumnTypeCode.Timestamp, typeof(DateTimeOffset)),
				["date"] = S(ColumnTypeCode.Date, typeof(LocalDate)), ["time"] = S(ColumnTypeCode.Time, typeof(LocalTime)),
				["blob"] = S(ColumnTypeCode.Blob, typeof(byte[])), ["inet"] = S(ColumnTypeCode.Inet, typeof(IPAddress)),
				["duration"] = S(ColumnTypeCode.Duration, typeof(Duration)),
			};

			private static Tuple<ColumnTypeCode, Type> S(ColumnTypeCode code, Type type) { return Tuple.Create(code, type); }

			public string Name;
			public ColumnTypeCode Code;
			public Type Clr;
			public IColumnInfo Info;
			public DataType[] Args = new DataType[0];

			public static DataType Make(string name, List<DataType> args)
			{
				int arity = name == "map" ? 2 : name == "list" || name == "set" || name == "frozen" ? 1 : 0;
				if (args.Count != arity || (arity == 0 && !Simple.ContainsKey(name)))
					throw new InvalidQueryException("Unknown type " + name);
				if (name == "frozen")
					return args[0];
				var t = new DataType { Name = name, Args = args.ToArray() };
				if (arity == 0)
				{
					t.Code = Simple[name].Item1;
					t.Clr = Simple[name].Item2;
				}
				else if (name == "map")
				{
					t.Code = ColumnTypeCode.Map;
					t.Clr = typeof(SortedDictionary<,>).MakeGenericType(args[0].Clr, args[1].Clr);
					t.Info = new MapColumnInfo { KeyTypeCode = args[0].Code, KeyTypeInfo = args[0].Info, ValueTypeCode = args[1].Code, ValueTypeInfo = args[1].Info };
				}
				else
				{
					t.Code = name == "list" ? ColumnTypeCode.List : ColumnTypeCode.Set;
					t.Clr = typeof(List<>).MakeGenericType(args[0].Clr);
					t.Info = name == "list"
						? (IColumnInfo)new ListColumnInfo { ValueTypeCode = args[0].Code, ValueTypeInfo = args[0].Info }
						: new SetColumnInfo { KeyTypeCode = args[0].Code, KeyTypeInfo = args[0].Info };
				}
				return t;
			}

			public override string ToString() { return Args.Length == 0 ? Name : Name + "<" + string.Join(", ", Args.Select(a => a.ToString())) + ">"; }
		}

		// A parsed statement; ? markers are numbered in text order.
		internal sealed class Stmt
		{
			public string Verb, Ks, Name, OrderBy;
			public bool IfExists, IfNotExists, Count, Desc, Replace;
			public DataType Returns;
			public Dictionary<string, string> Props = new Dictionary<string, string>();
			public List<string> Cols = new List<string>(), Aliases = new List<string>(), Pk = new List<string>(), Ck = new List<string>();
			public List<Term> Values = new List<Term>();
			public List<string> Ops = new List<string>();
			public List<DataType> Types = new List<DataType>();
			public List<Cond> Where = new List<Cond>();
			public Term Limit;
			public Dictionary<string, string> Replication;
			public bool? Durable;
			public int Markers;
		}

		internal sealed class Cond
		{
			public string Col, Op;
			public List<Term> Terms = new List<Term>();
		}

		// Kinds: s string, n number, u uuid, b blob, d duration, k boolean, z null, ? marker, f function, L list, S set, M map.
		internal sealed class Term
		{
			public char K;
			public string T;
			public int Bind;
			public List<Term> Items = new List<Term>();
		}

		private struct Tok
		{
			public char K;
			public string T;
			public int At;
		}

		private static readonly Regex Lexer = new Regex(
			@"\G(?:(?<w>\s+|--[^\n]*|//[^\n]*|/\*.*?\*/)|(?<u>[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12})(?![\w-])" +
			@"|(?<b>0[xX][0-9a-fA-F]*)|(?<d>-?(?:\d+(?:mo|ms|us|µs|ns|[ywdhms]))+)(?![\w.])|(?<n>-?\d+(?:\.\d+)?(?:[eE][+-]?\d+)?)(?![\w.])" +
			@"|(?<i>[A-Za-z_][A-Za-z0-9_]*)|""(?<q>(?:[^""]|"""")*)""|\$\$(?<s>.*?)\$\$|'(?<s>(?:[^']|'')*)'|(?<p><=|>=|!=|[(),;=<>*?.\[\]{}:+-]))",
			RegexOptions.Singleline);

		private static List<Tok> Tokenize(string cql)
		{
			var toks = new List<Tok>();
			for (int at = 0; at < cql.Length;)
			{
				Match m = Lexer.Match(cql, at);
				if (!m.Success)
					throw new SyntaxError($"line 1:{at} token recognition error at: '{cql[at]}'");
				foreach (string k in new[] { "u", "b", "d", "n", "i", "q", "s", "p" })
					if (m.Groups[k].Success)
						toks.Add(new Tok { K = k[0], T = k == "q" ? m.Groups[k].Value.Replace("\"\"", "\"") : k == "s" ? m.Groups[k].Value.Replace("''", "'") : m.Groups[k].Value, At = at });
				at += m.Length;
			}
			return toks;
		}

		internal static Stmt Parse(string cql)
		{
			var p = new Parser { Toks = Tokenize(cql ?? string.Empty) };
			Stmt s = p.Statement();
			p.Accept(";");
			if (p.Pos < p.Toks.Count)
				throw p.Error();
			s.Markers = p.Markers;
			return s;
		}

		private sealed class Parser
		{
			public List<Tok> Toks;
			public int Pos, Markers;

			private Tok Peek(int ahead = 0) { return Pos + ahead < Toks.Count ? Toks[Pos + ahead] : new Tok { K = 'e', T = "<EOF>" }; }
			private bool Is(string word, int ahead = 0)
			{
				Tok t = Peek(ahead);
				return (t.K == 'i' && string.Equals(t.T, word, StringComparison.OrdinalIgnoreCase)) || (t.K == 'p' && t.T == word);
			}
			public bool Accept(string word)
			{
				if (!Is(word))
					return false;
				Pos++;
				return true;
			}
			private void Expect(string word)
			{
				if (!Accept(word))
					throw Error();
			}
			public SyntaxError Error() { Tok t = Peek(); return new SyntaxError($"line 1:{t.At} no viable alternative at input '{t.T}'"); }

			private string Ident()
			{
				Tok t = Peek();
				if (t.K != 'i' && t.K != 'q')
					throw Error();
				Pos++;
				return t.K == 'i' ? t.T.ToLowerInvariant() : t.T;
			}

			private void QName(Stmt s) { s.Name = QName(out s.Ks); }
			private string QName(out string ks)
			{
				string name = Ident();
				ks = Accept(".") ? name : null;
				return ks == null ? name : Ident();
			}

			private string Str()
			{
				if (Peek().K != 's')
					throw Error();
				return Toks[Pos++].T;
			}

			// The first of the words that comes next, upper case.
			private string Word(params string[] words)
			{
				string word = words.FirstOrDefault(w => Is(w));
				if (word == null)
					throw Error();
				Pos++;
				return word == "MATERIALIZED" && Expect2("VIEW") ? "VIEW" : word;
			}

			private bool IfNot() { return Accept("IF") && Expect2("NOT") && Expect2("EXISTS"); }
			private bool If() { return Accept("IF") && Expect2("EXISTS"); }
			private bool Expect2(string word) { Expect(word); return true; }

			private List<T> List<T>(Func<T> item, string close)
			{
				var items = new List<T>();
				if (Accept(close))
					return items;
				do items.Add(item()); while (Accept(","));
				Expect(close);
				return items;
			}

			private DataType Type()
			{
				string name = Ident();
				var args = new List<DataType>();
				if (Accept("<"))
				{
					do args.Add(Type()); while (Accept(","));
					Expect(">");
				}
				return DataType.Make(name, args);
			}

			public Term Term()
			{
				Tok t = Peek();
				Pos++;
				switch (t.K)
				{
					case 's': case 'n': case 'u': case 'b': case 'd':
						return new Term { K = t.K, T = t.T };
					case 'i':
						string w = t.T.ToLowerInvariant();
						if (w == "true" || w == "false")
							return new Term { K = 'k', T = w };
						if (w == "null")
							return new Term { K = 'z' };
						if ((w == "now" || w == "uuid") && Accept("("))
						{
							Expect(")");
							return new Term { K = 'f', T = w };
						}
						break;
					case 'p':
						if (t.T == "?")
							return new Term { K = '?', Bind = Markers++ };
						if (t.T == "[")
							return new Term { K = 'L', Items = List(Term, "]") };
						if (t.T == "{")
						{
							var x = new Term { K = 'S' };
							if (Accept("}"))
								return x;
							do
							{
								x.Items.Add(Term());
								if (x.Items.Count == 1 && Is(":"))
									x.K = 'M';
								if (x.K == 'M')
								{
									Expect(":");
									x.Items.Add(Term());
								}
							}
							while (Accept(","));
							Expect("}");
							return x;
						}
						break;
				}
				Pos--;
				throw Error();
			}

			private void Where(Stmt s)
			{
				do
				{
					var c = new Cond { Col = Ident() };
					Tok op = Peek();
					if (Accept("IN"))
					{
						c.Op = "IN";
						Expect("(");
						c.Terms = List(Term, ")");
					}
					else if (op.K == 'p' && new[] { "=", "<", ">", "<=", ">=" }.Contains(op.T))
					{
						Pos++;
						c.Op = op.T;
						c.Terms.Add(Term());
					}
					else
						throw Error();
					s.Where.Add(c);
				}
				while (Accept("AND"));
			}

			private void Using()
			{
				if (!Accept("USING"))
					return;
				do
				{
					if (!Accept("TTL"))
						Expect("TIMESTAMP");
					Term();
				}
				while (Accept("AND"));
			}

			public Stmt Statement()
			{
				var s = new Stmt();
				if (Accept("USE"))
				{
					s.Verb = "USE";
					s.Ks = Ident();
				}
				else if (Accept("CREATE"))
				{
					s.Replace = Accept("OR") && Expect2("REPLACE");
					string what = s.Replace ? Word("FUNCTION", "AGGREGATE") : Word("KEYSPACE", "TABLE", "TYPE", "FUNCTION", "AGGREGATE", "MATERIALIZED", "USER", "ROLE");
					s.Verb = "CREATE " + what;
					if (what == "KEYSPACE")
						CreateKeyspace(s);
					else if (what == "USER" || what == "ROLE")
						Role(s, what, true);
					else
					{
						s.IfNotExists = IfNot();
						QName(s);
						if (what == "TABLE")
							CreateTable(s);
						else if (what == "VIEW")
							CreateView(s);
						else
							Routine(s, what);
					}
				}
				else if (Accept("ALTER"))
				{
					s.Verb = "ALTER " + Word("USER", "ROLE");
					Role(s, s.Verb.Substring(6), false);
				}
				else if (Accept("DROP"))
				{
					string what = Word("KEYSPACE", "TABLE", "TYPE", "FUNCTION", "AGGREGATE", "MATERIALIZED", "USER", "ROLE");
					s.Verb = "DROP " + what;
					s.IfExists = If();
					if (what == "KEYSPACE")
						s.Ks = Ident();
					else if (what == "USER" || what == "ROLE")
						s.Name = Peek().K == 's' ? Str() : Ident();
					else
						QName(s);
					// A function or aggregate named without argument types has no Types.
					s.Types = (what == "FUNCTION" || what == "AGGREGATE") && Accept("(") ? List(Type, ")") : null;
				}
				else if (Accept("TRUNCATE"))
				{
					s.Verb = "TRUNCATE";
					Accept("TABLE");
					QName(s);
				}
				else if (Accept("INSERT"))
				{
					s.Verb = "INSERT";
					Expect("INTO");
					QName(s);
					Expect("(");
					s.Cols = List(Ident, ")");
					Expect("VALUES");
					Expect("(");
					s.Values = List(Term, ")");
					if (s.Cols.Count != s.Values.Count)
						throw new InvalidQueryException("Unmatched column names/values");
					s.IfNotExists = IfNot();
					Using();
				}
				else if (Accept("SELECT"))
					Select(s);
				else if (Accept("UPDATE"))
				{
					s.Verb = "UPDATE";
					QName(s);
					Using();
					Expect("SET");
					do
					{
						string col = Ident();
						Expect("=");
						string op = "=";
						if (Peek().K == 'i' && Peek().T.ToLowerInvariant() == col && (Is("+", 1) || Is("-", 1)))
						{
							op = Peek(1).T;
							Pos += 2;
						}
						s.Cols.Add(col);
						s.Ops.Add(op);
						s.Values.Add(Term());
					}
					while (Accept(","));
					Expect("WHERE");
					Where(s);
					s.IfExists = If();
				}
				else if (Accept("DELETE"))
				{
					s.Verb = "DELETE";
					if (!Is("FROM"))
						do s.Cols.Add(Ident()); while (Accept(","));
					Expect("FROM");
					QName(s);
					Using();
					Expect("WHERE");
					Where(s);
					s.IfExists = If();
				}
				else
					throw Error();
				return s;
			}

			private void CreateKeyspace(Stmt s)
			{
				s.IfNotExists = IfNot();
				s.Ks = Ident();
				Expect("WITH");
				do
				{
					string option = Ident();
					Expect("=");
					Term value = Term();
					if (option == "replication" && value.K == 'M')
						s.Replication = Enumerable.Range(0, value.Items.Count / 2).ToDictionary(i => value.Items[2 * i].T, i => value.Items[2 * i + 1].T);
					else if (option == "durable_writes" && value.K == 'k')
						s.Durable = value.T == "true";
					else
						throw new SyntaxError("Unknown property '" + option + "'");
				}
				while (Accept("AND"));
				if (s.Replication == null || !s.Replication.ContainsKey("class"))
					throw new SyntaxError("Missing mandatory replication strategy class");
			}

			private void CreateTable(Stmt s)
			{
				Expect("(");
				do
				{
					if (Is("PRIMARY") && Is("KEY", 1))
					{
						PrimaryKey(s);
						continue;
					}
					s.Cols.Add(Ident());
					s.Types.Add(Type());
					Accept("STATIC");
					if (Accept("PRIMARY"))
					{
						Expect("KEY");
						s.Pk.Add(s.Cols.Last());
					}
				}
				while (Accept(","));
				Expect(")");
				Options();
			}

			private void PrimaryKey(Stmt s)
			{
				Expect("PRIMARY");
				Expect("KEY");
				Expect("(");
				if (Accept("("))
					s.Pk.AddRange(List(Ident, ")"));
				else
					s.Pk.Add(Ident());
				while (Accept(","))
					s.Ck.Add(Ident());
				Expect(")");
			}

			// Table options are accepted and not kept.
			private void Options()
			{
				if (Accept("WITH"))
					do
					{
						if (Accept("CLUSTERING"))
						{
							Expect("ORDER");
							Expect("BY");
							Expect("(");
							List(() => { Ident(); return Accept("ASC") || Accept("DESC"); }, ")");
						}
						else if (Accept("COMPACT"))
							Expect("STORAGE");
						else
						{
							Ident();
							Expect("=");
							Term();
						}
					}
					while (Accept("AND"));
			}

			// AS SELECT columns|* FROM base WHERE column IS NOT NULL [AND ...] PRIMARY KEY (...) [WITH ...]
			private void CreateView(Stmt s)
			{
				Expect("AS");
				Expect("SELECT");
				s.Cols = Accept("*") ? null : List(Ident, "FROM");
				if (s.Cols == null)
					Expect("FROM");
				s.Props["base"] = QName(out string ks);
				s.Props["baseks"] = ks;
				Expect("WHERE");
				do
				{
					s.Where.Add(new Cond { Col = Ident(), Op = "IS NOT NULL" });
					Expect("IS");
					Expect("NOT");
					Expect("NULL");
				}
				while (Accept("AND"));
				PrimaryKey(s);
				Options();
			}

			// TYPE (field type, ...); FUNCTION (arg type, ...) CALLED|RETURNS NULL ON NULL INPUT RETURNS type LANGUAGE l AS 'body';
			// AGGREGATE (type, ...) SFUNC f STYPE type [FINALFUNC f] [INITCOND value].
			private void Routine(Stmt s, string what)
			{
				Expect("(");
				if (what == "AGGREGATE")
				{
					s.Types = List(Type, ")");
					Expect("SFUNC");
					s.Props["sfunc"] = Ident();
					Expect("STYPE");
					s.Returns = Type();
					if (Accept("FINALFUNC"))
						s.Props["finalfunc"] = Ident();
					if (Accept("INITCOND"))
						s.Values.Add(Term());
					return;
				}
				List(() => { s.Cols.Add(Ident()); s.Types.Add(Type()); return 0; }, ")");
				if (what == "TYPE")
					return;
				if (!Accept("CALLED"))
				{
					Expect("RETURNS");
					Expect("NULL");
				}
				Expect("ON");
				Expect("NULL");
				Expect("INPUT");
				Expect("RETURNS");
				s.Returns = Type();
				Expect("LANGUAGE");
				s.Props["language"] = Ident();
				Expect("AS");
				s.Props["body"] = Str();
			}

			// USER name [WITH PASSWORD 'p'] [SUPERUSER|NOSUPERUSER]; ROLE name [WITH PASSWORD = 'p' AND LOGIN = b AND SUPERUSER = b].
			private void Role(Stmt s, string what, bool create)
			{
				s.IfNotExists = create && IfNot();
				s.Name = Peek().K == 's' ? Str() : Ident();
				if (what == "ROLE")
				{
					if (Accept("WITH") || (!create && Expect2("WITH")))
						do
						{
							string option = Ident();
							Expect("=");
							Term value = Term();
							if (value.K != (option == "password" ? 's' : option == "login" || option == "superuser" ? 'k' : '-'))
								throw new SyntaxError("Invalid role option " + option);
							s.Props[option] = value.T;
						}
						while (Accept("AND"));
					return;
				}
				if (create)
					s.Props["login"] = "true";
				if (Accept("WITH"))
				{
					Expect("PASSWORD");
					s.Props["password"] = Str();
				}
				if (Accept("SUPERUSER") || Is("NOSUPERUSER"))
					s.Props["superuser"] = Accept("NOSUPERUSER") ? "false" : "true";
			}

			private void Select(Stmt s)
			{
				s.Verb = "SELECT";
				if (Accept("*"))
					s.Cols = null;
				else if (Is("COUNT") && Is("(", 1))
				{
					Pos += 2;
					if (!Accept("*") && Peek().T != "1")
						throw Error();
					Pos += Is(")") ? 0 : 1;
					Expect(")");
					s.Count = true;
					s.Aliases.Add(Accept("AS") ? Ident() : "count");
				}
				else
					do
					{
						s.Cols.Add(Ident());
						s.Aliases.Add(Accept("AS") ? Ident() : null);
					}
					while (Accept(","));
				Expect("FROM");
				QName(s);
				if (Accept("WHERE"))
					Where(s);
				if (Accept("ORDER"))
				{
					Expect("BY");
					s.OrderBy = Ident();
					s.Desc = Accept("DESC");
					if (!s.Desc)
						Accept("ASC");
				}
				if (Accept("LIMIT"))
					s.Limit = Term();
				if (Accept("ALLOW"))
					Expect("FILTERING");
			}
		}

		private static readonly RowSet Empty = new RowSet(new CqlColumn[0], new List<Row>());

		internal RowSet Execute(Stmt s, object[] binds, Session session)
		{
			binds = binds ?? new object[0];
			if (binds.Length < s.Markers)
				throw new InvalidQueryException($"Invalid amount of bind variables: expected {s.Markers}, got {binds.Length}");
			lock (keyspaces)
			{
				switch (s.Verb)
				{
					case "USE":
						Use(session, s.Ks);
						return Empty;
					case "CREATE KEYSPACE":
						if (IsSystem(s.Ks) || keyspaces.ContainsKey(s.Ks))
						{
							if (s.IfNotExists)
								return Empty;
							throw new InvalidQueryException($"Keyspace {s.Ks} already exists");
						}
						keyspaces[s.Ks] = new Keyspace { Name = s.Ks, Replication = s.Replication, DurableWrites = s.Durable ?? true };
						return Empty;
					case "DROP KEYSPACE":
						if (!keyspaces.Remove(s.Ks) && !s.IfExists)
							throw new InvalidQueryException($"Keyspace {s.Ks} does not exist");
						return Empty;
					case "CREATE TABLE":
						return CreateTable(s, session);
					case "DROP TABLE":
						Keyspace k = Ks(s, session);
						foreach (Table v in k.Views.Values.Where(v => v.Base.Name == s.Name))
							throw new InvalidQueryException($"Cannot drop table when materialized views still depend on it ({k.Name}.{v.Name})");
						if (!k.Tables.Remove(s.Name) && !s.IfExists)
							throw new InvalidQueryException($"unconfigured table {s.Name}");
						return Empty;
					case "CREATE VIEW":
						return CreateView(s, session);
					case "DROP VIEW":
						if (!Ks(s, session).Views.Remove(s.Name) && !s.IfExists)
							throw new InvalidQueryException($"Materialized view {s.Name} doesn't exist");
						return Empty;
					case "CREATE TYPE": case "CREATE FUNCTION": case "CREATE AGGREGATE":
						return Define(s, binds, session);
					case "DROP TYPE": case "DROP FUNCTION": case "DROP AGGREGATE":
						return Undefine(s, session);
					case "CREATE USER": case "CREATE ROLE": case "ALTER USER": case "ALTER ROLE": case "DROP USER": case "DROP ROLE":
						return Role(s);
					case "TRUNCATE":
						Find(s, session, true).Rows.Clear();
						return Empty;
					case "INSERT":
						return Insert(s, binds, session);
					case "UPDATE":
						return Update(s, binds, session);
					case "DELETE":
						return Delete(s, binds, session);
					default:
						return Select(s, binds, session);
				}
			}
		}

		internal void Use(Session session, string ks)
		{
			lock (keyspaces)
				if (!IsSystem(ks) && !keyspaces.ContainsKey(ks))
					throw new InvalidQueryException($"Keyspace '{ks}' does not exist");
			session.Keyspace = ks;
		}

		private static bool IsSystem(string ks) { return ks == "system" || ks == "system_schema"; }

		private Keyspace Ks(Stmt s, Session session)
		{
			string ks = s.Ks ?? session.Keyspace;
			if (ks == null)
				throw new InvalidQueryException("No keyspace has been specified. USE a keyspace, or explicitly specify keyspace.tablename");
			if (IsSystem(ks))
				throw new UnauthorizedException($"{ks} keyspace is not user-modifiable");
			if (!keyspaces.TryGetValue(ks, out Keyspace k))
				throw new InvalidQueryException($"Keyspace {ks} does not exist");
			return k;
		}

		private Table Find(Stmt s, Session session, bool write)
		{
			Table t = !write && IsSystem(s.Ks ?? session.Keyspace) ? SchemaTable(s.Ks ?? session.Keyspace, s.Name) : null;
			if (t == null && Ks(s, session).Views.TryGetValue(s.Name, out t))
			{
				if (write)
					throw new InvalidQueryException("Cannot directly modify a materialized view");
				var at = t.Names.Select(t.Base.Index).ToList();
				t.Rows.Clear();
				t.Rows.AddRange(t.Base.Rows.Where(r => t.NotNull.All(i => r[i] != null)).Select(r => at.Select(i => r[i]).ToArray()));
			}
			if (t == null && !Ks(s, session).Tables.TryGetValue(s.Name, out t))
				throw new InvalidQueryException($"unconfigured table {s.Name}");
			return t;
		}

		private RowSet CreateTable(Stmt s, Session session)
		{
			Keyspace k = Ks(s, session);
			if (k.Tables.ContainsKey(s.Name) || k.Views.ContainsKey(s.Name))
			{
				if (s.IfNotExists)
					return Empty;
				throw new InvalidQueryException($"Table {k.Name}.{s.Name} already exists");
			}
			k.Tables[s.Name] = NewTable(k.Name, s);
			return Empty;
		}

		// A view keeps its base table's types; its rows are the base rows that have every column of its WHERE.
		private RowSet CreateView(Stmt s, Session session)
		{
			Keyspace k = Ks(s, session);
			if (k.Tables.ContainsKey(s.Name) || k.Views.ContainsKey(s.Name))
			{
				if (s.IfNotExists)
					return Empty;
				throw new InvalidQueryException($"Cannot add already existing table or view '{k.Name}.{s.Name}'");
			}
			if ((s.Props["baseks"] ?? k.Name) != k.Name)
				throw new InvalidQueryException("Cannot create a materialized view on a table in a separate keyspace");
			if (!k.Tables.TryGetValue(s.Props["base"], out Table b))
				throw new InvalidQueryException($"unconfigured table {s.Props["base"]}");
			var cols = s.Cols ?? b.Names;
			var key = s.Pk.Concat(s.Ck).ToList();
			foreach (string c in cols.Concat(key).Concat(s.Where.Select(w => w.Col)))
				b.Index(c);
			foreach (string c in key.Where(c => !s.Where.Any(w => w.Col == c)))
				throw new InvalidQueryException($"Primary key column '{c}' is required to be filtered by 'IS NOT NULL'");
			var missing = b.Names.Take(b.Pk + b.Ck).Except(key).ToList();
			if (missing.Count != 0)
				throw new InvalidQueryException($"Cannot create Materialized View {s.Name} without primary key columns from base {b.Name} ({string.Join(", ", missing)})");
			if (key.Count(c => b.Index(c) >= b.Pk + b.Ck) > 1)
				throw new InvalidQueryException("Cannot include more than one non-primary key column in materialized view primary key");
			Table v = NewTable(k.Name, new Stmt { Name = s.Name, Cols = cols.ToList(), Types = cols.Select(c => b.Types[b.Index(c)]).ToList(), Pk = s.Pk, Ck = s.Ck });
			v.Base = b;
			v.NotNull = s.Where.Select(w => b.Index(w.Col)).ToList();
			k.Views[s.Name] = v;
			return Empty;
		}

		private static string Signature(string name, IEnumerable<DataType> types) { return name + "(" + string.Join(", ", types) + ")"; }

		// Types by name; functions and aggregates by signature, where OR REPLACE replaces one of the same kind.
		private RowSet Define(Stmt s, object[] binds, Session session)
		{
			Keyspace k = Ks(s, session);
			bool type = s.Verb == "CREATE TYPE";
			string key = type ? s.Name : Signature(s.Name, s.Types), what = s.Verb.Substring(7).ToLowerInvariant();
			if ((type ? k.Types : k.Functions).TryGetValue(key, out Stmt old) && !(s.Replace && old.Verb == s.Verb))
			{
				if (s.IfNotExists)
					return Empty;
				throw new InvalidQueryException($"Cannot add already existing {what} '{k.Name}.{key}'");
			}
			if (type && s.Cols.Distinct().Count() != s.Cols.Count)
				throw new InvalidQueryException("Duplicate field name in type " + s.Name);
			if (s.Verb == "CREATE FUNCTION" && s.Props["language"] != "java" && s.Props["language"] != "javascript")
				throw new InvalidQueryException($"Invalid language '{s.Props["language"]}' for function {s.Name}");
			if (s.Verb == "CREATE AGGREGATE")
			{
				Uses(k, "State", s.Props["sfunc"], new[] { s.Returns }.Concat(s.Types));
				if (s.Props.TryGetValue("finalfunc", out string final))
					Uses(k, "Final", final, new[] { s.Returns });
				s.Values.ForEach(x => Value(x, s.Returns, binds));
			}
			(type ? k.Types : k.Functions)[key] = s;
			return Empty;
		}

		private static void Uses(Keyspace k, string role, string name, IEnumerable<DataType> types)
		{
			string key = Signature(name, types);
			if (!k.Functions.TryGetValue(key, out Stmt f) || f.Verb != "CREATE FUNCTION")
				throw new InvalidQueryException($"{role} function {k.Name}.{key} does not exist");
		}

		private RowSet Undefine(Stmt s, Session session)
		{
			Keyspace k = Ks(s, session);
			string what = s.Verb.Substring(5).ToLowerInvariant();
			var keys = what == "type" ? k.Types.Keys.Where(n => n == s.Name).ToList()
				: k.Functions.Where(f => f.Value.Verb == "CREATE " + s.Verb.Substring(5) && (s.Types == null ? f.Value.Name == s.Name : f.Key == Signature(s.Name, s.Types))).Select(f => f.Key).ToList();
			if (keys.Count > 1)
				throw new InvalidQueryException($"'{k.Name}.{s.Name}' matches multiple function definitions; specify the argument types");
			if (keys.Count == 0 && !s.IfExists)
				throw new InvalidQueryException($"Cannot drop non existing {what} '{k.Name}.{(s.Types == null ? s.Name : Signature(s.Name, s.Types))}'");
			foreach (string key in keys)
				(what == "type" ? k.Types : k.Functions).Remove(key);
			return Empty;
		}

		// Users and roles share one set of names; a user is a role that can log in.
		private RowSet Role(Stmt s)
		{
			string who = (s.Verb.EndsWith("USER") ? "User " : "Role ") + s.Name;
			bool create = s.Verb.StartsWith("CREATE");
			if (roles.TryGetValue(s.Name, out var role) == create)
			{
				if (create ? s.IfNotExists : s.IfExists)
					return Empty;
				throw new InvalidQueryException(who + (create ? " already exists" : " doesn't exist"));
			}
			if (s.Verb.StartsWith("DROP"))
				roles.Remove(s.Name);
			else
			{
				if (create)
					roles[s.Name] = role = new Dictionary<string, string> { ["login"] = "false", ["superuser"] = "false" };
				foreach (var option in s.Props)
					role[option.Key] = option.Value;
			}
			return Empty;
		}

		// Columns are kept as partition key, clustering columns, then the others by name.
		private static Table NewTable(string ks, Stmt s)
		{
			if (s.Pk.Count == 0 || s.Cols.Count(c => s.Pk.Contains(c)) > s.Pk.Count)
				throw new InvalidQueryException("A table needs exactly one PRIMARY KEY definition");
			if (s.Cols.Distinct().Count() != s.Cols.Count)
				throw new InvalidQueryException("Duplicate column names");
			var order = s.Pk.Concat(s.Ck).ToList();
			if (order.Distinct().Count() != order.Count)
				throw new InvalidQueryException("Duplicate column in PRIMARY KEY");
			foreach (string key in order.Where(c => !s.Cols.Contains(c)))
				throw new InvalidQueryException($"Unknown definition {key} referenced in PRIMARY KEY");
			order.AddRange(s.Cols.Except(order).OrderBy(c => c, StringComparer.Ordinal));
			return new Table { Ks = ks, Name = s.Name, Pk = s.Pk.Count, Ck = s.Ck.Count, Names = order, Types = order.Select(c => s.Types[s.Cols.IndexOf(c)]).ToList() };
		}

		// The schema tables, built from what the store holds.
		private Table SchemaTable(string ks, string name)
		{
			string def = ks != "system_schema" ? null
				: name == "keyspaces" ? "keyspace_name text PRIMARY KEY, durable_writes boolean, replication map<text, text>"
				: name == "tables" ? "keyspace_name text, table_name text, PRIMARY KEY (keyspace_name, table_name)"
				: name == "columns" ? "keyspace_name text, table_name text, column_name text, clustering_order text, kind text, position int, type text, PRIMARY KEY (keyspace_name, table_name, column_name)"
				: null;
			if (def == null)
				return null;
			Table t = NewTable(ks, Parse($"CREATE TABLE {name} ({def})"));
			foreach (Keyspace k in keyspaces.Values)
			{
				if (name == "keyspaces")
					t.Rows.Add(new object[] { k.Name, k.DurableWrites, Coerce(k.Replication, t.Types[2]) });
				foreach (Table u in k.Tables.Values)
				{
					if (name == "tables")
						t.Rows.Add(new object[] { k.Name, u.Name });
					if (name == "columns")
						for (int i = 0; i < u.Names.Count; i++)
							t.Rows.Add(new object[] { k.Name, u.Name, u.Names[i], i >= u.Pk && i < u.Pk + u.Ck ? "asc" : "none", u.Kind(i), i < u.Pk ? i : i < u.Pk + u.Ck ? i - u.Pk : -1, u.Types[i].ToString() });
				}
			}
			return t;
		}

		private static Func<object[], bool> Filter(Table t, List<Cond> where, object[] binds)
		{
			var tests = new List<Func<object[], bool>>();
			foreach (Cond c in where)
			{
				int i = t.Index(c.Col);
				var values = c.Terms.Select(x => Value(x, t.Types[i], binds)).ToList();
				tests.Add(r =>
				{
					int cmp = Compare(r[i], values[0]);
					switch (c.Op)
					{
						case "IN": return values.Any(v => Compare(r[i], v) == 0);
						case "<": return cmp < 0;
						case ">": return cmp > 0;
						case "<=": return cmp <= 0;
						case ">=": return cmp >= 0;
						default: return cmp == 0;
					}
				});
			}
			return r => tests.All(f => f(r));
		}

		private static RowSet Applied(bool applied)
		{
			var column = new CqlColumn { Name = "[applied]", Type = typeof(bool), TypeCode = ColumnTypeCode.Boolean };
			return new RowSet(new[] { column }, new List<Row> { new Row(new object[] { applied }, new[] { column }) });
		}

		private static bool SameKey(Table t, object[] a, object[] b)
		{
			for (int i = 0; i < t.Pk + t.Ck; i++)
				if (Compare(a[i], b[i]) != 0)
					return false;
			return true;
		}

		private RowSet Insert(Stmt s, object[] binds, Session session)
		{
			Table t = Find(s, session, true);
			var row = new object[t.Names.Count];
			var given = s.Cols.Select(t.Index).ToList();
			for (int k = 0; k < given.Count; k++)
				row[given[k]] = Value(s.Values[k], t.Types[given[k]], binds);
			for (int i = 0; i < t.Pk + t.Ck; i++)
				if (row[i] == null)
					throw new InvalidQueryException($"Some primary key parts are missing: {t.Names[i]}");
			object[] old = t.Rows.FirstOrDefault(r => SameKey(t, r, row));
			if (old != null && s.IfNotExists)
				return Applied(false);
			if (old == null)
				t.Rows.Add(row);
			else
				foreach (int i in given)
					old[i] = row[i];
			return s.IfNotExists ? Applied(true) : Empty;
		}

		private RowSet Update(Stmt s, object[] binds, Session session)
		{
			Table t = Find(s, session, true);
			var key = new object[t.Names.Count];
			foreach (Cond c in s.Where)
			{
				int i = t.Index(c.Col);
				if (c.Op != "=" || i >= t.Pk + t.Ck)
					throw new InvalidQueryException($"Only = on primary key columns is supported in WHERE of UPDATE ({c.Col})");
				key[i] = Value(c.Terms[0], t.Types[i], binds);
			}
			for (int i = 0; i < t.Pk + t.Ck; i++)
				if (key[i] == null)
					throw new InvalidQueryException($"Some primary key parts are missing: {t.Names[i]}");
			object[] row = t.Rows.FirstOrDefault(r => SameKey(t, r, key));
			if (row == null && s.IfExists)
				return Applied(false);
			var values = new List<object>();
			for (int k = 0; k < s.Cols.Count; k++)
			{
				int i = t.Index(s.Cols[k]);
				if (i < t.Pk + t.Ck)
					throw new InvalidQueryException($"PRIMARY KEY part {s.Cols[k]} found in SET part");
				object v = Value(s.Values[k], t.Types[i], binds);
				values.Add(s.Ops[k] == "=" ? v : Combine(row?[i], v, s.Ops[k] == "+", t.Types[i]));
			}
			if (row == null)
				t.Rows.Add(row = key);
			for (int k = 0; k < s.Cols.Count; k++)
				row[t.Index(s.Cols[k])] = values[k];
			return s.IfExists ? Applied(true) : Empty;
		}

		private static object Combine(object current, object delta, bool add, DataType type)
		{
			switch (type.Code)
			{
				case ColumnTypeCode.Counter: case ColumnTypeCode.Bigint: case ColumnTypeCode.Int:
				case ColumnTypeCode.SmallInt: case ColumnTypeCode.TinyInt:
					long a = System.Convert.ToInt64(current ?? 0L), b = System.Convert.ToInt64(delta ?? 0L);
					return Coerce(add ? a + b : a - b, type);
				case ColumnTypeCode.List: case ColumnTypeCode.Set:
					var items = ((IEnumerable)current ?? new object[0]).Cast<object>();
					var more = ((IEnumerable)delta ?? new object[0]).Cast<object>().ToList();
					return Coerce((add ? items.Concat(more) : items.Where(x => !more.Any(y => Compare(x, y) == 0))).ToList(), type);
				case ColumnTypeCode.Map when add:
					var map = new Dictionary<object, object>();
					foreach (IDictionary d in new[] { (IDictionary)current, (IDictionary)delta }.Where(d => d != null))
						foreach (DictionaryEntry e in d)
							map[e.Key] = e.Value;
					return Coerce(map, type);
				default:
					throw new InvalidQueryException($"Invalid operation for column of type {type}");
			}
		}

		private RowSet Delete(Stmt s, object[] binds, Session session)
		{
			Table t = Find(s, session, true);
			var match = Filter(t, s.Where, binds);
			var cols = s.Cols.Select(t.Index).ToList();
			if (cols.Any(i => i < t.Pk + t.Ck))
				throw new InvalidQueryException("Invalid identifier for deletion (should not be a PRIMARY KEY part)");
			var rows = t.Rows.Where(match).ToList();
			if (s.IfExists && rows.Count == 0)
				return Applied(false);
			foreach (object[] row in rows)
				if (cols.Count == 0)
					t.Rows.Remove(row);
				else
					cols.ForEach(i => row[i] = null);
			return s.IfExists ? Applied(true) : Empty;
		}

		private RowSet Select(Stmt s, object[] binds, Session session)
		{
			Table t = Find(s, session, false);
			IEnumerable<object[]> rows = t.Rows.Where(Filter(t, s.Where, binds));
			if (s.OrderBy != null)
			{
				int o = t.Index(s.OrderBy);
				rows = s.Desc ? rows.OrderByDescending(r => r[o], Order) : rows.OrderBy(r => r[o], Order);
			}
			if (s.Limit != null)
			{
				int n = (int)Value(s.Limit, DataType.Make("int", new List<DataType>()), binds);
				if (n <= 0)
					throw new InvalidQueryException("LIMIT must be strictly positive");
				rows = rows.Take(n);
			}
			CqlColumn[] columns;
			if (s.Count)
			{
				columns = new[] { new CqlColumn { Name = s.Aliases[0], Type = typeof(long), TypeCode = ColumnTypeCode.Bigint } };
				return new RowSet(columns, new List<Row> { new Row(new object[] { (long)rows.Count() }, columns) });
			}
			var picked = s.Cols == null ? Enumerable.Range(0, t.Names.Count).ToList() : s.Cols.Select(t.Index).ToList();
			columns = picked.Select((i, k) => new CqlColumn
			{
				Name = (s.Cols == null ? null : s.Aliases[k]) ?? t.Names[i], Index = k,
				Type = t.Types[i].Clr, TypeCode = t.Types[i].Code, TypeInfo = t.Types[i].Info
			}).ToArray();
			return new RowSet(columns, rows.Select(r => new Row(picked.Select(i => r[i]).ToArray(), columns)).ToList());
		}

		private static object Value(Term x, DataType t, object[] binds)
		{
			switch (x.K)
			{
				case '?': return Coerce(binds[x.Bind], t);
				case 'z': return null;
				case 'n' when t.Clr == typeof(string):
				case 'b' when t.Code != ColumnTypeCode.Blob:
				case 'k' when t.Code != ColumnTypeCode.Boolean:
					break;
				case 'k': return x.T == "true";
				case 'f': return Coerce(x.T == "now" ? TimeGuid() : Guid.NewGuid(), t);
				case 'L' when t.Code == ColumnTypeCode.List:
				case 'S' when t.Code == ColumnTypeCode.Set:
					return Coerce(x.Items.Select(i => Value(i, t.Args[0], binds)).ToList(), t);
				case 'S' when t.Code == ColumnTypeCode.Map && x.Items.Count == 0:
				case 'M' when t.Code == ColumnTypeCode.Map:
					var map = new Dictionary<object, object>();
					for (int i = 0; i < x.Items.Count; i += 2)
						map[Value(x.Items[i], t.Args[0], binds)] = Value(x.Items[i + 1], t.Args[1], binds);
					return Coerce(map, t);
				case 'L': case 'S': case 'M':
					break;
				default:
					return Coerce(x.T, t);
			}
			throw new InvalidQueryException($"Invalid value {x.T ?? x.K.ToString()} for type {t}");
		}

		// A version 1 (time based) UUID of the current time.
		private static Guid TimeGuid()
		{
			long ticks = DateTime.UtcNow.Ticks - new DateTime(1582, 10, 15, 0, 0, 0, DateTimeKind.Utc).Ticks;
			byte[] tail = Guid.NewGuid().ToByteArray().Skip(8).ToArray();
			tail[0] = (byte)(tail[0] & 0x3f | 0x80);
			return new Guid((int)ticks, (short)(ticks >> 32), (short)((ticks >> 48) & 0x0fff | 0x1000), tail);
		}

		// Turns a literal or a bound value into the value stored for the type.
		internal static object Coerce(object v, DataType t)
		{
			if (v == null)
				return null;
			string s = v as string;
			try
			{
				switch (t.Code)
				{
					case ColumnTypeCode.Ascii: case ColumnTypeCode.Text: case ColumnTypeCode.Varchar:
						return s ?? System.Convert.ToString(v, Inv);
					case ColumnTypeCode.Int: return System.Convert.ToInt32(v, Inv);
					case ColumnTypeCode.Bigint: case ColumnTypeCode.Counter: return System.Convert.ToInt64(v, Inv);
					case ColumnTypeCode.SmallInt: return System.Convert.ToInt16(v, Inv);
					case ColumnTypeCode.TinyInt: return System.Convert.ToSByte(v, Inv);
					case ColumnTypeCode.Varint: return v is BigInteger ? v : BigInteger.Parse(System.Convert.ToString(v, Inv), Inv);
					case ColumnTypeCode.Boolean: return System.Convert.ToBoolean(v, Inv);
					case ColumnTypeCode.Double: return System.Convert.ToDouble(v, Inv);
					case ColumnTypeCode.Float: return System.Convert.ToSingle(v, Inv);
					case ColumnTypeCode.Decimal: return s != null ? decimal.Parse(s, NumberStyles.Float, Inv) : System.Convert.ToDecimal(v, Inv);
					case ColumnTypeCode.Uuid: case ColumnTypeCode.Timeuuid: return v is Guid ? v : Guid.Parse(s ?? v.ToString());
					case ColumnTypeCode.Timestamp:
						if (v is DateTimeOffset)
							return v;
						if (v is DateTime dt)
							return new DateTimeOffset(dt.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(dt, DateTimeKind.Utc) : dt);
						if (s != null && !long.TryParse(s, out _))
							return DateTimeOffset.Parse(s, Inv, DateTimeStyles.AssumeUniversal);
						return DateTimeOffset.FromUnixTimeMilliseconds(System.Convert.ToInt64(v, Inv));
					case ColumnTypeCode.Date:
						if (v is DateTime d)
							return new LocalDate(d.Year, d.Month, d.Day);
						if (v is DateTimeOffset o)
							return new LocalDate(o.Year, o.Month, o.Day);
						return v is LocalDate ? v : LocalDate.Parse(s ?? v.ToString());
					case ColumnTypeCode.Time:
						if (v is DateTime day)
							v = day.TimeOfDay;
						if (v is TimeSpan ts)
							return new LocalTime(ts.Hours, ts.Minutes, ts.Seconds, (int)(ts.Ticks % TimeSpan.TicksPerSecond * 100));
						return v is LocalTime ? v : LocalTime.Parse(s ?? v.ToString());
					case ColumnTypeCode.Blob:
						if (v is byte[])
							return v;
						if (s == null || !s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) || s.Length % 2 != 0)
							throw new FormatException();
						return Enumerable.Range(1, s.Length / 2 - 1).Select(i => byte.Parse(s.Substring(2 * i, 2), NumberStyles.HexNumber)).ToArray();
					case ColumnTypeCode.Inet: return v as IPAddress ?? IPAddress.Parse(s ?? v.ToString());
					case ColumnTypeCode.Duration:
						if (v is TimeSpan span)
							return new Duration(0, 0, span.Ticks * 100);
						return v is Duration ? v : Duration.Parse(s ?? v.ToString());
					case ColumnTypeCode.List: case ColumnTypeCode.Set:
						if (s != null || !(v is IEnumerable e))
							throw new FormatException();
						var items = e.Cast<object>().Select(x => Coerce(x, t.Args[0]));
						if (t.Code == ColumnTypeCode.Set)
							items = items.GroupBy(Key).Select(g => g.First()).OrderBy(x => x, Order);
						var list = (IList)Activator.CreateInstance(t.Clr);
						foreach (object x in items)
							list.Add(x);
						return list;
					default:
						if (!(v is IDictionary m))
							throw new FormatException();
						var map = (IDictionary)(t.Args[0].Clr == typeof(string) ? Activator.CreateInstance(t.Clr, StringComparer.Ordinal) : Activator.CreateInstance(t.Clr));
						foreach (DictionaryEntry entry in m)
							map[Coerce(entry.Key, t.Args[0])] = Coerce(entry.Value, t.Args[1]);
						return map;
				}
			}
			catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
			{
				throw new InvalidQueryException($"Invalid value {v} for type {t}");
			}
		}

		// Converts a stored value to what Row.GetValue<T> asks for.
		internal static object Convert(object v, Type target)
		{
			if (v == null)
				return target.IsValueType && Nullable.GetUnderlyingType(target) == null ? Activator.CreateInstance(target) : null;
			if (target.IsInstanceOfType(v))
				return v;
			Type inner = Nullable.GetUnderlyingType(target);
			if (inner != null)
				return Convert(v, inner);
			Type[] args = target.IsGenericType ? target.GetGenericArguments() : new Type[0];
			if (v is IDictionary d && args.Length == 2)
			{
				var map = (IDictionary)Activator.CreateInstance(target.IsInterface ? typeof(Dictionary<,>).MakeGenericType(args) : target);
				foreach (DictionaryEntry e in d)
					map[Convert(e.Key, args[0])] = Convert(e.Value, args[1]);
				return map;
			}
			if (v is IEnumerable items && !(v is string) && (target.IsArray || args.Length == 1))
			{
				Type el = target.IsArray ? target.GetElementType() : args[0];
				var all = items.Cast<object>().Select(x => Convert(x, el)).ToList();
				if (target.IsArray)
				{
					Array array = Array.CreateInstance(el, all.Count);
					for (int i = 0; i < all.Count; i++)
						array.SetValue(all[i], i);
					return array;
				}
				object c = Activator.CreateInstance(target.IsInterface ? typeof(List<>).MakeGenericType(el) : target);
				var add = c.GetType().GetMethod("Add", new[] { el });
				all.ForEach(x => add.Invoke(c, new[] { x }));
				return c;
			}
			if (target == typeof(string))
				return System.Convert.ToString(v, Inv);
			if (v is DateTimeOffset offset && target == typeof(DateTime))
				return offset.UtcDateTime;
			return System.Convert.ChangeType(v, target, Inv);
		}

		private static string Key(object v)
		{
			switch (v)
			{
				case null: return "\0";
				case string s: return s;
				case byte[] b: return BitConverter.ToString(b);
				case IDictionary d: return "{" + string.Join(",", d.Cast<DictionaryEntry>().Select(e => Key(e.Key) + ":" + Key(e.Value))) + "}";
				case IEnumerable e: return "[" + string.Join(",", e.Cast<object>().Select(Key)) + "]";
				case IFormattable f: return f.ToString(null, Inv);
				default: return v.ToString();
			}
		}

		internal static int Compare(object a, object b)
		{
			if (a == null || b == null)
				return a == null ? (b == null ? 0 : -1) : 1;
			if (a is IComparable c && !(a is string) && a.GetType() == b.GetType())
				return c.CompareTo(b);
			return string.CompareOrdinal(Key(a), Key(b));
		}
	}
}
