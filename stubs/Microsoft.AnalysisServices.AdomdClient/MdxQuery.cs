// Stand-in: runs an MDX SELECT of the stand-in local-cube engine: WITH definitions, axis sets,
// the slicer, the cells computed from the facts, and NON EMPTY.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.AnalysisServices.AdomdClient.Mdx
{
    /// <summary>
    /// Runs an MDX SELECT against the engine's cubes. WITH items are defined in a copy of the
    /// session scope, so they vanish after the query. The WHERE result becomes the base coordinate;
    /// a set of several members of one hierarchy is first wrapped in a hidden aggregate member.
    /// Axes are evaluated in ordinal order, and Compute fills flat cell arrays in which axis 0
    /// varies fastest: with 2 columns and 3 rows, cell (1, 2) has ordinal 1 + 2 × 2 = 5. NON EMPTY
    /// keeps only positions with a value or an error, and the cells are then computed again.
    /// </summary>
    internal class QueryResult
    {
        public RtCube Cube;
        public List<List<RtMember[]>> Axes = new List<List<RtMember[]>>();
        public List<List<string>> AxisProperties = new List<List<string>>();
        public RtMember[] Slicer = new RtMember[0];
        public object[] Values;
        public string[] Formats;
        public string[] Errors;
    }

    internal static class QueryRunner
    {
        public static QueryResult Run(SelectStatement st, Scope session)
        {
            Scope scope = session.Copy();
            foreach (WithItem w in st.With)
            {
                var chain = new List<NameNode>();
                for (Node x = w.Name; x is NameNode; x = ((NameNode)x).Target) chain.Insert(0, (NameNode)x);
                if (w.IsSet) scope.DefineSet(w, chain, false);
                else scope.DefineMember(w, chain);
            }
            var ev = new Evaluator(scope);
            var result = new QueryResult { Cube = scope.Cube };
            RtMember[] baseCoord = scope.DefaultCoordinate();
            if (st.Where != null)
            {
                object w = ev.Eval(st.Where, new Ctx(scope, baseCoord, 0));
                RtMember[] slicer;
                if (w is SetV && ((SetV)w).T.Count != 1)
                {
                    var s = (SetV)w;
                    if (s.T.Count == 0 || s.T.Any(t => t.Length != 1 || t[0].Hierarchy != s.T[0][0].Hierarchy))
                        throw new MdxException("The WHERE clause takes a tuple or a set of members of one hierarchy");
                    // A set in the slicer aggregates its members.
                    var item = new WithItem { Name = new NameNode { Name = "__Slicer" + Guid.NewGuid().ToString("N"), Bracketed = true } };
                    item.Expr = new CallNode { Name = "AGGREGATE", Args = new List<Node> { new SetLiteralValue(s) } };
                    RtHierarchy h = s.T[0][0].Hierarchy;
                    var hierNode = new NameNode { Name = h.Dimension.Name, Bracketed = true };
                    var chain = new List<NameNode> { hierNode };
                    if (h.UniqueName != h.Dimension.UniqueName) chain.Add(new NameNode { Target = hierNode, Name = h.Name, Bracketed = true });
                    chain.Add(item.Name);
                    slicer = new[] { scope.DefineMember(item, chain).Member };
                }
                else slicer = w is SetV ? ((SetV)w).T[0] : w is Tup ? ((Tup)w).M : new[] { Evaluator.ToMember(w, null) };
                foreach (RtMember m in slicer) baseCoord[m.Hierarchy.Index] = m;
                result.Slicer = slicer;
            }

            var specs = st.Axes.OrderBy(a => a.Ordinal).ToList();
            for (int i = 0; i < specs.Count; i++)
            {
                if (specs[i].Ordinal != i) throw new MdxException("Axis numbers must start at 0 and have no gaps");
                SetV set = Evaluator.ToSet(ev.Eval(specs[i].Set, new Ctx(scope, baseCoord, 0)));
                foreach (RtMember[] t in set.T)
                    foreach (RtMember m in t)
                        foreach (var prev in result.Axes)
                            if (prev.Count > 0 && prev[0].Any(x => x.Hierarchy == m.Hierarchy))
                                throw new MdxException("The " + m.Hierarchy.UniqueName + " hierarchy already appears in another axis");
                result.Axes.Add(set.T);
                result.AxisProperties.Add(specs[i].Properties);
            }

            Compute(result, ev, scope, baseCoord);

            // NON EMPTY: drop the positions whose cells are all empty.
            bool filtered = false;
            for (int a = 0; a < specs.Count; a++)
            {
                if (!specs[a].NonEmpty) continue;
                var keep = new bool[result.Axes[a].Count];
                ForEachCell(result, (idx, ord) => { if (result.Values[ord] != null || result.Errors[ord] != null) keep[idx[a]] = true; });
                var list = new List<RtMember[]>();
                for (int i = 0; i < keep.Length; i++) if (keep[i]) list.Add(result.Axes[a][i]);
                if (list.Count != result.Axes[a].Count) { result.Axes[a] = list; filtered = true; }
            }
            if (filtered) Compute(result, ev, scope, baseCoord);
            return result;
        }

        static void Compute(QueryResult r, Evaluator ev, Scope scope, RtMember[] baseCoord)
        {
            int count = 1;
            foreach (var a in r.Axes) count *= a.Count;
            r.Values = new object[count];
            r.Formats = new string[count];
            r.Errors = new string[count];
            ForEachCell(r, (idx, ord) =>
            {
                var coord = (RtMember[])baseCoord.Clone();
                for (int a = 0; a < idx.Length; a++)
                    foreach (RtMember m in r.Axes[a][idx[a]]) coord[m.Hierarchy.Index] = m;
                try
                {
                    object v = ev.CellValue(coord, 0);
                    if (v is double && double.IsNaN((double)v)) v = null;
                    r.Values[ord] = v;
                }
                catch (MdxException ex)
                {
                    r.Errors[ord] = ex.Message;
                }
                r.Formats[ord] = ev.FormatStringOf(coord);
            });
        }

        static void ForEachCell(QueryResult r, Action<int[], int> action)
        {
            int n = r.Axes.Count;
            foreach (var a in r.Axes) if (a.Count == 0) return;
            var idx = new int[n];
            int ord = 0;
            while (true)
            {
                action(idx, ord++);
                int k = 0;
                while (k < n)
                {
                    idx[k]++;
                    if (idx[k] < r.Axes[k].Count) break;
                    idx[k] = 0;
                    k++;
                }
                if (k == n) return;
            }
        }

        public static string FormatValue(object v, string format)
        {
            if (v == null) return "";
            if (v is string) return (string)v;
            if (v is bool) return (bool)v ? "True" : "False";
            double d = Evaluator.Num(v);
            if (double.IsPositiveInfinity(d)) return "1.#INF";
            if (double.IsNegativeInfinity(d)) return "-1.#INF";
            string f = format ?? "";
            switch (f.ToUpperInvariant())
            {
                case "": case "GENERAL NUMBER": case "STANDARD_NUMBER": return v is int ? ((int)v).ToString(CultureInfo.CurrentCulture) : d.ToString(CultureInfo.CurrentCulture);
                case "CURRENCY": return d.ToString("C", CultureInfo.CurrentCulture);
                case "STANDARD": return d.ToString("#,##0.00", CultureInfo.CurrentCulture);
                case "FIXED": return d.ToString("0.00", CultureInfo.CurrentCulture);
                case "PERCENT": return d.ToString("0.00%", CultureInfo.CurrentCulture);
                case "SCIENTIFIC": return d.ToString("0.00E+00", CultureInfo.CurrentCulture);
            }
            try { return d.ToString(f, CultureInfo.CurrentCulture); }
            catch (FormatException) { return d.ToString(CultureInfo.CurrentCulture); }
        }
    }

    /// <summary>An already evaluated set used as an expression (the slicer's aggregate).</summary>
    internal class SetLiteralValue : SetNode
    {
        public SetLiteralValue(SetV s)
        {
            foreach (RtMember[] t in s.T)
                Items.Add(new MemberValueNode { Members = t });
        }
    }

    internal class MemberValueNode : TupleNode
    {
        RtMember[] m_members;
        public RtMember[] Members
        {
            get { return m_members; }
            set
            {
                m_members = value;
                Items.Clear();
                foreach (RtMember m in value) Items.Add(new FixedMemberNode { Member = m });
            }
        }
    }

    internal class FixedMemberNode : NameNode
    {
        public RtMember Member;
    }
}
