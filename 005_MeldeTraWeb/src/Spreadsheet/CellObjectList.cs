/*
 * Keys values by row and column through a SortedList of CellCoordinate, with overloads that build
 * the coordinate from two integers. Add fails on a coordinate that is already present,
 * AddOrReplace overwrites the stored value, and GetOrAdd keeps the first value stored.
 */
using System.Collections.Generic;
using MeldeTra.Documents.Spreadsheet;

namespace MeldeTra.Web.Spreadsheet
{
    /// <summary>
    /// A list of objects sorted by cell coordinate.
    /// </summary>
    public class CellObjectList<T> : SortedList<CellCoordinate, T>
    {
        public CellObjectList()
        {
        }

        public void Add(int row, int column, T value)
        {
            // SortedList.Add throws ArgumentException if the coordinate is already present.
            base.Add(new CellCoordinate(row, column), value);
        }

        public void AddOrReplace(int row, int column, T value)
        {
            AddOrReplace(new CellCoordinate(row, column), value);
        }

        public void AddOrReplace(CellCoordinate coord, T value)
        {
            T existing;
            if (base.TryGetValue(coord, out existing))
            {
                base[coord] = value;
                return;
            }
            base.Add(coord, value);
        }

        public T GetOrAdd(int row, int column, T value)
        {
            return GetOrAdd(new CellCoordinate(row, column), value);
        }

        /// <summary>
        /// Returns the stored object for the coordinate, or adds the value and returns the default.
        /// </summary>
        public T GetOrAdd(CellCoordinate coord, T value)
        {
            // Returns default(T) rather than the added value, so for a reference type a null
            // result tells the caller that its value was newly stored.
            T existing;
            if (base.TryGetValue(coord, out existing))
                return base[coord];
            base.Add(coord, value);
            return default(T);
        }

        public bool Get(int row, int column, out T value)
        {
            return base.TryGetValue(new CellCoordinate(row, column), out value);
        }
    }
}
