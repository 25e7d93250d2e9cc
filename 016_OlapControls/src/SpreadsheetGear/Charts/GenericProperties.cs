/*
 * Reads and writes chart settings through reflection so that changed values can be put back later.
 * A static map from shape ID to chart shape is shared by every call. RefreshChartIDList fills that
 * map from one worksheet, so it must be refreshed for the sheet in use before any get or set.
 * SetUndoableProperty records the current value under a ChartPropertyKey in a dictionary the
 * caller owns, then writes the new value. ResetChartPropertyStack later writes every recorded
 * value back and empties the dictionary. Both paths resolve the key to an element object and walk
 * its property path in the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Charts
{
  internal class GenericProperties
  {
    #region Member Variables

    /// <summary>
    /// Maps shape ID to shape, and holds only shapes that contain a chart; being static, it
    /// reflects whichever worksheet was refreshed last.
    /// </summary>
    private static Dictionary<int, IShape> m_ChartIDList = new Dictionary<int, IShape>();

    #endregion Member Variables

    #region Property Interface

    public static void RefreshChartIDList(IWorksheet worksheet)
    {
      // Cleared first so shapes from a previously refreshed sheet do not remain; Add would also
      // throw on an ID that is already present.
      m_ChartIDList.Clear();    

      foreach (IShape shape in worksheet.Shapes)
      {
        if (shape.Chart != null)
          m_ChartIDList.Add(shape.ID, shape);
      }
    }

    /// <summary>
    /// Refreshes the map before restoring, because SetPropertyValue silently skips any key whose
    /// chart ID is not in it. An empty dictionary returns right after the refresh.
    /// </summary>
    public static void ResetChartPropertyStack(IWorksheet worksheet, Dictionary<ChartPropertyKey, object> propertyStack)
    {
      RefreshChartIDList(worksheet);

      if (propertyStack.Count == 0) return;

      foreach (KeyValuePair<ChartPropertyKey, object> pair in propertyStack)
      {
        SetPropertyValue(worksheet, pair.Key, pair.Value);
      }
      // Emptied after restoring so that a second reset does not write the same old values again.
      propertyStack.Clear();
    }

    /// <summary>
    /// The key's chart shape must already be in the map, since GetPropertyValue indexes it directly
    /// and throws otherwise. The old value is read before the new one is written, so the dictionary
    /// holds what to restore.
    /// </summary>
    public static void SetUndoableProperty(Dictionary<ChartPropertyKey, object> propertyStack, IShape chartShape, ChartItem chartItem, long arg1, long arg2, string propertyString, object value)
    {
      ChartPropertyKey key = new ChartPropertyKey(chartShape.ID, chartItem, arg1, arg2, propertyString);
      if (!propertyStack.ContainsKey(key))
        propertyStack.Add(key, GetPropertyValue((IWorksheet)chartShape.Sheet, key));
      SetPropertyValue((IWorksheet)chartShape.Sheet, key, value);
    }

    /// <summary>
    /// Retrieves the property value specified by the ChartPropertyKey argument
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    private static object GetPropertyValue(IWorksheet worksheet, ChartPropertyKey key)
    {
      System.Reflection.PropertyInfo propInfo = null;
      object propObj = null;
      object subObj = null;
      string container = "";

      System.Type type;
      IChart chart = null;

      // There is no ContainsKey check here, so an unknown chart ID throws KeyNotFoundException.
      IShape shape = m_ChartIDList[key.ChartID];
      chart = shape.Chart;

      if (chart == null)
        return null;  //invalid chart

      // Arg1 is a series index for series and points, and Arg2 is the point index; for axis-based
      // items Arg1 is cast to AxisType. Each branch also names the SpreadsheetGear interface on
      // which the first path segment is looked up.
      if (key.ElementID == ChartItem.DataPoint)
      {
        propObj = chart.SeriesCollection[(int)key.Arg1].Points[(int)key.Arg2];
        container = "SpreadsheetGear.Charts.IPoint";
      }
      else if (key.ElementID == ChartItem.Series)
      {
        propObj = chart.SeriesCollection[(int)key.Arg1];
        container = "SpreadsheetGear.Charts.ISeries";
      }
      else if (key.ElementID == ChartItem.Axis || key.ElementID == ChartItem.MajorGridlines)
      {
        container = "SpreadsheetGear.Charts.IAxis";
        propObj = chart.Axes[(AxisType)key.Arg1];
      }
      else if (key.ElementID == ChartItem.ChartArea)
      {
        container = "SpreadsheetGear.Charts.IChartArea";
        propObj = chart.ChartArea;
      }
      else if (key.ElementID == ChartItem.PlotArea || key.ElementID == ChartItem.PlotAreaBorder)
      {
        container = "SpreadsheetGear.Charts.IPlotArea";
        propObj = chart.PlotArea;
      }
      else if (key.ElementID == ChartItem.AxisTitle)
      {
        container = "SpreadsheetGear.Charts.IAxisTitle";
        propObj = chart.Axes[(AxisType)key.Arg1].AxisTitle;
      }
      else if (key.ElementID == ChartItem.ChartTitle)
      {
        container = "SpreadsheetGear.Charts.IChartTitle";
        propObj = chart.ChartTitle;
      }
      else if (key.ElementID == ChartItem.Legend)
      {
        container = "SpreadsheetGear.Charts.ILegend";
        propObj = chart.Legend;
      }
      // Stays true unless the interface lookup throws, for example because no branch matched and
      // propObj is null; the walk then stops and null is returned.
      bool deferProperty = true;

      subObj = propObj;
      // The first segment is found on the container interface and later ones on the previous
      // property's declared type, while subObj trails one step behind as the owner of the last
      // property. For path "A.B", propInfo ends as B, subObj as element.A and propObj as
      // element.A.B.
      foreach (string str in key.Property.Split(new char[]{'.'}))
      {
        if (propInfo == null)
        {
          try
          {
            type = propObj.GetType().GetInterface(container);
          }
          catch (Exception)
          {
            deferProperty = false;
            break;
          }
          
          propInfo = type.GetProperty(str);
          propObj = propInfo.GetValue(propObj, null);
        }
        else
        {
          type = propInfo.PropertyType;
          propInfo = type.GetProperty(str);
          subObj = propObj;
          propObj = propInfo.GetValue(propObj, null);
        }
      }
      // Reads the last property again from its owner, which gives the same value the loop already
      // fetched.
      if (deferProperty)
        propObj = propInfo.GetValue(subObj, null);
      return propObj;
    }

    /// <summary>
    /// Sets the property value specified by the first argument
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    private static void SetPropertyValue(IWorksheet worksheet, ChartPropertyKey key, object value)
    {
      System.Reflection.PropertyInfo propInfo = null;
      object propObj = null;
      object subObj = null;
      string container = "";
      System.Type type;
      IChart chart = null;

      // Keys for charts that are not on the last refreshed sheet are ignored instead of throwing.
      if (!m_ChartIDList.ContainsKey(key.ChartID))
      {
        return;
      }
      IShape shape = m_ChartIDList[key.ChartID];
      chart = shape.Chart;

      if (chart == null)
        return;  //invalid chart

      if (key.ElementID == ChartItem.DataPoint)
      {
        propObj = chart.SeriesCollection[(int)key.Arg1].Points[(int)key.Arg2];
        container = "SpreadsheetGear.Charts.IPoint";
      }
      else if (key.ElementID == ChartItem.Series)
      {
        propObj = chart.SeriesCollection[(int)key.Arg1];
        container = "SpreadsheetGear.Charts.ISeries";
      }
      else if (key.ElementID == ChartItem.Axis || key.ElementID == ChartItem.MajorGridlines)
      {
        container = "SpreadsheetGear.Charts.IAxis";
        propObj = chart.Axes[(AxisType)key.Arg1];
      }
      else if (key.ElementID == ChartItem.ChartArea)
      {
        container = "SpreadsheetGear.Charts.IChartArea";
        propObj = chart.ChartArea;
      }
      else if (key.ElementID == ChartItem.PlotArea || key.ElementID == ChartItem.PlotAreaBorder)
      {
        container = "SpreadsheetGear.Charts.IPlotArea";
        propObj = chart.PlotArea;
      }
      else if (key.ElementID == ChartItem.AxisTitle)
      {
        container = "SpreadsheetGear.Charts.IAxisTitle";
        propObj = chart.Axes[(AxisType)key.Arg1].AxisTitle;
      }
      else if (key.ElementID == ChartItem.ChartTitle)
      {
        container = "SpreadsheetGear.Charts.IChartTitle";
        propObj = chart.ChartTitle;
      }
      else if (key.ElementID == ChartItem.Legend)
      {
        container = "SpreadsheetGear.Charts.ILegend";
        propObj = chart.Legend;
      }
      // Uses the same walk as GetPropertyValue, and stops without writing when the interface
      // lookup throws.
      bool deferProperty = true;
      subObj = propObj;
      foreach (string str in key.Property.Split(new char[] { '.' }))
      {
        if (propInfo == null)
        {
          try
          {
            type = propObj.GetType().GetInterface(container);
          }
          catch (Exception)
          {
            deferProperty = false;
            break;
          }
          
          propInfo = type.GetProperty(str);
          propObj = propInfo.GetValue(propObj, null);

        }
        else
        {
          type = propInfo.PropertyType;
          propInfo = type.GetProperty(str);
          subObj = propObj;
          propObj = propInfo.GetValue(propObj, null);
        }
      }
      // Writes to the owner of the last segment: for path "A.B" this sets B on element.A, and for
      // a single segment "A" it sets A on the element itself.
      if (deferProperty)
        propInfo.SetValue(subObj, value, null);
    }

    /// <summary>
    /// Determines if the given chart can display charts as desribed in key.
    /// That is, if it has such an object (ex. if the chart doesn't have a legend,
    /// that ChartPointKey would be invalid.
    /// </summary>
    /// <param name="chart"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public static bool ObjectKeyIsvalid(IChart chart, ChartPropertyKey key)
    {
      // Arg1 < 2 limits the axis checks to the first two AxisType values before HasAxis is
      // queried. Element kinds not tested here, such as PlotAreaBorder, are reported as invalid.
      if (key.ElementID == ChartItem.Axis && key.Arg1 < 2 && chart.HasAxis[(AxisType)key.Arg1])
        return true;
      else if (key.ElementID == ChartItem.MajorGridlines && key.Arg1 < 2 && chart.HasAxis[(AxisType)key.Arg1])
        return true;
      else if (key.ElementID == ChartItem.AxisTitle && key.Arg1 < 2 && chart.HasAxis[(AxisType)key.Arg1] && 
        chart.Axes[(AxisType)key.Arg1].HasTitle)
        return true;
      else if (key.ElementID == ChartItem.ChartTitle && chart.HasTitle)
        return true;
      else if (key.ElementID == ChartItem.PlotArea)
        return true;
      else if (key.ElementID == ChartItem.ChartArea)
        return true;
      else if (key.ElementID == ChartItem.Legend && chart.HasLegend)
        return true;
      else if (key.ElementID == ChartItem.DataPoint && (int)key.Arg1 < chart.SeriesCollection.Count &&
        (int)key.Arg2 < chart.SeriesCollection[(int)key.Arg1].Points.Count)
        return true;
      else if (key.ElementID == ChartItem.Series && (int)key.Arg1 < chart.SeriesCollection.Count)
        return true;
      else return false;
    }
    #endregion Property Interface
  }
}
