/*
 * Event data carrying a previous and a new value of any type; the setters are protected, so only
 * derived classes can change them after construction.
 */
using System;

namespace CustomComboBox
{
  public class OldNewEventArgs<T> : EventArgs
  {
    private T m_oldValue = default(T);
    private T m_newValue = default(T);

    public OldNewEventArgs(T oldValue, T newValue)
    {
      OldValue = oldValue;
      NewValue = newValue;
    }
    
    public T OldValue
    {
      get { return m_oldValue; }
      protected set { m_oldValue = value; }
    }
    public T NewValue
    {
      get { return m_newValue; }
      protected set { m_newValue = value; }
    }
  }
}
