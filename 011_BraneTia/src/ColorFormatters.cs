/*
 * Keeps an ordered list of StringFormatter entries for a chart string, plus a list of the distinct
 * palette color indexes those entries use. Only Add snaps an item's color to a palette color and
 * records that color in ColorIndexList; Insert and the indexer setter store items without touching
 * that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace BraneTia
{
    public class ColorFormatters : System.Collections.CollectionBase
    {
        
        public new int Add(StringFormatter item)
        {

            // The item passed in is changed before it is stored, so the caller's formatter also
            // carries the matched palette index afterwards; each index is recorded only once.
            item.ColorIndex = BraneTia.ColorHandling.Instance.GetMatchingPaletteColor(item.ColorIndex);

            if (!ColorIndexList.Contains(item.ColorIndex))
            {
                ColorIndexList.Add(item.ColorIndex);
            }

            return List.Add(item);
        }
        public void Insert(int index, StringFormatter item) { List.Insert(index, item); }
        public void Remove(StringFormatter item) { List.Remove(item); }
        public bool Contains(StringFormatter item) { return List.Contains(item); }
        public int IndexOf(StringFormatter item) { return List.IndexOf(item); }
        public void CopyTo(StringFormatter[] array, int index) { List.CopyTo(array, index); }

        new public StringFormatter this[int index]
        {
            get { return (StringFormatter)List[index]; }
            set { List[index] = value; }
        }

        private List<int> colorIndexList = new List<int>();

        public List<int> ColorIndexList
        {
            get { return colorIndexList; }
            set { colorIndexList = value; }
        }
    }
}
