/*
 * Holds one timed call: a method name with its start and end times, all set once by the
 * constructor, plus an optional property table. The table is created only when GetProperties is
 * first called, so HasProperties can answer without creating it.
 */
using System;

namespace Support
{
    internal sealed class TimingRecord
    {
        internal DateTime StartTime;

        internal DateTime EndTime;

        internal string MethodName;

        internal System.Collections.Hashtable Properties;

        internal TimingRecord(string methodName, DateTime startTime, DateTime endTime)
        {
            MethodName = methodName;
            StartTime = startTime;
            EndTime = endTime;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public DateTime GetStartTime()
        {
            return StartTime;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public DateTime GetEndTime()
        {
            return EndTime;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string GetMethodName()
        {
            return MethodName;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.IDictionary GetProperties()
        {
            // The Hashtable is created on the first call, and the same instance is returned on
            // every later call.
            if (Properties == null)
            {
                Properties = new System.Collections.Hashtable();
            }
            return Properties;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal bool HasProperties()
        {
            // A table that was never created and an empty table both count as having no
            // properties.
            if (Properties != null)
            {
                return Properties.Count > 0;
            }
            return false;
        }
    }
}
