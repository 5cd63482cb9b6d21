// Stand-in for the vendor device API (system part): the result and status types.
using System.Collections.Generic;

namespace HBM.QuantumX
{
    /// <summary>Kinds of modules.</summary>
    public enum eDeviceTypes { CX27Master, MS105, MS110 }

    /// <summary>Modes of a device or connector LED.</summary>
    public enum eLedMode { Normal, OrangeBlink }

    /// <summary>
    /// A problem recorded by the latest call that can fail.
    /// </summary>
    public class Problem
    {
        /// <summary>How grave a problem is.</summary>
        public enum eProblemType { Error, Warning }

        internal Problem(eProblemType type, string text, string value, string context)
        {
            Type = type;
            Text = text;
            Value = value;
            Context = context;
        }

        /// <summary>Error or warning.</summary>
        public eProblemType Type { get; }

        /// <summary>What went wrong.</summary>
        public string Text { get; }

        /// <summary>The value it concerns.</summary>
        public string Value { get; }

        /// <summary>The call it occurred in.</summary>
        public string Context { get; }
    }

    /// <summary>
    /// A network adapter of this machine.
    /// </summary>
    public class NetworkAdapter
    {
        /// <summary>Name of the adapter.</summary>
        public string AdapterName { get; internal set; }

        /// <summary>Description of the adapter.</summary>
        public string Description { get; internal set; }

        /// <summary>IPv4 address, empty when it has none.</summary>
        public string IPAddress { get; internal set; }

        /// <summary>MAC address.</summary>
        public string PhysicalAddress { get; internal set; }

        /// <summary>Kind of adapter.</summary>
        public string AdapterType { get; internal set; }
    }

    /// <summary>
    /// A device found by a scan.
    /// </summary>
    public class ScanResult
    {
        /// <summary>Name of the device.</summary>
        public string Name { get; internal set; }

        /// <summary>IP address of the device.</summary>
        public string IPAddress { get; internal set; }

        /// <summary>Port of the device.</summary>
        public ushort Port { get; internal set; }

        /// <summary>Subnet mask of the device.</summary>
        public string SubNetMask { get; internal set; }

        /// <summary>Unique ID of the device.</summary>
        public ulong UUID { get; internal set; }

        /// <summary>Kind of module.</summary>
        public eDeviceTypes ModuleType { get; internal set; }
    }

    /// <summary>
    /// A connected device with the modules connected through it.
    /// </summary>
    public class SubDevice
    {
        /// <summary>Unique ID of the device.</summary>
        public ulong UUID { get; internal set; }

        /// <summary>Kind of module.</summary>
        public eDeviceTypes DeviceType { get; internal set; }

        /// <summary>The modules connected through this device.</summary>
        public List<SubDevice> SubDevices { get; } = new List<SubDevice>();
    }

    /// <summary>
    /// The status of one module.
    /// </summary>
    public class ModuleStatus
    {
        /// <summary>Unique ID of the module.</summary>
        public ulong UUID { get; internal set; }

        /// <summary>Name of the module.</summary>
        public string Name { get; internal set; }

        /// <summary>Mode of the device LED.</summary>
        public eLedMode DeviceLed { get; internal set; }

        /// <summary>Mode of each connector LED.</summary>
        public eLedMode[] ConnectorLeds { get; internal set; }

        /// <summary>Whether signals of the module are being measured.</summary>
        public bool IsMeasuring { get; internal set; }
    }
}
