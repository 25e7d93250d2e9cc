/*
 * Keeps a per-user temp folder under local application data and fills it with delimited text files
 * downloaded from URLs. DownloadCSVStream takes the field delimiter from the connection string,
 * fetches each semicolon-separated URL, strips a leading underscore from each header name and
 * writes the result into the temp root, named after the URL's name= value. CleanupTempData empties
 * that same root, so it must run only once those files are no longer needed.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;

namespace CubeBuilder
{
    public static class FileHelpers
    {
        #region New Code v4.0
        // Cleanup temporary load data
        public static void CleanupTempData()
        {
            string tempFolderName = GetAppTempFolderRooot();
            // Returning early avoids GetFiles throwing on a folder that is not there.
            if (!Directory.Exists(tempFolderName))
                return;

            //Get a list of all files
            string[] tempFiles = Directory.GetFiles(tempFolderName, "*.*", SearchOption.AllDirectories);

            //Loop through them deleting each
            foreach (string file in tempFiles)
            {
                // A failure on one file, such as a locked one, is swallowed so the remaining files
                // are still tried.
                try
                {
                    File.Delete(file);
                }
                catch { }
            }

            //Get a list of all directories
            string[] tempDirs = Directory.GetDirectories(tempFolderName);

            //Loop through them deleting each
            foreach (string dir in tempDirs)
            {
                // Recursive delete clears subfolders, including any made from GetNewTempFolder
                // paths, while the root folder itself is kept.
                try { Directory.Delete(dir, true); }
                catch { }
            }

        }
        public static string GetAppTempFolderRooot()
        {
            string specialFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string tempFolder = Path.Combine(specialFolder, "MeldeTra Systems");
            tempFolder = Path.Combine(tempFolder, "Cubes");
            tempFolder = Path.Combine(tempFolder, "Temp");

            return tempFolder;
        }
        public static string GetNewTempFolder()
        {
            string specialFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string tempFolder = Path.Combine(specialFolder, "MeldeTra Systems");
            tempFolder = Path.Combine(tempFolder, "Cubes");
            tempFolder = Path.Combine(tempFolder, "Temp");
            // The random segment gives each call a distinct path; nothing is created on disk here.
            tempFolder = Path.Combine(tempFolder, Path.GetRandomFileName());

            return tempFolder;
        }

        
    
        #endregion New Code v4.0
        #region New Code 4.0
        // download csv stream from URL
        public static void DownloadCSVStream(ConnectionInfo connectionInfo, bool preview)
        {
            string fieldDelim = "";
            // Tab format takes priority; otherwise the delimiter is the one character right after
            // the 14-character "FMT=Delimited(", so "FMT=Delimited(;)" yields ";".
            if (connectionInfo.ConnectionString.Contains("FMT=TabDelimited"))
            {
                fieldDelim = "\t";
            }
            else
            {
                int iStart = connectionInfo.ConnectionString.IndexOf("FMT=Delimited(");
                fieldDelim = connectionInfo.ConnectionString[iStart + 14].ToString();
            }

            string csvURL = connectionInfo.CSVUrl;
            string[] csvURLList = csvURL.Split(';');
            foreach (string mURL in csvURLList)
            {
                if (mURL != "")
                {
                    using (WebClient webCV = new WebClient())
                    {
                        webCV.Encoding = Encoding.UTF8;

                        string csv = webCV.DownloadString(mURL + (preview ? "&Preview=true" : ""));
                        // A first character that is not a letter, digit, underscore or quote
                        // triggers dropping the first three characters.
                        if (!Char.IsLetterOrDigit(csv[0]) && csv[0] != '_' && csv[0] != '"' && csv[0] != '\'')
                            csv = csv.Substring(3);  // Header comes back with 3 extra bytes in front

                        int iLast = csv.IndexOf('\n');
                        // Cutting one character before '\n' drops the '\r' of a CRLF line ending.
                        string header1 = csv.Substring(0, iLast - 1);
                        string headerNew = "";
                        foreach (string h1 in header1.Split(fieldDelim[0]))
                        {
                            // With delimiter ",", header "_Id,Name" becomes "Id,Name,", and the
                            // trailing delimiter is then trimmed.
                            if (h1.StartsWith("_"))
                                headerNew += h1.Substring(1) + fieldDelim;
                            else
                                headerNew += h1.Substring(0) + fieldDelim;
                        }
                        headerNew = headerNew.Substring(0, headerNew.Length - 1);
                        csv = headerNew + "\r\n" + csv.Substring(iLast + 1);

                        // Everything after "name=" becomes the table name, so "...?name=Sales" is
                        // written as Sales.Txt.
                        string tableName = mURL.Substring(mURL.IndexOf("name=") + 5);
                        // Temporary file = table name
                        string tempRoot = Path.GetFullPath(GetAppTempFolderRooot());
                        Directory.CreateDirectory(tempRoot);
                        string fileName = Path.GetFullPath(Path.Combine(tempRoot, tableName + ".Txt"));
                        string rootPrefix = tempRoot.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        // A resolved path outside the temp root, as from ".." or a rooted name, is
                        // rejected before anything is written.
                        if (!fileName.StartsWith(rootPrefix, StringComparison.OrdinalIgnoreCase))
                            throw new ArgumentException("Invalid table name: " + tableName);
                        // Written as UTF-16, replacing any earlier file for the same table name.
                        File.WriteAllText(fileName, csv, Encoding.Unicode);
                    }
                }
            }
        }
        #endregion New Code 4.0
    }
}
