/*
 * Reads metadata and version information from an Analysis Services connection through ADOMD.NET.
 * Assigning Connection first probes the connection with a DISCOVER_PROPERTIES request, reopening
 * it if the server reports an expired session. It then maps the reported major version onto
 * eServerVersion. GetSchemaDataTable later combines that version with ShowHiddenObjects to decide
 * whether to add a restriction. The static helpers need none of this state: they read a cube
 * file's version, pick the first regular cube, and run one-cell MDX queries that test whether
 * members lie below another member.
 */
using System;
using System.Data;
using Microsoft.AnalysisServices.AdomdClient;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OlapControls
{
    public class MdSchemaBuilder
    {
        /// <summary>
        /// Values rise with each server generation, so code can compare them with &gt;=; YUKON and
        /// KATMAI are aliases that share the values of AS2005 and AS2008.
        /// </summary>
        public enum eServerVersion { Unknown = 0, AS2000 = 1, AS2005 = 2, AS2008 = 3, YUKON = AS2005, KATMAI = AS2008 }

        protected bool m_showLevels = false;
        protected AdomdConnection mConn;

        protected eServerVersion mServerVersion = eServerVersion.Unknown;

        protected bool mShowHiddenObjects = false;

        protected string m_mdxSetExpression;
        protected string m_mdxSetExpression2;
        private int m_maxMemberCount = 10000;
        private ImageList imageList;

        public static string MdxGUIDVariable
        {
            get
            {
                return "65898AC50F1A45C0B7AC29610624CD28";
            }
        }

        /// <summary>
        /// True only when the unique name starts with "[@" and
        /// MDConnection.IsLocalCubeConnetionString accepts the current connection string, so a
        /// Connection must be assigned first.
        /// </summary>
        protected bool IsBinDimension(MdDimension dimension)
        {
            return (dimension.UniqueName.StartsWith("[@") && MDConnection.IsLocalCubeConnetionString(Connection.ConnectionString));
        }

        protected bool IsBinDimension(MdHierarchy hierachy)
        {
            return (hierachy.UniqueName.StartsWith("[@") && MDConnection.IsLocalCubeConnetionString(Connection.ConnectionString));
        }

        /// <summary>
        /// Takes the DBMSVersion value from the first DISCOVER_PROPERTIES row and parses it with
        /// System.Version, which throws if the text is not a dotted version.
        /// </summary>
        public Version GetOlapServerVersion()
        {
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            restrictions.Add(new AdomdRestriction("PropertyName", "DBMSVersion"));

            Version version;
            version = new Version((string)mConn.GetSchemaDataSet("DISCOVER_PROPERTIES", restrictions).Tables[0].Rows[0]["Value"]);
            return version;
        }

        /// <summary>
        /// Ermittelt den Namen des ersten Cubes vom Typ Cube aus der übergebenen Liste (leer, wenn keiner vorhanden ist).
        /// </summary>
        public static string GetFirstCube(CubeCollection cubes)
        {
            foreach (CubeDef cube in cubes)
                if (cube.Type == CubeType.Cube)
                    return cube.Name;
            return "";
        }

        /// <summary>
        /// Any failure while opening or reading yields the text "Invalid"; the using block disposes
        /// the connection on both paths.
        /// </summary>
        public static string GetCubeVersion(string cubFilePath)
        {
            string result;

            using (AdomdConnection connection = new AdomdConnection())
            {
                connection.ConnectionString = string.Format("Data Source={0}", cubFilePath);
                try
                {
                    connection.Open();
                    result = connection.ServerVersion;
                }
                catch
                {
                    result = "Invalid";
                }
            }

            return result;
        }

        /// <summary>
        /// Asks the server to compute, in a single calculated cell, whether memberName2 is among
        /// the descendants of memberName1; any query failure returns false instead of throwing.
        /// </summary>
        public static bool MemberIsDescendant(AdomdConnection connection, string cubeName, string memberName1, string memberName2)
        {
            // Doubled braces survive string.Format as single ones, so {{{0}}} becomes a one-member
            // set around the argument; the measure is 1 when the intersection is non-empty and 0
            // otherwise.
            const string MDX = @"
                            WITH
                                MEMBER [Measures].[_____test] AS 'IIf(Count(Intersect(Descendants({{{0}}}),{{{1}}}))<>0,1,0)'
                            SELECT
                            {{
                                [Measures].[_____test]

                            }}
                            ON 0 FROM [{2}] CELL PROPERTIES VALUE, CELL_ORDINAL";

            AdomdCommand command = new AdomdCommand(string.Format(MDX, QueryExecutor.QExp(memberName1), QueryExecutor.QExp(memberName2), cubeName));
            command.Connection = connection;

            CellSet cellSet = null;
            bool errorOccured = false;
            try
            {
                cellSet = new QueryExecutor().ExecuteCellsetWithReconnect(command);
            }
            catch (Exception)
            {
                errorOccured = true;
            }

            if(errorOccured) return false;

            // The cell value can arrive as short or int; either one equal to 1 means true, and any
            // other type, including null, means false.
            if (cellSet[0].Value is short)
                return (short)cellSet[0].Value ==  1;
            else if (cellSet[0].Value is int)
                return (int)cellSet[0].Value == 1;
            else return false;
            
        }

        public static bool MembersAreDescendant(AdomdConnection connection, string cubeName, string memberName1, List<MdMember> memberList)
        {
            //Format {m1,m2,m3}
            string list = "{";
            // Builds an MDX set literal: members [A] and [B] give "{[A],[B]," and trimming the
            // last character gives "{[A],[B]}".
            foreach (MdMember m in memberList)
                list += m.UniqueName + ",";
            list = list.Substring(0,list.Length-1); //remove last ,
            list += "}";


            // Except removes memberName1 from its own descendant set, so a list naming only
            // memberName1 yields 0; {1} gets no extra braces because the list already has them.
            const string MDX = @"
                            WITH
                                MEMBER [Measures].[_____test] AS 'IIf(Count(Intersect(Except(Descendants({{{0}}}),{{{0}}}),{1}))<>0,1,0)'
                            SELECT
                            {{
                                [Measures].[_____test]

                            }}
                            ON 0 FROM [{2}] CELL PROPERTIES VALUE";

            AdomdCommand command = new AdomdCommand(string.Format(MDX, QueryExecutor.QExp(memberName1), QueryExecutor.QExp(list), cubeName));
            command.Connection = connection;

            CellSet cellSet = null;
            bool errorOccured = false;
            try
            {
                cellSet = new QueryExecutor().ExecuteCellsetWithReconnect(command);
            }
            catch (Exception)
            {
                errorOccured = true;
            }

            if (errorOccured) return false;

            if (cellSet[0].Value is short)
                return (short)cellSet[0].Value == 1;
            else if (cellSet[0].Value is int)
                return (int)cellSet[0].Value == 1;
            else return false;

        }

        /// <summary>
        /// When hidden objects are wanted on AS2005 or later, CUBE_SOURCE is added to the caller's
        /// own restriction collection, so a reused collection keeps that entry on later calls.
        /// </summary>
        public DataTable GetSchemaDataTable(Guid pSchemaGuid, AdomdRestrictionCollection pRestrictions)
        {
            if (pRestrictions == null)
                pRestrictions = new AdomdRestrictionCollection();

            if (mShowHiddenObjects && mServerVersion >= eServerVersion.AS2005)
                pRestrictions.Add("CUBE_SOURCE", 0);

            DataTable resultTable=null;
            bool errorOccured = false;
            try
            {
                resultTable = mConn.GetSchemaDataSet(AdomdSchema.sSchemaList[pSchemaGuid].Id, pRestrictions).Tables[0];
            }
            catch (Exception e)
            {
                // Only an expired-session message leads to one close, reopen and retry; every
                // other exception propagates, and so does a failure during the retry.
                if (e.Message.StartsWith("The session, '") && e.Message.EndsWith("', does not exist."))
                {
                    errorOccured = true;
                }
                else throw e;
            }
            if (errorOccured)
            {
                mConn.Close();
                mConn.Open();
                resultTable = mConn.GetSchemaDataSet(AdomdSchema.sSchemaList[pSchemaGuid].Id, pRestrictions).Tables[0];
            }
            return resultTable;
        }

        public int MaxMemberCount
        {
            set { m_maxMemberCount = value; }
            get { return m_maxMemberCount; }
        }

        public string MdxSetExpression
        {
            set { m_mdxSetExpression = value; }
            get { return m_mdxSetExpression; }
        }
        public string MdxSetExpression2
        {
            set { m_mdxSetExpression2 = value; }
            get { return m_mdxSetExpression2; }
        }

        public bool ShowLevels
        {
            set { m_showLevels = value; }
            get { return m_showLevels; }
        }

        public ImageList ImageList
        {
            set { imageList = value; }
            get { return imageList; }
        }

        public AdomdConnection Connection
        {
            set
            {
                // GetSaveConnection may reopen the connection; given null it returns null, which
                // leads to the Unknown branch below.
                mConn = GetSaveConnection(value);

                if (mConn != null)
                {
                    // Majors 8, 9 and 10 map directly; a reported 11.x falls to default and is
                    // treated as AS2008, while anything below 8 becomes Unknown.
                    switch (GetOlapServerVersion().Major)
                    {
                        case 8:
                            mServerVersion = eServerVersion.AS2000;
                            break;
                        case 9:
                            mServerVersion = eServerVersion.AS2005;
                            break;
                        case 10:
                            mServerVersion = eServerVersion.AS2008;
                            break;
                        default:
                            mServerVersion = GetOlapServerVersion().Major > 10 ? eServerVersion.AS2008 : eServerVersion.Unknown;
                            break;
                    }
                }
                else
                {
                    mServerVersion = eServerVersion.Unknown;
                }
            }
            get { return mConn; }
        }

        /// <summary>
        /// Probes the connection with DISCOVER_PROPERTIES; an expired-session error closes and
        /// reopens it, and any other exception is swallowed. After that the same instance is
        /// returned, so callers cannot tell a failed probe from a successful one.
        /// </summary>
        public static AdomdConnection GetSaveConnection(AdomdConnection conn)
        {
            try
            {
                AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
                restrictions.Add(new AdomdRestriction("PropertyName", "DBMSVersion"));
                Version version = new Version((string)conn.GetSchemaDataSet("DISCOVER_PROPERTIES", restrictions).Tables[0].Rows[0]["Value"]);
            }
            catch (Exception e)
            {
                if (e.Message.StartsWith("The session, '") && e.Message.EndsWith("', does not exist."))
                {
                    conn.Close();
                    conn.Open();
                }

            }
            return conn;
        }

        public bool ShowHiddenObjects
        {
            set { mShowHiddenObjects = value; }
            get { return mShowHiddenObjects; }
        }

    }

}
