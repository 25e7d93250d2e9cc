// Stand-in: MDX lexer and parser of the stand-in local-cube engine. It reads the MDX subset that
// the project sends (SELECT with WITH MEMBER/SET, axes, NON EMPTY, PROPERTIES, WHERE, CELL
// PROPERTIES; CREATE/DROP MEMBER|SET; ALTER CUBE ... DEFAULT_MEMBER); anything else is an
// AdomdException naming the place of the error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Microsoft.AnalysisServices.AdomdClient.Mdx
{
    internal class MdxException : Exception
    {
        public MdxException(string message) : base(message) { }
    }

    internal enum Tk { Ident, Bracket, Key, Number, String, Op, End }

    internal class Token
    {
        public Tk Kind;
        public string Text;
        public int Pos;
        public bool Is(string op) { return (Kind == Tk.Op || Kind == Tk.Ident) && string.Equals(Text, op, StringComparison.OrdinalIgnoreCase); }
        public override string ToString() { return Kind == Tk.Bracket ? "[" + Text + "]" : Kind == Tk.End ? "end of statement" : Text; }
    }

    internal abstract class Node { public int Pos; }
    internal class NumberNode : Node { public object Value; }
    internal class StringNode : Node { public string Value; }
    internal class NullNode : Node { }
    internal class EmptyNode : Node { }
    /// <summary>A name: a root identifier (Target null) or a step after a dot; Args is set for a call.</summary>
    internal class NameNode : Node
    {
        public Node Target;
        public string Name;
        public bool Bracketed, IsKey;
        public List<Node> Args;
        public string Text
        {
            get
            {
                string self = IsKey ? "&[" + Name + "]" : Bracketed ? "[" + Name + "]" : Name;
                return Target is NameNode ? ((NameNode)Target).Text + "." + self : self;
            }
        }
    }
    internal class CallNode : Node { public string Name; public List<Node> Args; }
    internal class UnaryNode : Node { public string Op; public Node A; }
    internal class BinaryNode : Node { public string Op; public Node A, B; }
    internal class SetNode : Node { public List<Node> Items = new List<Node>(); }
    internal class TupleNode : Node { public List<Node> Items = new List<Node>(); }
    internal class RangeNode : Node { public Node A, B; }

    internal abstract class Statement { }
    internal class WithItem { public bool IsSet; public NameNode Name; public Node Expr; public string ExprText; public Dictionary<string, string> Props = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase); }
    internal class AxisSpec { public bool NonEmpty; public Node Set; public List<string> Properties = new List<string>(); public int Ordinal; }
    internal class SelectStatement : Statement
    {
        public List<WithItem> With = new List<WithItem>();
        public List<AxisSpec> Axes = new List<AxisSpec>();
        public List<string> CubePath = new List<string>();
        public Node Where;
        public List<string> CellProperties = new List<string>();
    }
    internal class CreateStatement : Statement { public WithItem Item; }
    internal class DropStatement : Statement { public bool IsSet; public List<NameNode> Names = new List<NameNode>(); }
    internal class AlterDefaultMemberStatement : Statement { public NameNode Dimension; public string Expression; }

    internal class Parser
    {
        readonly string m_text;
        readonly List<Token> m_tokens = new List<Token>();
        int m_pos;

        public Parser(string text)
        {
            m_text = text ?? "";
            Lex();
        }

        public static Statement ParseStatement(string text)
        {
            var p = new Parser(text);
            Statement s = p.Statement();
            if (p.Peek.Kind != Tk.End && !p.Peek.Is(";")) throw p.Error("Unexpected " + p.Peek);
            return s;
        }

        public static Node ParseExpression(string text)
        {
            var p = new Parser(text);
            Node n = p.Expr();
            if (p.Peek.Kind != Tk.End) throw p.Error("Unexpected " + p.Peek);
            return n;
        }

        #region Lexer
        void Lex()
        {
            string s = m_text;
            int i = 0;
            while (true)
            {
                while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                if (i >= s.Length) break;
                char c = s[i];
                if ((c == '-' && i + 1 < s.Length && s[i + 1] == '-') || (c == '/' && i + 1 < s.Length && s[i + 1] == '/'))
                {
                    while (i < s.Length && s[i] != '\n') i++;
                    continue;
                }
                if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? s.Length : e + 2;
                    continue;
                }
                int start = i;
                if (c == '[' || (c == '&' && i + 1 < s.Length && s[i + 1] == '['))
                {
                    bool key = c == '&';
                    i += key ? 2 : 1;
                    var sb = new StringBuilder();
                    while (true)
                    {
                        if (i >= s.Length) throw ErrorAt(start, "Missing closing bracket");
                        if (s[i] == ']')
                        {
                            if (i + 1 < s.Length && s[i + 1] == ']') { sb.Append(']'); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    m_tokens.Add(new Token { Kind = key ? Tk.Key : Tk.Bracket, Text = sb.ToString(), Pos = start });
                }
                else if (c == '\'' || c == '"')
                {
                    i++;
                    var sb = new StringBuilder();
                    while (true)
                    {
                        if (i >= s.Length) throw ErrorAt(start, "Missing closing quote");
                        if (s[i] == c)
                        {
                            if (i + 1 < s.Length && s[i + 1] == c) { sb.Append(c); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    m_tokens.Add(new Token { Kind = Tk.String, Text = sb.ToString(), Pos = start });
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < s.Length && (s[i] == 'e' || s[i] == 'E') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < s.Length && char.IsDigit(s[i])) i++;
                    }
                    m_tokens.Add(new Token { Kind = Tk.Number, Text = s.Substring(start, i - start), Pos = start });
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '$')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '$')) i++;
                    m_tokens.Add(new Token { Kind = Tk.Ident, Text = s.Substring(start, i - start), Pos = start });
                }
                else
                {
                    string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                    if (two == "<>" || two == "<=" || two == ">=") { m_tokens.Add(new Token { Kind = Tk.Op, Text = two, Pos = start }); i += 2; }
                    else if ("(){},.:+-*/=<>;".IndexOf(c) >= 0) { m_tokens.Add(new Token { Kind = Tk.Op, Text = c.ToString(), Pos = start }); i++; }
                    else throw ErrorAt(start, "Unexpected character '" + c + "'");
                }
            }
            m_tokens.Add(new Token { Kind = Tk.End, Text = "", Pos = s.Length });
        }
        #endregion

        Token Peek { get { return m_tokens[m_pos]; } }
        Token PeekAt(int n) { return m_tokens[Math.Min(m_pos + n, m_tokens.Count - 1)]; }
        Token Next() { return m_tokens[m_pos++]; }
        bool Accept(string word) { if (Peek.Is(word)) { m_pos++; return true; } return false; }
        void Expect(string word) { if (!Accept(word)) throw Error("Expected '" + word + "' but found " + Peek); }

        MdxException Error(string message) { return ErrorAt(Peek.Pos, message); }
        MdxException ErrorAt(int pos, string message)
        {
            int line = 1, col = 1;
            for (int i = 0; i < pos && i < m_text.Length; i++) { if (m_text[i] == '\n') { line++; col = 1; } else col++; }
            return new MdxException(string.Format("Query ({0}, {1}) {2}.", line, col, message));
        }

        #region Statements
        Statement Statement()
        {
            if (Peek.Is("WITH") || Peek.Is("SELECT")) return Select();
            if (Accept("CREATE"))
            {
                Accept("SESSION"); Accept("GLOBAL");
                bool isSet;
                if (Accept("MEMBER")) isSet = false;
                else if (Accept("SET")) isSet = true;
                else throw Error("Only CREATE MEMBER and CREATE SET are supported by the local cube engine");
                return new CreateStatement { Item = WithDefinition(isSet) };
            }
            if (Accept("DROP"))
            {
                var d = new DropStatement();
                if (Accept("MEMBER")) d.IsSet = false;
                else if (Accept("SET")) d.IsSet = true;
                else throw Error("Only DROP MEMBER and DROP SET are supported by the local cube engine");
                do d.Names.Add(NameChain()); while (Accept(","));
                return d;
            }
            if (Accept("ALTER"))
            {
                Expect("CUBE");
                NameChain();
                Expect("UPDATE");
                Expect("DIMENSION");
                var a = new AlterDefaultMemberStatement { Dimension = NameChain() };
                Expect(",");
                Expect("DEFAULT_MEMBER");
                Expect("=");
                if (Peek.Kind != Tk.String) throw Error("Expected a quoted default member");
                a.Expression = Next().Text;
                return a;
            }
            // Any statement other than SELECT, CREATE MEMBER or SET, DROP MEMBER or SET, and ALTER
            // CUBE with DEFAULT_MEMBER ends here with an error, whereas an Analysis Services
            // server also runs other MDX statements such as DRILLTHROUGH.
            throw Error("The statement is not supported by the local cube engine: " + Peek);
        }

        NameNode NameChain()
        {
            Node n = Postfix();
            var nn = n as NameNode;
            if (nn == null || nn.Args != null) throw Error("Expected a name");
            return nn;
        }

        WithItem WithDefinition(bool isSet)
        {
            var item = new WithItem { IsSet = isSet, Name = NameChain() };
            Expect("AS");
            if (Peek.Kind == Tk.String)
            {
                Token t = Next();
                item.ExprText = t.Text;
                try { item.Expr = ParseExpression(t.Text); }
                catch (MdxException ex) { throw ErrorAt(t.Pos, "Error in the definition of " + item.Name.Text + ": " + ex.Message.TrimEnd('.')); }
            }
            else
            {
                int start = Peek.Pos;
                item.Expr = Expr();
                item.ExprText = m_text.Substring(start, Peek.Pos - start).Trim();
            }
            // Member properties: , NAME = value
            while (Peek.Is(",") && PeekAt(1).Kind == Tk.Ident && PeekAt(2).Is("="))
            {
                Next();
                string name = Next().Text;
                Next();
                Token v = Next();
                if (v.Is("-") && Peek.Kind == Tk.Number) v = new Token { Kind = Tk.Number, Text = "-" + Next().Text };
                item.Props[name] = v.Text;
            }
            return item;
        }

        SelectStatement Select()
        {
            var s = new SelectStatement();
            if (Accept("WITH"))
            {
                while (true)
                {
                    if (Accept("MEMBER")) s.With.Add(WithDefinition(false));
                    else if (Accept("SET")) s.With.Add(WithDefinition(true));
                    else break;
                }
            }
            Expect("SELECT");
            if (!Peek.Is("FROM"))
            {
                int ordinal = 0;
                do
                {
                    var a = new AxisSpec();
                    if (Accept("NON")) { Expect("EMPTY"); a.NonEmpty = true; }
                    a.Set = Expr();
                    Accept("DIMENSION");
                    if (Accept("PROPERTIES"))
                    {
                        do
                        {
                            Node p = Postfix();
                            var pn = p as NameNode;
                            a.Properties.Add(pn != null ? (pn.Target == null ? pn.Name : pn.Text) : p.ToString());
                        } while (Accept(","));
                    }
                    Expect("ON");
                    Token t = Next();
                    if (t.Kind == Tk.Number) a.Ordinal = int.Parse(t.Text, CultureInfo.InvariantCulture);
                    else if (t.Is("COLUMNS")) a.Ordinal = 0;
                    else if (t.Is("ROWS")) a.Ordinal = 1;
                    else if (t.Is("PAGES")) a.Ordinal = 2;
                    else if (t.Is("SECTIONS")) a.Ordinal = 3;
                    else if (t.Is("CHAPTERS")) a.Ordinal = 4;
                    else if (t.Is("AXIS")) { Expect("("); a.Ordinal = int.Parse(Next().Text, CultureInfo.InvariantCulture); Expect(")"); }
                    else throw ErrorAt(t.Pos, "Expected an axis name but found " + t);
                    s.Axes.Add(a);
                    ordinal++;
                } while (Accept(","));
            }
            Expect("FROM");
            do
            {
                Token t = Next();
                if (t.Kind != Tk.Bracket && t.Kind != Tk.Ident) throw ErrorAt(t.Pos, "Expected a cube name");
                s.CubePath.Add(t.Text);
            } while (Accept("."));
            if (Accept("WHERE")) s.Where = Expr();
            if (Accept("CELL"))
            {
                Expect("PROPERTIES");
                do s.CellProperties.Add(Next().Text); while (Accept(","));
            }
            return s;
        }
        #endregion

        #region Expressions
        public Node Expr() { return Or(); }

        Node Or()
        {
            Node a = And();
            while (Peek.Is("OR") || Peek.Is("XOR"))
            {
                Token t = Next();
                a = new BinaryNode { Op = t.Text.ToUpperInvariant(), A = a, B = And(), Pos = t.Pos };
            }
            return a;
        }

        Node And()
        {
            Node a = Not();
            while (Peek.Is("AND"))
            {
                Token t = Next();
                a = new BinaryNode { Op = "AND", A = a, B = Not(), Pos = t.Pos };
            }
            return a;
        }

        Node Not()
        {
            if (Peek.Is("NOT")) { Token t = Next(); return new UnaryNode { Op = "NOT", A = Not(), Pos = t.Pos }; }
            return Compare();
        }

        Node Compare()
        {
            Node a = Add();
            Token t = Peek;
            if (t.Kind == Tk.Op && (t.Text == "=" || t.Text == "<>" || t.Text == "<" || t.Text == ">" || t.Text == "<=" || t.Text == ">="))
            {
                Next();
                return new BinaryNode { Op = t.Text, A = a, B = Add(), Pos = t.Pos };
            }
            if (t.Is("IS"))
            {
                Next();
                return new BinaryNode { Op = "IS", A = a, B = Add(), Pos = t.Pos };
            }
            return a;
        }

        Node Add()
        {
            Node a = Mul();
            while (Peek.Kind == Tk.Op && (Peek.Text == "+" || Peek.Text == "-"))
            {
                Token t = Next();
                a = new BinaryNode { Op = t.Text, A = a, B = Mul(), Pos = t.Pos };
            }
            return a;
        }

        Node Mul()
        {
            Node a = Unary();
            while (Peek.Kind == Tk.Op && (Peek.Text == "*" || Peek.Text == "/"))
            {
                Token t = Next();
                a = new BinaryNode { Op = t.Text, A = a, B = Unary(), Pos = t.Pos };
            }
            return a;
        }

        Node Unary()
        {
            if (Peek.Kind == Tk.Op && (Peek.Text == "-" || Peek.Text == "+"))
            {
                Token t = Next();
                Node a = Unary();
                return t.Text == "+" ? a : new UnaryNode { Op = "-", A = a, Pos = t.Pos };
            }
            return Postfix();
        }

        Node Postfix()
        {
            Node n = Primary();
            while (Peek.Is("."))
            {
                Next();
                Token t = Next();
                if (t.Kind != Tk.Ident && t.Kind != Tk.Bracket && t.Kind != Tk.Key) throw ErrorAt(t.Pos, "Expected a name after '.' but found " + t);
                var nn = new NameNode { Target = n, Name = t.Text, Bracketed = t.Kind == Tk.Bracket, IsKey = t.Kind == Tk.Key, Pos = t.Pos };
                if (t.Kind == Tk.Ident && Peek.Is("(")) nn.Args = Args();
                n = nn;
            }
            return n;
        }

        List<Node> Args()
        {
            Expect("(");
            var list = new List<Node>();
            if (Accept(")")) return list;
            while (true)
            {
                if (Peek.Is(",") || Peek.Is(")")) list.Add(new EmptyNode { Pos = Peek.Pos });
                else list.Add(Expr());
                if (Accept(")")) return list;
                Expect(",");
            }
        }

        Node Primary()
        {
            Token t = Peek;
            switch (t.Kind)
            {
                case Tk.Number:
                    {
                        Next();
                        int i;
                        if (int.TryParse(t.Text, NumberStyles.None, CultureInfo.InvariantCulture, out i)) return new NumberNode { Value = i, Pos = t.Pos };
                        return new NumberNode { Value = double.Parse(t.Text, NumberStyles.Float, CultureInfo.InvariantCulture), Pos = t.Pos };
                    }
                case Tk.String:
                    Next();
                    return new StringNode { Value = t.Text, Pos = t.Pos };
                case Tk.Bracket:
                case Tk.Key:
                    Next();
                    return new NameNode { Name = t.Text, Bracketed = t.Kind == Tk.Bracket, IsKey = t.Kind == Tk.Key, Pos = t.Pos };
                case Tk.Ident:
                    Next();
                    if (t.Is("NULL")) return new NullNode { Pos = t.Pos };
                    if (Peek.Is("(")) return new CallNode { Name = t.Text, Args = Args(), Pos = t.Pos };
                    return new NameNode { Name = t.Text, Pos = t.Pos };
                case Tk.Op:
                    if (t.Text == "{")
                    {
                        Next();
                        var s = new SetNode { Pos = t.Pos };
                        if (Accept("}")) return s;
                        while (true)
                        {
                            Node a = Expr();
                            if (Accept(":")) a = new RangeNode { A = a, B = Expr(), Pos = a.Pos };
                            s.Items.Add(a);
                            if (Accept("}")) return s;
                            Expect(",");
                        }
                    }
                    if (t.Text == "(")
                    {
                        Next();
                        var tuple = new TupleNode { Pos = t.Pos };
                        if (Accept(")")) return tuple;
                        while (true)
                        {
                            tuple.Items.Add(Expr());
                            if (Accept(")")) break;
                            Expect(",");
                        }
                        return tuple.Items.Count == 1 ? tuple.Items[0] : tuple;
                    }
                    break;
            }
            throw Error("Syntax error near " + t);
        }
        #endregion
    }
}
