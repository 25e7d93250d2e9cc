/*
 * Declares a COM interop view of a command object whose methods each ask the host application to
 * perform one action, such as opening forms, queries, tables and reports, moving through records,
 * printing, transferring data or quitting. No .NET code runs here: the runtime wraps a COM object
 * and forwards each call to it through this interface. Every parameter is [In] and every method
 * returns void, so results show up only as side effects in the host or as a COMException when the
 * call returns a failing HRESULT.
 */
namespace Access
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// The GUID is the interface ID the runtime passes to QueryInterface when a wrapped COM object
    /// is cast to this type; if the object does not answer for it, the cast throws
    /// InvalidCastException.
    /// </summary>
    [Guid("C547E760-9658-101B-81EE-00AA004750E2")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface DoCmd
    {
        /// <summary>
        /// Each DispId is the dispatch identifier a late-bound caller passes to IDispatch::Invoke
        /// and must stay paired with its method. Parameters marked MarshalAs(UnmanagedType.Struct)
        /// travel as VARIANTs, so a string name, a number or a bool can each be passed as object.
        /// </summary>
        [DispId(0x3e9)]
        void AddMenu([In, MarshalAs(UnmanagedType.Struct)] object MenuName, [MarshalAs(UnmanagedType.Struct), In] object MenuMacroName, [In, MarshalAs(UnmanagedType.Struct)] object StatusBarText);
        /// <summary>
        /// Optional object parameters with no default can be omitted by C# callers; the compiler
        /// then passes Type.Missing, which is marshaled as a VARIANT meaning the argument was not
        /// given, whereas passing null produces an empty VARIANT instead.
        /// </summary>
        [DispId(0x3ea)]
        void ApplyFilter([MarshalAs(UnmanagedType.Struct), In, Optional] object FilterName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WhereCondition);
        [DispId(0x3eb)]
        void Beep();
        [DispId(0x3ec)]
        void CancelEvent();
        /// <summary>
        /// Optional parameters with DefaultParameterValue, and parameters with a C# default such as
        /// Save, are filled in by the compiler at the call site, so omitting Save sends
        /// acSavePrompt. Changing a default here affects only callers that are recompiled against
        /// this interface.
        /// </summary>
        [DispId(0x3ed)]
        void Close([In, Optional, DefaultParameterValue(AcObjectType.acDefault)] AcObjectType ObjectType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ObjectName, [In] AcCloseSave Save = AcCloseSave.acSavePrompt);
        [DispId(0x3ee)]
        void CopyObject([In, Optional, MarshalAs(UnmanagedType.Struct)] object DestinationDatabase, [In, Optional, MarshalAs(UnmanagedType.Struct)] object NewName, [In, Optional, DefaultParameterValue(AcObjectType.acDefault)] AcObjectType SourceObjectType, [Optional, In, MarshalAs(UnmanagedType.Struct)] object SourceObjectName);
        [DispId(0x3ef)]
        void DoMenuItem([In, MarshalAs(UnmanagedType.Struct)] object MenuBar, [MarshalAs(UnmanagedType.Struct), In] object MenuName, [In, MarshalAs(UnmanagedType.Struct)] object Command, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Subcommand, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Version);
        /// <summary>
        /// EchoOn has no Optional marker and must be passed, while StatusBarText may be left out.
        /// </summary>
        [DispId(0x3f0)]
        void Echo([In, MarshalAs(UnmanagedType.Struct)] object EchoOn, [Optional, In, MarshalAs(UnmanagedType.Struct)] object StatusBarText);
        [DispId(0x3f1)]
        void FindNext();
        /// <summary>
        /// Only FindWhat is required. Omitting the enum parameters sends acEntire, acSearchAll and
        /// acCurrent, while MatchCase, SearchAsFormatted and FindFirst are untyped and go as
        /// missing VARIANTs when left out.
        /// </summary>
        [DispId(0x3f2)]
        void FindRecord([In, MarshalAs(UnmanagedType.Struct)] object FindWhat, [Optional, In, DefaultParameterValue(AcFindMatch.acEntire)] AcFindMatch Match, [In, Optional, MarshalAs(UnmanagedType.Struct)] object MatchCase, [DefaultParameterValue(AcSearchDirection.acSearchAll), Optional, In] AcSearchDirection Search, [MarshalAs(UnmanagedType.Struct), Optional, In] object SearchAsFormatted, [Optional, In, DefaultParameterValue(AcFindField.acCurrent)] AcFindField OnlyCurrentField, [Optional, In, MarshalAs(UnmanagedType.Struct)] object FindFirst);
        [DispId(0x3f3)]
        void GoToControl([In, MarshalAs(UnmanagedType.Struct)] object ControlName);
        [DispId(0x3f4)]
        void GoToPage([In, MarshalAs(UnmanagedType.Struct)] object PageNumber, [MarshalAs(UnmanagedType.Struct), Optional, In] object Right, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Down);
        /// <summary>
        /// Every parameter is optional, so GoToRecord() is a valid call that sends
        /// acActiveDataObject and acNext, with ObjectName and Offset missing.
        /// </summary>
        [DispId(0x3f5)]
        void GoToRecord([Optional, In, DefaultParameterValue(AcDataObjectType.acActiveDataObject)] AcDataObjectType ObjectType, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ObjectName, [Optional, In, DefaultParameterValue(AcRecord.acNext)] AcRecord Record, [MarshalAs(UnmanagedType.Struct), Optional, In] object Offset);
        [DispId(0x3f6)]
        void Hourglass([MarshalAs(UnmanagedType.Struct), In] object HourglassOn);
        [DispId(0x3f7)]
        void Maximize();
        [DispId(0x3f8)]
        void Minimize();
        /// <summary>
        /// All four parameters are optional VARIANTs, so a caller can pass only Width by name and
        /// the other three go as missing.
        /// </summary>
        [DispId(0x3f9)]
        void MoveSize([In, Optional, MarshalAs(UnmanagedType.Struct)] object Right, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Down, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Width, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Height);
        /// <summary>
        /// Arguments are positional in the vtable call. A caller that wants only OpenArgs can use a
        /// C# named argument, and the compiler fills the six earlier positions with their declared
        /// enum defaults or Type.Missing.
        /// </summary>
        [DispId(0x3fb)]
        void OpenForm([In, MarshalAs(UnmanagedType.Struct)] object FormName, [In, Optional, DefaultParameterValue(AcFormView.acNormal)] AcFormView View, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FilterName, [MarshalAs(UnmanagedType.Struct), Optional, In] object WhereCondition, [Optional, In, DefaultParameterValue(AcFormOpenDataMode.acFormPropertySettings)] AcFormOpenDataMode DataMode, [Optional, In, DefaultParameterValue(AcWindowMode.acWindowNormal)] AcWindowMode WindowMode, [In, Optional, MarshalAs(UnmanagedType.Struct)] object OpenArgs);
        /// <summary>
        /// OpenQuery, OpenTable, OpenView and OpenStoredProcedure share one shape: a required name
        /// VARIANT plus View and DataMode enums that default to acViewNormal and acEdit.
        /// </summary>
        [DispId(0x3fc)]
        void OpenQuery([In, MarshalAs(UnmanagedType.Struct)] object QueryName, [In] AcView View = AcView.acViewNormal, [In] AcOpenDataMode DataMode = AcOpenDataMode.acEdit);
        [DispId(0x3fd)]
        void OpenTable([In, MarshalAs(UnmanagedType.Struct)] object TableName, [In] AcView View = AcView.acViewNormal, [In] AcOpenDataMode DataMode = AcOpenDataMode.acEdit);
        /// <summary>
        /// PageFrom, PageTo, Copies and CollateCopies are untyped, so an int such as 2 is boxed and
        /// marshaled as a VARIANT holding that integer.
        /// </summary>
        [DispId(0x3fe)]
        void PrintOut([Optional, In, DefaultParameterValue(AcPrintRange.acPrintAll)] AcPrintRange PrintRange, [Optional, In, MarshalAs(UnmanagedType.Struct)] object PageFrom, [MarshalAs(UnmanagedType.Struct), In, Optional] object PageTo, [In, Optional, DefaultParameterValue(AcPrintQuality.acHigh)] AcPrintQuality PrintQuality, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Copies, [Optional, In, MarshalAs(UnmanagedType.Struct)] object CollateCopies);
        /// <summary>
        /// Calling Quit() with no argument sends acQuitSaveAll, the declared default.
        /// </summary>
        [DispId(0x3ff)]
        void Quit([In] AcQuitOption Options = AcQuitOption.acQuitSaveAll);
        [DispId(0x400)]
        void Requery([MarshalAs(UnmanagedType.Struct), Optional, In] object ControlName);
        [DispId(0x401)]
        void RepaintObject([Optional, In, DefaultParameterValue(AcObjectType.acDefault)] AcObjectType ObjectType, [MarshalAs(UnmanagedType.Struct), In, Optional] object ObjectName);
        /// <summary>
        /// NewName comes first and is required, while OldName comes last and is optional, which is
        /// the reverse of the order a reader might expect.
        /// </summary>
        [DispId(0x402)]
        void Rename([In, MarshalAs(UnmanagedType.Struct)] object NewName, [In, Optional, DefaultParameterValue(AcObjectType.acDefault)] AcObjectType ObjectType, [Optional, In, MarshalAs(UnmanagedType.Struct)] object OldName);
        [DispId(0x403)]
        void Restore();
        [DispId(0x406)]
        void RunMacro([MarshalAs(UnmanagedType.Struct), In] object MacroName, [MarshalAs(UnmanagedType.Struct), In, Optional] object RepeatCount, [MarshalAs(UnmanagedType.Struct), In, Optional] object RepeatExpression);
        /// <summary>
        /// Both arguments are VARIANTs, so a C# bool passed as UseTransaction is marshaled as a
        /// VARIANT boolean.
        /// </summary>
        [DispId(0x407)]
        void RunSQL([In, MarshalAs(UnmanagedType.Struct)] object SQLStatement, [Optional, In, MarshalAs(UnmanagedType.Struct)] object UseTransaction);
        /// <summary>
        /// Unlike Close, Save or DeleteObject, ObjectType here carries no default and must always
        /// be supplied.
        /// </summary>
        [DispId(0x408)]
        void SelectObject([In] AcObjectType ObjectType, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ObjectName, [MarshalAs(UnmanagedType.Struct), Optional, In] object InDatabaseWindow);
        [DispId(0x40b)]
        void SetWarnings([MarshalAs(UnmanagedType.Struct), In] object WarningsOn);
        [DispId(0x40c)]
        void ShowAllRecords();
        [DispId(0x40f)]
        void OpenReport([In, MarshalAs(UnmanagedType.Struct)] object ReportName, [In, Optional, DefaultParameterValue(AcView.acViewNormal)] AcView View, [MarshalAs(UnmanagedType.Struct), Optional, In] object FilterName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object WhereCondition);
        /// <summary>
        /// All eight parameters are optional. Omitting every one sends acImport and acTable, and
        /// the six VARIANT parameters go as missing.
        /// </summary>
        [DispId(0x410)]
        void TransferDatabase([In, Optional, DefaultParameterValue(AcDataTransferType.acImport)] AcDataTransferType TransferType, [Optional, In, MarshalAs(UnmanagedType.Struct)] object DatabaseType, [MarshalAs(UnmanagedType.Struct), In, Optional] object DatabaseName, [Optional, In, DefaultParameterValue(AcObjectType.acTable)] AcObjectType ObjectType, [MarshalAs(UnmanagedType.Struct), In, Optional] object Source, [MarshalAs(UnmanagedType.Struct), In, Optional] object Destination, [MarshalAs(UnmanagedType.Struct), In, Optional] object StructureOnly, [MarshalAs(UnmanagedType.Struct), Optional, In] object StoreLogin);
        /// <summary>
        /// All seven parameters are optional. When they are omitted, the two enum parameters take
        /// their declared defaults and the five VARIANTs are sent as missing.
        /// </summary>
        [DispId(0x411)]
        void TransferSpreadsheet([Optional, In, DefaultParameterValue(AcDataTransferType.acImport)] AcDataTransferType TransferType, [Optional, In, DefaultParameterValue(AcSpreadSheetType.acSpreadsheetTypeExcel97)] AcSpreadSheetType SpreadsheetType, [MarshalAs(UnmanagedType.Struct), In, Optional] object TableName, [MarshalAs(UnmanagedType.Struct), In, Optional] object FileName, [MarshalAs(UnmanagedType.Struct), In, Optional] object HasFieldNames, [MarshalAs(UnmanagedType.Struct), In, Optional] object Range, [Optional, In, MarshalAs(UnmanagedType.Struct)] object UseOA);
        [DispId(0x412)]
        void TransferText([In, Optional, DefaultParameterValue(AcTextTransferType.acImportDelim)] AcTextTransferType TransferType, [In, MarshalAs(UnmanagedType.Struct), Optional] object SpecificationName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object TableName, [In, MarshalAs(UnmanagedType.Struct), Optional] object FileName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object HasFieldNames, [In, MarshalAs(UnmanagedType.Struct), Optional] object HTMLTableName, [MarshalAs(UnmanagedType.Struct), In, Optional] object CodePage);
        /// <summary>
        /// ObjectType is the only required argument and is typed AcOutputObjectType, not
        /// AcObjectType, so a value from one enum needs an explicit cast to be used as the other.
        /// </summary>
        [DispId(0x53d)]
        void OutputTo([In] AcOutputObjectType ObjectType, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ObjectName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object OutputFormat, [MarshalAs(UnmanagedType.Struct), Optional, In] object OutputFile, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AutoStart, [MarshalAs(UnmanagedType.Struct), In, Optional] object TemplateFile);
        [DispId(0x55c)]
        void DeleteObject([In, Optional, DefaultParameterValue(AcObjectType.acDefault)] AcObjectType ObjectType, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ObjectName);
        [DispId(0x55e)]
        void OpenModule([In, MarshalAs(UnmanagedType.Struct), Optional] object ModuleName, [MarshalAs(UnmanagedType.Struct), Optional, In] object ProcedureName);
        /// <summary>
        /// All ten parameters are optional. To, Cc, Bcc, Subject and MessageText are VARIANTs, so
        /// string values are carried inside them as BSTRs.
        /// </summary>
        [DispId(0x561)]
        void SendObject([In, Optional, DefaultParameterValue(AcSendObjectType.acSendNoObject)] AcSendObjectType ObjectType, [Optional, MarshalAs(UnmanagedType.Struct), In] object ObjectName, [In, MarshalAs(UnmanagedType.Struct), Optional] object OutputFormat, [Optional, In, MarshalAs(UnmanagedType.Struct)] object To, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Cc, [MarshalAs(UnmanagedType.Struct), In, Optional] object Bcc, [MarshalAs(UnmanagedType.Struct), In, Optional] object Subject, [MarshalAs(UnmanagedType.Struct), Optional, In] object MessageText, [Optional, In, MarshalAs(UnmanagedType.Struct)] object EditMessage, [MarshalAs(UnmanagedType.Struct), Optional, In] object TemplateFile);
        [DispId(0x572)]
        void ShowToolbar([In, MarshalAs(UnmanagedType.Struct)] object ToolbarName, [In] AcShowToolbar Show = AcShowToolbar.acToolbarYes);
        [DispId(0x5ad)]
        void Save([In, Optional, DefaultParameterValue(AcObjectType.acDefault)] AcObjectType ObjectType, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ObjectName);
        [DispId(0x5ae)]
        void SetMenuItem([In, MarshalAs(UnmanagedType.Struct)] object MenuIndex, [Optional, In, MarshalAs(UnmanagedType.Struct)] object CommandIndex, [In, MarshalAs(UnmanagedType.Struct), Optional] object SubcommandIndex, [MarshalAs(UnmanagedType.Struct), Optional, In] object Flag);
        /// <summary>
        /// Takes a single AcCommand value with no default, passed by value as the enum's underlying
        /// integer.
        /// </summary>
        [DispId(0x642)]
        void RunCommand([In] AcCommand Command);
        /// <summary>
        /// View defaults to acDataAccessPageBrowse when it is omitted.
        /// </summary>
        [DispId(0x6eb)]
        void OpenDataAccessPage([In, MarshalAs(UnmanagedType.Struct)] object DataAccessPageName, [In] AcDataAccessPageView View = AcDataAccessPageView.acDataAccessPageBrowse);
        [DispId(0x701)]
        void OpenView([In, MarshalAs(UnmanagedType.Struct)] object ViewName, [In] AcView View = AcView.acViewNormal, [In] AcOpenDataMode DataMode = AcOpenDataMode.acEdit);
        [DispId(0x702)]
        void OpenDiagram([MarshalAs(UnmanagedType.Struct), In] object DiagramName);
        /// <summary>
        /// As the last member, this occupies the final vtable slot. Members appended after it leave
        /// earlier slots unchanged, whereas inserting one above it shifts every slot that follows.
        /// </summary>
        [DispId(0x703)]
        void OpenStoredProcedure([MarshalAs(UnmanagedType.Struct), In] object ProcedureName, [In] AcView View = AcView.acViewNormal, [In] AcOpenDataMode DataMode = AcOpenDataMode.acEdit);
    }
}
