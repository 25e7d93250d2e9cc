// Stand-in part of ActiveQueryBuilder: reads a plain SELECT ... FROM ... [JOIN ... ON ...] [WHERE ...]
// into the query model and writes the model back as SQL. Sub-queries in FROM and UNION are not read.
using System;
using System.Collections.Generic;
using System.Text;

namespace ActiveDatabaseSoftware.ActiveQueryBuilder
{
    /// <summary>
    /// ActiveQueryBuilder's own parser breaks expressions, join conditions and the clauses after
    /// FROM into its object model, but this stub keeps each of them as the raw text between its
    /// tokens. As a result, Write puts that text back exactly as it was read, and nothing inside it
    /// is checked or rewritten for the dialect.
    /// </summary>
    internal static class SqlText
    {
        internal enum Kind { Word, Quoted, String, Number, Symbol }

        internal class Token
        {
            public Kind Kind;
            public string Text;
            public int Start, End;

            public bool Is(string word)
            {
                return Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            }

            public bool IsSymbol(string symbol)
            {
                return Kind == Kind.Symbol && Text == symbol;
            }

            public bool IsName
            {
                get { return Kind == Kind.Quoted || (Kind == Kind.Word && !Keywords.Contains(Text)); }
            }
        }

        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "GROUP", "ORDER", "HAVING", "LIMIT", "OFFSET", "FETCH", "UNION", "EXCEPT",
            "INTERSECT", "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "OUTER", "CROSS", "NATURAL", "ON", "USING", "AS",
            "AND", "OR", "NOT", "NULL", "IS", "IN", "LIKE", "BETWEEN", "CASE", "WHEN", "THEN", "ELSE", "END",
            "DISTINCT", "ALL", "TOP", "ASC", "DESC", "BY", "WINDOW", "FOR"
        };

        private static readonly string[] TailKeywords = { "WHERE", "GROUP", "HAVING", "ORDER", "LIMIT", "OFFSET", "FETCH", "WINDOW", "FOR" };
        private static readonly string[] JoinWords = { "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "NATURAL", "JOIN" };

        internal static List<Token> Tokenize(string sql)
        {
            List<Token> tokens = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    while (i < n && sql[i] != '\n') i++;
                    continue;
                }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int close = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = close < 0 ? n : close + 2;
                    continue;
                }
                Token t = new Token { Start = i };
                if (c == '"' || c == '[' || c == '`')
                {
                    char end = c == '[' ? ']' : c;
                    StringBuilder sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= n) throw new FormatException("Unclosed quoted name at position " + t.Start + ".");
                        if (sql[i] == end)
                        {
                            if (i + 1 < n && sql[i + 1] == end) { sb.Append(end); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(sql[i++]);
                    }
                    t.Kind = Kind.Quoted;
                    t.Text = sb.ToString();
                }
                else if (c == '\'')
                {
                    i++;
                    while (true)
                    {
                        if (i >= n) throw new FormatException("Unclosed string at position " + t.Start + ".");
                        if (sql[i] == '\'')
                        {
                            if (i + 1 < n && sql[i + 1] == '\'') { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                    t.Kind = Kind.String;
                    t.Text = sql.Substring(t.Start, i - t.Start);
                }
                else if (char.IsDigit(c))
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++;
                    t.Kind = Kind.Number;
                    t.Text = sql.Substring(t.Start, i - t.Start);
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#' || c == '$' || c == ':' && i + 1 < n && char.IsLetter(sql[i + 1]))
                {
                    i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$' || sql[i] == '#')) i++;
                    t.Kind = Kind.Word;
                    t.Text = sql.Substring(t.Start, i - t.Start);
                }
                else
                {
                    string two = i + 1 < n ? sql.Substring(i, 2) : "";
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||" || two == "::")
                        i += 2;
                    else
                        i++;
                    t.Kind = Kind.Symbol;
                    t.Text = sql.Substring(t.Start, i - t.Start);
                }
                t.End = i;
                tokens.Add(t);
            }
            return tokens;
        }

        private static string Raw(string sql, List<Token> tokens, int from, int to)
        {
            if (from >= to)
                return "";
            return sql.Substring(tokens[from].Start, tokens[to - 1].End - tokens[from].Start).Trim();
        }

        internal static SQLQualifiedName ParseName(string name, BaseSyntaxProvider syntax)
        {
            List<Token> tokens = Tokenize(name ?? "");
            int p = 0;
            string[] parts = ReadNameChain(tokens, ref p, tokens.Count);
            if (parts == null || p != tokens.Count)
                throw new FormatException("'" + name + "' is not a name.");
            return new SQLQualifiedName(parts, syntax);
        }

        /// <summary>name(.name)* or name.*; null when tokens[p] starts no name.</summary>
        private static string[] ReadNameChain(List<Token> tokens, ref int p, int end)
        {
            if (p >= end || !(tokens[p].IsName || tokens[p].IsSymbol("*")))
                return null;
            List<string> parts = new List<string> { tokens[p].Text };
            p++;
            while (parts[parts.Count - 1] != "*" && p + 1 < end && tokens[p].IsSymbol(".")
                && (tokens[p + 1].Kind == Kind.Quoted || tokens[p + 1].Kind == Kind.Word || tokens[p + 1].IsSymbol("*")))
            {
                parts.Add(tokens[p + 1].Text);
                p += 2;
            }
            return parts.ToArray();
        }

        private static int FindTopLevel(List<Token> tokens, int from, int end, params string[] words)
        {
            int depth = 0;
            for (int i = from; i < end; i++)
            {
                Token t = tokens[i];
                if (t.IsSymbol("(")) depth++;
                else if (t.IsSymbol(")")) depth--;
                else if (depth == 0 && t.Kind == Kind.Word && Array.Exists(words, w => t.Is(w)))
                    return i;
            }
            return -1;
        }

        /// <summary>Reads sql into a new model of the owner; throws FormatException or NotSupportedException.</summary>
        internal static UnionSubQuery Parse(string sql, QueryBuilder owner)
        {
            UnionSubQuery query = new UnionSubQuery(owner);
            query.Building = true;
            List<Token> tokens = Tokenize(sql ?? "");
            int n = tokens.Count;
            while (n > 0 && tokens[n - 1].IsSymbol(";")) n--;
            if (n == 0)
            {
                query.Building = false;
                return query;
            }
            if (!tokens[0].Is("SELECT"))
                throw new FormatException("Only a SELECT statement can be read, not '" + tokens[0].Text + "'.");
            if (FindTopLevel(tokens, 0, n, "UNION", "EXCEPT", "INTERSECT") >= 0)
                throw new NotSupportedException("UNION, EXCEPT and INTERSECT queries are not supported.");

            int p = 1;
            if (p < n && (tokens[p].Is("DISTINCT") || tokens[p].Is("ALL"))) p++;
            if (p < n && tokens[p].Is("TOP"))
            {
                p++;
                if (p < n && tokens[p].IsSymbol("("))
                {
                    int depth = 0;
                    do
                    {
                        if (tokens[p].IsSymbol("(")) depth++;
                        else if (tokens[p].IsSymbol(")")) depth--;
                        p++;
                    } while (p < n && depth > 0);
                }
                else p++;
                if (p < n && tokens[p].Is("PERCENT")) p++;
                if (p + 1 < n && tokens[p].Is("WITH") && tokens[p + 1].Is("TIES")) p += 2;
            }
            query.SelectPrefix = Raw(sql, tokens, 1, p);

            int from = FindTopLevel(tokens, p, n, "FROM");
            int tail = FindTopLevel(tokens, from < 0 ? p : from + 1, n, TailKeywords);
            if (tail < 0) tail = n;
            int selectEnd = from < 0 ? tail : from;
            if (from >= 0)
                ParseFrom(sql, tokens, from + 1, tail, query, owner);
            query.Tail = Raw(sql, tokens, tail, n);

            int itemStart = p, depth2 = 0;
            for (int i = p; i <= selectEnd; i++)
            {
                if (i < selectEnd && tokens[i].IsSymbol("(")) depth2++;
                else if (i < selectEnd && tokens[i].IsSymbol(")")) depth2--;
                else if (i == selectEnd || (depth2 == 0 && tokens[i].IsSymbol(",")))
                {
                    if (i == itemStart)
                        throw new FormatException("Empty expression in the SELECT list.");
                    AddSelectItem(sql, tokens, itemStart, i, query);
                    itemStart = i + 1;
                }
            }
            query.Building = false;
            return query;
        }

        private static void ParseFrom(string sql, List<Token> tokens, int p, int end, UnionSubQuery query, QueryBuilder owner)
        {
            bool expectSource = true;
            string joinType = null;
            while (p < end)
            {
                Token t = tokens[p];
                if (t.IsSymbol("("))
                {
                    if (p + 1 < end && tokens[p + 1].Is("SELECT"))
                        throw new NotSupportedException("Sub-queries in the FROM clause are not supported.");
                    p++;
                }
                else if (t.IsSymbol(")"))
                    p++;
                else if (t.IsSymbol(","))
                {
                    joinType = null;
                    expectSource = true;
                    p++;
                }
                else if (t.Kind == Kind.Word && Array.Exists(JoinWords, w => t.Is(w)))
                {
                    StringBuilder words = new StringBuilder();
                    while (p < end && !tokens[p].Is("JOIN"))
                        words.Append(tokens[p++].Text.ToUpperInvariant()).Append(' ');
                    if (p >= end)
                        throw new FormatException("JOIN expected after '" + words.ToString().Trim() + "'.");
                    p++;
                    string w = words.ToString();
                    joinType = w.Contains("LEFT") ? "LEFT OUTER JOIN" : w.Contains("RIGHT") ? "RIGHT OUTER JOIN"
                        : w.Contains("FULL") ? "FULL OUTER JOIN" : w.Contains("CROSS") ? "CROSS JOIN" : "INNER JOIN";
                    if (w.Contains("NATURAL"))
                        joinType = "NATURAL " + joinType;
                    expectSource = true;
                }
                else if (expectSource && t.IsName)
                {
                    string[] parts = ReadNameChain(tokens, ref p, end);
                    string alias = "";
                    if (p < end && tokens[p].Is("AS")) p++;
                    if (p < end && tokens[p].IsName)
                        alias = tokens[p++].Text;
                    DataSource ds = new DataSource(query, owner.MetadataContainer.Find(parts), alias);
                    ds.JoinType = query.FromClause.Items.Count == 0 ? null : joinType;
                    if (p < end && tokens[p].Is("USING"))
                        throw new NotSupportedException("JOIN ... USING is not supported; write ON.");
                    if (p < end && tokens[p].Is("ON"))
                    {
                        int start = ++p, depth = 0;
                        for (; p < end; p++)
                        {
                            Token c = tokens[p];
                            if (c.IsSymbol("(")) depth++;
                            else if (c.IsSymbol(")"))
                            {
                                if (depth == 0) break;
                                depth--;
                            }
                            else if (depth == 0 && (c.IsSymbol(",") || (c.Kind == Kind.Word && Array.Exists(JoinWords, w => c.Is(w)))))
                                break;
                        }
                        ds.JoinCondition = Raw(sql, tokens, start, p);
                    }
                    query.FromClause.Items.Add(ds);
                    joinType = null;
                    expectSource = false;
                }
                else
                    throw new FormatException("Unexpected '" + t.Text + "' in the FROM clause.");
            }
        }

        private static void AddSelectItem(string sql, List<Token> tokens, int start, int end, UnionSubQuery query)
        {
            int exprEnd = end;
            string alias = "";
            if (end - start >= 3 && tokens[end - 2].Is("AS") && (tokens[end - 1].IsName || tokens[end - 1].Kind == Kind.String))
            {
                alias = tokens[end - 1].Text.Trim('\'');
                exprEnd = end - 2;
            }
            else if (end - start >= 2 && tokens[end - 1].IsName)
            {
                Token before = tokens[end - 2];
                bool completes = before.IsSymbol(")") || before.Kind == Kind.Number || before.Kind == Kind.String
                    || before.Kind == Kind.Quoted || (before.Kind == Kind.Word && (!Keywords.Contains(before.Text) || before.Is("END")));
                if (completes)
                {
                    alias = tokens[end - 1].Text;
                    exprEnd = end - 1;
                }
            }
            CriteriaItem item = new CriteriaItem(query.CriteriaList);
            item.SetExpression(Raw(sql, tokens, start, exprEnd));
            item.SetAlias(alias);
            ResolveExpression(item, query);
            query.CriteriaList.Items.Add(item);
        }

        /// <summary>Finds the data source (and field) an expression reads from.</summary>
        internal static void ResolveExpression(CriteriaItem item, UnionSubQuery query)
        {
            List<DataSource> sources = query.FromClause.Items;
            item.ExpressionDatasource = null;
            item.Field = null;
            List<Token> tokens;
            try { tokens = Tokenize(item.ExpressionString); }
            catch (FormatException) { return; }

            int p = 0;
            string[] chain = ReadNameChain(tokens, ref p, tokens.Count);
            if (chain != null && p == tokens.Count)
            {
                string last = chain[chain.Length - 1];
                if (chain.Length == 1)
                {
                    if (last == "*") return;
                    List<DataSource> having = sources.FindAll(s => s.MetadataObject.FindField(last) != null);
                    if (having.Count == 1) item.ExpressionDatasource = having[0];
                    else if (sources.Count == 1) item.ExpressionDatasource = sources[0];
                }
                else
                {
                    string[] prefix = new string[chain.Length - 1];
                    Array.Copy(chain, prefix, prefix.Length);
                    item.ExpressionDatasource = sources.Find(s => s.Matches(prefix));
                }
                if (item.ExpressionDatasource != null && last != "*")
                    item.Field = item.ExpressionDatasource.MetadataObject.FindField(last)
                        ?? new MetadataField(new SQLQualifiedName(new[] { last }, query.Syntax), null);
                return;
            }

            // an expression: the one source all its qualified names point at
            DataSource found = null;
            for (int i = 0; i + 2 < tokens.Count; i++)
            {
                if ((tokens[i].IsName) && tokens[i + 1].IsSymbol(".") && (i == 0 || !tokens[i - 1].IsSymbol(".")))
                {
                    int q = i;
                    string[] refChain = ReadNameChain(tokens, ref q, tokens.Count);
                    string[] prefix = new string[refChain.Length - 1];
                    Array.Copy(refChain, prefix, prefix.Length);
                    DataSource ds = sources.Find(s => s.Matches(prefix));
                    if (ds == null || (found != null && found != ds))
                        return;
                    found = ds;
                    i = q - 1;
                }
            }
            item.ExpressionDatasource = found;
        }

        /// <summary>The model as SQL text in the owner's dialect.</summary>
        internal static string Write(UnionSubQuery query)
        {
            List<DataSource> sources = query.FromClause.Items;
            List<CriteriaItem> output = query.CriteriaList.Items.FindAll(i => i.Select);
            if (sources.Count == 0 && output.Count == 0)
                return "";
            BaseSyntaxProvider syntax = query.Syntax;
            StringBuilder sb = new StringBuilder("SELECT");
            if (query.SelectPrefix != "")
                sb.Append(' ').Append(query.SelectPrefix);
            if (output.Count == 0)
                sb.Append("\n  *");
            for (int i = 0; i < output.Count; i++)
            {
                sb.Append(i == 0 ? "\n  " : ",\n  ").Append(output[i].ExpressionString);
                if (output[i].AliasString != "")
                    sb.Append(" AS ").Append(syntax.Quote(output[i].AliasString));
            }
            if (sources.Count > 0)
            {
                int joins = sources.FindAll(s => s.JoinType != null).Count;
                bool nest = syntax.NestJoins && joins > 1;
                sb.Append("\nFROM\n  ");
                if (nest)
                    sb.Append('(', joins - 1);
                sb.Append(SourceText(sources[0], syntax));
                int joinNo = 0;
                for (int i = 1; i < sources.Count; i++)
                {
                    DataSource ds = sources[i];
                    if (ds.JoinType == null)
                    {
                        sb.Append(",\n  ").Append(SourceText(ds, syntax));
                        continue;
                    }
                    sb.Append("\n  ").Append(ds.JoinType).Append(' ').Append(SourceText(ds, syntax));
                    if (!string.IsNullOrEmpty(ds.JoinCondition))
                        sb.Append(" ON ").Append(ds.JoinCondition);
                    if (nest && ++joinNo < joins)
                        sb.Append(')');
                }
            }
            if (query.Tail != "")
                sb.Append('\n').Append(query.Tail);
            return sb.ToString();
        }

        private static string SourceText(DataSource ds, BaseSyntaxProvider syntax)
        {
            return ds.Alias == "" ? ds.DataSourceName : ds.DataSourceName + " " + syntax.Quote(ds.Alias);
        }
    }
}
