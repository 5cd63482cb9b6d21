// Stand-in for the vendor device API (device object model): device, connectors and channels.
using System.ComponentModel;

namespace HBM.DeviceComponents
{
    /// <summary>
    /// The settings of one device: its identity and its connectors.
    /// </summary>
    public class Device
    {
        /// <summary>
        /// Creates a device with the given number of connectors in their default settings.
        /// </summary>
        public Device(int connectors)
        {
            Name = string.Empty;
            Connectors = new Connector[connectors];
            for (int i = 0; i < connectors; i++)
                Connectors[i] = new Connector();
        }

        /// <summary>
        /// For the XML serializer.
        /// </summary>
        private Device() : this(0)
        {
        }

        /// <summary>Unique ID of the device.</summary>
        public ulong UUID { get; set; }

        /// <summary>Name of the device.</summary>
        public string Name { get; set; }

        /// <summary>The connectors of the device.</summary>
        public Connector[] Connectors { get; set; }

        /// <summary>
        /// The settings as XML text.
        /// </summary>
        public string ConvertToXML()
        {
            return CUtil.ToXml(this);
        }
    }

    /// <summary>
    /// The settings of one connector: analog input or CAN bus.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Connector
    {
        /// <summary>Operating mode.</summary>
        public eConnectorTypes ActiveType { get; set; }

        /// <summary>TEDS usage.</summary>
        public eTedsUsages TedsUsage { get; set; }

        /// <summary>Settings used in analog input mode.</summary>
        public AnalogInChannel AnalogInChannel { get; set; } = new AnalogInChannel();

        /// <summary>Settings used in CAN mode.</summary>
        public CanBus CanBus { get; set; } = new CanBus();
    }

    /// <summary>
    /// An analog input channel: its sensor and its two sync signals.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AnalogInChannel
    {
        /// <summary>The sensor at the input.</summary>
        public Sensor Sensor { get; set; } = new Sensor();

        /// <summary>The signals derived from the sensor signal.</summary>
        public SyncSignal[] SyncSignals { get; set; } = { new SyncSignal(0), new SyncSignal(1) };
    }

    /// <summary>
    /// A CAN bus connector with its receive channels.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CanBus
    {
        /// <summary>The receive channels.</summary>
        public CanInChannel[] CanInChannels { get; set; } = { new CanInChannel(), new CanInChannel(), new CanInChannel() };
    }

    /// <summary>
    /// One CAN receive channel.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CanInChannel
    {
        /// <summary>The signal of the received messages.</summary>
        public AsyncSignal AsyncSignal { get; set; } = new AsyncSignal();
    }
}
