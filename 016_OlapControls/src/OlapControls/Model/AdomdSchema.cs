/*
 * The schema rowsets the schema builders read, by their ADOMD schema GUID: Id is the rowset name
 * that GetSchemaDataSet takes with a restriction collection.
 */
using System;
using System.Collections.Generic;
using Microsoft.AnalysisServices.AdomdClient;

namespace OlapControls
{
    public class AdomdSchema
    {
        private readonly string m_id;

        private AdomdSchema(string id)
        {
            m_id = id;
        }

        public string Id
        {
            get { return m_id; }
        }

        public static readonly Dictionary<Guid, AdomdSchema> sSchemaList = new Dictionary<Guid, AdomdSchema>
        {
            { AdomdSchemaGuid.Cubes, new AdomdSchema("MDSCHEMA_CUBES") },
            { AdomdSchemaGuid.Dimensions, new AdomdSchema("MDSCHEMA_DIMENSIONS") },
            { AdomdSchemaGuid.Hierarchies, new AdomdSchema("MDSCHEMA_HIERARCHIES") },
            { AdomdSchemaGuid.Levels, new AdomdSchema("MDSCHEMA_LEVELS") },
            { AdomdSchemaGuid.Measures, new AdomdSchema("MDSCHEMA_MEASURES") },
            { AdomdSchemaGuid.Sets, new AdomdSchema("MDSCHEMA_SETS") },
        };
    }

    /// <summary>
    /// A control that shows the objects of one cube.
    /// </summary>
    public interface ICubeControl
    {
        AdomdConnection Connection { get; set; }
        string CubeName { get; set; }
    }

    /// <summary>
    /// A control that shows the members of one hierarchy.
    /// </summary>
    public interface IHierarchyControl
    {
        AdomdConnection Connection { get; set; }
        MdHierarchy Hierarchy { get; set; }
    }

    /// <summary>
    /// MDX helpers used outside the formula engine.
    /// </summary>
    public static class MdxHelper
    {
        /// <summary>
        /// Finds a member by its name or expression: unique name, caption and level (null if not found).
        /// </summary>
        public static MdMember CreateMdMemberFromName(AdomdConnection connection, string cubeName, string memberName)
        {
            return new CubeFormulas.AsFormulaEngine().CreateMdMemberFromName(connection, cubeName, memberName);
        }
    }
}
