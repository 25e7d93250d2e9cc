/*
 * Measures elapsed milliseconds between calls. Each Check returns the time since the constructor
 * or the previous Check, adds it to totalTime and appends the label and value to timeString.
 */
using System;

namespace BraneTia.Drawing
{
    class Perf
    {
        public DateTime time;
        public string timeString;
        public int totalTime;
        public Perf()
        {
            time = DateTime.Now;
        }
        public int Check(string s)
        {
            TimeSpan ts = DateTime.Now.Subtract(time);
            time = DateTime.Now;
            int ms = (int)ts.TotalMilliseconds;
            totalTime += ms;
            // timeString starts as null, and concatenating null gives an empty start, so the first
            // call yields " label" followed by the milliseconds.
            timeString += " " + s + ms.ToString();
            return ms;
        }
    }
}
