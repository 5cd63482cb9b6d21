// Stand-in for the vendor device API (device object model): signal settings.
using System.ComponentModel;

namespace HBM.DeviceComponents
{
    /// <summary>
    /// A signal sampled at a fixed rate, derived from an analog input.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SyncSignal
    {
        /// <summary>
        /// Creates a signal in its default settings (100 Hz, no filter).
        /// </summary>
        /// <param name="index">Which sync signal of a channel this is.</param>
        public SyncSignal(int index)
        {
            Index = index;
        }

        /// <summary>
        /// For the XML serializer.
        /// </summary>
        private SyncSignal() : this(0)
        {
        }

        /// <summary>Which sync signal of a channel this is.</summary>
        public int Index { get; set; }

        /// <summary>Output rate in Hz.</summary>
        public double? OutputRate { get; set; } = 100.0;

        /// <summary>The filter in use.</summary>
        public FilterType FilterType { get; set; } = new FilterType();

        /// <summary>Where the signal is delivered.</summary>
        public Output Output { get; set; } = new Output();
    }

    /// <summary>
    /// A signal whose values come as they arrive (CAN).
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AsyncSignal
    {
        /// <summary>Where the signal is delivered.</summary>
        public Output Output { get; set; } = new Output();
    }

    /// <summary>
    /// The output of a signal.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Output
    {
        /// <summary>Reference naming device, connector and signal; null for a signal of no device.</summary>
        public string SignalReference { get; set; }
    }

    /// <summary>
    /// The filter in use and the settings of each filter.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FilterType
    {
        /// <summary>The filter in use.</summary>
        public eFilterTypes ActiveType { get; set; }

        /// <summary>Settings of the low pass filter.</summary>
        public LowPass LowPass { get; set; } = new LowPass();
    }

    /// <summary>
    /// Settings of a low pass filter.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LowPass
    {
        /// <summary>Characteristic of the filter.</summary>
        public eFilterCharacteristics FilterCharacteristic { get; set; }

        /// <summary>Cut-off frequency in Hz.</summary>
        public double FilterFrequency { get; set; }
    }
}
