// Stand-in for the vendor device API (device object model): sensor settings.
using System.ComponentModel;

namespace HBM.DeviceComponents
{
    /// <summary>
    /// A sensor: its kind and the scaling of its electrical signal.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Sensor
    {
        /// <summary>Kind of sensor.</summary>
        public SensorType SensorType { get; set; } = new SensorType();

        /// <summary>Scaling of the electrical signal.</summary>
        public ScalingType ScalingType { get; set; } = new ScalingType();

        /// <summary>
        /// The settings as XML text.
        /// </summary>
        public string ConvertToXML()
        {
            return CUtil.ToXml(this);
        }
    }

    /// <summary>
    /// The kind of sensor and the settings of each kind.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SensorType
    {
        /// <summary>The kind in use.</summary>
        public eSensorTypes ActiveType { get; set; }

        /// <summary>Settings of a bridge sensor.</summary>
        public Bridge Bridge { get; set; } = new Bridge();
    }

    /// <summary>
    /// Settings of a bridge sensor.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Bridge
    {
        /// <summary>Kind of bridge.</summary>
        public eBridgeTypes BridgeType { get; set; }

        /// <summary>Excitation amplitude in V.</summary>
        public double ExciteAmplitude { get; set; }

        /// <summary>Maximum electrical range in mV/V.</summary>
        public double MaxElectrical { get; set; }

        /// <summary>Wiring of the bridge.</summary>
        public eWirings Wiring { get; set; }
    }

    /// <summary>
    /// The scaling in use and the settings of each scaling.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ScalingType
    {
        /// <summary>The scaling in use.</summary>
        public eScalingTypes ActiveType { get; set; }

        /// <summary>Settings of the zero and span scaling.</summary>
        public ZeroSpan ZeroSpan { get; set; } = new ZeroSpan();
    }

    /// <summary>
    /// A straight line through two points: electrical zero gives 0, electrical span gives the physical span.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ZeroSpan
    {
        /// <summary>Electrical signal at full scale in mV/V.</summary>
        public double ElectricalSpan { get; set; }

        /// <summary>Electrical signal at the zero point in mV/V.</summary>
        public double ElectricalZero { get; set; }

        /// <summary>Physical value at full scale.</summary>
        public double PhysicalSpan { get; set; }
    }
}
