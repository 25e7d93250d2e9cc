/*
 * Keeps one shared, string-keyed dictionary of ADOMD connections; the private constructor means
 * callers reach it only through the static instance.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;
using CubeFormulas;

namespace CubeFormulas
{
    public class GlobalConnections
    {
        public Dictionary<string, AdomdConnection> Connections = new Dictionary<string, AdomdConnection>();
        public static readonly GlobalConnections instance = new GlobalConnections();

        GlobalConnections()
        { }
    }
}
