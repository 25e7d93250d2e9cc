/*
 * The common face of the OLAP metadata objects (members, levels, member functions, KPIs, databases)
 * that tree nodes and selection lists carry as tags.
 */
namespace OlapControls
{
    public interface IMdObject
    {
        string UniqueName { get; set; }
        string Caption { get; }
        string Name { get; }
        int Id { get; set; }
        bool Exclude { get; set; }
    }

    /// <summary>
    /// A member function that renders itself as an MDX set expression.
    /// </summary>
    public interface IMdxFunction
    {
        string MDX { get; }
        string Caption { get; }
    }

    /// <summary>
    /// A list of metadata objects, as the list builders return them.
    /// </summary>
    public class MdObjectList<T> : System.Collections.Generic.List<T>
    {
    }

    /// <summary>
    /// Reads the columns of a schema rowset row; columns an older server leaves out give the default.
    /// </summary>
    internal static class MdRow
    {
        public static string Str(System.Data.DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column) || row[column] is System.DBNull) return "";
            return System.Convert.ToString(row[column], System.Globalization.CultureInfo.InvariantCulture);
        }

        public static int Int(System.Data.DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column) || row[column] is System.DBNull) return 0;
            return System.Convert.ToInt32(row[column], System.Globalization.CultureInfo.InvariantCulture);
        }

        public static bool Bool(System.Data.DataRow row, string column, bool missing)
        {
            if (!row.Table.Columns.Contains(column) || row[column] is System.DBNull) return missing;
            return System.Convert.ToBoolean(row[column], System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

/// <summary>
/// The kind of an MDX identifier, as the syntax colouring sees it.
/// </summary>
public enum MDXDataType
{
    Unknown,
    Member,
    Hierarchy,
    Level,
    Dimension
}
