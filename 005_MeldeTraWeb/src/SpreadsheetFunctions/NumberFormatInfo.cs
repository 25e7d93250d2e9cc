/*
 * Works out which font colour an Excel-style number format gives a cell for its current value. The
 * format string is split on ';' into sections, and from each section the bracketed colour ([Red],
 * [Color5]) and condition ([>100], [<=0]) are parsed into a NumberFormatSection. Parsed formats
 * are cached per format string in a static dictionary, so each distinct string is parsed once.
 * GetNumberFormatColour finds or builds the cached entry, picks the section that fits the cell
 * value, and resolves a palette index through the workbook's palette; formats without any colour
 * give Color.Empty.
 */
using SpreadsheetGear;
using System;
using System.Drawing;
using System.Collections.Generic;

namespace MeldeTra.Web.SpreadsheetFunctions
{
    internal class NumberFormatInfo
    {
        /// <summary>
        /// Parsed form of one ';'-separated part of a format: its colour, given either as a
        /// System.Drawing colour or as a zero-based palette index (-1 when none), and its optional
        /// comparison.
        /// </summary>
        private struct NumberFormatSection
        {
            readonly FormatConditionOperator m_ConditionOperator;
            readonly double m_ConditionValue;
            readonly Color m_Color;
            readonly int m_ColorIndex;

            internal NumberFormatSection(Color color, int colorIndex, FormatConditionOperator conditionOperator, double conditionValue)
            {
                m_ConditionOperator = conditionOperator;
                m_ConditionValue = conditionValue;
                m_Color = color;
                m_ColorIndex = colorIndex;
            }


            internal FormatConditionOperator ConditionOperator
            {
                get { return m_ConditionOperator; }
            }

            internal double ConditionValue
            {
                get { return m_ConditionValue; }
            }
            
            internal Color Color
            {
                get { return m_Color; }
            }

            internal int ColorIndex
            {
                get { return m_ColorIndex; }
            }
        }

        /// <summary>
        /// Excel's section order: the first section is for positive values, the second for
        /// negative, the third for zero and the fourth for text.
        /// </summary>
        private const int PositiveColorPart = 0;
        private const int NegativeColorPart = 1;
        private const int ZeroColorPart = 2;
        private const int AlphaColorPart = 3;

        #region Static Members
        /// <summary>
        /// Maps the exact format string to its parsed form. It is shared across threads, so every
        /// access takes a lock on the dictionary itself; entries are never removed.
        /// </summary>
        private static Dictionary<string, NumberFormatInfo> ParsedFormatStrings;

        static NumberFormatInfo()
        {
            ParsedFormatStrings = new Dictionary<string, NumberFormatInfo>();
        }

        internal static System.Drawing.Color GetNumberFormatColour(IRange cell)
        {
            string formatString = cell.NumberFormat;
            // Empty and "General" formats carry no colour, so they skip both parsing and the
            // cache.
            if (string.IsNullOrEmpty(formatString) || formatString == "General")
            {
                return System.Drawing.Color.Empty;
            }

            NumberFormatInfo info;
            lock (ParsedFormatStrings)
            {
                if (!ParsedFormatStrings.TryGetValue(formatString, out info))
                {
                    if (!ParsedFormatStrings.TryGetValue(formatString, out info))
                    {
                        info = new NumberFormatInfo(formatString);
                        ParsedFormatStrings.Add(formatString, info);
                    }
                }
            }
            // Formats without colour brackets return here without reading the cell value.
            if (info.HasColourInfo)
            {
                Color colour;
                int colourIndex;

                info.GetColour(cell, out colour, out colourIndex);
                // A palette index wins over the colour: "[Color3]" stores index 2, and the colour
                // comes from the workbook's Colors palette at that index.
                if (colourIndex > -1)
                {
                    colour = (Color)cell.Worksheet.Workbook.Colors[colourIndex];
                }

                return colour;
            }

            return System.Drawing.Color.Empty;
        }
        #endregion


        #region Private Members

		private readonly bool m_HasColourInfo;
        protected bool HasColourInfo
        {
            get { return m_HasColourInfo; }
        }

        private readonly bool m_HasConditionInfo;

        private readonly NumberFormatSection[] m_Sections;
				

        /// <summary>
        /// Parses the sections in order. For example, "[Green]0;[Red]-0" gives two sections: the
        /// first has colour (0,255,0), the second Red, both with no condition and index -1.
        /// </summary>
        internal NumberFormatInfo(string FormatString)
        {
            string[] formatSections = FormatString.Split(';');

            m_Sections = new NumberFormatSection[formatSections.Length];

            for (int i = 0; i < formatSections.Length; i++)
            {
                string colourPart;
                string conditionPart;

                GetBrackedParts(formatSections[i], out colourPart, out conditionPart);

                Color colour;
                int colourIndex;

                GetColour(colourPart, out colour, out colourIndex);

                FormatConditionOperator conditionOperator;
                double conditionValue;

                GetCondition(conditionPart, out conditionOperator, out conditionValue);

                m_Sections[i] = new NumberFormatSection(colour, colourIndex, conditionOperator, conditionValue);
            }

            m_HasColourInfo = false;
            m_HasConditionInfo = false;

            // These two flags summarise all sections, so GetColour can skip condition checks and
            // GetNumberFormatColour can skip formats that have no colour at all.
            foreach (NumberFormatSection section in m_Sections)
            {
                if (section.Color != System.Drawing.Color.Empty || section.ColorIndex != -1)
                {
                    m_HasColourInfo = true;
                }

                if (section.ConditionOperator != FormatConditionOperator.None)
                {
                    m_HasConditionInfo = true;
                }
            }
        }

        /// <summary>
        /// Scans every [...] group in one section. A group starting with '=', '&lt;' or '&gt;' is
        /// taken as the condition; one starting with "color" in any case, or naming a known
        /// System.Drawing colour, is taken as the colour. Anything else, such as a locale or
        /// currency tag, is ignored. If several groups of one kind appear, the last one is kept,
        /// and both outputs stay null when nothing matches.
        /// </summary>
        private static void GetBrackedParts(string FormatPart, out string ColourPart, out string ConditionPart)
        {
            ColourPart = null;
            ConditionPart = null;

            if (!string.IsNullOrEmpty(FormatPart))
            {
                // Each search starts one past the previous '[', so the loop visits groups from
                // left to right and ends when IndexOf returns -1.
                for (int nextOpenBracket = FormatPart.IndexOf('['); nextOpenBracket > -1; nextOpenBracket = FormatPart.IndexOf('[', nextOpenBracket + 1))
                {
                    int closeBracket = FormatPart.IndexOf(']', nextOpenBracket);

                    string part = FormatPart.Substring(nextOpenBracket + 1, closeBracket - nextOpenBracket - 1);

                    switch (part[0])
                    {
                        case '=':
                        case '<':
                        case '>':
                            ConditionPart = part;
                            break;
                        default:
                            if (part.ToLower().StartsWith("color") || Color.FromName(part).IsKnownColor)
                            {
                                ColourPart = part;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Splits a condition such as "&lt;=10" into an operator and a number; null, empty or
        /// one-character input leaves None and 0.
        /// </summary>
        private static void GetCondition(string ConditionPart, out FormatConditionOperator ConditionOperator, out double ConditionValue)
        {
            ConditionOperator = FormatConditionOperator.None;
            ConditionValue = 0;

            if (!string.IsNullOrEmpty(ConditionPart) && ConditionPart.Length > 1)
            {
                int valueLength = 1;

                // A second character of '=', '<' or '>' makes the operator two characters long:
                // "<=10" gives LessEqual and 10, while "<10" gives Less and 10.
                if (ConditionPart[1] == '=' || ConditionPart[1] == '<' || ConditionPart[1] == '>')
                {
                    valueLength++;
                }

                switch (ConditionPart.Substring(0, valueLength))
                {
                    case "=":
                        ConditionOperator = FormatConditionOperator.Equal;
                        break;
                    case "<":
                        ConditionOperator = FormatConditionOperator.Less;
                        break;
                    case ">":
                        ConditionOperator = FormatConditionOperator.Greater;
                        break;
                    case "<=":
                        ConditionOperator = FormatConditionOperator.LessEqual;
                        break;
                    case ">=":
                        ConditionOperator = FormatConditionOperator.GreaterEqual;
                        break;
                    case "<>":
                        ConditionOperator = FormatConditionOperator.NotEqual;
                        break;
                }

                // Parsed with the invariant culture, so "1.5" reads the same whatever the server
                // locale is.
                ConditionValue = double.Parse(ConditionPart.Substring(valueLength), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Turns the colour text into either a palette index or a colour, never both; the unused
        /// output is Color.Empty or -1.
        /// </summary>
        private static void GetColour(string ColourPart, out Color colour, out int colourIndex)
        {
            if (!string.IsNullOrEmpty(ColourPart))
            {
                if (ColourPart.ToLower().StartsWith("color"))
                {
                    colour = System.Drawing.Color.Empty;
                    // Format colour numbers count from 1 and the palette from 0, so "Color5"
                    // becomes index 4.
                    colourIndex = int.Parse(ColourPart.Substring(5)) - 1;
                }
                else
                {
                    // System.Drawing's named Green is (0,128,0), so this name is mapped to
                    // (0,255,0) explicitly instead of going through FromName.
                    if (ColourPart.ToLower() == "green")
                    {
                        colour = Color.FromArgb(0, 255, 0);
                    }
                    else
                    {
                        colour = Color.FromName(ColourPart); 
                    }
                    colourIndex = -1;
                }
            }
            else
            {
                colour = System.Drawing.Color.Empty;
                colourIndex = -1;
            }
        }

        /// <summary>
        /// Chooses the section for the cell's current value and returns its colour and palette
        /// index, or Color.Empty and -1 when no section applies.
        /// </summary>
        internal void GetColour(IRange cell, out Color c, out int ci)
        {
            c = System.Drawing.Color.Empty;
            ci = -1;

            // A cell that is not a number, including text and empty cells, uses the fourth section
            // when one exists.
            if (cell.ValueType == SpreadsheetGear.ValueType.Number)
            {
                double cellValue = (double)cell.Value;

                // With conditions present, sections are tried in order and the first whose
                // comparison holds wins. Example: "[Red][<0]0;[Blue][>100]0;0" with 150 fails <0,
                // passes >100 and gives Blue.
                if (m_HasConditionInfo)
                {
                    bool sectionSet = false;

                    foreach (NumberFormatSection section in m_Sections)
                    {
                        switch (section.ConditionOperator)
                        {
                            case FormatConditionOperator.Equal:
                                if (cellValue == section.ConditionValue)
                                {
                                    c = section.Color;
                                    ci = section.ColorIndex;
                                    sectionSet = true;
                                }
                                break;
                            case FormatConditionOperator.Greater:
                                if (cellValue > section.ConditionValue)
                                {
                                    c = section.Color;
                                    ci = section.ColorIndex;
                                    sectionSet = true;
                                }
                                break;
                            case FormatConditionOperator.GreaterEqual:
                                if (cellValue >= section.ConditionValue)
                                {
                                    c = section.Color;
                                    ci = section.ColorIndex;
                                    sectionSet = true;
                                }
                                break;
                            case FormatConditionOperator.Less:
                                if (cellValue < section.ConditionValue)
                                {
                                    c = section.Color;
                                    ci = section.ColorIndex;
                                    sectionSet = true;
                                }
                                break;
                            case FormatConditionOperator.LessEqual:
                                if (cellValue <= section.ConditionValue)
                                {
                                    c = section.Color;
                                    ci = section.ColorIndex;
                                    sectionSet = true;
                                }
                                break;
                            case FormatConditionOperator.NotEqual:
                                if (cellValue != section.ConditionValue)
                                {
                                    c = section.Color;
                                    ci = section.ColorIndex;
                                    sectionSet = true;
                                }
                                break;
                        }

                        if (sectionSet)
                        {
                            break;
                        }
                    }

                    // When no condition matched, the position decides, but only sections without
                    // their own condition are used: positive goes to the first, negative to the
                    // second. With the format above and 50, the first section has a condition, so
                    // control moves on to the third section, which has no colour and yields
                    // Color.Empty.
                    if (!sectionSet)
                    {
                        if (cellValue > 0)
                        {
                            if (m_Sections.Length > 0)
                            {
                                NumberFormatSection section = m_Sections[0];

                                if (section.ConditionOperator == FormatConditionOperator.None)
                                {
                                    c = section.Color;
                                    ci = section.ColorIndex;
                                    sectionSet = true;
                                }
                            }
                        }
                        else if (cellValue < 0)
                        {
                            if (m_Sections.Length > 1)
                            {
                                NumberFormatSection section = m_Sections[1];

                                if (section.ConditionOperator == FormatConditionOperator.None)
                                {
                                    c = section.Color;
                                    ci = section.ColorIndex;
                                    sectionSet = true;
                                }
                            }
                        }

                        // Zero, and any value whose positional section carried a condition, falls
                        // to the third section, or to the fourth when the third has a condition of
                        // its own.
                        if (!sectionSet && m_Sections.Length > 2)
                        {
                            NumberFormatSection section = m_Sections[2];

                            if (section.ConditionOperator == FormatConditionOperator.None)
                            {
                                c = section.Color;
                                ci = section.ColorIndex;
                                sectionSet = true;
                            }
                            else if (m_Sections.Length > 3)
                            {
                                section = m_Sections[3];

                                if (section.ConditionOperator == FormatConditionOperator.None)
                                {
                                    c = section.Color;
                                    ci = section.ColorIndex;
                                    sectionSet = true;
                                }
                            }
                        }
                    }
                }
                else if (cellValue > 0)
                {
                    // Without any conditions, position alone decides: positive uses the first
                    // section, negative the second, zero the third. A missing section leaves
                    // Color.Empty and -1.
                    if (m_Sections.Length > 0)
                    {
                        NumberFormatSection section = m_Sections[0];

                        c = section.Color;
                        ci = section.ColorIndex;
                    }
                }
                else if (cellValue < 0)
                {
                    if (m_Sections.Length > 1)
                    {
                        NumberFormatSection section = m_Sections[1];

                        c = section.Color;
                        ci = section.ColorIndex;
                    }
                }
                else if (m_Sections.Length > 2)
                {
                    NumberFormatSection section = m_Sections[2];

                    c = section.Color;
                    ci = section.ColorIndex;
                }

            }
            else if (m_Sections.Length > 3)
            {
                NumberFormatSection section = m_Sections[3];

                c = section.Color;
                ci = section.ColorIndex;
            }
        }
        #endregion
    }
}
