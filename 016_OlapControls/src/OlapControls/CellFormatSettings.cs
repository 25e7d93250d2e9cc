/*
 * Declares CellFormatSettings, a class with no members or behaviour of its own.
 */
using Infragistics.Win;
using SpreadsheetGear;

namespace OlapControls
{
    public class CellFormatSettings
    {
    }
}
