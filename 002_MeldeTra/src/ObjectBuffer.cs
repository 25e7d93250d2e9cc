/*
 * Provides a capped last-in, first-out store; Sheet uses it for CellValue undo entries holding a
 * row, a column and the previous formula.
 */
using System;
using System.Collections.Generic;
using System.Linq;


public class CellValue
{
    public int C;
    public int R;
    public object V;
    public CellValue(int row, int column, object value)
    {
        C = column;
        R = row;
        V = value;
    }
}

public class ObjectBuffer<T>
{
    private int _bufferSize = 0;
    private List<T> _buffer = new List<T>();
    public ObjectBuffer(int bufferSize)
    {
        _bufferSize = bufferSize;
    }
    /// <summary>
    /// Once the count reaches the cap the oldest entry is dropped; a cap of 0 means no limit.
    /// </summary>
    public void Add(T value)
    {
        if (!(_buffer.Count < _bufferSize || _bufferSize == 0))
        {
            _buffer.RemoveAt(0);
        }
        _buffer.Add(value);
    }

    public int Count
    {
        get
        {
            return _buffer.Count;
        }
    }

    /// <summary>
    /// Removes and returns the newest entry, or default(T) when empty.
    /// </summary>
    public T Get()
    {
        T rv = default(T);
        if (_buffer.Count > 0)
        {
            rv = _buffer[_buffer.Count - 1];
            _buffer.RemoveAt(_buffer.Count - 1);
        }
        return rv;
    }
}
