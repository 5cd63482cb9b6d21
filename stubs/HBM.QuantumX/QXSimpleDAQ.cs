// Stand-in for the vendor device API (measuring part): measures the stand-in devices' present
// values on a clock that starts with StartDAQ.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace HBM.QuantumX
{
    /// <summary>
    /// Single values, and measurements of subscribed signals into buffers.
    /// </summary>
    public static class QXSimpleDAQ
    {
        /// <summary>
        /// A subscribed signal and its latest block of values.
        /// </summary>
        private class Subscription
        {
            /// <summary>The device measured.</summary>
            public SimulatedModule Module;
            /// <summary>The connector whose present value the signal gives.</summary>
            public int Connector;
            /// <summary>Values per second.</summary>
            public double Rate;
            /// <summary>At most this many values a block.</summary>
            public uint BufferSize;
            /// <summary>Values due since the start that were taken or dropped.</summary>
            public long Taken;
            /// <summary>The latest block of values.</summary>
            public MeasurementValues Block;
        }

        private static readonly Dictionary<int, Subscription> m_Subscriptions = new Dictionary<int, Subscription>();
        private static readonly Stopwatch m_Clock = new Stopwatch();
        private static bool m_UseNtp = false;
        private static bool m_IsStarted = false;
        private static double m_StartSeconds;

        /// <summary>
        /// The present value of a signal of a connected device.
        /// </summary>
        public static void GetSinglePoint(ulong uuid, string signalReference, out double value)
        {
            int connector;
            double rate;
            SimulatedModule module = QXSystem.FindConnected(uuid);
            if (module == null || !module.FindSignal(signalReference, out connector, out rate))
                throw new GetSinglePointFailedException("Unknown device or signal reference: " + uuid.ToString("X12") + ", " + signalReference);
            value = module.PresentValue(connector);
        }

        /// <summary>
        /// From now on time stamps are also given in NTP format. Once per run, before any subscription.
        /// </summary>
        public static void UseNtpTimestampFormat()
        {
            if (m_UseNtp)
                throw new InvalidOperationException("NTP timestamp format is already in use");
            if (m_Subscriptions.Count > 0)
                throw new InvalidOperationException("NTP timestamp format cannot be switched on while signals are subscribed");
            m_UseNtp = true;
        }

        /// <summary>
        /// Measures a signal of a connected device under the user signal ID into a buffer of that many values.
        /// </summary>
        public static void SubscribeSignal(ulong uuid, string signalReference, int userSignalId, uint bufferSize)
        {
            Subscription subscription = new Subscription { Module = QXSystem.FindConnected(uuid), BufferSize = bufferSize };
            if (subscription.Module == null || !subscription.Module.FindSignal(signalReference, out subscription.Connector, out subscription.Rate))
                throw new ArgumentException("Unknown device or signal reference: " + uuid.ToString("X12") + ", " + signalReference);
            m_Subscriptions[userSignalId] = subscription;
        }

        /// <summary>
        /// Starts the clock of the measurement.
        /// </summary>
        public static void StartDAQ()
        {
            if (m_Subscriptions.Count == 0)
                throw new StartDAQFailedException("No signal subscribed", Problems("No signal subscribed", "NoSubscription"));
            foreach (Subscription subscription in m_Subscriptions.Values)
                subscription.Taken = 0;
            m_StartSeconds = (DateTime.UtcNow - QXTime.Epoch).TotalSeconds;
            m_Clock.Restart();
            m_IsStarted = true;
        }

        /// <summary>
        /// Takes the values due since the start or the previous call: one per period of each
        /// signal's rate, the oldest dropped beyond its buffer size.
        /// </summary>
        public static void GetDataBlock()
        {
            if (!m_IsStarted)
                throw new GetDataBlockFailedException("Measurement is not started", Problems("Measurement is not started", "NotStarted"));
            double elapsed = m_Clock.Elapsed.TotalSeconds;
            foreach (Subscription subscription in m_Subscriptions.Values)
            {
                long due = (long)Math.Floor(elapsed * subscription.Rate);
                long first = Math.Max(subscription.Taken, due - subscription.BufferSize);
                MeasurementValues block = new MeasurementValues((int)(due - first));
                double value = subscription.Module.PresentValue(subscription.Connector);
                for (int i = 0; i < block.Values.Length; i++)
                {
                    long k = first + i;
                    block.Values[i] = value;
                    block.TimeStamps[i] = m_StartSeconds + k / subscription.Rate;
                    if (m_UseNtp)
                        block.TimeStamps64[i] = (ulong)(block.TimeStamps[i] * 4294967296.0);
                    block.States[i] = eDAQValueState.Valid;
                }
                subscription.Block = block;
                subscription.Taken = due;
            }
        }

        /// <summary>
        /// The values of the latest block for a user signal ID; returns their number (0 for an unknown ID).
        /// </summary>
        public static int GetSignalData(int userSignalId, out MeasurementValues measurementValues)
        {
            Subscription subscription;
            if (m_Subscriptions.TryGetValue(userSignalId, out subscription) && subscription.Block != null)
                measurementValues = subscription.Block;
            else
                measurementValues = new MeasurementValues(0);
            return measurementValues.Values.Length;
        }

        /// <summary>
        /// Stops the measurement and drops all subscriptions.
        /// </summary>
        public static void StopDAQ()
        {
            m_Clock.Stop();
            m_IsStarted = false;
            m_Subscriptions.Clear();
        }

        /// <summary>
        /// The present value and state of the first signal of every connector of a connected device.
        /// </summary>
        /// <param name="refresh">Accepted for the caller; the stand-in always reads the present values.</param>
        public static void GetSingleShot(ulong uuid, bool refresh, out double[] values, out eDAQValueState[] states)
        {
            SimulatedModule module = QXSystem.FindConnected(uuid);
            if (module == null)
                throw new GetSingleShotFailedException("Device is not connected", Problems("Device is not connected", "NotConnected", uuid));
            values = Enumerable.Range(0, module.Inputs.Length).Select(module.PresentValue).ToArray();
            states = values.Select(v => eDAQValueState.Valid).ToArray();
        }

        /// <summary>
        /// Whether signals of the module are being measured.
        /// </summary>
        internal static bool IsMeasuring(SimulatedModule module)
        {
            return m_IsStarted && m_Subscriptions.Values.Any(s => s.Module == module);
        }

        private static List<DAQProblem> Problems(string message, string error, ulong uuid = 0)
        {
            return new List<DAQProblem> { new DAQProblem(uuid, message, error) };
        }
    }
}
