// Stand-in for the vendor device API (measuring part): measured values, time stamps and problems.
using System;

namespace HBM.QuantumX
{
    /// <summary>State of a measured value.</summary>
    public enum eDAQValueState { Uninitialized, Valid }

    /// <summary>
    /// The values of one signal in the latest block, with their time stamps and states.
    /// </summary>
    public class MeasurementValues
    {
        internal MeasurementValues(int count)
        {
            Values = new double[count];
            TimeStamps = new double[count];
            TimeStamps64 = new ulong[count];
            States = new eDAQValueState[count];
        }

        /// <summary>The values.</summary>
        public double[] Values { get; }

        /// <summary>Time stamps in seconds since 1900-01-01 UTC.</summary>
        public double[] TimeStamps { get; }

        /// <summary>NTP time stamps (1/2^32 s since 1900-01-01 UTC), filled once NTP format is used.</summary>
        public ulong[] TimeStamps64 { get; }

        /// <summary>The state of each value.</summary>
        public eDAQValueState[] States { get; }
    }

    /// <summary>
    /// A problem of a measurement call.
    /// </summary>
    public class DAQProblem
    {
        internal DAQProblem(ulong uuid, string message, string error)
        {
            UUID = uuid;
            Message = message;
            DAQError = error;
        }

        /// <summary>The device it concerns, 0 for none.</summary>
        public ulong UUID { get; }

        /// <summary>What went wrong.</summary>
        public string Message { get; }

        /// <summary>Kind of error.</summary>
        public string DAQError { get; }
    }

    /// <summary>
    /// A time stamp, printed as local date and time to the microsecond.
    /// </summary>
    public struct QXTime
    {
        /// <summary>The epoch of both time stamp formats.</summary>
        internal static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly DateTime m_Utc;

        private QXTime(DateTime utc)
        {
            m_Utc = utc;
        }

        /// <summary>From seconds since 1900-01-01 UTC.</summary>
        public static explicit operator QXTime(double seconds)
        {
            return new QXTime(Epoch.AddTicks((long)Math.Round(seconds * TimeSpan.TicksPerSecond)));
        }

        /// <summary>From an NTP time stamp: units of 1/2^32 s since 1900-01-01 UTC.</summary>
        public static explicit operator QXTime(ulong ntp)
        {
            ulong ticks = (ntp >> 32) * TimeSpan.TicksPerSecond + (((ntp & 0xFFFFFFFF) * TimeSpan.TicksPerSecond) >> 32);
            return new QXTime(Epoch.AddTicks((long)ticks));
        }

        /// <summary>Local date and time to the microsecond.</summary>
        public override string ToString()
        {
            return m_Utc.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss.ffffff");
        }
    }
}
