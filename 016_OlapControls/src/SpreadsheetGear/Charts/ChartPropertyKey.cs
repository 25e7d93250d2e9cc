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
    /// Matches on chart ID, element and both arguments; a null other throws NullReferenceException.
    /// </summary>
    public bool Equals(ChartPropertyKey other)
    {
      if (other.Arg1 == Arg1 && other.Arg2 == Arg2 && other.ChartID == ChartID && other.ElementID == ElementID)
        return true;
      else
        return false;
    }
  }
}
