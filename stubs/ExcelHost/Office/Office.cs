// Stand-in for the Office core type library (Microsoft.Office.Core, "Office"): only the enums and the
// language settings that the add-ins and the Excel stand-in use. Part of the plain Excel host stand-in.
namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1, msoTriStateToggle = -3, msoTriStateMixed = -2 }

    public enum MsoShapeType
    {
        msoShapeTypeMixed = -2, msoAutoShape = 1, msoCallout = 2, msoChart = 3, msoComment = 4, msoFreeform = 5,
        msoGroup = 6, msoEmbeddedOLEObject = 7, msoFormControl = 8, msoLine = 9, msoLinkedOLEObject = 10,
        msoLinkedPicture = 11, msoOLEControlObject = 12, msoPicture = 13, msoPlaceholder = 14, msoTextEffect = 15,
        msoMedia = 16, msoTextBox = 17
    }

    public enum MsoAutoShapeType { msoShapeMixed = -2, msoShapeRectangle = 1 }

    public enum MsoAppLanguageID { msoLanguageIDInstall = 1, msoLanguageIDUI = 2, msoLanguageIDHelp = 3 }

    /// <summary>Application.LanguageSettings: the user interface language is the thread's UI culture.</summary>
    public class LanguageSettings
    {
        public int get_LanguageID(MsoAppLanguageID id)
        {
            return System.Threading.Thread.CurrentThread.CurrentUICulture.LCID;
        }
    }
}
