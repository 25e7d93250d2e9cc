/*
 * Describes one multidimensional database as an XML-serializable model object, built empty, from a
 * name and description, or from a schema DataRow. Caption, Name and UniqueName all read and write
 * one stored name.
 */
using System;
using System.Xml.Serialization;
using System.Data;

namespace OlapControls
{
  [Serializable()]
  [XmlType("Database")]
  public class MdDatabase : IMdObject
  {
    private string mDatabaseName;
    private string mDescription;
    private MdObjectList<MdDimension> mCubeList = new MdObjectList<MdDimension>();
    private int m_id;
    private bool m_exclude = false;

    public MdDatabase()
    {
    }

    public MdDatabase(System.Data.DataRow pRow)
    {
      // CATALOG_NAME must hold a string, because a DBNull there makes the cast throw, while a
      // DBNull DESCRIPTION becomes empty.
      mDatabaseName = (string)pRow["CATALOG_NAME"];
      mDescription = pRow["DESCRIPTION"] is System.DBNull ? String.Empty : (string)pRow["DESCRIPTION"];
    }

    public MdDatabase(string pName, string pDescription)
    {
      mDatabaseName = pName;
      mDescription = pDescription;
    }

    public override string ToString()
    {
      return mDatabaseName;
    }

    public string Caption
    {
      get { return mDatabaseName; }
      set { mDatabaseName = value; }
    }

    public string Description
    {
      get { return mDescription; }
      set { mDescription = value; }
    }

    public MdObjectList<MdDimension> Cubes
    {
      get { return mCubeList; }
    }

    public string Name
    {
      get { return mDatabaseName; }
      set { mDatabaseName = value; }
    }

    /// <summary>
    /// Setting this renames the database, since it shares its field with Name and Caption, and
    /// ToString returns the same value.
    /// </summary>
    public string UniqueName
    {
      get { return mDatabaseName; }
      set { mDatabaseName = value; }
    }
    public int Id
    {
      get { return m_id; }
      set { m_id = value; }
    }
    public bool Exclude
    {
      get { return m_exclude; }
      set { m_exclude = value; }
    }
  }
}
