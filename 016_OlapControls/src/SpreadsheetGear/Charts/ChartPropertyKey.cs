/*
 * Identifies one chart setting by the chart shape's ID, the chart element, two numeric arguments
 * that pick an axis, series or point, and a dot-separated property path.
 */
using System;

namespace SpreadsheetGear.Charts
{
  public class ChartPropertyKey : IEquatable<ChartPropertyKey>
  {
    public string Property;
    public int ChartID;
    public ChartItem ElementID;
    public long Arg1;
    public long Arg2;

    public ChartPropertyKey(int ChartID_, ChartItem ElementID_, long Arg1_, long Arg2_, string Property_)
    {
      ChartID = ChartID_;
      ElementID = ElementID_;
      Arg1 = Arg1_;
      Arg2 = Arg2_;
      Property = Property_;
    }

    /// <summary>
    /// Matches on chart ID, element, both arguments and property path; a null other throws NullReferenceException.
    /// </summary>
    public bool Equals(ChartPropertyKey other)
    {
      if (other.Arg1 == Arg1 && other.Arg2 == Arg2 && other.ChartID == ChartID && other.ElementID == ElementID && string.Equals(other.Property, Property))
        return true;
      else
        return false;
    }

    public override int GetHashCode()
    {
      unchecked
      {
        int hash = ChartID;
        hash = hash * 31 + ElementID.GetHashCode();
        hash = hash * 31 + Arg1.GetHashCode();
        hash = hash * 31 + Arg2.GetHashCode();
        hash = hash * 31 + (Property == null ? 0 : Property.GetHashCode());
        return hash;
      }
    }
  }
}
