// Stand-in for the devices behind the vendor device API: one module of the devices file, held in
// memory from its first scan until QXSystem.Unload.
using System;
using System.Globalization;
using HBM.DeviceComponents;

namespace HBM.QuantumX
{
    /// <summary>
    /// State of one stand-in module: address, settings, LED modes, electrical inputs and zero points.
    /// </summary>
    internal class SimulatedModule
    {
        /// <summary>IP address of the module.</summary>
        public string IPAddress;
        /// <summary>Port of the module.</summary>
        public ushort Port;
        /// <summary>Subnet mask of the module.</summary>
        public string SubNetMask;
        /// <summary>Kind of module.</summary>
        public eDeviceTypes Type;
        /// <summary>UUID of the CX27 master this is a module of, 0 for none.</summary>
        public ulong MasterUUID;
        /// <summary>Electrical input of each connector in mV/V.</summary>
        public double[] Inputs;
        /// <summary>Zero point of each connector.</summary>
        public double[] ZeroPoints;
        /// <summary>Mode of the device LED.</summary>
        public eLedMode DeviceLed;
        /// <summary>Mode of each connector LED.</summary>
        public eLedMode[] ConnectorLeds;
        /// <summary>The settings of the module.</summary>
        public Device Settings;
        /// <summary>Whether the module is connected.</summary>
        public bool Connected;

        /// <summary>
        /// Reads one line of the devices file:
        /// name;ip;port;subnet mask;uuid (hex);module type;connectors;inputs;master uuid (optional).
        /// Throws when the line does not parse.
        /// </summary>
        public static SimulatedModule Parse(string line)
        {
            string[] fields = line.Split(';');
            if (fields.Length < 8 || fields.Length > 9)
                throw new FormatException("8 or 9 fields expected, " + fields.Length + " found");

            SimulatedModule module = new SimulatedModule();
            module.IPAddress = System.Net.IPAddress.Parse(fields[1].Trim()).ToString();
            module.Port = ushort.Parse(fields[2].Trim(), CultureInfo.InvariantCulture);
            module.SubNetMask = System.Net.IPAddress.Parse(fields[3].Trim()).ToString();
            ulong uuid = ulong.Parse(fields[4].Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            module.Type = (eDeviceTypes)Enum.Parse(typeof(eDeviceTypes), fields[5].Trim());
            int connectors = int.Parse(fields[6].Trim(), CultureInfo.InvariantCulture);
            module.Inputs = new double[connectors];
            string[] inputs = fields[7].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < inputs.Length; i++)
                module.Inputs[i] = double.Parse(inputs[i].Trim(), CultureInfo.InvariantCulture);
            if (fields.Length == 9 && fields[8].Trim().Length > 0)
                module.MasterUUID = ulong.Parse(fields[8].Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture);

            module.Settings = new Device(connectors) { UUID = uuid, Name = fields[0].Trim() };
            module.SetFactoryDefaults();
            return module;
        }

        /// <summary>Unique ID of the module.</summary>
        public ulong UUID
        {
            get { return Settings.UUID; }
        }

        /// <summary>
        /// Factory settings: analog connectors (CAN on an MS110), no sensor scaling, no filter,
        /// 100 Hz, TEDS not used, LEDs normal, zero points cleared. The name stays.
        /// </summary>
        public void SetFactoryDefaults()
        {
            Device defaults = new Device(Settings.Connectors.Length) { UUID = Settings.UUID, Name = Settings.Name };
            if (Type == eDeviceTypes.MS110)
            {
                foreach (Connector connector in defaults.Connectors)
                    connector.ActiveType = eConnectorTypes.CAN;
            }
            Settings = defaults;
            DeviceLed = eLedMode.Normal;
            ConnectorLeds = new eLedMode[defaults.Connectors.Length];
            ZeroPoints = new double[defaults.Connectors.Length];
            StampReferences();
        }

        /// <summary>
        /// Gives every signal of the settings its index and its reference "UUID/connector/signal".
        /// </summary>
        public void StampReferences()
        {
            for (int c = 0; c < Settings.Connectors.Length; c++)
            {
                SyncSignal[] syncSignals = Settings.Connectors[c].AnalogInChannel.SyncSignals;
                for (int s = 0; s < syncSignals.Length; s++)
                {
                    syncSignals[s].Index = s;
                    syncSignals[s].Output.SignalReference = string.Format("{0:X12}/{1}/S{2}", UUID, c, s);
                }
                CanInChannel[] canChannels = Settings.Connectors[c].CanBus.CanInChannels;
                for (int s = 0; s < canChannels.Length; s++)
                    canChannels[s].AsyncSignal.Output.SignalReference = string.Format("{0:X12}/{1}/CAN{2}", UUID, c, s);
            }
        }

        /// <summary>
        /// Finds the signal with that reference: its connector and output rate (an async CAN signal
        /// gives 100 values a second; a rate left empty counts as 100 Hz).
        /// </summary>
        public bool FindSignal(string reference, out int connector, out double rate)
        {
            for (connector = 0; connector < Settings.Connectors.Length; connector++)
            {
                foreach (SyncSignal signal in Settings.Connectors[connector].AnalogInChannel.SyncSignals)
                {
                    rate = signal.OutputRate ?? 100.0;
                    if (signal.Output.SignalReference == reference)
                        return true;
                }
                rate = 100.0;
                foreach (CanInChannel channel in Settings.Connectors[connector].CanBus.CanInChannels)
                {
                    if (channel.AsyncSignal.Output.SignalReference == reference)
                        return true;
                }
            }
            rate = 0.0;
            return false;
        }

        /// <summary>
        /// The present value of a connector: its input, scaled by its sensor's zero and span when
        /// that scaling is active, less its zero point.
        /// </summary>
        public double PresentValue(int connector)
        {
            double value = Inputs[connector];
            ScalingType scaling = Settings.Connectors[connector].AnalogInChannel.Sensor.ScalingType;
            if (scaling.ActiveType == eScalingTypes.ZeroSpan)
            {
                ZeroSpan line = scaling.ZeroSpan;
                value = (value - line.ElectricalZero) * line.PhysicalSpan / (line.ElectricalSpan - line.ElectricalZero);
            }
            return value - ZeroPoints[connector];
        }
    }
}
