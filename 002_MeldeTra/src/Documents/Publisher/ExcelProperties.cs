/*
 * Declares the enums that describe Excel pivot field placement, form control kinds, option states
 * and list selection modes.
 */
using System;

namespace MeldeTra.Documents.Publisher
{
    public enum CubeFieldType
    {
        PageField,
        RowField,
        ColumnField
    }

    /// <summary>
    /// The explicit numbers matter because form control settings carry their type as an int that is
    /// compared against these values cast to int.
    /// </summary>
    public enum FormControlType
    {
        Button = 0,
        Check = 1,
        DropDown = 2,
        ListBox = 3,
        Option = 4,
        HScroll = 5,
        VScroll = 6,
        Slider = 7
    };
    public enum OptionStates
    {
        Unchecked,
        Checked,
        Mixed
    }
    public enum ListSelectionType
    {
        Single = 0,
        Multiple = 1,
        Extended = 2
    }
}
