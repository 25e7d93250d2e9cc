// Stand-in: MDX evaluation of the stand-in local-cube engine. Every value is computed from the
// cube's fact rows: a cell aggregates the rows under its coordinate, calculated members evaluate
// their expressions, and the set and member functions the project uses work on the member trees.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Microsoft.AnalysisServices.AdomdClient.Mdx
{
    internal class Tup
    {
        public RtMember[] M;
        public Tup(params RtMember[] m) { M = m; }
        public string Key { get { return string.Join("|", M.Select(x => x.Id.ToString() + ":" + x.UniqueName)); } }
    }

    internal class SetV
    {
        public List<RtMember[]> T = new List<RtMember[]>();
        public SetV() { }
        public SetV(IEnumerable<RtMember[]> t) { T.AddRange(t); }
    }

    internal class NamedSetDef { public string Name; public string ExpressionText; public Node Expression; public SetV Value; }

    /// <summary>Calculated members, named sets and default members of a session (or of one query,
    /// which copies its session's scope and adds its WITH definitions).</summary>
    internal class Scope
    {
        public RtCube Cube;
        public List<CalcMember> Calcs = new List<CalcMember>();
        public Dictionary<string, NamedSetDef> Sets = new Dictionary<string, NamedSetDef>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<RtHierarchy, RtMember> Defaults = new Dictionary<RtHierarchy, RtMember>();

        public Scope(RtCube cube) { Cube = cube; }

        public Scope Copy()
        {
            var s = new Scope(Cube);
            s.Calcs.AddRange(Calcs);
            foreach (var kv in Sets) s.Sets[kv.Key] = kv.Value;
            foreach (var kv in Defaults) s.Defaults[kv.Key] = kv.Value;
            return s;
        }

        public RtMember DefaultOf(RtHierarchy h)
        {
            RtMember m;
            return Defaults.TryGetValue(h, out m) ? m : h.DefaultMember ?? h.NullMember;
        }

        public RtMember[] DefaultCoordinate()
        {
            var c = new RtMember[Cube.Hierarchies.Count];
            for (int i = 0; i < c.Length; i++) c[i] = DefaultOf(Cube.Hierarchies[i]);
            return c;
        }

        public IEnumerable<RtMember> CalcsOf(RtHierarchy h) { return Calcs.Where(c => c.Member.Hierarchy == h).Select(c => c.Member); }

        /// <summary>Runs a cube command or session statement (CREATE/DROP MEMBER|SET, ALTER CUBE).</summary>
        public void Execute(Statement st)
        {
            var ev = new Evaluator(this);
            if (st is CreateStatement)
            {
                WithItem item = ((CreateStatement)st).Item;
                List<NameNode> chain = StripCube(item.Name);
                if (item.IsSet) DefineSet(item, chain, true);
                else
                {
                    CalcMember cm = DefineMember(item, chain);
                    // Names in the expression must exist; evaluation errors of another kind show in the cells.
                    try { ev.CellValue(DefaultCoordinateWith(cm.Member), 0); }
                    catch (MdxNameException) { Calcs.Remove(cm); throw; }
                    catch (MdxException) { }
                }
            }
            else if (st is DropStatement)
            {
                var d = (DropStatement)st;
                foreach (NameNode n in d.Names)
                {
                    List<NameNode> chain = StripCube(n);
                    if (d.IsSet)
                    {
                        string name = chain[chain.Count - 1].Name;
                        if (!Sets.Remove(name)) throw new MdxNameException("The set '" + name + "' does not exist.");
                    }
                    else
                    {
                        object target = ev.Eval(Rebuild(chain), new Ctx(this, DefaultCoordinate(), 0));
                        var m = target as RtMember;
                        if (m == null || !m.IsCalculated || !Calcs.Contains(m.Calc)) throw new MdxNameException("The calculated member '" + n.Text + "' does not exist.");
                        Calcs.Remove(m.Calc);
                    }
                }
            }
            else if (st is AlterDefaultMemberStatement)
            {
                var a = (AlterDefaultMemberStatement)st;
                object o = ev.Eval(Rebuild(StripCube(a.Dimension)), new Ctx(this, DefaultCoordinate(), 0));
                RtHierarchy h = o is RtDimension ? ((RtDimension)o).DefaultHierarchy : o as RtHierarchy;
                if (h == null) throw new MdxNameException("The dimension '" + a.Dimension.Text + "' was not found in the cube.");
                RtMember m = Evaluator.ToMember(ev.Eval(Parser.ParseExpression(a.Expression), new Ctx(this, DefaultCoordinate(), 0)), null);
                if (m == null || m.Hierarchy != h) throw new MdxException("The default member of '" + h.UniqueName + "' must be one of its members.");
                Defaults[h] = m;
            }
            else throw new MdxException("A SELECT statement cannot be run by ExecuteNonQuery.");
        }

        RtMember[] DefaultCoordinateWith(RtMember m)
        {
            RtMember[] c = DefaultCoordinate();
            c[m.Hierarchy.Index] = m;
            return c;
        }

        /// <summary>Flattens a name chain and drops a leading CURRENTCUBE or cube name.</summary>
        List<NameNode> StripCube(NameNode n)
        {
            var chain = new List<NameNode>();
            for (Node x = n; x is NameNode; x = ((NameNode)x).Target) chain.Insert(0, (NameNode)x);
            if (chain.Count > 1 && (Names.Eq(chain[0].Name, "CURRENTCUBE") || (Names.Eq(chain[0].Name, Cube.Name) && Cube.FindDimension(chain[0].Name) == null)))
                chain.RemoveAt(0);
            return chain;
        }

        static NameNode Rebuild(List<NameNode> chain)
        {
            NameNode r = null;
            foreach (NameNode n in chain) r = new NameNode { Target = r, Name = n.Name, Bracketed = n.Bracketed, IsKey = n.IsKey, Pos = n.Pos };
            return r;
        }

        public void DefineSet(WithItem item, List<NameNode> chain, bool evaluateNow)
        {
            var def = new NamedSetDef { Name = chain[chain.Count - 1].Name, ExpressionText = item.ExprText, Expression = item.Expr };
            Sets[def.Name] = def;
            if (evaluateNow)
            {
                try { def.Value = Evaluator.ToSet(new Evaluator(this).Eval(def.Expression, new Ctx(this, DefaultCoordinate(), 0))); }
                catch { Sets.Remove(def.Name); throw; }
            }
        }

        public CalcMember DefineMember(WithItem item, List<NameNode> chain)
        {
            if (chain.Count < 2) throw new MdxException("The calculated member '" + item.Name.Text + "' must be qualified by a dimension.");
            string name = chain[chain.Count - 1].Name;
            object parentObj = new Evaluator(this).Eval(Rebuild(chain.GetRange(0, chain.Count - 1)), new Ctx(this, DefaultCoordinate(), 0));
            RtHierarchy h;
            RtMember parent = null;
            if (parentObj is RtDimension) h = ((RtDimension)parentObj).DefaultHierarchy;
            else if (parentObj is RtHierarchy) h = (RtHierarchy)parentObj;
            else if (parentObj is RtLevel) h = ((RtLevel)parentObj).Hierarchy;
            else if (parentObj is RtMember && !((RtMember)parentObj).IsNull) { parent = (RtMember)parentObj; h = parent.Hierarchy; }
            else throw new MdxNameException("The parent of the calculated member '" + item.Name.Text + "' was not found in the cube.");
            if (h.IsMeasures) parent = null;
            Calcs.RemoveAll(c => c.Member.Hierarchy == h && c.Member.Parent == parent && Names.Eq(c.Name, name));
            RtLevel level = parent == null ? h.Levels[0] : parent.Depth + 1 < h.Levels.Count ? h.Levels[parent.Depth + 1] : parent.Level;
            var cm = new CalcMember { Name = name, ExpressionText = item.ExprText, Expression = item.Expr };
            foreach (var kv in item.Props) cm.Properties[kv.Key] = kv.Value;
            string so;
            int solve;
            if (cm.Properties.TryGetValue("SOLVE_ORDER", out so) && int.TryParse(so, out solve)) cm.SolveOrder = solve;
            cm.Member = new RtMember
            {
                Level = level,
                Parent = parent,
                Name = name,
                Key = name,
                UniqueName = (parent == null ? h.UniqueName : parent.UniqueName) + "." + Names.Quote(name),
                Calc = cm,
                Id = -1000 - Calcs.Count - (int)(DateTime.Now.Ticks % 100000) * 100,
                PreOrder = int.MaxValue / 2 + Calcs.Count,
                PostOrder = int.MaxValue / 2 + Calcs.Count,
            };
            string vis;
            if (cm.Properties.TryGetValue("VISIBLE", out vis) && (vis == "0" || Names.Eq(vis, "false"))) cm.Member.Hidden = true;
            Calcs.Add(cm);
            return cm;
        }
    }

    internal class MdxNameException : MdxException
    {
        public MdxNameException(string message) : base(message) { }
    }

    internal class Ctx
    {
        public Scope S;
        public RtMember[] Coord;
        public int Depth;
        public Ctx(Scope s, RtMember[] coord, int depth) { S = s; Coord = coord; Depth = depth; }

        public Ctx With(RtMember[] members)
        {
            var c = (RtMember[])Coord.Clone();
            foreach (RtMember m in members) c[m.Hierarchy.Index] = m;
            return new Ctx(S, c, Depth);
        }
    }

    internal class Evaluator
    {
        readonly Scope m_scope;
        RtCube Cube { get { return m_scope.Cube; } }

        public Evaluator(Scope scope) { m_scope = scope; }

        #region Cells
        /// <summary>The value of a cell: the calculated member with the highest solve order is evaluated,
        /// else the measure is aggregated over the fact rows.</summary>
        public object CellValue(RtMember[] coord, int depth)
        {
            if (depth > 64) throw new MdxException("Infinite recursion detected while evaluating a calculated member");
            RtMember best = null;
            foreach (RtMember m in coord)
            {
                if (m.IsNull) return null;
                if (m.IsCalculated && (best == null || m.Calc.SolveOrder >= best.Calc.SolveOrder)) best = m;
            }
            if (best != null)
            {
                object v = Eval(best.Calc.Expression, new Ctx(m_scope, coord, depth + 1));
                return Scalar(v, new Ctx(m_scope, coord, depth + 1));
            }
            RtMember measure = coord[Cube.MeasuresHierarchy.Index];
            if (measure.MeasureIndex < 0) return null;
            return Cube.Aggregate(measure.MeasureIndex, coord);
        }

        public string FormatStringOf(RtMember[] coord)
        {
            RtMember best = null;
            foreach (RtMember m in coord)
                if (m.IsCalculated && (best == null || m.Calc.SolveOrder >= best.Calc.SolveOrder)) best = m;
            string f;
            if (best != null && best.Calc.Properties.TryGetValue("FORMAT_STRING", out f)) return f;
            RtMember measure = coord[Cube.MeasuresHierarchy.Index];
            if (measure.IsCalculated && measure.Calc.Properties.TryGetValue("FORMAT_STRING", out f)) return f;
            if (measure.MeasureIndex >= 0) return Cube.MeasureDefs[measure.MeasureIndex].Format ?? "";
            return "";
        }

        object Scalar(object v, Ctx ctx)
        {
            if (v is RtMember) return CellValue(ctx.With(new[] { (RtMember)v }).Coord, ctx.Depth);
            if (v is Tup) return CellValue(ctx.With(((Tup)v).M).Coord, ctx.Depth);
            if (v is SetV)
            {
                var s = (SetV)v;
                if (s.T.Count == 1) return CellValue(ctx.With(s.T[0]).Coord, ctx.Depth);
                throw new MdxException("A set cannot be used where a value is expected");
            }
            if (v is RtLevel || v is RtHierarchy || v is RtDimension) throw new MdxException("A level, hierarchy or dimension cannot be used where a value is expected");
            return v;
        }

        public object EvalScalar(Node n, Ctx ctx) { return Scalar(Eval(n, ctx), ctx); }
        #endregion

        #region Conversions
        public static SetV ToSet(object o)
        {
            if (o is SetV) return (SetV)o;
            if (o is Tup) return new SetV(new[] { ((Tup)o).M });
            if (o is RtMember) return ((RtMember)o).IsNull ? new SetV() : new SetV(new[] { new[] { (RtMember)o } });
            if (o is RtLevel) return new SetV(((RtLevel)o).Members.Select(m => new[] { m }));
            if (o is RtDimension) o = ((RtDimension)o).DefaultHierarchy;
            if (o is RtHierarchy) return new SetV(((RtHierarchy)o).AllMembersOrdered.Where(m => !m.Hidden).Select(m => new[] { m }));
            if (o == null) return new SetV();
            throw new MdxException("A set was expected but a value was found");
        }

        public static RtMember ToMember(object o, Ctx ctx)
        {
            if (o is RtMember) return (RtMember)o;
            if (o is Tup && ((Tup)o).M.Length == 1) return ((Tup)o).M[0];
            if (o is SetV && ((SetV)o).T.Count == 1 && ((SetV)o).T[0].Length == 1) return ((SetV)o).T[0][0];
            if (o is RtDimension) o = ((RtDimension)o).DefaultHierarchy;
            if (o is RtHierarchy && ctx != null) return ctx.Coord[((RtHierarchy)o).Index];
            throw new MdxException("A member was expected");
        }

        static RtMember[] ToTuple(object o, Ctx ctx)
        {
            if (o is Tup) return ((Tup)o).M;
            if (o is SetV && ((SetV)o).T.Count == 1) return ((SetV)o).T[0];
            return new[] { ToMember(o, ctx) };
        }

        static RtHierarchy ToHierarchy(object o)
        {
            if (o is RtHierarchy) return (RtHierarchy)o;
            if (o is RtDimension) return ((RtDimension)o).DefaultHierarchy;
            if (o is RtLevel) return ((RtLevel)o).Hierarchy;
            if (o is RtMember) return ((RtMember)o).Hierarchy;
            throw new MdxException("A hierarchy was expected");
        }

        public static double Num(object v)
        {
            if (v == null) return 0;
            if (v is int) return (int)v;
            if (v is double) return (double)v;
            if (v is bool) return (bool)v ? 1 : 0;
            if (v is string)
            {
                double d;
                if (double.TryParse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
                throw new MdxException("The string '" + v + "' cannot be converted to a number");
            }
            return Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }

        static bool Bool(object v)
        {
            if (v == null) return false;
            if (v is bool) return (bool)v;
            if (v is string) return ((string)v).Length > 0 && !Names.Eq((string)v, "false");
            return Num(v) != 0;
        }

        static string Str(object v)
        {
            if (v == null) return "";
            if (v is double) return ((double)v).ToString(CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? "True" : "False";
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        static object NumResult(double d)
        {
            if (!double.IsNaN(d) && !double.IsInfinity(d) && Math.Floor(d) == d && Math.Abs(d) < int.MaxValue) return (int)d;
            return d;
        }
        #endregion

        #region Eval
        public object Eval(Node n, Ctx ctx)
        {
            if (n is NumberNode) return ((NumberNode)n).Value;
            if (n is StringNode) return ((StringNode)n).Value;
            if (n is NullNode || n is EmptyNode) return null;
            if (n is FixedMemberNode) return ((FixedMemberNode)n).Member;
            if (n is NameNode) return EvalName((NameNode)n, ctx);
            if (n is CallNode) return Call((CallNode)n, ctx);
            if (n is SetNode) return EvalSetLiteral((SetNode)n, ctx);
            if (n is TupleNode)
            {
                var members = new List<RtMember>();
                foreach (Node i in ((TupleNode)n).Items) members.AddRange(ToTuple(Eval(i, ctx), ctx));
                CheckTuple(members);
                return new Tup(members.ToArray());
            }
            if (n is UnaryNode)
            {
                var u = (UnaryNode)n;
                if (u.Op == "NOT") return !Bool(EvalScalar(u.A, ctx));
                object v = EvalScalar(u.A, ctx);
                if (v == null) return null;
                return v is int ? (object)(-(int)v) : -Num(v);
            }
            if (n is BinaryNode) return Binary((BinaryNode)n, ctx);
            if (n is RangeNode) throw new MdxException("A range (:) is only allowed inside a set");
            throw new MdxException("Unsupported expression");
        }

        static void CheckTuple(List<RtMember> members)
        {
            for (int i = 0; i < members.Count; i++)
                for (int j = i + 1; j < members.Count; j++)
                    if (members[i].Hierarchy == members[j].Hierarchy)
                        throw new MdxException("The '" + members[i].Hierarchy.UniqueName + "' hierarchy appears more than once in the tuple");
        }

        object EvalSetLiteral(SetNode s, Ctx ctx)
        {
            var result = new SetV();
            foreach (Node i in s.Items)
            {
                if (i is RangeNode)
                {
                    var r = (RangeNode)i;
                    RtMember a = ToMember(Eval(r.A, ctx), ctx), b = ToMember(Eval(r.B, ctx), ctx);
                    if (a.IsNull || b.IsNull) continue;
                    if (a.Level != b.Level) throw new MdxException("The members of a range must be on the same level");
                    List<RtMember> list = a.Level.Members;
                    int x = Math.Min(a.LevelIndex, b.LevelIndex), y = Math.Max(a.LevelIndex, b.LevelIndex);
                    for (int k = x; k <= y; k++) result.T.Add(new[] { list[k] });
                    continue;
                }
                object v = Eval(i, ctx);
                if (v is RtMember && ((RtMember)v).IsNull) continue;
                result.T.AddRange(ToSet(v).T);
            }
            return result;
        }

        object Binary(BinaryNode b, Ctx ctx)
        {
            if (b.Op == "IS")
            {
                object l = Eval(b.A, ctx);
                if (b.B is NullNode) return l == null || (l is RtMember && ((RtMember)l).IsNull);
                return ReferenceEquals(ToMember(l, ctx), ToMember(Eval(b.B, ctx), ctx));
            }
            if (b.Op == "AND") return Bool(EvalScalar(b.A, ctx)) && Bool(EvalScalar(b.B, ctx));
            if (b.Op == "OR") return Bool(EvalScalar(b.A, ctx)) || Bool(EvalScalar(b.B, ctx));
            if (b.Op == "XOR") return Bool(EvalScalar(b.A, ctx)) ^ Bool(EvalScalar(b.B, ctx));

            object x = Eval(b.A, ctx), y = Eval(b.B, ctx);
            if ((b.Op == "+" || b.Op == "-" || b.Op == "*") && (x is SetV || y is SetV))
            {
                SetV sa = ToSet(x), sb = ToSet(y);
                if (b.Op == "+") return Union(sa, sb);
                if (b.Op == "-") return Except(sa, sb);
                return CrossJoin(new List<SetV> { sa, sb });
            }
            x = Scalar(x, ctx);
            y = Scalar(y, ctx);
            switch (b.Op)
            {
                case "+":
                    if (x is string || y is string) return Str(x) + Str(y);
                    if (x == null && y == null) return null;
                    if (x is int && y is int) return NumResult((double)(int)x + (int)y);
                    return Num(x) + Num(y);
                case "-":
                    if (x == null && y == null) return null;
                    if (x is int && y is int) return NumResult((double)(int)x - (int)y);
                    return Num(x) - Num(y);
                case "*":
                    if (x == null || y == null) return null;
                    if (x is int && y is int) return NumResult((double)(int)x * (int)y);
                    return Num(x) * Num(y);
                case "/":
                    {
                        if (x == null) return null;
                        double d = Num(y), nx = Num(x);
                        if (d == 0) return nx == 0 ? double.NaN : nx > 0 ? double.PositiveInfinity : double.NegativeInfinity;
                        return nx / d;
                    }
                default:
                    int c;
                    if (x is string && y is string) c = string.Compare((string)x, (string)y, StringComparison.CurrentCultureIgnoreCase);
                    else if (x is string || y is string) c = string.Compare(Str(x), Str(y), StringComparison.CurrentCultureIgnoreCase);
                    else c = Num(x).CompareTo(Num(y));
                    switch (b.Op)
                    {
                        case "=": return c == 0;
                        case "<>": return c != 0;
                        case "<": return c < 0;
                        case ">": return c > 0;
                        case "<=": return c <= 0;
                        case ">=": return c >= 0;
                    }
                    break;
            }
            throw new MdxException("Unsupported operator " + b.Op);
        }
        #endregion

        #region Names
        object EvalName(NameNode n, Ctx ctx)
        {
            if (n.Target == null)
            {
                if (n.Args != null) return Call(new CallNode { Name = n.Name, Args = n.Args, Pos = n.Pos }, ctx);
                return ResolveRoot(n);
            }
            object t = EvalName2(n.Target, ctx);
            if (!n.Bracketed && !n.IsKey)
            {
                object r;
                if (TryMethod(t, n, ctx, out r)) return r;
            }
            if (n.Args != null) throw new MdxException("The function '" + n.Name + "' cannot be applied here (" + n.Text + ")");
            object found = Lookup(t, n.Name, n.IsKey);
            if (found == null) throw new MdxNameException("The member '" + n.Text + "' was not found in the cube when the string, " + n.Text + ", was parsed");
            return found;
        }

        object EvalName2(Node target, Ctx ctx)
        {
            if (target is FixedMemberNode) return ((FixedMemberNode)target).Member;
            return target is NameNode ? EvalName((NameNode)target, ctx) : Eval(target, ctx);
        }

        object ResolveRoot(NameNode n)
        {
            string name = n.Name;
            if (!n.IsKey)
            {
                RtDimension d = Cube.FindDimension(name);
                if (d != null) return d;
                NamedSetDef set;
                if (m_scope.Sets.TryGetValue(name, out set))
                {
                    if (set.Value == null) set.Value = ToSet(Eval(set.Expression, new Ctx(m_scope, m_scope.DefaultCoordinate(), 0)));
                    return set.Value;
                }
                if (Names.Eq(name, Cube.Name) || Names.Eq(name, "CURRENTCUBE")) return Cube;
                // A measure may be named alone.
                object m = Lookup(Cube.MeasuresHierarchy, name, false);
                if (m != null) return m;
                // A hierarchy named as [Dimension.Hierarchy].
                foreach (RtHierarchy h in Cube.Hierarchies)
                    if (Names.Eq(h.Dimension.Name + "." + h.Name, name)) return h;
            }
            throw new MdxNameException("The dimension '" + n.Text + "' was not found in the cube when the string, " + n.Text + ", was parsed");
        }

        object Lookup(object t, string name, bool isKey)
        {
            if (t is RtCube) return ResolveRoot(new NameNode { Name = name, IsKey = isKey, Bracketed = true });
            if (t is RtDimension)
            {
                var d = (RtDimension)t;
                if (!isKey)
                    foreach (RtHierarchy h in d.Hierarchies)
                        if (h.UniqueName != d.UniqueName && Names.Eq(h.Name, name)) return h;
                return Lookup(d.DefaultHierarchy, name, isKey);
            }
            if (t is RtHierarchy)
            {
                var h = (RtHierarchy)t;
                if (!isKey)
                {
                    foreach (RtLevel l in h.Levels) if (Names.Eq(l.Name, name)) return l;
                    foreach (RtMember c in m_scope.CalcsOf(h)) if (c.Parent == null && Names.Eq(c.Name, name)) return c;
                }
                foreach (RtMember m in h.RootMembers) if (Match(m, name, isKey)) return m;
                if (h.AllMember != null)
                    foreach (RtMember m in h.AllMember.Children) if (Match(m, name, isKey)) return m;
                foreach (RtMember m in h.AllMembersOrdered) if (Match(m, name, isKey)) return m;
                foreach (RtMember c in m_scope.CalcsOf(h)) if (!isKey && Names.Eq(c.Name, name)) return c;
                return null;
            }
            if (t is RtLevel)
            {
                var l = (RtLevel)t;
                foreach (RtMember m in l.Members) if (Match(m, name, isKey)) return m;
                foreach (RtMember c in m_scope.CalcsOf(l.Hierarchy)) if (c.Level == l && !isKey && Names.Eq(c.Name, name)) return c;
                return null;
            }
            if (t is RtMember)
            {
                var p = (RtMember)t;
                foreach (RtMember m in p.Children) if (Match(m, name, isKey)) return m;
                foreach (RtMember c in m_scope.CalcsOf(p.Hierarchy)) if (c.Parent == p && !isKey && Names.Eq(c.Name, name)) return c;
                return null;
            }
            return null;
        }

        static bool Match(RtMember m, string name, bool isKey)
        {
            return isKey ? Names.Eq(m.Key, name) : Names.Eq(m.Name, name);
        }

        bool TryMethod(object t, NameNode n, Ctx ctx, out object result)
        {
            string f = n.Name.ToUpperInvariant();
            List<Node> args = n.Args ?? new List<Node>();
            result = null;
            if (t is RtCube) return false;
            if (t is SetV || (t is Tup && f != "ITEM" && f != "COUNT"))
            {
                SetV s = ToSet(t);
                switch (f)
                {
                    case "COUNT": result = s.T.Count; return true;
                    case "ITEM":
                        {
                            object a = Eval(args[0], ctx);
                            if (a is string)
                            {
                                RtMember[] hit = s.T.FirstOrDefault(x => Names.Eq(string.Join(",", x.Select(m => m.UniqueName)), (string)a));
                                result = hit == null ? null : new Tup(hit);
                                return true;
                            }
                            int i = (int)Num(a);
                            if (i < 0 || i >= s.T.Count) { result = new Tup(new RtMember[0]); return true; }
                            result = new Tup(s.T[i]);
                            return true;
                        }
                }
                if (t is SetV) throw new MdxException("The function '" + n.Name + "' cannot be applied to a set");
            }
            if (t is Tup)
            {
                var tp = (Tup)t;
                if (f == "COUNT") { result = tp.M.Length; return true; }
                if (f == "ITEM")
                {
                    int i = (int)Num(EvalScalar(args[0], ctx));
                    if (i < 0 || i >= tp.M.Length) throw new MdxException("The tuple has no item " + i);
                    result = tp.M[i];
                    return true;
                }
                if (tp.M.Length == 1) t = tp.M[0];
                else return false;
            }
            if (t is RtMember)
            {
                var m = (RtMember)t;
                switch (f)
                {
                    case "NAME": result = m.Name; return true;
                    case "UNIQUENAME": result = m.UniqueName; return true;
                    case "CAPTION": result = m.Caption; return true;
                    case "VALUE": result = CellValue(ctx.With(new[] { m }).Coord, ctx.Depth); return true;
                    case "PARENT": result = m.Parent ?? m.Hierarchy.NullMember; return true;
                    case "CHILDREN": result = new SetV(m.Children.Select(c => new[] { c })); return true;
                    case "FIRSTCHILD": result = m.Children.Count > 0 ? m.Children[0] : m.Hierarchy.NullMember; return true;
                    case "LASTCHILD": result = m.Children.Count > 0 ? m.Children[m.Children.Count - 1] : m.Hierarchy.NullMember; return true;
                    case "SIBLINGS": result = new SetV(Siblings(m).Select(c => new[] { c })); return true;
                    case "FIRSTSIBLING": result = Siblings(m).FirstOrDefault() ?? m; return true;
                    case "LASTSIBLING": result = Siblings(m).LastOrDefault() ?? m; return true;
                    case "PREVMEMBER": result = Lag(m, 1); return true;
                    case "NEXTMEMBER": result = Lag(m, -1); return true;
                    case "LAG": result = Lag(m, (int)Num(EvalScalar(args[0], ctx))); return true;
                    case "LEAD": result = Lag(m, -(int)Num(EvalScalar(args[0], ctx))); return true;
                    case "LEVEL": result = m.Level; return true;
                    case "HIERARCHY": result = m.Hierarchy; return true;
                    case "DIMENSION": result = m.Hierarchy; return true;
                    case "PROPERTIES": result = Property(m, Str(EvalScalar(args[0], ctx))); return true;
                    case "ITEM": result = m; return true;
                    case "COUNT": result = 1; return true;
                    case "ORDINAL": result = m.LevelIndex; return true;
                    case "MEMBERVALUE": result = m.Key; return true;
                }
                return false;
            }
            if (t is RtLevel)
            {
                var l = (RtLevel)t;
                switch (f)
                {
                    case "MEMBERS": result = new SetV(l.Members.Where(x => !x.Hidden).Select(x => new[] { x })); return true;
                    case "ALLMEMBERS": result = new SetV(l.Members.Concat(m_scope.CalcsOf(l.Hierarchy).Where(c => c.Level == l)).Select(x => new[] { x })); return true;
                    case "NAME": result = l.Name; return true;
                    case "UNIQUENAME": result = l.UniqueName; return true;
                    case "CAPTION": result = l.Name; return true;
                    case "ORDINAL": result = l.Depth; return true;
                    case "HIERARCHY": case "DIMENSION": result = l.Hierarchy; return true;
                    case "COUNT": result = l.Members.Count; return true;
                }
                return false;
            }
            if (t is RtDimension || t is RtHierarchy)
            {
                RtHierarchy h = ToHierarchy(t);
                switch (f)
                {
                    case "MEMBERS": result = ToSet(h); return true;
                    case "ALLMEMBERS": result = new SetV(h.AllMembersOrdered.Concat(m_scope.CalcsOf(h)).Select(x => new[] { x })); return true;
                    case "CURRENTMEMBER": result = ctx.Coord[h.Index]; return true;
                    case "DEFAULTMEMBER": result = m_scope.DefaultOf(h); return true;
                    case "ALLMEMBER": result = h.AllMember ?? h.NullMember; return true;
                    case "CHILDREN": result = new SetV(h.RootMembers.Select(x => new[] { x })); return true;
                    case "LEVELS":
                        {
                            object a = EvalScalar(args[0], ctx);
                            RtLevel l = a is string ? h.Levels.FirstOrDefault(x => Names.Eq(x.Name, (string)a)) : ((int)Num(a) >= 0 && (int)Num(a) < h.Levels.Count ? h.Levels[(int)Num(a)] : null);
                            if (l == null) throw new MdxNameException("The level '" + Str(a) + "' was not found in " + h.UniqueName);
                            result = l;
                            return true;
                        }
                    case "NAME": result = t is RtDimension ? ((RtDimension)t).Name : h.Name; return true;
                    case "UNIQUENAME": result = t is RtDimension ? ((RtDimension)t).UniqueName : h.UniqueName; return true;
                    case "CAPTION": result = t is RtDimension ? ((RtDimension)t).Name : h.Name; return true;
                    case "DIMENSION": result = h.Dimension; return true;
                    case "HIERARCHY": result = h; return true;
                    case "COUNT": result = h.Levels.Count; return true;
                }
                // A member function applied to a hierarchy works on its current member.
                return TryMethod(ctx.Coord[h.Index], n, ctx, out result);
            }
            return false;
        }

        internal static object Property(RtMember m, string p)
        {
            switch (p.ToUpperInvariant())
            {
                case "KEY":
                case "MEMBER_KEY":
                case "KEY0":
                    {
                        double d;
                        return Names.TryNumber(m.Key, out d) ? (object)d : m.Key;
                    }
                case "NAME": case "MEMBER_NAME": return m.Name;
                case "CAPTION": case "MEMBER_CAPTION": return m.Caption;
                case "UNIQUE_NAME": case "MEMBER_UNIQUE_NAME": return m.UniqueName;
                case "LEVEL_UNIQUE_NAME": return m.Level.UniqueName;
                case "LEVEL_NUMBER": return m.Depth;
                case "HIERARCHY_UNIQUE_NAME": return m.Hierarchy.UniqueName;
                case "DIMENSION_UNIQUE_NAME": return m.Hierarchy.Dimension.UniqueName;
                case "PARENT_UNIQUE_NAME": return m.Parent == null ? "" : m.Parent.UniqueName;
                case "CHILDREN_CARDINALITY": return m.Children.Count;
                case "ID": return m.Id;
            }
            if (m.Calc != null)
            {
                string cp;
                if (m.Calc.Properties.TryGetValue(p, out cp)) return cp;
            }
            if (m.Level.PropertyNames.Any(x => Names.Eq(x, p))) return m.GetProperty(p) ?? "";
            throw new MdxNameException("The property '" + p + "' was not found for the member " + m.UniqueName);
        }

        static IEnumerable<RtMember> Siblings(RtMember m)
        {
            if (m.IsCalculated) return new[] { m };
            return m.Parent != null ? m.Parent.Children : m.Hierarchy.RootMembers;
        }

        static RtMember Lag(RtMember m, int n)
        {
            if (m.IsNull || m.IsCalculated) return m.Hierarchy.NullMember;
            int i = m.LevelIndex - n;
            return i >= 0 && i < m.Level.Members.Count ? m.Level.Members[i] : m.Hierarchy.NullMember;
        }
        #endregion

        #region Functions
        string Flag(List<Node> args, int i)
        {
            if (args.Count <= i) return null;
            var n = args[i] as NameNode;
            if (n != null && n.Target == null && !n.Bracketed && n.Args == null) return n.Name.ToUpperInvariant();
            if (args[i] is EmptyNode) return null;
            return null;
        }

        void ArgCount(CallNode c, int min, int max)
        {
            if (c.Args.Count < min || c.Args.Count > max)
                throw new MdxException("The " + c.Name.ToUpperInvariant() + " function expects " + (min == max ? min.ToString() : min + " to " + max) + " arguments; " + c.Args.Count + " were given");
        }

        SetV SetArg(CallNode c, int i, Ctx ctx) { return ToSet(Eval(c.Args[i], ctx)); }
        RtMember MemberArg(CallNode c, int i, Ctx ctx) { return ToMember(Eval(c.Args[i], ctx), ctx); }
        int IntArg(CallNode c, int i, Ctx ctx) { return (int)Num(EvalScalar(c.Args[i], ctx)); }
        bool Has(CallNode c, int i) { return c.Args.Count > i && !(c.Args[i] is EmptyNode); }

        RtLevel LevelArg(CallNode c, int i, Ctx ctx)
        {
            object o = Eval(c.Args[i], ctx);
            if (o is RtLevel) return (RtLevel)o;
            throw new MdxException("The " + c.Name.ToUpperInvariant() + " function expects a level as argument " + (i + 1));
        }

        object Call(CallNode c, Ctx ctx)
        {
            switch (c.Name.ToUpperInvariant())
            {
                case "ADDCALCULATEDMEMBERS":
                    {
                        ArgCount(c, 1, 1);
                        SetV s = SetArg(c, 0, ctx);
                        var levels = new HashSet<RtLevel>(s.T.Where(t => t.Length == 1).Select(t => t[0].Level));
                        var result = new SetV(s.T);
                        var keys = new HashSet<RtMember>(s.T.Where(t => t.Length == 1).Select(t => t[0]));
                        foreach (CalcMember cm in m_scope.Calcs)
                            if (levels.Contains(cm.Member.Level) && !cm.Member.Hidden && !keys.Contains(cm.Member)) result.T.Add(new[] { cm.Member });
                        return result;
                    }
                case "VISUALTOTALS":
                    {
                        ArgCount(c, 1, 2);
                        return VisualTotals(SetArg(c, 0, ctx), Has(c, 1) ? Str(EvalScalar(c.Args[1], ctx)) : null);
                    }
                case "STRIPCALCULATEDMEMBERS":
                    ArgCount(c, 1, 1);
                    return new SetV(SetArg(c, 0, ctx).T.Where(t => !t.Any(m => m.IsCalculated)));
                case "HEAD":
                case "TAIL":
                    {
                        ArgCount(c, 1, 2);
                        SetV s = SetArg(c, 0, ctx);
                        int n = Has(c, 1) ? IntArg(c, 1, ctx) : 1;
                        n = Math.Max(0, Math.Min(n, s.T.Count));
                        return new SetV(c.Name.ToUpperInvariant() == "HEAD" ? s.T.Take(n) : s.T.Skip(s.T.Count - n));
                    }
                case "SUBSET":
                    {
                        ArgCount(c, 2, 3);
                        SetV s = SetArg(c, 0, ctx);
                        int start = IntArg(c, 1, ctx);
                        int n = Has(c, 2) ? IntArg(c, 2, ctx) : s.T.Count;
                        return new SetV(s.T.Skip(Math.Max(0, start)).Take(Math.Max(0, n)));
                    }
                case "FILTER":
                    {
                        ArgCount(c, 2, 2);
                        SetV s = SetArg(c, 0, ctx);
                        return new SetV(s.T.Where(t => Bool(EvalScalar(c.Args[1], ctx.With(t)))));
                    }
                case "NONEMPTY":
                    {
                        ArgCount(c, 1, 2);
                        SetV s = SetArg(c, 0, ctx);
                        SetV by = Has(c, 1) ? SetArg(c, 1, ctx) : null;
                        return new SetV(s.T.Where(t => by == null ? CellValue(ctx.With(t).Coord, ctx.Depth) != null : by.T.Any(b => CellValue(ctx.With(t).With(b).Coord, ctx.Depth) != null)));
                    }
                case "NONEMPTYCROSSJOIN":
                    {
                        var sets = c.Args.Select(a => ToSet(Eval(a, ctx))).ToList();
                        SetV cj = CrossJoin(sets);
                        return new SetV(cj.T.Where(t => CellValue(ctx.With(t).Coord, ctx.Depth) != null));
                    }
                case "ORDER":
                    {
                        ArgCount(c, 2, 3);
                        SetV s = SetArg(c, 0, ctx);
                        string flag = Flag(c.Args, 2) ?? "ASC";
                        return Order(s, c.Args[1], flag, ctx);
                    }
                case "TOPCOUNT":
                case "BOTTOMCOUNT":
                    {
                        ArgCount(c, 2, 3);
                        SetV s = SetArg(c, 0, ctx);
                        int n = Math.Max(0, IntArg(c, 1, ctx));
                        if (!Has(c, 2)) return new SetV(s.T.Take(n));
                        SetV o = Order(s, c.Args[2], c.Name.ToUpperInvariant() == "TOPCOUNT" ? "BDESC" : "BASC", ctx);
                        return new SetV(o.T.Take(n));
                    }
                case "HIERARCHIZE":
                    {
                        ArgCount(c, 1, 2);
                        SetV s = SetArg(c, 0, ctx);
                        bool post = Flag(c.Args, 1) == "POST";
                        var list = s.T.Select((t, i) => new { t, i }).ToList();
                        list.Sort((a, b) =>
                        {
                            int n = Math.Min(a.t.Length, b.t.Length);
                            for (int k = 0; k < n; k++)
                            {
                                int r = HierCompare(a.t[k], b.t[k], post);
                                if (r != 0) return r;
                            }
                            return a.i.CompareTo(b.i);
                        });
                        return new SetV(list.Select(x => x.t));
                    }
                case "INTERSECT":
                    {
                        // The optional third argument is counted but never read, so Intersect with
                        // ALL still removes duplicates. In MDX, ALL keeps the intersecting
                        // duplicates of the first set.
                        ArgCount(c, 2, 3);
                        SetV a = SetArg(c, 0, ctx), b = SetArg(c, 1, ctx);
                        var keys = new HashSet<string>(b.T.Select(t => new Tup(t).Key));
                        return Distinct(new SetV(a.T.Where(t => keys.Contains(new Tup(t).Key))));
                    }
                case "EXCEPT":
                    // A third argument such as ALL is accepted but ignored, and Except always
                    // removes duplicates. In MDX, Except with ALL keeps the duplicates found in
                    // the first set.
                    ArgCount(c, 2, 3);
                    return Except(SetArg(c, 0, ctx), SetArg(c, 1, ctx));
                case "UNION":
                    {
                        SetV r = new SetV();
                        // An ALL argument is only skipped, and each step goes through Union, which
                        // removes duplicates. So Union({a}, {a}, ALL) gives a once here, while
                        // MDX's Union with ALL keeps both.
                        foreach (Node a in c.Args) if (Flag(new List<Node> { a }, 0) != "ALL") r = Union(r, ToSet(Eval(a, ctx)));
                        return r;
                    }
                case "DISTINCT":
                    ArgCount(c, 1, 1);
                    return Distinct(SetArg(c, 0, ctx));
                case "CROSSJOIN":
                    return CrossJoin(c.Args.Select(a => ToSet(Eval(a, ctx))).ToList());
                case "DESCENDANTS":
                    return Descendants(c, ctx);
                case "ASCENDANTS":
                    {
                        ArgCount(c, 1, 1);
                        RtMember m = MemberArg(c, 0, ctx);
                        var r = new SetV();
                        for (RtMember p = m; p != null && !p.IsNull; p = p.Parent) r.T.Add(new[] { p });
                        return r;
                    }
                case "DRILLDOWNMEMBER":
                    {
                        ArgCount(c, 2, 3);
                        SetV s = SetArg(c, 0, ctx), by = SetArg(c, 1, ctx);
                        bool recursive = Flag(c.Args, 2) == "RECURSIVE";
                        var drill = new HashSet<RtMember>(by.T.SelectMany(t => t));
                        var result = new SetV();
                        for (int i = 0; i < s.T.Count; i++)
                        {
                            RtMember[] next = i + 1 < s.T.Count ? s.T[i + 1] : null;
                            DrillDown(s.T[i], drill, recursive, next, result);
                        }
                        return result;
                    }
                case "LASTPERIODS":
                    {
                        ArgCount(c, 1, 2);
                        int n = IntArg(c, 0, ctx);
                        RtMember m = Has(c, 1) ? MemberArg(c, 1, ctx) : ctx.Coord[TimeHierarchy(ctx).Index];
                        if (m.IsNull || m.IsCalculated) return new SetV();
                        int from = n >= 0 ? m.LevelIndex - n + 1 : m.LevelIndex;
                        int to = n >= 0 ? m.LevelIndex : m.LevelIndex - n - 1;
                        from = Math.Max(0, from);
                        to = Math.Min(m.Level.Members.Count - 1, to);
                        var r = new SetV();
                        for (int i = from; i <= to; i++) r.T.Add(new[] { m.Level.Members[i] });
                        return r;
                    }
                case "PERIODSTODATE":
                    {
                        ArgCount(c, 0, 2);
                        RtMember m = Has(c, 1) ? MemberArg(c, 1, ctx) : null;
                        RtLevel l = Has(c, 0) ? LevelArg(c, 0, ctx) : null;
                        if (m == null) m = ctx.Coord[(l != null ? l.Hierarchy : TimeHierarchy(ctx)).Index];
                        if (l == null) l = m.Parent != null ? m.Parent.Level : m.Level;
                        return PeriodsToDate(l, m);
                    }
                case "YTD":
                case "QTD":
                case "MTD":
                case "WTD":
                    {
                        ArgCount(c, 0, 1);
                        RtMember m = Has(c, 0) ? MemberArg(c, 0, ctx) : ctx.Coord[TimeHierarchy(ctx).Index];
                        string type = c.Name.ToUpperInvariant() == "YTD" ? "YEAR" : c.Name.ToUpperInvariant() == "QTD" ? "QUARTER" : c.Name.ToUpperInvariant() == "MTD" ? "MONTH" : "WEEK";
                        RtLevel l = m.Hierarchy.Levels.FirstOrDefault(x => Names.Eq(x.LevelType, type));
                        if (l == null) throw new MdxException("The " + c.Name.ToUpperInvariant() + " function needs a level of type " + type + " in " + m.Hierarchy.UniqueName);
                        return PeriodsToDate(l, m);
                    }
                case "PARALLELPERIOD":
                    {
                        ArgCount(c, 0, 3);
                        RtMember m = Has(c, 2) ? MemberArg(c, 2, ctx) : null;
                        RtLevel l = Has(c, 0) ? LevelArg(c, 0, ctx) : null;
                        if (m == null) m = ctx.Coord[(l != null ? l.Hierarchy : TimeHierarchy(ctx)).Index];
                        if (l == null) l = m.Parent != null ? m.Parent.Level : m.Level;
                        int n = Has(c, 1) ? IntArg(c, 1, ctx) : 1;
                        return ParallelPeriod(l, n, m);
                    }
                case "COUSIN":
                    {
                        ArgCount(c, 2, 2);
                        RtMember m = MemberArg(c, 0, ctx), anc = MemberArg(c, 1, ctx);
                        return Cousin(m, anc);
                    }
                case "ANCESTOR":
                    {
                        ArgCount(c, 2, 2);
                        RtMember m = MemberArg(c, 0, ctx);
                        object a = Eval(c.Args[1], ctx);
                        if (a is RtLevel) return m.AncestorAtDepth(((RtLevel)a).Depth) ?? m.Hierarchy.NullMember;
                        int n = (int)Num(Scalar(a, ctx));
                        RtMember p = m;
                        for (int i = 0; i < n && p != null; i++) p = p.Parent;
                        return p ?? m.Hierarchy.NullMember;
                    }
                case "OPENINGPERIOD":
                case "CLOSINGPERIOD":
                    {
                        ArgCount(c, 0, 2);
                        RtLevel l = Has(c, 0) ? LevelArg(c, 0, ctx) : null;
                        RtMember m = Has(c, 1) ? MemberArg(c, 1, ctx) : ctx.Coord[(l != null ? l.Hierarchy : TimeHierarchy(ctx)).Index];
                        if (l == null) l = m.Depth + 1 < m.Hierarchy.Levels.Count ? m.Hierarchy.Levels[m.Depth + 1] : m.Level;
                        var under = l.Members.Where(x => x == m || x.IsDescendantOf(m)).ToList();
                        if (under.Count == 0) return m.Hierarchy.NullMember;
                        return c.Name.ToUpperInvariant() == "OPENINGPERIOD" ? under[0] : under[under.Count - 1];
                    }
                case "GENERATE":
                    {
                        ArgCount(c, 2, 3);
                        SetV s = SetArg(c, 0, ctx);
                        var parts = new List<object>();
                        bool isSet = false;
                        foreach (RtMember[] t in s.T)
                        {
                            object v = Eval(c.Args[1], ctx.With(t));
                            if (v is SetV || v is Tup || v is RtMember) isSet = true;
                            parts.Add(v);
                        }
                        if (isSet || s.T.Count == 0 && Flag(c.Args, 2) == "ALL")
                        {
                            bool all = Flag(c.Args, 2) == "ALL";
                            var r = new SetV();
                            foreach (object p in parts) r.T.AddRange(ToSet(p).T);
                            return all ? r : Distinct(r);
                        }
                        string delim = Has(c, 2) ? Str(EvalScalar(c.Args[2], ctx)) : "";
                        return string.Join(delim, parts.Select(p => Str(Scalar(p, ctx))));
                    }
                case "SUM":
                case "AVG":
                case "MIN":
                case "MAX":
                case "AGGREGATE":
                case "MEDIAN":
                    {
                        ArgCount(c, 1, 2);
                        SetV s = SetArg(c, 0, ctx);
                        var values = new List<double>();
                        foreach (RtMember[] t in s.T)
                        {
                            Ctx tc = ctx.With(t);
                            object v = Has(c, 1) ? EvalScalar(c.Args[1], tc) : CellValue(tc.Coord, ctx.Depth);
                            if (v != null) values.Add(Num(v));
                        }
                        if (values.Count == 0) return null;
                        string f = c.Name.ToUpperInvariant();
                        if (f == "AGGREGATE")
                        {
                            RtMember measure = ctx.Coord[Cube.MeasuresHierarchy.Index];
                            string mf = measure.MeasureIndex >= 0 ? (Cube.MeasureDefs[measure.MeasureIndex].Function ?? "SUM").ToUpperInvariant() : "SUM";
                            f = mf == "MIN" || mf == "MAX" ? mf : "SUM";
                        }
                        switch (f)
                        {
                            case "SUM": return values.Sum();
                            case "AVG": return values.Average();
                            case "MIN": return values.Min();
                            case "MAX": return values.Max();
                            default:
                                values.Sort();
                                int k = values.Count / 2;
                                return values.Count % 2 == 1 ? values[k] : (values[k - 1] + values[k]) / 2;
                        }
                    }
                case "COUNT":
                    {
                        ArgCount(c, 1, 2);
                        SetV s = SetArg(c, 0, ctx);
                        if (Flag(c.Args, 1) == "EXCLUDEEMPTY")
                            return s.T.Count(t => CellValue(ctx.With(t).Coord, ctx.Depth) != null);
                        return s.T.Count;
                    }
                case "RANK":
                    {
                        ArgCount(c, 2, 3);
                        RtMember[] t = ToTuple(Eval(c.Args[0], ctx), ctx);
                        SetV s = SetArg(c, 1, ctx);
                        string key = new Tup(t).Key;
                        int pos = s.T.FindIndex(x => new Tup(x).Key == key);
                        if (pos < 0) return 0;
                        if (!Has(c, 2)) return pos + 1;
                        double v = Num(EvalScalar(c.Args[2], ctx.With(t)));
                        return 1 + s.T.Count(x => Num(EvalScalar(c.Args[2], ctx.With(x))) > v);
                    }
                case "IIF":
                    ArgCount(c, 3, 3);
                    return Bool(EvalScalar(c.Args[0], ctx)) ? Eval(c.Args[1], ctx) : Eval(c.Args[2], ctx);
                case "ISEMPTY":
                    {
                        ArgCount(c, 1, 1);
                        object v = EvalScalar(c.Args[0], ctx);
                        return v == null || (v is string && ((string)v).Length == 0 && false);
                    }
                case "COALESCEEMPTY":
                    foreach (Node a in c.Args)
                    {
                        object v = EvalScalar(a, ctx);
                        if (v != null) return v;
                    }
                    return null;
                case "ISLEAF":
                    ArgCount(c, 1, 1);
                    return MemberArg(c, 0, ctx).Children.Count == 0;
                case "ISANCESTOR":
                    {
                        ArgCount(c, 2, 2);
                        RtMember a = MemberArg(c, 0, ctx), m = MemberArg(c, 1, ctx);
                        return m.IsDescendantOf(a);
                    }
                case "ISSIBLING":
                    {
                        ArgCount(c, 2, 2);
                        RtMember a = MemberArg(c, 0, ctx), m = MemberArg(c, 1, ctx);
                        return a != m && a.Parent == m.Parent && a.Level == m.Level;
                    }
                case "CSTR":
                    ArgCount(c, 1, 1);
                    return Str(EvalScalar(c.Args[0], ctx));
                case "CDBL":
                    ArgCount(c, 1, 1);
                    return Num(EvalScalar(c.Args[0], ctx));
                case "CINT":
                case "INT":
                    ArgCount(c, 1, 1);
                    // Both CInt and Int round to the nearest integer here, with halves going to
                    // even. VBA's Int, which MDX also offers, instead truncates toward negative
                    // infinity: Int(2.7) is 2 there but 3 in this stub.
                    return (int)Math.Round(Num(EvalScalar(c.Args[0], ctx)));
                case "ABS":
                    {
                        ArgCount(c, 1, 1);
                        object v = EvalScalar(c.Args[0], ctx);
                        return v == null ? null : (object)Math.Abs(Num(v));
                    }
                case "STRTOMEMBER":
                case "STRTOSET":
                case "STRTOTUPLE":
                    {
                        // A second argument such as CONSTRAINED is counted but not applied, so the
                        // string is parsed and evaluated as any MDX expression. The MDX functions,
                        // given CONSTRAINED, accept only qualified or unqualified member names.
                        ArgCount(c, 1, 2);
                        object v = Eval(Parser.ParseExpression(Str(EvalScalar(c.Args[0], ctx))), ctx);
                        string f = c.Name.ToUpperInvariant();
                        if (f == "STRTOMEMBER") return ToMember(v, ctx);
                        if (f == "STRTOSET") return ToSet(v);
                        return new Tup(ToTuple(v, ctx));
                    }
                case "MEMBERTOSTR":
                    ArgCount(c, 1, 1);
                    return MemberArg(c, 0, ctx).UniqueName;
                case "SETTOSTR":
                    ArgCount(c, 1, 1);
                    return "{" + string.Join(", ", SetArg(c, 0, ctx).T.Select(t => t.Length == 1 ? t[0].UniqueName : "(" + string.Join(", ", t.Select(m => m.UniqueName)) + ")")) + "}";
                case "TUPLETOSTR":
                    {
                        ArgCount(c, 1, 1);
                        RtMember[] t = ToTuple(Eval(c.Args[0], ctx), ctx);
                        return t.Length == 1 ? t[0].UniqueName : "(" + string.Join(", ", t.Select(m => m.UniqueName)) + ")";
                    }
            }
            throw new MdxException("The function '" + c.Name + "' is not supported by the local cube engine");
        }

        /// <summary>Members of the set that have descendants in the set are replaced by members
        /// whose value aggregates those descendants (the highest ones below the member).</summary>
        static SetV VisualTotals(SetV s, string pattern)
        {
            if (s.T.Any(t => t.Length != 1)) throw new MdxException("The VISUALTOTALS function expects a set of members of one hierarchy");
            var members = new HashSet<RtMember>(s.T.Select(t => t[0]));
            var replaced = new Dictionary<RtMember, RtMember>();
            // Deepest first, so a total aggregates the visual totals below it.
            foreach (RtMember m in members.OrderByDescending(x => x.Depth))
            {
                var below = members.Where(x => x.IsDescendantOf(m) && !members.Any(y => y != m && x.IsDescendantOf(y) && y.IsDescendantOf(m))).ToList();
                if (below.Count == 0 || m.IsCalculated) continue;
                string name = string.IsNullOrEmpty(pattern) ? m.Name : pattern.Replace("*", m.Name);
                var cm = new CalcMember { Name = name, ExpressionText = "VisualTotals" };
                var parts = new SetV(below.Select(x => new[] { replaced.ContainsKey(x) ? replaced[x] : x }));
                cm.Expression = new CallNode { Name = "AGGREGATE", Args = new List<Node> { new SetLiteralValue(parts) } };
                cm.Member = new RtMember
                {
                    Level = m.Level, Parent = m.Parent, Name = name, Key = m.Key, UniqueName = m.UniqueName, Calc = cm, Children = m.Children,
                    Properties = m.Properties, PreOrder = m.PreOrder, PostOrder = m.PostOrder, LevelIndex = m.LevelIndex, Id = -m.Id - 1, IsAll = m.IsAll,
                };
                replaced[m] = cm.Member;
            }
            return new SetV(s.T.Select(t => replaced.ContainsKey(t[0]) ? new[] { replaced[t[0]] } : t));
        }

        RtHierarchy TimeHierarchy(Ctx ctx)
        {
            RtHierarchy h = Cube.Hierarchies.FirstOrDefault(x => Names.Eq(x.Dimension.Type, "TIME"));
            if (h == null) throw new MdxException("The cube has no time dimension; the function needs a member argument");
            return h;
        }

        SetV Descendants(CallNode c, Ctx ctx)
        {
            ArgCount(c, 1, 3);
            SetV start = SetArg(c, 0, ctx);
            string flag = Flag(c.Args, 2);
            var result = new SetV();
            var seen = new HashSet<RtMember>();
            foreach (RtMember[] t in start.T)
            {
                if (t.Length != 1) throw new MdxException("The DESCENDANTS function expects members");
                RtMember m = t[0];
                if (m.IsNull) continue;
                int target;
                bool noLevel = !Has(c, 1);
                if (noLevel) target = m.Depth;
                else
                {
                    object a = Eval(c.Args[1], ctx);
                    if (a is RtLevel)
                    {
                        if (((RtLevel)a).Hierarchy != m.Hierarchy) throw new MdxException("The level " + ((RtLevel)a).UniqueName + " is not in the hierarchy of " + m.UniqueName);
                        target = ((RtLevel)a).Depth;
                    }
                    else target = m.Depth + (int)Num(Scalar(a, ctx));
                }
                string fl = flag ?? (noLevel ? "SELF_AND_AFTER" : "SELF");
                var sub = new List<RtMember>();
                Action<RtMember> walk = null;
                walk = x => { sub.Add(x); foreach (RtMember ch in x.Children) walk(ch); };
                walk(m);
                foreach (RtMember x in sub)
                {
                    int d = x.Depth;
                    bool take;
                    switch (fl)
                    {
                        case "SELF": take = d == target; break;
                        case "AFTER": take = d > target; break;
                        case "BEFORE": take = d < target; break;
                        case "BEFORE_AND_AFTER": take = d != target; break;
                        case "SELF_AND_AFTER": take = d >= target; break;
                        case "SELF_AND_BEFORE": take = d <= target; break;
                        case "SELF_BEFORE_AFTER": take = true; break;
                        case "LEAVES": take = (noLevel || d <= target) && (x.Children.Count == 0 || (!noLevel && d == target)); break;
                        default: throw new MdxException("Unknown DESCENDANTS flag " + fl);
                    }
                    if (take && seen.Add(x)) result.T.Add(new[] { x });
                }
            }
            return result;
        }

        void DrillDown(RtMember[] t, HashSet<RtMember> drill, bool recursive, RtMember[] next, SetV result)
        {
            result.T.Add(t);
            for (int k = 0; k < t.Length; k++)
            {
                RtMember m = t[k];
                if (!drill.Contains(m) || m.Children.Count == 0) continue;
                // Already drilled: the next tuple is a child of this member.
                if (next != null && next.Length == t.Length && next[k].Parent == m) return;
                foreach (RtMember ch in m.Children)
                {
                    var nt = (RtMember[])t.Clone();
                    nt[k] = ch;
                    if (recursive) DrillDown(nt, drill, true, null, result);
                    else result.T.Add(nt);
                }
                return;
            }
        }

        static SetV PeriodsToDate(RtLevel l, RtMember m)
        {
            var r = new SetV();
            if (m.IsNull || m.IsCalculated || l.Hierarchy != m.Hierarchy || l.Depth > m.Depth) return r;
            RtMember anc = m.AncestorAtDepth(l.Depth);
            foreach (RtMember x in m.Level.Members)
            {
                if (x.LevelIndex > m.LevelIndex) break;
                if (x.AncestorAtDepth(l.Depth) == anc) r.T.Add(new[] { x });
            }
            return r;
        }

        static RtMember ParallelPeriod(RtLevel l, int n, RtMember m)
        {
            if (m.IsNull || m.IsCalculated || l.Hierarchy != m.Hierarchy || l.Depth > m.Depth) return m.Hierarchy.NullMember;
            RtMember anc = m.AncestorAtDepth(l.Depth);
            int i = anc.LevelIndex - n;
            if (i < 0 || i >= l.Members.Count) return m.Hierarchy.NullMember;
            return Cousin(m, l.Members[i]);
        }

        static RtMember Cousin(RtMember m, RtMember anc2)
        {
            if (m.IsNull || anc2.IsNull || anc2.Depth > m.Depth) return m.Hierarchy.NullMember;
            var path = new List<int>();
            RtMember x = m;
            while (x.Depth > anc2.Depth)
            {
                List<RtMember> sib = x.Parent != null ? x.Parent.Children : x.Hierarchy.RootMembers;
                path.Insert(0, sib.IndexOf(x));
                x = x.Parent;
                if (x == null) return m.Hierarchy.NullMember;
            }
            RtMember y = anc2;
            foreach (int i in path)
            {
                if (i < 0 || i >= y.Children.Count) return m.Hierarchy.NullMember;
                y = y.Children[i];
            }
            return y;
        }

        /// <summary>Hierarchical order of two members of one hierarchy: parents before (POST: after)
        /// their descendants, siblings in level order, calculated members after their siblings.</summary>
        static int HierCompare(RtMember a, RtMember b, bool post)
        {
            if (a == b) return 0;
            if (a.Hierarchy != b.Hierarchy) return a.Hierarchy.Index.CompareTo(b.Hierarchy.Index);
            var pa = Path(a);
            var pb = Path(b);
            int n = Math.Min(pa.Count, pb.Count);
            for (int i = 0; i < n; i++)
            {
                if (pa[i] == pb[i]) continue;
                return pa[i].PreOrder.CompareTo(pb[i].PreOrder);
            }
            int r = pa.Count.CompareTo(pb.Count);
            return post ? -r : r;
        }

        static List<RtMember> Path(RtMember m)
        {
            var p = new List<RtMember>();
            for (RtMember x = m; x != null; x = x.Parent) p.Insert(0, x);
            return p;
        }

        SetV Order(SetV s, Node expr, string flag, Ctx ctx)
        {
            var values = new Dictionary<string, object>();
            Func<RtMember[], object> value = t =>
            {
                string k = new Tup(t).Key;
                object v;
                if (!values.TryGetValue(k, out v)) { v = EvalScalar(expr, ctx.With(t)); values[k] = v; }
                return v;
            };
            bool desc = flag == "DESC" || flag == "BDESC";
            bool breakHierarchy = flag == "BASC" || flag == "BDESC";
            Comparison<object> cmpv = (x, y) =>
            {
                int r;
                bool xs = x is string, ys = y is string;
                if (xs && ys) r = string.Compare((string)x, (string)y, StringComparison.CurrentCultureIgnoreCase);
                else if (xs) r = 1;
                else if (ys) r = -1;
                else r = Num(x).CompareTo(Num(y));
                return desc ? -r : r;
            };
            var list = s.T.Select((t, i) => new { t, i }).ToList();
            if (breakHierarchy)
                list.Sort((a, b) => { int r = cmpv(value(a.t), value(b.t)); return r != 0 ? r : a.i.CompareTo(b.i); });
            else
                list.Sort((a, b) =>
                {
                    // Keep the hierarchy of the first member: compare the ancestors where the paths part.
                    if (a.t.Length > 0 && b.t.Length > 0 && a.t[0] != b.t[0] && a.t[0].Hierarchy == b.t[0].Hierarchy)
                    {
                        var pa = Path(a.t[0]);
                        var pb = Path(b.t[0]);
                        int n = Math.Min(pa.Count, pb.Count);
                        for (int k = 0; k < n; k++)
                        {
                            if (pa[k] == pb[k]) continue;
                            var ta = (RtMember[])a.t.Clone(); ta[0] = pa[k];
                            var tb = (RtMember[])b.t.Clone(); tb[0] = pb[k];
                            int r = cmpv(value(ta), value(tb));
                            return r != 0 ? r : pa[k].PreOrder.CompareTo(pb[k].PreOrder);
                        }
                        return pa.Count.CompareTo(pb.Count);
                    }
                    int rv = cmpv(value(a.t), value(b.t));
                    return rv != 0 ? rv : a.i.CompareTo(b.i);
                });
            return new SetV(list.Select(x => x.t));
        }

        static SetV Distinct(SetV s)
        {
            var seen = new HashSet<string>();
            return new SetV(s.T.Where(t => seen.Add(new Tup(t).Key)));
        }

        static SetV Union(SetV a, SetV b) { return Distinct(new SetV(a.T.Concat(b.T))); }

        static SetV Except(SetV a, SetV b)
        {
            var keys = new HashSet<string>(b.T.Select(t => new Tup(t).Key));
            return Distinct(new SetV(a.T.Where(t => !keys.Contains(new Tup(t).Key))));
        }

        static SetV CrossJoin(List<SetV> sets)
        {
            var result = new List<RtMember[]> { new RtMember[0] };
            foreach (SetV s in sets)
            {
                var next = new List<RtMember[]>();
                foreach (RtMember[] a in result)
                    foreach (RtMember[] b in s.T)
                    {
                        var t = a.Concat(b).ToList();
                        CheckTuple(t);
                        next.Add(t.ToArray());
                    }
                result = next;
            }
            return new SetV(result);
        }
        #endregion
    }
}
