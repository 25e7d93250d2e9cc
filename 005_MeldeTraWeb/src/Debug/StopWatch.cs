/*
 * A single process-wide stopwatch is created and started when the class is first used, and it
 * measures milliseconds between checkpoints. Update returns the interval and moves the checkpoint
 * forward. Ms only reads the interval.
 */
using System;
using System.Threading;

namespace MeldeTra.Web.Debug
{
    public class StopWatch
    {
        private string _id;
        private long _lastCheckPoint;
        private System.Diagnostics.Stopwatch _stopWatch = new System.Diagnostics.Stopwatch();

        private StopWatch()
        {
            // Each instance gets a random GUID, which FormatString shows as its id next to the
            // calling thread's id.
            _id = Guid.NewGuid().ToString();
            _stopWatch.Start();
        }

        /// <summary>
        /// 返回自上一个检查点以来的毫秒数, 并设置新的检查点
        /// </summary>
        public static long Update()
        {
            // Example: with 1500 ms elapsed and the checkpoint at 1000, Update returns 500 and
            // moves the checkpoint to 1500, so Ms and the next Update count from there.
            long elapsed = _instance._stopWatch.ElapsedMilliseconds - _instance._lastCheckPoint;
            _instance._lastCheckPoint = elapsed + _instance._lastCheckPoint;
            return elapsed;
        }

        /// <summary>
        /// 自上一个检查点以来的毫秒数
        /// </summary>
        public static long Ms
        {
            get
            {
                return _instance._stopWatch.ElapsedMilliseconds - _instance._lastCheckPoint;
            }
        }

        private static string FormatString
        {
            get
            {
                string prefix = string.Format(" id:{0} thread:{1}", _instance._id, Thread.CurrentThread.ManagedThreadId.ToString());
                return prefix + " ms:{0}";
            }
        }

        public static void DebugPrint()
        {
        }

        public static void DebugPrintUpdate()
        {
        }

        public static void DebugPrint(string text)
        {
        }

        public static void DebugPrintUpdate(string text)
        {
        }

        private static StopWatch _instance = new StopWatch();
    }
}
