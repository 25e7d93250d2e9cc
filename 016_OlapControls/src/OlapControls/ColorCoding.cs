/*
 * Collects coloured runs of the MDX text and renders the whole text as one RTF document. Callers
 * Clear, then ApplyColor each run, then pass the text to ConvertToRTF. FindSegment checks whether
 * a range already has a colour. Segments keep the order they were added in, and where runs overlap
 * the earlier one wins, both in FindSegment and in the RTF.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace OlapControls
{
    /// <summary>
    /// Coloured text segments of the MDX editor box, turned into RTF for the RichTextBox.
    /// </summary>
    internal class ColorCoding
    {
        /// <summary>A run of characters [Start, Start + Length) drawn in one colour.</summary>
        internal class Segment
        {
            public int Start;
            public int Length;
            public Color Color;
        }

        private readonly List<Segment> m_segments = new List<Segment>();

        public void Clear()
        {
            m_segments.Clear();
        }

        public void ApplyColor(int start, int length, Color color)
        {
            Segment segment = new Segment();
            segment.Start = start;
            segment.Length = length;
            segment.Color = color;
            m_segments.Add(segment);
        }

        /// <summary>
        /// The coloured segment that overlaps the range [from, to), or null when the range has no colour yet.
        /// </summary>
        public Segment FindSegment(int from, int to)
        {
            foreach (Segment segment in m_segments)
            {
                // Half-open overlap: a segment with Start 5 and Length 3 covers 5..7, so the range
                // [7, 9) hits it and [8, 10) does not.
                if (segment.Start < to && from < segment.Start + segment.Length)
                    return segment;
            }
            return null;
        }

        public string ConvertToRTF(string text)
        {
            // colour 1 is black, the segments' colours follow in order of appearance
            List<Color> colors = new List<Color>();
            colors.Add(Color.Black);
            // One slot per character. Only the first segment to reach a slot claims it, and each
            // run is clipped to the text, so negative starts and tails past the end are dropped.
            Segment[] colorAt = new Segment[text.Length];
            foreach (Segment segment in m_segments)
            {
                if (!colors.Contains(segment.Color))
                    colors.Add(segment.Color);
                for (int i = Math.Max(0, segment.Start); i < segment.Start + segment.Length && i < text.Length; i++)
                {
                    if (colorAt[i] == null)
                        colorAt[i] = segment;
                }
            }

            // The empty entry before the first ';' is colour 0, so list position k is written as
            // \cf(k+1) and black is \cf1.
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\colortbl ;");
            foreach (Color color in colors)
                rtf.AppendFormat(@"\red{0}\green{1}\blue{2};", color.R, color.G, color.B);
            rtf.Append("}");

            // -1 matches no index, so the first character always emits a colour switch; after that
            // a switch appears only where the colour changes.
            int current = -1;
            for (int i = 0; i < text.Length; i++)
            {
                int index = colorAt[i] == null ? 1 : colors.IndexOf(colorAt[i].Color) + 1;
                if (index != current)
                {
                    rtf.Append(@"\cf").Append(index).Append(' ');
                    current = index;
                }
                char c = text[i];
                if (c == '\\' || c == '{' || c == '}')
                    rtf.Append('\\').Append(c);
                else if (c == '\n')
                    rtf.Append(@"\par ");
                else if (c == '\r')
                    continue;
                else if (c == '\t')
                    rtf.Append(@"\tab ");
                else if (c > 127)
                    rtf.Append(@"\u").Append((int)(short)c).Append('?');
                else
                    rtf.Append(c);
            }
            rtf.Append("}");
            return rtf.ToString();
        }
    }
}
