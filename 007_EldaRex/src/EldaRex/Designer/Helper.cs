/*
 * Reads typed lists that are stored in an Excel workbook under named entries through
 * LansaNo.ExcelStorage, and derives cube-publishing data from the stored connections.
 * LoadConnections supplies the connection list to both HasLocalCubeFilesToPublish and
 * PrepareMappingInfo. Both keep only local-cube connections whose mapping type is 0, 1 or 2.
 * PrepareMappingInfo also rewrites each kept connection's mapping info in place and returns the
 * loaded list through its out parameter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AddinExpress.MSO;
using System.ComponentModel;
using Infragistics.Win.UltraWinTree;
using Microsoft.Win32;
using System.IO;
using System.Resources;
using System.Xml.Serialization;
using CubeBuilder;
using Infragistics.Win;
using OlapControls;
using Excel = Microsoft.Office.Interop.Excel;

namespace EldaRex.Designer
{
    class Helper
    {
        /// <summary>
        /// Returns null rather than an empty list when the workbook has no EmbeddedCubeProjectList
        /// entry; the empty list passed by ref only seeds the call, and whatever it leaves in obj
        /// is cast back.
        /// </summary>
        public static List<CubeProject> GetCubeProjects(Excel.Workbook workBook)
        {
            if (LansaNo.ExcelStorage.LongNameExits(workBook, "EmbeddedCubeProjectList"))
            {
                object obj = new List<CubeProject>();
                LansaNo.ExcelStorage.GetLongNameAsObject(workBook, "EmbeddedCubeProjectList", ref obj);
                return (List<CubeProject>)obj;
            }
            return null;
        }

        /// <summary>
        /// Follows the same pattern for the Connections entry and returns null when it is absent,
        /// so both callers check for null before looping.
        /// </summary>
        static List<MDConnection> LoadConnections(Excel.Workbook workBook)
        {
            if (LansaNo.ExcelStorage.LongNameExits(workBook, "Connections"))
            {
                object connectionsObj = new List<MDConnection>();
                LansaNo.ExcelStorage.GetLongNameAsObject(workBook, "Connections", ref connectionsObj);
                return (List<MDConnection>)connectionsObj;
            }
            return null;
        }

        /// <summary>
        /// returns true if this workbook has local cube files to publish
        /// </summary>
        public static bool HasLocalCubeFilesToPublish(Excel.Workbook workBook)
        {
            List<MDConnection> connections = LoadConnections(workBook);

            //make sure we have some connections to check first
            if (connections != null)
            {
                // Stops at the first local-cube connection with mapping type 0, 1 or 2; non-local
                // connections and other types never count.
                foreach (MDConnection lmdConnection in connections)
                {
                    if (lmdConnection.IsLocalCube)
                    {
                        if ((lmdConnection.MappingInfo.Type == 0)
                                || (lmdConnection.MappingInfo.Type == 1)
                                || (lmdConnection.MappingInfo.Type == 2))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Based on the local connections of this workbook setup a list of mappingInfo items
        /// </summary>
        public static List<MappingInfo> PrepareMappingInfo(Excel.Workbook workBook, out List<MDConnection> connections)
        {
            // Starts empty, so a workbook without a Connections entry yields an empty result while
            // the out parameter is null.
            List<MappingInfo> mappingInfo = new List<MappingInfo>();
            connections = LoadConnections(workBook);
            if (connections != null)
            {
                //add the local connections - cube files
                foreach (MDConnection lmdConnection in connections)
                {
                    if (lmdConnection.IsLocalCube)
                    {
                        if ((lmdConnection.MappingInfo.Type == 0)
                                || (lmdConnection.MappingInfo.Type == 1)
                                || (lmdConnection.MappingInfo.Type == 2))
                        {
                            // Sets types 0 and 1 to 2 and overwrites path and reference with the
                            // connection's own Path and Name, so the loaded connections are
                            // changed too.
                            lmdConnection.MappingInfo.Type = 2;
                            lmdConnection.MappingInfo.Path = lmdConnection.Path;
                            lmdConnection.MappingInfo.Reference = lmdConnection.Name;
                            mappingInfo.Add(lmdConnection.MappingInfo);
                        }
                    }
                }
            }

            return mappingInfo;
        }
    }
}
