/*
 * Serves a chart bitmap, kept by a sheet of a book in the session, as a PNG. ProcessRequest takes
 * the book id, sheet index and file name from the request. Find walks that book's sheets for a
 * matching index and bitmap name, and any miss ends in status 404.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.SessionState;
using EldaRex.Forms;
using MeldeTra.Documents.Common;
using MeldeTra.Web.Spreadsheet;

namespace MeldeTra.Web.Site
{
    /// <summary>
    /// Images.aspx?d=&lt;book id&gt;&amp;s=&lt;sheet index&gt;&amp;fn=&lt;file&gt;: a micro-chart bitmap that a sheet of a
    /// book in the session keeps (Websheet._Bitmaps), as PNG.
    /// </summary>
    public class ImageHandler : IHttpHandler, IReadOnlySessionState
    {
        /// <summary>
        /// The handler keeps no per-request fields, so one instance can serve many requests.
        /// </summary>
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            Image image = Find(context.Session[Constants.SessionDocument] as DocumentList,
                context.Request[Constants.RequestDocumentId], context.Request[Constants.RequestSheetNumber], context.Request["fn"]);
            if (image == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                // Encoding locks the image object, which other requests for the same bitmap share.
                lock (image)
                    image.Save(ms, ImageFormat.Png);
                context.Response.ContentType = "image/png";
                context.Response.BinaryWrite(ms.ToArray());
            }
        }

        public static Image Find(DocumentList documents, string id, string sheetIndex, string fileName)
        {
            // A missing session list, id or file name, an unknown id, or a document that is not a
            // Webbook all give null.
            if (documents == null || id == null || fileName == null || !documents.ContainsKey(id))
                return null;
            Webbook book = documents[id] as Webbook;
            if (book == null)
                return null;
            foreach (Websheet sheet in book.Sheets)
            {
                Image image;
                // The index is compared as text, so "01" does not match sheet 1, and a missing s
                // parameter matches no sheet.
                if (sheet.Worksheet.Index.ToString() == sheetIndex && sheet._Bitmaps.TryGetValue(fileName, out image))
                    return image;
            }
            return null;
        }
    }
}
