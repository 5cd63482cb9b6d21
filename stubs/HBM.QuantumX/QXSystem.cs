// Stand-in for the vendor device API (system part): scans the devices file named by QX_DEVICES
// instead of the network and keeps the devices' state in memory (see README.md).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using HBM.DeviceComponents;

namespace HBM.QuantumX
{
    /// <summary>
    /// Finds, connects and configures devices.
    /// </summary>
    public static class QXSystem
    {
        /// <summary>Every device known since its first scan.</summary>
        private static readonly List<SimulatedModule> m_Modules = new List<SimulatedModule>();

        /// <summary>The problems of the latest call that can fail.</summary>
        private static List<Problem> m_Problems = new List<Problem>();

        private static readonly Func<string, Exception> m_AssignFailed = m => new AssignFailedException(m);
        private static readonly Func<string, Exception> m_CallFailed = m => new InvalidOperationException(m);

        /// <summary>
        /// While true, every recorded problem is also written to <see cref="CUtil.TraceSource"/>.
        /// </summary>
        public static bool UseTraceLog { get; set; }

        /// <summary>
        /// The connected devices, each with the connected modules of which it is the master.
        /// </summary>
        public static List<SubDevice> SubDevicesHierarchical
        {
            get
            {
                List<SubDevice> devices = new List<SubDevice>();
                foreach (SimulatedModule module in m_Modules.Where(m => m.Connected))
                {
                    if (m_Modules.Any(master => master.Connected && master.UUID == module.MasterUUID))
                        continue; // listed under its master
                    SubDevice device = new SubDevice { UUID = module.UUID, DeviceType = module.Type };
                    foreach (SimulatedModule sub in m_Modules.Where(m => m.Connected && m.MasterUUID == module.UUID))
                        device.SubDevices.Add(new SubDevice { UUID = sub.UUID, DeviceType = sub.Type });
                    devices.Add(device);
                }
                return devices;
            }
        }

        /// <summary>
        /// All connected devices, each master followed by its modules.
        /// </summary>
        public static List<SubDevice> SubDevicesLinear
        {
            get { return SubDevicesHierarchical.SelectMany(d => new[] { d }.Concat(d.SubDevices)).ToList(); }
        }

        /// <summary>
        /// The problems of the latest call that can fail. Reading does not clear them.
        /// </summary>
        public static List<Problem> ReadLastProblems()
        {
            return new List<Problem>(m_Problems);
        }

        /// <summary>
        /// The file version of this library.
        /// </summary>
        public static string ReadDllVersion()
        {
            return FileVersionInfo.GetVersionInfo(typeof(QXSystem).Assembly.Location).FileVersion;
        }

        /// <summary>
        /// Forgets connections, subscriptions and device states.
        /// </summary>
        public static void Unload()
        {
            QXSimpleDAQ.StopDAQ();
            m_Modules.Clear();
            m_Problems = new List<Problem>();
        }

        /// <summary>
        /// The network adapters of this machine.
        /// </summary>
        public static List<NetworkAdapter> ReadNetworkAdapters()
        {
            List<NetworkAdapter> adapters = new List<NetworkAdapter>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                UnicastIPAddressInformation address = adapter.GetIPProperties().UnicastAddresses
                    .FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
                adapters.Add(new NetworkAdapter
                {
                    AdapterName = adapter.Name,
                    Description = adapter.Description,
                    IPAddress = address == null ? string.Empty : address.Address.ToString(),
                    PhysicalAddress = adapter.GetPhysicalAddress().ToString(),
                    AdapterType = adapter.NetworkInterfaceType.ToString()
                });
            }
            return adapters;
        }

        /// <summary>
        /// The devices of the devices file named by the environment variable QX_DEVICES. A line that
        /// does not parse is skipped with a warning. A device keeps its state from its first scan.
        /// </summary>
        public static List<ScanResult> ScanForQXDevices(string adapter)
        {
            BeginCall();
            string path = Environment.GetEnvironmentVariable("QX_DEVICES");
            string[] lines;
            try
            {
                lines = File.ReadAllLines(path);
            }
            catch (Exception exc)
            {
                throw Fail(m => new ScanFailedException(m), "Devices file (QX_DEVICES) cannot be read: " + exc.Message, path);
            }

            List<ScanResult> results = new List<ScanResult>();
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                SimulatedModule module;
                try
                {
                    module = SimulatedModule.Parse(line);
                }
                catch (Exception exc)
                {
                    Record(Problem.eProblemType.Warning, "Devices file line " + (i + 1) + " skipped: " + exc.Message, line);
                    continue;
                }
                SimulatedModule known = m_Modules.Find(m => m.UUID == module.UUID);
                if (known == null)
                    m_Modules.Add(module);
                else
                    module = known;
                results.Add(new ScanResult
                {
                    Name = module.Settings.Name, IPAddress = module.IPAddress, Port = module.Port,
                    SubNetMask = module.SubNetMask, UUID = module.UUID, ModuleType = module.Type
                });
            }
            return results;
        }

        /// <summary>
        /// Connects every scanned device at that address.
        /// </summary>
        public static void Connect(string ipAddress, ushort port)
        {
            foreach (SimulatedModule module in AtAddress(ipAddress, port))
                module.Connected = true;
        }

        /// <summary>
        /// Disconnects every scanned device at that address.
        /// </summary>
        public static void Disconnect(string ipAddress, ushort port)
        {
            foreach (SimulatedModule module in AtAddress(ipAddress, port))
                module.Connected = false;
        }

        /// <summary>
        /// A copy of the settings of a connected device; edits stay local until an Assign call.
        /// </summary>
        public static Device ReadDevice(ulong uuid)
        {
            return Copy(Connected(uuid, m_CallFailed).Settings);
        }

        /// <summary>
        /// The device takes all the given settings, keeping its UUID and signal references.
        /// </summary>
        public static void AssignDevice(ulong uuid, Device device)
        {
            SimulatedModule module = Connected(uuid, m_AssignFailed);
            CheckConnectorCount(module, device);
            module.Settings = Copy(device);
            module.Settings.UUID = uuid;
            module.StampReferences();
        }

        /// <summary>
        /// The device's connectors take the given connectors' settings, keeping their signal references.
        /// </summary>
        public static void AssignConnectors(ulong uuid, Device device)
        {
            SimulatedModule module = Connected(uuid, m_AssignFailed);
            CheckConnectorCount(module, device);
            module.Settings.Connectors = Copy(device).Connectors;
            module.StampReferences();
        }

        /// <summary>
        /// Sets the operating mode of a connector.
        /// </summary>
        public static void AssignConnectorType(ulong uuid, int connector, eConnectorTypes type)
        {
            ConnectorOf(Connected(uuid, m_AssignFailed), connector, m_AssignFailed).ActiveType = type;
        }

        /// <summary>
        /// Gives a connector a copy of the sensor.
        /// </summary>
        public static void AssignSensor(ulong uuid, int connector, Sensor sensor)
        {
            ConnectorOf(Connected(uuid, m_AssignFailed), connector, m_AssignFailed).AnalogInChannel.Sensor = Copy(sensor);
        }

        /// <summary>
        /// Replaces the sync signal of a connector that the signal's index names.
        /// </summary>
        public static void AssignSyncSignal(ulong uuid, int connector, SyncSignal signal)
        {
            SimulatedModule module = Connected(uuid, m_AssignFailed);
            SyncSignal[] signals = ConnectorOf(module, connector, m_AssignFailed).AnalogInChannel.SyncSignals;
            if (signal.Index < 0 || signal.Index >= signals.Length)
                throw Fail(m_AssignFailed, "No sync signal with this index", signal.Index.ToString());
            signals[signal.Index] = Copy(signal);
            module.StampReferences();
        }

        /// <summary>
        /// Sets the TEDS usage of a connector.
        /// </summary>
        public static void AssignTedsUsage(ulong uuid, int connector, eTedsUsages usage)
        {
            ConnectorOf(Connected(uuid, m_AssignFailed), connector, m_AssignFailed).TedsUsage = usage;
        }

        /// <summary>
        /// Renames a device; an empty name is refused.
        /// </summary>
        public static void AssignModuleName(ulong uuid, string name)
        {
            SimulatedModule module = Connected(uuid, m_AssignFailed);
            if (string.IsNullOrEmpty(name))
                throw Fail(m_AssignFailed, "An empty module name is not allowed", uuid.ToString("X12"));
            module.Settings.Name = name;
        }

        /// <summary>
        /// Returns a device to its factory settings; its name stays.
        /// </summary>
        public static void AssignDeviceDefaults(ulong uuid)
        {
            Connected(uuid, m_AssignFailed).SetFactoryDefaults();
        }

        /// <summary>
        /// Sets the mode of the device LED (connector -1) or of a connector's LED.
        /// </summary>
        public static void SetLedMode(ulong uuid, int connector, eLedMode mode)
        {
            SimulatedModule module = Connected(uuid, m_AssignFailed);
            if (connector == -1)
                module.DeviceLed = mode;
            else
            {
                ConnectorOf(module, connector, m_AssignFailed);
                module.ConnectorLeds[connector] = mode;
            }
        }

        /// <summary>
        /// Makes the present value of an analog connector its zero point, so that it then reads 0.
        /// </summary>
        /// <param name="zeroingType">0 for standard zeroing, the only kind this stand-in does.</param>
        public static void AssignZero(ulong uuid, int connector, int zeroingType)
        {
            Func<string, Exception> zeroingFailed = m => new ZeroingFailedException(m);
            SimulatedModule module = Connected(uuid, zeroingFailed);
            if (ConnectorOf(module, connector, zeroingFailed).ActiveType != eConnectorTypes.AnalogIn20_60V)
                throw Fail(zeroingFailed, "Connector is not an analog input", connector.ToString());
            module.ZeroPoints[connector] += module.PresentValue(connector);
        }

        /// <summary>
        /// The status of the device and of each module of which it is the master.
        /// </summary>
        public static List<ModuleStatus> ReadModuleStatus(ulong uuid)
        {
            Connected(uuid, m_CallFailed);
            return m_Modules.Where(m => m.UUID == uuid || m.MasterUUID == uuid).Select(m => new ModuleStatus
            {
                UUID = m.UUID, Name = m.Settings.Name, DeviceLed = m.DeviceLed,
                ConnectorLeds = (eLedMode[])m.ConnectorLeds.Clone(), IsMeasuring = QXSimpleDAQ.IsMeasuring(m)
            }).ToList();
        }

        /// <summary>
        /// The connected device with that UUID, or null.
        /// </summary>
        internal static SimulatedModule FindConnected(ulong uuid)
        {
            return m_Modules.Find(m => m.Connected && m.UUID == uuid);
        }

        /// <summary>
        /// Starts a call that can fail: its problems replace the previous ones.
        /// </summary>
        private static void BeginCall()
        {
            m_Problems = new List<Problem>();
        }

        /// <summary>
        /// Records a problem and, while the trace log is used, traces it.
        /// </summary>
        private static void Record(Problem.eProblemType type, string text, string value, [CallerMemberName] string context = "")
        {
            m_Problems.Add(new Problem(type, text, value, context));
            if (UseTraceLog)
            {
                CUtil.TraceSource.TraceEvent(type == Problem.eProblemType.Error ? TraceEventType.Error : TraceEventType.Warning,
                    0, "{0}: {1} - {2}", context, text, value);
            }
        }

        /// <summary>
        /// Records an error of the calling method and returns the exception to throw.
        /// </summary>
        private static Exception Fail(Func<string, Exception> failure, string text, string value, [CallerMemberName] string context = "")
        {
            Record(Problem.eProblemType.Error, text, value, context);
            return failure(text);
        }

        /// <summary>
        /// Begins the call and finds the connected device, or fails with the caller's exception.
        /// </summary>
        private static SimulatedModule Connected(ulong uuid, Func<string, Exception> failure, [CallerMemberName] string context = "")
        {
            BeginCall();
            SimulatedModule module = FindConnected(uuid);
            if (module == null)
                throw Fail(failure, "Device is not connected", uuid.ToString("X12"), context);
            return module;
        }

        /// <summary>
        /// The connector with that index, or fails with the caller's exception.
        /// </summary>
        private static Connector ConnectorOf(SimulatedModule module, int connector, Func<string, Exception> failure, [CallerMemberName] string context = "")
        {
            if (connector < 0 || connector >= module.Settings.Connectors.Length)
                throw Fail(failure, "No connector with this index", connector.ToString(), context);
            return module.Settings.Connectors[connector];
        }

        /// <summary>
        /// Fails when the given settings have another number of connectors than the device.
        /// </summary>
        private static void CheckConnectorCount(SimulatedModule module, Device device, [CallerMemberName] string context = "")
        {
            if (device.Connectors.Length != module.Settings.Connectors.Length)
                throw Fail(m_AssignFailed, "The device has " + module.Settings.Connectors.Length + " connectors", device.Connectors.Length.ToString(), context);
        }

        /// <summary>
        /// Begins the call and finds the scanned devices at that address, or fails.
        /// </summary>
        private static List<SimulatedModule> AtAddress(string ipAddress, ushort port, [CallerMemberName] string context = "")
        {
            BeginCall();
            List<SimulatedModule> modules = m_Modules.FindAll(m => m.IPAddress == ipAddress && m.Port == port);
            if (modules.Count == 0)
                throw Fail(m_CallFailed, "No device found at this address", ipAddress + ":" + port, context);
            return modules;
        }

        /// <summary>
        /// A deep copy of a settings object, made through its XML form.
        /// </summary>
        private static T Copy<T>(T settings)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(CUtil.ToXml(settings)));
        }
    }
}
