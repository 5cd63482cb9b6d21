/*
 * Drives a Windows Forms demo of the QXSystem and QXSimpleDAQ APIs through a numbered sequence of
 * button handlers. The sequence is: list network adapters, scan, connect the chosen scan result,
 * read or build a Device object, and push sensor, signal and whole-device settings. It then
 * subscribes three signals and starts, fetches and stops acquisition. The handlers share a small
 * state: the sorted scan list and the index chosen from it, the Device object last read, and flags
 * for an open subscription, a running acquisition and a locked NTP option. After most actions
 * SetButtonEnabledStates recomputes from that state which buttons may be pressed, and this is what
 * enforces the order of the steps. Results and API problem lists are appended to a text log, while
 * device objects and status lists are shown in a property grid that occupies the same area.
 */
using HBM.DeviceComponents;
using HBM.QuantumX;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;

namespace QXAPIDemo
{
    /// <summary>
    /// This is a short demo application, that demonstrats some of the most important features of the QuantumX API.
    /// For detailed information please see the development tools documentation (English only)
    /// or use the help within the .NET development environment (Help->Dynamic help..).
    /// </summary>
    public class frmQXDemo : Form
    {
        /// <summary>
        /// Set by the read, create and rename handlers and cleared on disconnect. Most device
        /// actions test it for null first, and SetButtonEnabledStates compares its UUID with the
        /// selected scan result to decide whether the setup buttons are enabled.
        /// </summary>
        Device m_MyDevice = null;                                   // the device object currently worked with

        /// <summary>
        /// Copied from the combo box selection when connecting and -1 until then. Disconnect,
        /// sensor and signal assignment and single-value reads all use it to pick their entry in
        /// m_MyScanResults, so it must stay in step with that list.
        /// </summary>
        int m_DevIndex = -1;                                        // index of searched device in found devices list
        /// <summary>
        /// Replaced by each scan, then sorted by name and mirrored item for item into
        /// cbbScanResults, so a combo box index is also an index into this list.
        /// </summary>
        List<ScanResult> m_MyScanResults = new List<ScanResult>();  // receives the scan results

        /// <summary>
        /// True only after all three SubscribeSignal calls in the setup handler have returned
        /// without throwing; the stop handler resets it.
        /// </summary>
        bool m_IsSubscriptionOpened = false;               // To remember if the subscription process was performed successfully
        /// <summary>
        /// Set only after StartDAQ returns without throwing. The stop handler clears it, and the
        /// disconnect handler checks it so that a running acquisition is stopped first.
        /// </summary>
        bool m_IsDaqStarted = false;                       // To remember if the measurement was started successfully
        /// <summary>
        /// Once true it stays true for the rest of the run. It is set when NTP timestamps are
        /// switched on or attempted and when signals are subscribed, and it keeps the NTP checkbox
        /// disabled.
        /// </summary>
        bool m_IsNtpTimestampFormatDisabled = false;

        /// <summary>
        /// Called when the application is started
        /// </summary>
        public frmQXDemo()
        {
            // Builds the controls first, so the combo box items already exist when a selection is
            // set below.
            InitializeComponent();

            // 4 in a 32-bit process and 8 in a 64-bit one. Multiplied by 8 it gives the bit count
            // used in the log and in the DLL directory name, e.g. 8 * 8 = 64 selects x64.
            int pointerSizeInBytes = Marshal.SizeOf(typeof(UIntPtr));

            // items will be loaded in designer
            cbTEDSUsage.SelectedIndex = 0;

            #region Logging

            // Initialize Trace settings (delete .log file, switch on trace log - for default locations and details, see help)
            if (File.Exists("QXAPIDemo.log"))
            {   // delete old .log
                // The relative path resolves against the current working directory, so the file
                // removed is the one in the directory the process was started from.
                File.Delete("QXAPIDemo.log");
            }
            Trace.TraceInformation("---- Log start");

            // Setting UseTraceLog is the first use of QXSystem, so its static initialisation runs
            // here. If loading fails, the runtime wraps the cause in a
            // TypeInitializationException, which the catch below handles.
            try
            {
                // switch logging (to the public documents folder and default location) on
                QXSystem.UseTraceLog = true;
            }
            catch (TypeInitializationException exc)
            {
                // The inner exception holds the actual load failure; without one, only the
                // wrapper's own message is available to show.
                if (exc.InnerException != null)
                {
                    if (exc.InnerException.Message.Contains("HRESULT: 0x8007000B"))
                    { // System.BadImageFormatException, DLL is built for the wrong plattform
                        // The directory name is built from the bitness of this process, for
                        // example DLLs\x32 or DLLs\x64, so the message names the set of DLLs
                        // matching the running build.
                        string msg = string.Format("You need to use the DLLs from directory DLLs\\x{0} for this build to run.",
                            pointerSizeInBytes * 8);
                        MessageBox.Show(msg, "Wrong DLL format", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    { // something else wrong
                        MessageBox.Show(exc.InnerException.Message, "QuantumX API error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(exc.Message, "QuantumX API error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The form cannot work without the API, so the process ends with exit code -1
                // before the window is ever shown.
                Environment.Exit(-1);
            }

            // Reached only when the API loaded. It lets messages of the device component trace
            // source pass up to verbose level.
            HBM.DeviceComponents.CUtil.TraceSource.Switch.Level = SourceLevels.Verbose;

            #endregion

            // Logs e.g. "64 bit runtime (sizeof(UIntPtr) == 8)" for a 64-bit process.
            AddToProtocol(String.Format("Bitness: {0} bit runtime (sizeof(UIntPtr) == {1})\n",
                pointerSizeInBytes * 8, pointerSizeInBytes));

            // Runs before any scan has filled m_MyScanResults, so the combo box and the connect
            // button start out disabled.
            SetButtonEnabledStates();

            #region Log which assemblies are referenced

            // log assembly versions
            AddToProtocol("\nUsing references:\n"); // Indent required for display!
            // assembly .NET Framework
            AddToProtocol("\t.NET Framework, Version=" + GetType().Assembly.ImageRuntimeVersion + "\n");
            // assembly QuantumX API version, e.g. "18.4.87".
            AddToProtocol("\tHBM_QX_Framework.dll, Version=" + QXSystem.ReadDllVersion() + "\n");
            // assembly QuantumX API, e.g. "HBM.QuantumX, Version=18.4.87 (18.4.87)"
            AddToProtocol("\t" + GetAssemblyVersionInformation(typeof(QXSystem)) + "\n");
            // assembly Device Components API, e.g. "HBM.DeviceComponents, Version=18.2.4.0 (18.2.4)"
            AddToProtocol("\t" + GetAssemblyVersionInformation(typeof(Device)) + "\n");

            #endregion
        }

        /// <summary>
        /// Formats and versions of an assembly to friendly text
        /// </summary>
        private static string GetAssemblyVersionInformation(Type type)
        {
            // Used with typeof(QXSystem) and typeof(Device) to report which API assemblies were
            // actually loaded.
            Assembly assembly = type.Assembly;
            // FullName has the form "Name, Version=..., Culture=..., PublicKeyToken=...".
            // Splitting at commas and keeping two pieces yields "Name, Version=...", since the
            // leading space stays in the second piece. The file version read from the assembly's
            // file on disk is then appended in parentheses.
            return string.Join(",", assembly.FullName.Split(',').Take(2))
                + " (" + FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion + ")";
        }

        /// <summary>
        /// Cleanup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmQXDemo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Goes through the disconnect handler so that any running measurement is stopped and
            // the connection closed before the API is unloaded on the next line.
            btnDisconnectFirstDevice.PerformClick();// disconnect
            // Must come after the disconnect above, which still calls into the API.
            QXSystem.Unload();// free memory
        }

        /// <summary>
        /// Enables/disables buttons depending on certain states
        /// </summary>
        private void SetButtonEnabledStates()
        {
            // Every button state is derived from the scan list, the connection count, the read
            // device and the two measurement flags, so this can be called after any action without
            // further bookkeeping.
            bool atLeastOneScanResultReceived = m_MyScanResults.Count > 0;

            // Counts devices currently connected through the API, independent of whether a local
            // Device object exists.
            bool atLeastOneDeviceIsConnected = QXSystem.SubDevicesLinear.Count > 0;

            // True when the Device object read last is the one chosen from the scan list. The
            // index into m_MyScanResults is evaluated only after a connection exists and a device
            // object is held, i.e. after connecting has set m_DevIndex. Handlers enabled by this
            // flag rely on m_MyScanResults[m_DevIndex] naming the same device as m_MyDevice.
            bool scanResultDeviceIsConnectedDevice =
                atLeastOneDeviceIsConnected && m_MyDevice != null
                && m_MyDevice.UUID == m_MyScanResults[m_DevIndex].UUID;

            btnGetAvailableNetworkAdapters.Enabled = true;
            btnScanNetwork.Enabled = true;
            // The selection is locked while a device is connected, which keeps m_DevIndex pointing
            // at the entry the disconnect handler uses.
            cbbScanResults.Enabled = atLeastOneScanResultReceived && !atLeastOneDeviceIsConnected;
            // Connecting is allowed whenever results exist, because the connect handler closes any
            // existing connection first.
            btnConnectDevice.Enabled = atLeastOneScanResultReceived;
            btnReadDevice.Enabled = atLeastOneDeviceIsConnected;
            bCreateDevice.Enabled = true;
            bSetDevice.Enabled = scanResultDeviceIsConnectedDevice;
            btnCreateAndAssignSensor.Enabled = scanResultDeviceIsConnectedDevice;
            btnCreateAndAssignSignal.Enabled = scanResultDeviceIsConnectedDevice;
            btnDisconnectFirstDevice.Enabled = atLeastOneDeviceIsConnected;
            // Needs only some Device object, not a match with the scan selection.
            btnReadSingleMeasurementValue.Enabled = atLeastOneDeviceIsConnected && m_MyDevice != null;
            // Disabled for good once the NTP flag has been set.
            cbUseNtpFormat.Enabled = scanResultDeviceIsConnectedDevice && !m_IsNtpTimestampFormatDisabled;
            // Setup, start, fetch and stop follow one another. Setup needs no open subscription,
            // start needs one without a running acquisition, fetching needs a running acquisition,
            // and stop is available as soon as either flag is set.
            btnSetupMeasurement.Enabled = scanResultDeviceIsConnectedDevice && !m_IsSubscriptionOpened;
            btnStartMeasurement.Enabled = m_IsSubscriptionOpened && !m_IsDaqStarted;
            btnGetMeasurementValues.Enabled = m_IsDaqStarted;
            btnStopMeasurement.Enabled = m_IsSubscriptionOpened || m_IsDaqStarted;
            // The remaining device actions all require that the read device matches the selected
            // scan result.
            btnResetToFactorySettings.Enabled = scanResultDeviceIsConnectedDevice;
            btnAssignTEDSUsage.Enabled = scanResultDeviceIsConnectedDevice;
            btnFlashLedsOfDevice.Enabled = scanResultDeviceIsConnectedDevice;
            btnSetLowSampleRate.Enabled = scanResultDeviceIsConnectedDevice;
            btnSetHighSampleRate.Enabled = scanResultDeviceIsConnectedDevice;
            btnSetZero.Enabled = scanResultDeviceIsConnectedDevice;
            btnAssignNewDeviceName.Enabled = scanResultDeviceIsConnectedDevice;
            btnReadModuleStatus.Enabled = scanResultDeviceIsConnectedDevice;
        }

        /// <summary>
        /// Adds information output to the rich textbox.
        /// </summary>
        /// <param name="Logstring">String to add.</param>
        private void AddToProtocol(String Logstring)
        {   // Output text
            // Reassigning Text replaces the whole box contents on each call, so all log output
            // goes through this method and always lands at the end.
            rtbProtocol.Text += Logstring;
            // Make sure that the textbox is refreshed and rescrolled to the bottom
            rtbProtocol.Refresh();
            // A zero-length selection at the end puts the caret after the newest text, which
            // ScrollToCaret then brings into view.
            rtbProtocol.Select(rtbProtocol.Text.Length, 0);
            rtbProtocol.ScrollToCaret();
        }

        /// <summary>
        /// Displays latest problems (virtual error list) of the QuantumX API
        /// </summary>
        /// <param name="header">The text label to use</param>
        /// <returns>True, if one or more errors were found</returns>
        private bool ShowProblems(string header)
        {
            // Returns true only when at least one problem of type Error is present. Warnings alone
            // are logged but give false, which callers use to decide whether to abort.
            bool errorOccured = false; // init

            // get the occurred problems (if any)
            List<Problem> problems = QXSystem.ReadLastProblems();

            // With no problems nothing is written, not even the header.
            if (problems.Count == 0)
                return errorOccured; // no problems

            AddToProtocol("\n" + header + "\n");

            #region distinguish between errors and warnings

            // Only Error and Warning entries are printed; problems of any other type are dropped.
            List<Problem> errors = problems.FindAll(p => p.Type == Problem.eProblemType.Error);
            List<Problem> warnings = problems.FindAll(p => p.Type == Problem.eProblemType.Warning);

            // display other problems
            if (errors.Count > 0)
                AddToProtocol(string.Format("\n{0} error(s) occurred:\n", errors.Count));

            foreach (var p in errors)
                AddToProtocol(string.Format("{0}: {1} - {2}\n", p.Type, p.Text, p.Value, p.Context));

            if (warnings.Count > 0)
                AddToProtocol(string.Format("\n{0} warning(s) occurred:\n", warnings.Count));

            foreach (var p in warnings)
                AddToProtocol(string.Format("{0}: {1} - {2}\n", p.Type, p.Text, p.Value, p.Context));

            if (errors.Count > 0)
                errorOccured = true;

            #endregion

            return errorOccured;
        }


        /// <summary>
        /// Display errors that occurred during the last QuantumX API Daq call
        /// </summary>
        /// <param name="header">The text to use as heading</param>
        /// <param name="daqProblems">The problems that occurred</param>
        private void ShowDaqProblems(string header, List<DAQProblem> daqProblems)
        {
            // A null list is treated like an empty one, and nothing is logged.
            if (daqProblems == null || daqProblems.Count == 0)
            {   // no daq problems
                return;
            }

            AddToProtocol(string.Format("\n{0}\n\n{1} DAQ problem(s) occurred:\n", header, daqProblems.Count));

            foreach (DAQProblem problem in daqProblems)
            {
                // Writes one line per problem: the UUID of the device concerned, the message and
                // the error code in parentheses.
                AddToProtocol(string.Format("{0}: {1} ({2})\n", problem.UUID, problem.Message, problem.DAQError));
            }
        }

        /// <summary>
        /// Gets the available network adapters.
        /// </summary>
        /// <seealso cref="QXSystem.ReadNetworkAdapters"/>
        private void btnGetAvailableNetworkAdapters_Click(object sender, EventArgs e)
        {
            // The log and the property grid share one area; toggling makes the log visible before
            // output is written to it.
            if (rtbProtocol.Visible == false)
                btnToggleView.PerformClick(); // just display it

            // retrieve the available network adapters
            var netAdapters = QXSystem.ReadNetworkAdapters();

            // output found adapters and device to the developer
            AddToProtocol("\nNumber of available network adapters= " + netAdapters.Count + "\n");
            // print these adapters
            for (int i = 0; i < netAdapters.Count; i++)
            {
                // Each adapter is numbered by its position in the returned list, starting at 0.
                AddToProtocol("\nAdapter\t\t : " + i + "\n");
                AddToProtocol("AdapterName\t : " + netAdapters[i].AdapterName + "\n");
                AddToProtocol("Description\t : " + netAdapters[i].Description + "\n");
                AddToProtocol("IPAddress\t : " + netAdapters[i].IPAddress + "\n");
                AddToProtocol("PhysicalAddress\t : " + netAdapters[i].PhysicalAddress + "\n");
                AddToProtocol("AdapterType\t : " + netAdapters[i].AdapterType + "\n");
            }

            SetButtonEnabledStates();
        }

        /// <summary>
        /// Scans the network for available QuantumX DAQ devices.
        /// </summary>
        /// <seealso cref="QXSystem.ScanForQXDevices"/>
        private void btnScanNetwork_Click(object sender, EventArgs e)
        {
            if (rtbProtocol.Visible == false)
                btnToggleView.PerformClick(); // just display it

            // The scan replaces the list that m_DevIndex indexes, so the connected device is
            // disconnected first while its entry is still there.
            if (QXSystem.SubDevicesLinear.Count > 0)
                btnDisconnectFirstDevice.PerformClick();

            // Emptied before the scan so that, if ScanForQXDevices throws and nothing is assigned,
            // the list is empty rather than holding stale results.
            m_MyScanResults.Clear();

            try
            {
                // Both the wait cursor flag and the form cursor are set, and the finally block
                // restores both even when the scan throws.
                UseWaitCursor = true;
                Cursor = Cursors.WaitCursor;

                // scan for devices on all available network adapters
                m_MyScanResults = QXSystem.ScanForQXDevices(string.Empty);

                // the scan method silently collects problems, that may occur, display them separately here
                List<Problem> lastProblems = QXSystem.ReadLastProblems();
                // Problems collected during a scan that did not throw are only reported and are
                // not treated as failure.
                if (lastProblems.Count > 0)
                {
                    ShowProblems("Scan for QuantumX devices: Warnings occurred");
                }
            }
            catch (ScanFailedException exp)
            {
                // this is a 'real' error
                bool err = ShowProblems("Scan for QuantumX devices: Exception occurred - " + exp.Message);
                // Returns early only when the exception came with at least one Error. Otherwise
                // the code below runs with the emptied list, logging 0 devices and clearing the
                // selection list.
                if (err == true)
                    return;
            }
            finally
            {
                UseWaitCursor = false;
                Cursor = Cursors.Default;
            }

            // Sorting happens before both the log and the combo box are filled, so the combo box
            // index equals the list index that later becomes m_DevIndex.
            if (m_MyScanResults.Count > 0)
            {
                // sort the found devices by name for easier selection
                m_MyScanResults.Sort((sr1, sr2) => sr1.Name.CompareTo(sr2.Name));
            }

            // Output found devices
            AddToProtocol("\nScan for QuantumX devices: " + m_MyScanResults.Count + " Device(s) found:\n");
            for (int i = 0; i < m_MyScanResults.Count; i++)
            {
                // Columns are padded for alignment. The quoted name is left-aligned in 30
                // characters, IP address and subnet mask in 15, and the port right-aligned in 5.
                // The UUID is written as 12 upper-case hex digits with leading zeros, e.g. 255
                // prints as 0000000000FF.
                AddToProtocol(String.Format("{0,-30}, {1,-15}:{2,5}, {3,-15}, {4:X12}, {5}\n",
                    "'" + m_MyScanResults[i].Name + "'", m_MyScanResults[i].IPAddress, m_MyScanResults[i].Port,
                    m_MyScanResults[i].SubNetMask, m_MyScanResults[i].UUID, m_MyScanResults[i].ModuleType));
            }

            // add the found items to the device selection dropdown menu
            cbbScanResults.Items.Clear();
            // Items are added in list order and carry name, IP address and UUID, so devices with
            // equal names can still be told apart.
            for (int i = 0; i < m_MyScanResults.Count; i++)
            {
                cbbScanResults.Items.Add(
                    String.Format("'{0}', {1}, {2:X12}", m_MyScanResults[i].Name,
                    m_MyScanResults[i].IPAddress, m_MyScanResults[i].UUID));
            }
            // Preselecting the first entry gives the connect handler a valid index; with no
            // results the cleared combo box keeps SelectedIndex at -1.
            if (m_MyScanResults.Count > 0)
                cbbScanResults.SelectedIndex = 0;

            SetButtonEnabledStates();
        }

        /// <summary>
        /// Connects the selected QuantumX DAQ device.
        /// </summary>
        /// <seealso cref="QXSystem.Connect(string, ushort)"/>
        private void btnConnectDevice_Click(object sender, EventArgs e)
        {
            if (rtbProtocol.Visible == false)
                btnToggleView.PerformClick(); // just display it

            // Only one connection is kept. The existing one is closed before m_DevIndex is
            // overwritten below, because disconnecting looks up the old entry through m_DevIndex.
            if (QXSystem.SubDevicesLinear.Count > 0)
                btnDisconnectFirstDevice.PerformClick();   // close the existing connection first

            AddToProtocol("\n");

            // interpret selected list item to get back the list index with the found device
            m_DevIndex = cbbScanResults.SelectedIndex;

            try
            {
                // With an empty list the index is never used, and only a message is logged.
                if (m_MyScanResults.Count > 0)
                {
                    // Connect device at m_DevIndex device list is available
                    QXSystem.Connect(m_MyScanResults[m_DevIndex].IPAddress, m_MyScanResults[m_DevIndex].Port);

                    // Check if a CX27 is present

                    foreach (SubDevice d in QXSystem.SubDevicesHierarchical)
                    {
                        // Walks the device tree: each top-level device is logged, followed by its
                        // direct sub devices indented under it, and a CX27Master entry is marked
                        // as such.
                        if (d.DeviceType == eDeviceTypes.CX27Master)
                        {
                            AddToProtocol("Connected with device: " + d.UUID.ToString("X12") + " of type: " + d.DeviceType + " (-> CX27)\n");
                        }
                        else
                        {
                            AddToProtocol("Connected with device: " + d.UUID.ToString("X12") + " of type: " + d.DeviceType + "\n");
                        }

                        if (d.SubDevices.Count > 0)
                        {
                            foreach (SubDevice s in d.SubDevices)
                            {
                                AddToProtocol("                   sub device: " + s.UUID.ToString("X12") + " of type: " + s.DeviceType + "\n");
                            }
                        }
                    }
                }
                else
                    AddToProtocol("\nNo device found!\n");
            }
            catch (Exception exc)
            {
                // Every exception type is caught. Because ShowProblems prints only when the API
                // recorded problems, a failure without recorded problems leaves no log entry.
                ShowProblems("Connect device: Exception occurred - " + exc.Message);
            }

            SetButtonEnabledStates();

        }

        /// <summary>
        /// Reads the connected (first listed) QuantumX DAQ device.
        /// </summary>
        /// <seealso cref="QXSystem.ReadDevice(UInt64)"/>
        private void btnReadDevice_Click(object sender, EventArgs e)
        {
            if (rtbProtocol.Visible == false)
                btnToggleView.PerformClick(); // just display it

            // Reads the first entry of the linear device list, which need not be the chosen scan
            // result. The setup buttons stay disabled unless the two UUIDs match.
            if (QXSystem.SubDevicesLinear.Count > 0)
            {
                // Read the first listed DAQ device
                m_MyDevice = QXSystem.ReadDevice(QXSystem.SubDevicesLinear[0].UUID);

                // Output read device
                AddToProtocol("\nRead device with UUID: " + QXSystem.SubDevicesLinear[0].UUID.ToString("X12") + ":\n" + m_MyDevice.ConvertToXML() + "\n");
            }
            else
                AddToProtocol("\nYou first have to connect a device!\n");

            SetButtonEnabledStates();
        }

        /// <summary>
        /// Creates a device if there isn't already one
        /// </summary>
        private void bCreateDevice_Click(object sender, EventArgs e)
        {
            // A device already read or created is kept and shown again, so edits made earlier in
            // the grid are not lost.
            if (m_MyDevice == null) // create a device if there was none
            {
                // set initial signal setting, number of connectors etc
                m_MyDevice = new Device(8);
            }
            // The grid edits this object directly, and the Set Device handler later writes that
            // same object to the hardware.
            propertyGrid1.SelectedObject = m_MyDevice;

            // Switches from the log to the grid only when the grid is hidden, because toggling
            // always flips both.
            if (propertyGrid1.Visible == false)
                btnToggleView.PerformClick();

            SetButtonEnabledStates();
        }

        /// <summary>
        /// Writes the device object to the physical connected QuantumX device.
        /// </summary>
        /// <seealso cref="QXSystem.AssignDevice(UInt64, Device)"/>
        private void bSetDevice_Click(object sender, EventArgs e)
        {
            try
            {
                AddToProtocol("   Setting up complete device:\n");
                // set the developer's changes to the DAQ hardware device
                QXSystem.AssignDevice(m_MyDevice.UUID, m_MyDevice);
                AddToProtocol("Setting up device done.\n");
            }
            catch
            {
                // Every exception lands in this catch, so the details come from the API problem
                // list rather than from the exception.
                ShowProblems("\nThere have been some problems...:");
                AddToProtocol("\n");
            }

            SetButtonEnabledStates();
        }

        /// <summary>
        /// Creates and assigns a sensor.
        /// </summary>
        /// <seealso cref="QXSystem.AssignSensor"/>
        private void btnCreateAndAssignSensor_Click(object sender, EventArgs e)
        {
            // take the sensor instance of the first connector
            Sensor mySensor = m_MyDevice.Connectors[0].AnalogInChannel.Sensor;

            // configure sensor according to the information given with the sensor data sheet
            mySensor.SensorType.ActiveType = eSensorTypes.Bridge;   // sensor type is Bridge

            mySensor.SensorType.Bridge.BridgeType = eBridgeTypes.Strain;    // it is a strain sensor
            mySensor.SensorType.Bridge.ExciteAmplitude = 1.0;               // exciting amplitude is 1V
            mySensor.SensorType.Bridge.MaxElectrical = 10.0;                // max electrical range of the sensor is 10mV/V
            mySensor.SensorType.Bridge.Wiring = eWirings._4_Wire_Cable;     // it is a 4-wire bridge

            // The electrical span equals MaxElectrical set above (10 mV/V), so the sensor's full
            // electrical range maps onto the physical span of 100.
            mySensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;           // sensor shall be scaled by zero and span
            mySensor.ScalingType.ZeroSpan.ElectricalSpan = 10.0;                // electrical signal at full scale mV/V
            mySensor.ScalingType.ZeroSpan.ElectricalZero = 0.0;                 // electrical signal at zero point mV/V
            mySensor.ScalingType.ZeroSpan.PhysicalSpan = 100.0;                 // physical range goes from zero point to 100

            // assign sensor to device
            try
            {
                // force channel into analog in mode
                QXSystem.AssignConnectorType(m_MyScanResults[m_DevIndex].UUID, 0, eConnectorTypes.AnalogIn20_60V);

                // assign sensor
                QXSystem.AssignSensor(m_MyScanResults[m_DevIndex].UUID, 0, mySensor);

                // output assigned sensor
                AddToProtocol("\nModifySettings:AssignSensor: " + m_MyScanResults[m_DevIndex].Name + " ," + m_MyScanResults[m_DevIndex].UUID.ToString("X12") + ":\n" + mySensor.ConvertToXML() + "\n");
            }
            catch (AssignFailedException exc)
            {
                // Only AssignFailedException is handled here; exceptions of other types leave the
                // handler.
                ShowProblems("AssignSensor: Exception occurred - " + exc.Message);
            }
            // Repaints whatever object the grid shows; the device is not read back after the
            // assignment.
            propertyGrid1.Refresh();// update

            SetButtonEnabledStates();

        }

        /// <summary>
        /// Creates and assign a signal derived from the sensor signal.
        /// </summary>
        /// <seealso cref="QXSystem.AssignSyncSignal"/>
        private void btnCreateAndAssignSignal_Click(object sender, EventArgs e)
        {
            // Connector 0 is switched to analog input before the signal is assigned, the same
            // first step as in the sensor handler. Both handlers address the device through the
            // UUID of the selected scan result.
            try
            {
                // force channel into analog in mode
                QXSystem.AssignConnectorType(m_MyScanResults[m_DevIndex].UUID, 0, eConnectorTypes.AnalogIn20_60V);

                // create a signal to derive from the sensor signal
                SyncSignal mySignal = new SyncSignal(0);

                // configure signal (low pass filter with 100 Hz)
                mySignal.FilterType.ActiveType = eFilterTypes.LowPassFilter;    // use the low pass
                mySignal.FilterType.LowPass.FilterCharacteristic = eFilterCharacteristics.ButterWorth;  // use type ButterWorth
                mySignal.FilterType.LowPass.FilterFrequency = 100.0;            // filter frequency shall be 100 Hz

                // assign low pass signal to device
                QXSystem.AssignSyncSignal(m_MyScanResults[m_DevIndex].UUID, 0, mySignal);
            }
            catch (AssignFailedException exc)
            {
                ShowProblems("AssignSignal: Exception occurred - " + exc.Message);
            }
            propertyGrid1.Refresh();// update

            SetButtonEnabledStates();
        }

        /// <summary>
        /// Disconnects the selected QuantumX DAQ device.
        /// </summary>
        /// <seealso cref="QXSystem.Disconnect"/>
        private void btnDisconnectFirstDevice_Click(object sender, EventArgs e)
        {
            if (rtbProtocol.Visible == false)
                btnToggleView.PerformClick(); // just display it

            // A running acquisition is stopped before the connection it uses is closed.
            if (m_IsDaqStarted)
                btnStopMeasurement.PerformClick();

            // Disconnect device
            try
            {
                // Runs only while a device is connected. In that state m_DevIndex still names the
                // connected entry, because the selection list is locked while connected.
                if (QXSystem.SubDevicesLinear.Count > 0)
                {   // close the device connection
                    // Disconnects by the address and port of the scan result that was connected.
                    QXSystem.Disconnect(m_MyScanResults[m_DevIndex].IPAddress, m_MyScanResults[m_DevIndex].Port);

                    AddToProtocol("\nDisconnect device: " + m_MyScanResults[m_DevIndex].Name +
                        ", " + m_MyScanResults[m_DevIndex].IPAddress +
                            ", " + m_MyScanResults[m_DevIndex].UUID.ToString("X12") + "\n");
                }
            }
            catch (Exception exc)
            {
                ShowProblems("Disconnect device: Exception occurred - " + exc.Message);
            }

            // The Device object is dropped in every case, even if disconnecting threw, so the
            // device buttons are disabled afterwards.
            if (m_MyDevice != null)
                m_MyDevice = null;

            SetButtonEnabledStates();
        }

        /// <summary>
        /// Performs a single shot measurement using the QXSimpleDAQ object
        /// </summary>
        /// <seealso cref="QXSimpleDAQ.GetSinglePoint"/>
        private void btnReadSingleMeasurementValue_Click(object sender, EventArgs e)
        {
            try
            {
                // Get the output reference of the signal from that the we want to receive the measurement values
                // (as a step into the future we state the reference explicitly, but this shall later be taken automatically from the signal)
                string sRef = null;
                // The signal reference depends on what connector 0 currently is. For an analog
                // input it is the first sync signal, and for CAN it is the async signal of the
                // first CAN input channel.
                if (m_MyDevice.Connectors[0].ActiveType == eConnectorTypes.AnalogIn20_60V)
                    sRef = m_MyDevice.Connectors[0].AnalogInChannel.SyncSignals[0].Output.SignalReference;
                else if (m_MyDevice.Connectors[0].ActiveType == eConnectorTypes.CAN)
                    sRef = m_MyDevice.Connectors[0].CanBus.CanInChannels[0].AsyncSignal.Output.SignalReference;

                // Measure a single measurement value of the referenced signal
                double MeasurementValue = double.NaN;
                // If connector 0 is neither type, no reference is found and no measurement is
                // taken, so NaN is logged.
                if (sRef != null)
                    QXSimpleDAQ.GetSinglePoint(m_MyScanResults[m_DevIndex].UUID, sRef, out MeasurementValue);

                // Output single measurement value
                AddToProtocol("\nRead single measurement: value= " + MeasurementValue + "\n");
            }
            catch (Exception exc)
            {
                // Any exception, including missing connectors or signals, is reported with its
                // message only.
                AddToProtocol("\nRead single measurement value: Exception occurred - " + exc.Message + "\n");
            }


            SetButtonEnabledStates();
        }

        /// <summary>
        /// Sets the Use timestamps in NTP format option
        /// </summary>
        /// <see cref="QXSimpleDAQ.UseNtpTimestampFormat"/>
        private void cbUseNtpFormat_CheckedChanged(object sender, EventArgs e)
        {
            // Setting Checked to false in the catch below raises this event again, and this early
            // return keeps that second call from running.
            if (m_IsNtpTimestampFormatDisabled)
                return; // cannot switch back once enabled

            // Set before the API call so the flag already holds when the catch unchecks the box.
            m_IsNtpTimestampFormatDisabled = true; // avoid state change by this method
            cbUseNtpFormat.Enabled = false;

            try
            {
                // Once this succeeds the box stays checked, and the fetch handler then reads
                // 64-bit NTP timestamps instead of double timestamps.
                QXSimpleDAQ.UseNtpTimestampFormat();
                AddToProtocol("\nNTP timestamp usage enabled\n");
            }
            catch (Exception exc)
            {   // can only be switched once per running application
                // Unchecking means the fetch handler keeps reading double timestamps.
                cbUseNtpFormat.Checked = false;
                AddToProtocol(String.Format("\n{0} (restart application to use function)\n", exc.Message));
            }
        }

        /// <summary>
        /// Prepares a measurement.
        /// First get a defined buffer and the subscribe the signals
        /// This method implements both procedures in two variants:
        /// between them simply change boolean value.
        /// One variant for Master Analog-Module MS105 with 8 connectors (here: with 3 signals subscribed
        /// the other for a CAN module (here: with to 3 signals subscribed
        /// </summary>
        /// <seealso cref="QXSimpleDAQ.SubscribeSignal"/>
        private void btnSetupMeasurement_Click(object sender, EventArgs e)
        {
            try
            {
                // Fixed choice between the two variants; the CAN branch runs only if this value is
                // changed to false.
                bool UseCase_AnalogModMS105 = true;
                // Declared outside the branches so the log line below can print the sizes for
                // either variant.
                uint sizeForSignal0 = 0;
                uint sizeForSignal1 = 0;
                uint sizeForSignal2 = 0;

                // Uses connectors 1 to 3, not connector 0, which the sensor and signal handlers
                // configure.
                if (UseCase_AnalogModMS105)
                {   // for a Analog module MS105
                    // the sync signals that we use for our measurement example
                    SyncSignal mySignal0 = m_MyDevice.Connectors[1].AnalogInChannel.SyncSignals[0];
                    SyncSignal mySignal1 = m_MyDevice.Connectors[2].AnalogInChannel.SyncSignals[0];
                    SyncSignal mySignal2 = m_MyDevice.Connectors[3].AnalogInChannel.SyncSignals[0];

                    // define the buffer size each subscribed signal shall have
                    uint safetyFactor = 4; // 1 second's worth of data
                    // The buffer holds the output rate rounded up, times the factor, and a signal
                    // with no rate set counts as 100. For example, 2400 Hz gives 2400 * 4 = 9600
                    // values, and no rate gives 100 * 4 = 400.
                    sizeForSignal0 = (uint)Math.Ceiling(mySignal0.OutputRate ?? 100) * safetyFactor;
                    sizeForSignal1 = (uint)Math.Ceiling(mySignal1.OutputRate ?? 100) * safetyFactor;
                    sizeForSignal2 = (uint)Math.Ceiling(mySignal2.OutputRate ?? 100) * safetyFactor;

                    // the NTP timestamp option can no longer be changed once signals are subscribed
                    m_IsNtpTimestampFormatDisabled = true;

                    // get the output references of the signals added to our device earlier.
                    // With this we will be able to subscribe them for the measurement.
                    QXSimpleDAQ.SubscribeSignal(m_MyDevice.UUID, mySignal0.Output.SignalReference, 0, sizeForSignal0);
                    // User signal IDs 0, 1 and 2 are how the fetch handler later asks for each
                    // signal's data, so they must match its loop over 0 to 2.
                    QXSimpleDAQ.SubscribeSignal(m_MyDevice.UUID, mySignal1.Output.SignalReference, 1, sizeForSignal1);
                    QXSimpleDAQ.SubscribeSignal(m_MyDevice.UUID, mySignal2.Output.SignalReference, 2, sizeForSignal2);
                }
                else
                {   // CAN module MS110 CAN has 4 connectors if fitted in amplifier CX27
                    // All three CAN signals come from channels 0 to 2 of connector 0's CAN bus.
                    AsyncSignal canSignal0 = m_MyDevice.Connectors[0].CanBus.CanInChannels[0].AsyncSignal;
                    AsyncSignal canSignal1 = m_MyDevice.Connectors[0].CanBus.CanInChannels[1].AsyncSignal;
                    AsyncSignal canSignal2 = m_MyDevice.Connectors[0].CanBus.CanInChannels[2].AsyncSignal;

                    // define the buffer size each subscribed signal shall have
                    uint safetyFactor = 4; // 1 second's worth of data
                    uint sizeFactor = 100; // empirically obtained for CAN, should be determined with scientific methods... ;-)
                    // Every CAN buffer gets the same fixed size: 100 * 4 = 400 values.
                    sizeForSignal0 = sizeFactor * safetyFactor;
                    sizeForSignal1 = sizeFactor * safetyFactor;
                    sizeForSignal2 = sizeFactor * safetyFactor;

                    // the NTP timestamp option can no longer be changed once signals are subscribed
                    m_IsNtpTimestampFormatDisabled = true;

                    // get the output references of the signals added to our device earlier.
                    // With this we will be able to subscribe them for the measurement.
                    QXSimpleDAQ.SubscribeSignal(m_MyDevice.UUID, canSignal0.Output.SignalReference, 0, sizeForSignal0);
                    QXSimpleDAQ.SubscribeSignal(m_MyDevice.UUID, canSignal1.Output.SignalReference, 1, sizeForSignal1);
                    QXSimpleDAQ.SubscribeSignal(m_MyDevice.UUID, canSignal2.Output.SignalReference, 2, sizeForSignal2);
                }

                // The above defined output reference will from now on always address the same signal for the current rest of the measurement series (also QXSimpleDAQ.ResetSubscription)
                // The user signal id is used to direct the received measurement values to the according instances (think of m_MeasurementValues[userSignalID, :])

                // Output message
                AddToProtocol(
                    string.Format(
                        "\nSetup measurement: 3 signals subscribed with buffer sizes [{0}] [{1}] [{2}]\n",
                        sizeForSignal0, sizeForSignal1, sizeForSignal2));

                // Set only when all three subscriptions succeeded; the exception path below never
                // reaches it.
                m_IsSubscriptionOpened = true;
            }
            catch (Exception exc)
            {
                AddToProtocol("\nSetup measurement: Exception occurred - " + exc.Message + "\n");
                // Calls the stop handler directly, which clears both flags, calls StopDAQ and
                // refreshes the buttons, so the early return needs no refresh of its own.
                btnStopMeasurement_Click(sender, e); // make it clear that the measurement is not running
                return;
            }

            SetButtonEnabledStates();
        }

        /// <summary>
        /// Starts the measurement.
        /// </summary>
        /// <seealso cref="QXSimpleDAQ.StartDAQ"/>
        private void btnStartMeasurement_Click(object sender, EventArgs e)
        {
            try
            {
                // Start the measurement
                QXSimpleDAQ.StartDAQ();

                // The flag is set only after StartDAQ returned, and on failure it stays false.
                AddToProtocol("\nMeasurement started\n");
                m_IsDaqStarted = true;
            }
            catch (StartDAQFailedException exc)
            {
                // The exception carries per-device DAQ problems, which are listed here instead of
                // the general problem list.
                ShowDaqProblems("Start measurement: Exception occurred - " + exc.Message, exc.DAQProblems);
                // Stopping resets both flags, so setup must be done again before another start.
                btnStopMeasurement.PerformClick(); // clean up

                return;
            }

            SetButtonEnabledStates();
        }

        /// <summary>
        /// Gets the measurement values.
        /// </summary>
        /// <seealso cref="QXSimpleDAQ.GetDataBlock"/>
        /// <seealso cref="QXSimpleDAQ.GetSignalData(int, out MeasurementValues)"/>
        private void btnGetMeasurementValues_Click(object sender, EventArgs e)
        {
            AddToProtocol("\nGet measurement values \n");
            try
            {
                // Get all measurement values of all subscribed signals into a small Measurement buffer
                QXSimpleDAQ.GetDataBlock();

                // Output number of measurement values per subscribed signal, but show only the first measurement value
                AddToProtocol("Number of accumulated measurement values of\n");
                // Filled by GetSignalData for each user signal ID in turn and read only when that
                // call reports values.
                MeasurementValues measurementValues;

                // Loops over the three user IDs assigned in setup. The NTP checkbox decides the
                // timestamp array: TimeStamps holds doubles, and TimeStamps64 holds NTP values,
                // where a difference of 2147483648 units is half a second.
                for (int userSignalID = 0; userSignalID < 3; userSignalID++)
                {
                    // The return value is logged as the number of values held for that signal.
                    // When it is 0 the arrays are not indexed, and NaN, a zero timestamp and
                    // Uninitialized are printed instead.
                    int result = QXSimpleDAQ.GetSignalData(userSignalID, out measurementValues);

                    // Note that this example uses index 0 for all outputs. Depending on the application the index value might change and data loops should used
                    // instead of these hard indices to process all data.

                    // NTP format requested?
                    if (cbUseNtpFormat.Checked == false)
                    {
                        // double microsecond format. Use QXTime for printing, it automatically formats the double to (local time).
                        AddToProtocol(
                            string.Format("UserSignalID {0,2}: {1,5} (value[0] = {2,-21} @ {3,-26} {4,-6})\n",
                                userSignalID,
                                result,
                                result == 0 ? double.NaN : measurementValues.Values[0],
                                (QXTime)(result == 0 ? 0.0 : measurementValues.TimeStamps[0]),
                                result == 0 ? eDAQValueState.Uninitialized : measurementValues.States[0]));
                    }
                    else
                    {
                        // NTP timestamp format (unsigned 64 bit word), value scale: one unit = 1/(2^32) second, see https://en.wikipedia.org/wiki/Network_Time_Protocol for details
                        // Use QXTime for printing, it automatically formats the NTP to a time (view in local time if the local operating system uses UTC).
                        AddToProtocol(
                            string.Format("UserSignalID {0,2}: {1,5} (value[0] = {2,-21} @ {3,-26} {4,-6})\n",
                                userSignalID,
                                result,
                                result == 0 ? double.NaN : measurementValues.Values[0],
                                (QXTime)(result == 0 ? 0UL : measurementValues.TimeStamps64[0]),
                                result == 0 ? eDAQValueState.Uninitialized : measurementValues.States[0]));
                    }
                }
            }
            catch (GetDataBlockFailedException exc)
            {
                // The specific GetDataBlockFailedException must be caught before the general
                // Exception, which takes every other failure.
                ShowDaqProblems("Get measurement values: Exception occurred - " + exc.Message, exc.DAQProblems);
                btnStopMeasurement.PerformClick(); // clean up

                return;
            }
            catch (Exception exc)
            {
                AddToProtocol("\nGet measurement values: Exception occurred - " + exc.Message + "\n");
                // Every failure ends the measurement, so setup has to be repeated before new data
                // can be fetched.
                btnStopMeasurement.PerformClick(); // clean up
                return;
            }

            SetButtonEnabledStates();
        }

        /// <summary>
        /// Stops the measurement.
        /// </summary>
        /// <seealso cref="QXSimpleDAQ.StopDAQ"/>
        private void btnStopMeasurement_Click(object sender, EventArgs e)
        {
            // Stop the measurement
            m_IsSubscriptionOpened = false;
            // Both flags are cleared before StopDAQ, so even when stopping fails the buttons
            // return to the idle state and setup can be retried.
            m_IsDaqStarted = false;
            try
            {
                // Also reached when nothing was started, through the setup failure path.
                QXSimpleDAQ.StopDAQ();
            }
            catch (StopDAQFailedException exc)
            {
                ShowDaqProblems("Stop measurement: Exception occurred - " + exc.Message, exc.DAQProblems);
            }

            // Logged whether or not StopDAQ threw.
            AddToProtocol("\nMeasurement stopped\n");

            SetButtonEnabledStates();
        }

        /// <summary>
        /// Hides or displays the right area of the form.
        /// </summary>
        private void btnToggleView_Click(object sender, EventArgs e)
        {
            // propertyGrid1 starts hidden and rtbProtocol visible in the same area, so flipping
            // both keeps exactly one of them shown, and label1 follows the log.
            propertyGrid1.Visible = !propertyGrid1.Visible;
            rtbProtocol.Visible = !rtbProtocol.Visible;
            label1.Visible = !label1.Visible;
        }

        /// <summary>
        /// Property grid changed, show it!
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Redraws all rows of the grid, not only the row just edited.
            propertyGrid1.Refresh();
        }

        /// <summary>
        /// Resets the device to factory settings.
        /// </summary>
        /// <seealso cref="QXSystem.AssignDeviceDefaults"/>
        private void btnResetToFactorySettings_Click(object sender, EventArgs e)
        {
            // check if read-button was pressed before
            if (m_MyDevice != null)
            {
                // Only the UUID is passed; m_MyDevice is not read back here, so the grid keeps the
                // values read before the reset.
                try
                {
                    // reset the parameters to factory default
                    QXSystem.AssignDeviceDefaults(m_MyDevice.UUID);
                }
                catch (Exception exc)
                {
                    ShowProblems("AssignDeviceDefaults: Exception occurred - " + exc.Message);
                    // Returning skips the success message.
                    return;
                }

                AddToProtocol("\nSetting device to factory default done.\n");
            }
            else
                AddToProtocol("\nYou first have to connect to and read a device!\n");
        }

        /// <summary>
        /// Assigns the TEDS usage to all connectors.
        /// </summary>
        /// <seealso cref="QXSystem.AssignTedsUsage"/>
        private void btnAssignTEDSUsage_Click(object sender, EventArgs e)
        {
            // check if read-button was pressed before
            if (m_MyDevice != null)
            {
                try
                {
                    // Each connector index from 0 to Connectors.Length - 1 receives the same
                    // usage.
                    for (int i = 0; i < m_MyDevice.Connectors.Length; i++)
                    {
                        // The combo box order maps to the enum: 0 NoUse, 1 UseOnDemand, 2
                        // UseAlways. Any other index matches no case.
                        switch (cbTEDSUsage.SelectedIndex)
                        {
                            case 0: QXSystem.AssignTedsUsage(m_MyDevice.UUID, i, eTedsUsages.NoUse); break;
                            case 1: QXSystem.AssignTedsUsage(m_MyDevice.UUID, i, eTedsUsages.UseOnDemand); break;
                            case 2: QXSystem.AssignTedsUsage(m_MyDevice.UUID, i, eTedsUsages.UseAlways); break;
                        }
                    }
                    AddToProtocol("\nTEDS settings assigned.\n");
                }
                catch (Exception exc)
                {
                    ShowProblems("nAssignTedsUsage: Exception occurred - " + exc.Message);
                }
                // Repaints only; the tooltip asks the user to read and view the device again to
                // see the new TEDS settings.
                propertyGrid1.Refresh();// update
            }
            else
                AddToProtocol("\nYou first have to connect to and read a device!\n");
        }

        /// <summary>
        /// Flashes the LEDs of the selected device.
        /// </summary>
        /// <seealso cref="QXSystem.SetLedMode"/>
        private void btnFlashLedsOfDevice_Click(object sender, EventArgs e)
        {
            // check if read-button was pressed before
            if (m_MyDevice != null)
            {
                // Index -1 is used together with the connector indices 0 to Length - 1, so a
                // device with 8 connectors gets 9 calls.
                for (int i = -1; i < m_MyDevice.Connectors.Length; i++) // all connectors and device led
                    QXSystem.SetLedMode(m_MyDevice.UUID, i, eLedMode.OrangeBlink);

                AddToProtocol("\nLEDs of device are flashing orange.\n");
                // The modal box blocks this handler until OK is pressed, so the LEDs keep blinking
                // for exactly that long.
                MessageBox.Show("Press OK to end flashing LEDs!");

                // The same indices, -1 included, are set back to normal afterwards.
                for (int i = -1; i < m_MyDevice.Connectors.Length; i++) // all connectors and device led
                    QXSystem.SetLedMode(m_MyDevice.UUID, i, eLedMode.Normal);

                AddToProtocol("\nLEDs of device are in normal state.\n");
            }
            else
                AddToProtocol("\nYou first have to connect to and read a device!\n");
        }

        /// <summary>
        /// Sets a low sample rate for all signals.
        /// </summary>
        /// <seealso cref="QXSystem.AssignConnectors"/>
        private void btnSetLowSampleRate_Click(object sender, EventArgs e)
        {
            // 10 Hz is below the 2400 Hz cap in SetSampleRate, so every sync signal gets 10 Hz.
            SetSampleRate(10.0);
            // SetSampleRate changes m_MyDevice, so the grid is repainted to show the new rates.
            propertyGrid1.Refresh();// update
        }

        /// <summary>
        /// Sets the high sample rate for all signals (except for the second sync signal, that has a maximum sample rate of 2400 Hz).
        /// </summary>
        /// <seealso cref="QXSystem.AssignConnectors"/>
        private void btnSetHighSampleRate_Click(object sender, EventArgs e)
        {
            // With 9600 Hz, signal index 1 on each connector is capped and gets 2400 Hz, while
            // every other signal gets 9600 Hz.
            SetSampleRate(9600.0);
            propertyGrid1.Refresh();// update
        }

        /// <summary>
        /// Sets the sample rate.
        /// </summary>
        /// <param name="sampleRate">The sample rate to set.</param>
        /// <seealso cref="QXSystem.AssignConnectors"/>
        private void SetSampleRate(double sampleRate)
        {
            // check if read-button was pressed before
            if (m_MyDevice != null)
            {
                try
                {
                    // set the sample rate for all signals of the devices connectors
                    for (int connector = 0; connector < m_MyDevice.Connectors.Length; connector++)
                    {
                        // Every sync signal of every connector's analog input channel is changed
                        // in the local object before a single AssignConnectors call sends them
                        // all.
                        for (int signal = 0; signal < m_MyDevice.Connectors[connector].AnalogInChannel.SyncSignals.Length; signal++)
                        {
                            var ss = m_MyDevice.Connectors[connector].AnalogInChannel.SyncSignals[signal];
                            // Only the second signal is capped: 9600 becomes 2400, while 2400 or
                            // less passes unchanged.
                            if (signal == 1 && sampleRate > 2400.0)
                                ss.OutputRate = 2400.0;
                            else
                                ss.OutputRate = sampleRate;
                        }
                    }

                    // forward the sample rates into the device
                    QXSystem.AssignConnectors(m_MyDevice.UUID, m_MyDevice);

                    AddToProtocol("\nSample rate of all signals set to " + sampleRate + "Hz!\n");
                }
                catch (Exception exc)
                {
                    // The same header text is used for both the low and the high rate.
                    ShowProblems("SetHighSampleRate: Exception occurred - " + exc.Message);
                }
            }
            else
                AddToProtocol("\nYou first have to connect to and read a device!\n");
        }

        /// <summary>
        /// Sets all current inputs to zero.
        /// </summary>
        /// <seealso cref="QXSystem.AssignZero"/>
        /// <seealso cref="ZeroingFailedException"/>
        private void btnSetZero_Click(object sender, EventArgs e)
        {
            // check if read-button was pressed before
            if (m_MyDevice != null)
            {
                // Each connector is zeroed in its own try, so a failure on one does not stop the
                // rest.
                for (int i = 0; i < m_MyDevice.Connectors.Length; i++)
                {
                    try
                    {
                        // zero the amplifier
                        QXSystem.AssignZero(m_MyDevice.UUID, i, 0); // Type 0 standard zeroing, other types available, see help.

                        // Logged once for each connector that zeroed without error.
                        AddToProtocol("\nZeroing for all channels done.\n");
                    }
                    catch (ZeroingFailedException exc)
                    {
                        // Only ZeroingFailedException is handled per connector; other exception
                        // types leave the loop and the handler.
                        ShowProblems("Problem while zeroing connector number " + i + " - " + exc.Message);
                    }
                }
                propertyGrid1.Refresh();
            }
            else
                AddToProtocol("\nYou first have to connect to and read a device!\n");
        }

        /// <summary>
        /// Assigns a new name to the device.
        /// </summary>
        /// <seealso cref="QXSystem.AssignModuleName"/>
        private void btnAssignNewDeviceName_Click(object sender, EventArgs e)
        {
            // check if read-button was pressed before
            if (m_MyDevice != null)
            {
                try
                {
                    // rename the device
                    QXSystem.AssignModuleName(m_MyDevice.UUID, tbNewDeviceName.Text);

                    AddToProtocol("\nModule renamed to " + tbNewDeviceName.Text + "\n");
                }
                catch (Exception exc)
                {
                    ShowProblems("AssignModuleName: Exception occurred - " + exc.Message);
                }
                // choose the first listed subdevice, because renaming device not expected with sub-device
                m_MyDevice = QXSystem.ReadDevice(QXSystem.SubDevicesLinear[0].UUID);
                // m_MyDevice and the grid now both refer to the object just read back from the
                // first listed device, whether or not renaming succeeded, so the grid shows the
                // name the device reports.
                propertyGrid1.SelectedObject = m_MyDevice;
            }
            else
                AddToProtocol("\nYou first have to connect to and read a device!\n");
        }

        /// <summary>
        /// Read status of device
        /// </summary>
        /// <seealso cref="QXSystem.ReadModuleStatus"/>
        private void btnReadModuleStatus_Click(object sender, EventArgs e)
        {
            // check if read-button was pressed before
            if (m_MyDevice != null)
            {
                try
                {
                    // The status list is passed to the grid as an array, so the grid shows each
                    // module status as an entry.
                    List<ModuleStatus> status = QXSystem.ReadModuleStatus(m_MyDevice.UUID);
                    propertyGrid1.SelectedObject = status.ToArray();

                    if (propertyGrid1.Visible == false)
                        btnToggleView.PerformClick();
                }
                catch (Exception exc)
                {
                    ShowProblems("ReadModuleStatus: Exception occurred - " + exc.Message);
                    // On failure, and below when no device exists, the grid is hidden again so the
                    // log with the message becomes visible.
                    if (propertyGrid1.Visible == true)
                        btnToggleView.PerformClick();
                }
            }
            else
            {
                if (propertyGrid1.Visible == true)
                    btnToggleView.PerformClick();
                AddToProtocol("\nYou first have to connect to and read a device!\n");
            }
        }

        /// <summary>
        /// Enables/disables displaying the current measuremed value
        /// </summary>
        private void cbGetMeasvalsIfPossible_CheckedChanged(object sender, EventArgs e)
        {
            // The timer runs only while the box is checked; the designer leaves its interval at
            // the default of 100 ms.
            tmGetMeasvalsIfPossible.Enabled = cbGetMeasvalsIfPossible.Checked;
        }

        /// <summary>
        /// Performs the single shot and displays the measured values on every timer tick
        /// </summary>
        /// <seealso cref="QXSimpleDAQ.GetSingleShot"/>
        private void tmGetMeasvalsIfPossible_Tick(object sender, EventArgs e)
        {
            try
            {
                // Ticks do nothing until a device object exists.
                if (m_MyDevice != null)
                {
                    double[] measuredValues;
                    eDAQValueState[] valueStates;
                    // Values for the device are read on each tick and shown as an array in the
                    // side grid; the value states are received but not displayed.
                    QXSimpleDAQ.GetSingleShot(m_MyDevice.UUID, true, out measuredValues, out valueStates);
                    pgForMeasvals.SelectedObject = measuredValues;
                }
            }
            catch (GetSingleShotFailedException exc)
            {
                // Only GetSingleShotFailedException is caught here, and the timer keeps ticking
                // after such a failure.
                ShowDaqProblems("AssignDeviceDefaults: Exception occurred - " + exc.Message, exc.DAQProblems);
            }
        }

        #region Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button btnScanNetwork;
        private System.Windows.Forms.Button btnConnectDevice;
        private System.Windows.Forms.Button btnReadDevice;
        /// <summary>
        /// Output log area; all messages reach it through AddToProtocol.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtbProtocol;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCreateAndAssignSensor;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Button btnCreateAndAssignSignal;
        private System.Windows.Forms.Button btnReadSingleMeasurementValue;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnDisconnectFirstDevice;
        private System.Windows.Forms.Button btnSetupMeasurement;
        private System.Windows.Forms.Button btnGetMeasurementValues;
        private System.Windows.Forms.Button btnStartMeasurement;
        private System.Windows.Forms.Button btnStopMeasurement;
        private System.Windows.Forms.Button btnGetAvailableNetworkAdapters;
        private System.Windows.Forms.Button bSetDevice;
        private System.Windows.Forms.Button bCreateDevice;
        /// <summary>
        /// Occupies the same area as rtbProtocol and label1, and btnToggleView shows only one of
        /// them at a time.
        /// </summary>
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Button btnToggleView;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RichTextBox richTextBox2;
        /// <summary>
        /// Items mirror m_MyScanResults in order, so its SelectedIndex becomes m_DevIndex on
        /// connect.
        /// </summary>
        private System.Windows.Forms.ComboBox cbbScanResults;
        private System.Windows.Forms.Button btnResetToFactorySettings;
        private System.Windows.Forms.GroupBox gbMisc;
        private System.Windows.Forms.Button btnAssignTEDSUsage;
        private System.Windows.Forms.ComboBox cbTEDSUsage;
        private System.Windows.Forms.Button btnFlashLedsOfDevice;
        private System.Windows.Forms.Button btnSetLowSampleRate;
        private System.Windows.Forms.Button btnSetHighSampleRate;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSetZero;
        private System.Windows.Forms.TextBox tbNewDeviceName;
        private System.Windows.Forms.Button btnAssignNewDeviceName;
        private System.Windows.Forms.CheckBox cbGetMeasvalsIfPossible;
        private System.Windows.Forms.PropertyGrid pgForMeasvals;
        /// <summary>
        /// Created on the components container, so it is disposed together with that container.
        /// </summary>
        private System.Windows.Forms.Timer tmGetMeasvalsIfPossible;
        private System.Windows.Forms.Button btnReadModuleStatus;
        private System.Windows.Forms.CheckBox cbUseNtpFormat;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip and the timer, which InitializeComponent creates with
            // it, so disposing the container releases both.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQXDemo));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.btnScanNetwork = new System.Windows.Forms.Button();
            this.btnConnectDevice = new System.Windows.Forms.Button();
            this.btnReadDevice = new System.Windows.Forms.Button();
            this.rtbProtocol = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCreateAndAssignSensor = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.btnCreateAndAssignSignal = new System.Windows.Forms.Button();
            this.btnReadSingleMeasurementValue = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbbScanResults = new System.Windows.Forms.ComboBox();
            this.bSetDevice = new System.Windows.Forms.Button();
            this.bCreateDevice = new System.Windows.Forms.Button();
            this.btnGetAvailableNetworkAdapters = new System.Windows.Forms.Button();
            this.btnDisconnectFirstDevice = new System.Windows.Forms.Button();
            this.btnToggleView = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbUseNtpFormat = new System.Windows.Forms.CheckBox();
            this.btnStopMeasurement = new System.Windows.Forms.Button();
            this.btnGetMeasurementValues = new System.Windows.Forms.Button();
            this.btnStartMeasurement = new System.Windows.Forms.Button();
            this.btnSetupMeasurement = new System.Windows.Forms.Button();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.btnResetToFactorySettings = new System.Windows.Forms.Button();
            this.gbMisc = new System.Windows.Forms.GroupBox();
            this.cbGetMeasvalsIfPossible = new System.Windows.Forms.CheckBox();
            this.pgForMeasvals = new System.Windows.Forms.PropertyGrid();
            this.tbNewDeviceName = new System.Windows.Forms.TextBox();
            this.btnReadModuleStatus = new System.Windows.Forms.Button();
            this.btnAssignNewDeviceName = new System.Windows.Forms.Button();
            this.btnSetZero = new System.Windows.Forms.Button();
            this.btnSetHighSampleRate = new System.Windows.Forms.Button();
            this.btnSetLowSampleRate = new System.Windows.Forms.Button();
            this.btnFlashLedsOfDevice = new System.Windows.Forms.Button();
            this.cbTEDSUsage = new System.Windows.Forms.ComboBox();
            this.btnAssignTEDSUsage = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tmGetMeasvalsIfPossible = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbMisc.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(79, 9);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(1095, 59);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // btnScanNetwork
            // 
            this.btnScanNetwork.Location = new System.Drawing.Point(6, 57);
            this.btnScanNetwork.Name = "btnScanNetwork";
            this.btnScanNetwork.Size = new System.Drawing.Size(224, 27);
            this.btnScanNetwork.TabIndex = 1;
            this.btnScanNetwork.Text = "1. Scan for QuantumX devices (all adapters)";
            this.btnScanNetwork.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScanNetwork.UseVisualStyleBackColor = true;
            this.btnScanNetwork.Click += new System.EventHandler(this.btnScanNetwork_Click);
            // 
            // btnConnectDevice
            // 
            this.btnConnectDevice.Location = new System.Drawing.Point(6, 120);
            this.btnConnectDevice.Name = "btnConnectDevice";
            this.btnConnectDevice.Size = new System.Drawing.Size(224, 27);
            this.btnConnectDevice.TabIndex = 2;
            this.btnConnectDevice.Text = "2. Connect choosen device";
            this.btnConnectDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConnectDevice.UseVisualStyleBackColor = true;
            this.btnConnectDevice.Click += new System.EventHandler(this.btnConnectDevice_Click);
            // 
            // btnReadDevice
            // 
            this.btnReadDevice.Location = new System.Drawing.Point(6, 160);
            this.btnReadDevice.Name = "btnReadDevice";
            this.btnReadDevice.Size = new System.Drawing.Size(224, 36);
            this.btnReadDevice.TabIndex = 3;
            this.btnReadDevice.Text = "3. Get (refresh) a device object that represents the connected device";
            this.btnReadDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReadDevice.UseVisualStyleBackColor = true;
            this.btnReadDevice.Click += new System.EventHandler(this.btnReadDevice_Click);
            // 
            // rtbProtocol
            // 
            this.rtbProtocol.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbProtocol.BackColor = System.Drawing.SystemColors.Window;
            this.rtbProtocol.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbProtocol.Location = new System.Drawing.Point(246, 105);
            this.rtbProtocol.Name = "rtbProtocol";
            this.rtbProtocol.Size = new System.Drawing.Size(733, 575);
            this.rtbProtocol.TabIndex = 4;
            this.rtbProtocol.Text = "";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(246, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(733, 23);
            this.label1.TabIndex = 5;
            this.label1.Text = "Output:";
            // 
            // btnCreateAndAssignSensor
            // 
            this.btnCreateAndAssignSensor.Location = new System.Drawing.Point(6, 289);
            this.btnCreateAndAssignSensor.Name = "btnCreateAndAssignSensor";
            this.btnCreateAndAssignSensor.Size = new System.Drawing.Size(224, 27);
            this.btnCreateAndAssignSensor.TabIndex = 6;
            this.btnCreateAndAssignSensor.Text = "6. Create and assign a sensor";
            this.btnCreateAndAssignSensor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreateAndAssignSensor.UseVisualStyleBackColor = true;
            this.btnCreateAndAssignSensor.Click += new System.EventHandler(this.btnCreateAndAssignSensor_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 689);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1184, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // btnCreateAndAssignSignal
            // 
            this.btnCreateAndAssignSignal.Location = new System.Drawing.Point(6, 322);
            this.btnCreateAndAssignSignal.Name = "btnCreateAndAssignSignal";
            this.btnCreateAndAssignSignal.Size = new System.Drawing.Size(224, 27);
            this.btnCreateAndAssignSignal.TabIndex = 8;
            this.btnCreateAndAssignSignal.Text = "7. Create and assign a signal";
            this.btnCreateAndAssignSignal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreateAndAssignSignal.UseVisualStyleBackColor = true;
            this.btnCreateAndAssignSignal.Click += new System.EventHandler(this.btnCreateAndAssignSignal_Click);
            // 
            // btnReadSingleMeasurementValue
            // 
            this.btnReadSingleMeasurementValue.Location = new System.Drawing.Point(6, 19);
            this.btnReadSingleMeasurementValue.Name = "btnReadSingleMeasurementValue";
            this.btnReadSingleMeasurementValue.Size = new System.Drawing.Size(224, 27);
            this.btnReadSingleMeasurementValue.TabIndex = 9;
            this.btnReadSingleMeasurementValue.Text = "8.  Read single measurement value";
            this.btnReadSingleMeasurementValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReadSingleMeasurementValue.UseVisualStyleBackColor = true;
            this.btnReadSingleMeasurementValue.Click += new System.EventHandler(this.btnReadSingleMeasurementValue_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.groupBox1.Controls.Add(this.cbbScanResults);
            this.groupBox1.Controls.Add(this.bSetDevice);
            this.groupBox1.Controls.Add(this.bCreateDevice);
            this.groupBox1.Controls.Add(this.btnGetAvailableNetworkAdapters);
            this.groupBox1.Controls.Add(this.btnDisconnectFirstDevice);
            this.groupBox1.Controls.Add(this.btnCreateAndAssignSignal);
            this.groupBox1.Controls.Add(this.btnScanNetwork);
            this.groupBox1.Controls.Add(this.btnConnectDevice);
            this.groupBox1.Controls.Add(this.btnReadDevice);
            this.groupBox1.Controls.Add(this.btnCreateAndAssignSensor);
            this.groupBox1.Location = new System.Drawing.Point(4, 77);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(236, 388);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Setup functions (using QXSystem-Object)";
            this.groupBox1.UseCompatibleTextRendering = true;
            // 
            // cbbScanResults
            // 
            this.cbbScanResults.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbScanResults.DropDownWidth = 360;
            this.cbbScanResults.FormattingEnabled = true;
            this.cbbScanResults.Location = new System.Drawing.Point(6, 97);
            this.cbbScanResults.MaxDropDownItems = 80;
            this.cbbScanResults.Name = "cbbScanResults";
            this.cbbScanResults.Size = new System.Drawing.Size(224, 21);
            this.cbbScanResults.TabIndex = 13;
            // 
            // bSetDevice
            // 
            this.bSetDevice.Location = new System.Drawing.Point(33, 259);
            this.bSetDevice.Name = "bSetDevice";
            this.bSetDevice.Size = new System.Drawing.Size(197, 24);
            this.bSetDevice.TabIndex = 12;
            this.bSetDevice.Text = "5. Set Device";
            this.bSetDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bSetDevice.UseVisualStyleBackColor = true;
            this.bSetDevice.Click += new System.EventHandler(this.bSetDevice_Click);
            // 
            // bCreateDevice
            // 
            this.bCreateDevice.Location = new System.Drawing.Point(33, 205);
            this.bCreateDevice.Name = "bCreateDevice";
            this.bCreateDevice.Size = new System.Drawing.Size(197, 48);
            this.bCreateDevice.TabIndex = 11;
            this.bCreateDevice.Text = "4. View (create when empty) device\r\n(use \"toogle view\" to show/hide the properties " +
                "of the device)";
            this.bCreateDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bCreateDevice.UseVisualStyleBackColor = true;
            this.bCreateDevice.Click += new System.EventHandler(this.bCreateDevice_Click);
            // 
            // btnGetAvailableNetworkAdapters
            // 
            this.btnGetAvailableNetworkAdapters.Location = new System.Drawing.Point(6, 24);
            this.btnGetAvailableNetworkAdapters.Name = "btnGetAvailableNetworkAdapters";
            this.btnGetAvailableNetworkAdapters.Size = new System.Drawing.Size(224, 27);
            this.btnGetAvailableNetworkAdapters.TabIndex = 10;
            this.btnGetAvailableNetworkAdapters.Text = "0. Get available network adapters";
            this.btnGetAvailableNetworkAdapters.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGetAvailableNetworkAdapters.UseVisualStyleBackColor = true;
            this.btnGetAvailableNetworkAdapters.Click += new System.EventHandler(this.btnGetAvailableNetworkAdapters_Click);
            // 
            // btnDisconnectFirstDevice
            // 
            this.btnDisconnectFirstDevice.Location = new System.Drawing.Point(6, 355);
            this.btnDisconnectFirstDevice.Name = "btnDisconnectFirstDevice";
            this.btnDisconnectFirstDevice.Size = new System.Drawing.Size(224, 27);
            this.btnDisconnectFirstDevice.TabIndex = 9;
            this.btnDisconnectFirstDevice.Text = "13. Disconnect device ";
            this.btnDisconnectFirstDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDisconnectFirstDevice.UseVisualStyleBackColor = true;
            this.btnDisconnectFirstDevice.Click += new System.EventHandler(this.btnDisconnectFirstDevice_Click);
            // 
            // btnToggleView
            // 
            this.btnToggleView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnToggleView.Location = new System.Drawing.Point(886, 83);
            this.btnToggleView.Name = "btnToggleView";
            this.btnToggleView.Size = new System.Drawing.Size(94, 23);
            this.btnToggleView.TabIndex = 13;
            this.btnToggleView.Text = "Toggle view";
            this.btnToggleView.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnToggleView.UseVisualStyleBackColor = true;
            this.btnToggleView.Click += new System.EventHandler(this.btnToggleView_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.cbUseNtpFormat);
            this.groupBox2.Controls.Add(this.btnStopMeasurement);
            this.groupBox2.Controls.Add(this.btnGetMeasurementValues);
            this.groupBox2.Controls.Add(this.btnStartMeasurement);
            this.groupBox2.Controls.Add(this.btnSetupMeasurement);
            this.groupBox2.Controls.Add(this.btnReadSingleMeasurementValue);
            this.groupBox2.Location = new System.Drawing.Point(4, 471);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(236, 209);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Measuring functions (using QXSimpleDAQ)";
            // 
            // cbUseNtpFormat
            // 
            this.cbUseNtpFormat.AutoSize = true;
            this.cbUseNtpFormat.Location = new System.Drawing.Point(8, 52);
            this.cbUseNtpFormat.Name = "cbUseNtpFormat";
            this.cbUseNtpFormat.Size = new System.Drawing.Size(217, 17);
            this.cbUseNtpFormat.TabIndex = 28;
            this.cbUseNtpFormat.Text = "Use timestamps in NTP format (one way)";
            this.toolTip1.SetToolTip(this.cbUseNtpFormat, "This option could only be used once at runtime and persists until application exit" +
                    ".");
            this.cbUseNtpFormat.UseVisualStyleBackColor = true;
            this.cbUseNtpFormat.CheckedChanged += new System.EventHandler(this.cbUseNtpFormat_CheckedChanged);
            // 
            // btnStopMeasurement
            // 
            this.btnStopMeasurement.Location = new System.Drawing.Point(6, 174);
            this.btnStopMeasurement.Name = "btnStopMeasurement";
            this.btnStopMeasurement.Size = new System.Drawing.Size(224, 27);
            this.btnStopMeasurement.TabIndex = 13;
            this.btnStopMeasurement.Text = "12  Stop measurement";
            this.btnStopMeasurement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStopMeasurement.UseVisualStyleBackColor = true;
            this.btnStopMeasurement.Click += new System.EventHandler(this.btnStopMeasurement_Click);
            // 
            // btnGetMeasurementValues
            // 
            this.btnGetMeasurementValues.Location = new System.Drawing.Point(33, 141);
            this.btnGetMeasurementValues.Name = "btnGetMeasurementValues";
            this.btnGetMeasurementValues.Size = new System.Drawing.Size(197, 27);
            this.btnGetMeasurementValues.TabIndex = 12;
            this.btnGetMeasurementValues.Text = "11  Get measurement values";
            this.btnGetMeasurementValues.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGetMeasurementValues.UseVisualStyleBackColor = true;
            this.btnGetMeasurementValues.Click += new System.EventHandler(this.btnGetMeasurementValues_Click);
            // 
            // btnStartMeasurement
            // 
            this.btnStartMeasurement.Location = new System.Drawing.Point(6, 108);
            this.btnStartMeasurement.Name = "btnStartMeasurement";
            this.btnStartMeasurement.Size = new System.Drawing.Size(224, 27);
            this.btnStartMeasurement.TabIndex = 11;
            this.btnStartMeasurement.Text = "10. Start measurement";
            this.btnStartMeasurement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartMeasurement.UseVisualStyleBackColor = true;
            this.btnStartMeasurement.Click += new System.EventHandler(this.btnStartMeasurement_Click);
            // 
            // btnSetupMeasurement
            // 
            this.btnSetupMeasurement.Location = new System.Drawing.Point(6, 75);
            this.btnSetupMeasurement.Name = "btnSetupMeasurement";
            this.btnSetupMeasurement.Size = new System.Drawing.Size(224, 27);
            this.btnSetupMeasurement.TabIndex = 10;
            this.btnSetupMeasurement.Text = "9. Setup measurement";
            this.btnSetupMeasurement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetupMeasurement.UseVisualStyleBackColor = true;
            this.btnSetupMeasurement.Click += new System.EventHandler(this.btnSetupMeasurement_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGrid1.Location = new System.Drawing.Point(246, 83);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(733, 597);
            this.propertyGrid1.TabIndex = 12;
            this.propertyGrid1.Visible = false;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::QXAPIDemo.Properties.Resources.quantumx_assistant;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Location = new System.Drawing.Point(6, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(67, 67);
            this.panel1.TabIndex = 15;
            // 
            // richTextBox2
            // 
            this.richTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox2.Location = new System.Drawing.Point(4, 2);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.Size = new System.Drawing.Size(1175, 71);
            this.richTextBox2.TabIndex = 16;
            this.richTextBox2.Text = "";
            // 
            // btnResetToFactorySettings
            // 
            this.btnResetToFactorySettings.Location = new System.Drawing.Point(6, 24);
            this.btnResetToFactorySettings.Name = "btnResetToFactorySettings";
            this.btnResetToFactorySettings.Size = new System.Drawing.Size(181, 27);
            this.btnResetToFactorySettings.TabIndex = 17;
            this.btnResetToFactorySettings.Text = "Reset device to factory settings";
            this.toolTip1.SetToolTip(this.btnResetToFactorySettings, "Reset will overwrite all settings of the connected QuantumX device. ");
            this.btnResetToFactorySettings.UseVisualStyleBackColor = true;
            this.btnResetToFactorySettings.Click += new System.EventHandler(this.btnResetToFactorySettings_Click);
            // 
            // gbMisc
            // 
            this.gbMisc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbMisc.Controls.Add(this.cbGetMeasvalsIfPossible);
            this.gbMisc.Controls.Add(this.pgForMeasvals);
            this.gbMisc.Controls.Add(this.tbNewDeviceName);
            this.gbMisc.Controls.Add(this.btnReadModuleStatus);
            this.gbMisc.Controls.Add(this.btnAssignNewDeviceName);
            this.gbMisc.Controls.Add(this.btnSetZero);
            this.gbMisc.Controls.Add(this.btnSetHighSampleRate);
            this.gbMisc.Controls.Add(this.btnSetLowSampleRate);
            this.gbMisc.Controls.Add(this.btnFlashLedsOfDevice);
            this.gbMisc.Controls.Add(this.cbTEDSUsage);
            this.gbMisc.Controls.Add(this.btnAssignTEDSUsage);
            this.gbMisc.Controls.Add(this.btnResetToFactorySettings);
            this.gbMisc.Location = new System.Drawing.Point(985, 77);
            this.gbMisc.Name = "gbMisc";
            this.gbMisc.Size = new System.Drawing.Size(194, 603);
            this.gbMisc.TabIndex = 18;
            this.gbMisc.TabStop = false;
            this.gbMisc.Text = "Misc. (available after step 3)";
            // 
            // cbGetMeasvalsIfPossible
            // 
            this.cbGetMeasvalsIfPossible.AutoSize = true;
            this.cbGetMeasvalsIfPossible.Location = new System.Drawing.Point(6, 388);
            this.cbGetMeasvalsIfPossible.Name = "cbGetMeasvalsIfPossible";
            this.cbGetMeasvalsIfPossible.Size = new System.Drawing.Size(186, 17);
            this.cbGetMeasvalsIfPossible.TabIndex = 27;
            this.cbGetMeasvalsIfPossible.Text = "Show measvals of current device:";
            this.cbGetMeasvalsIfPossible.UseVisualStyleBackColor = true;
            this.cbGetMeasvalsIfPossible.CheckedChanged += new System.EventHandler(this.cbGetMeasvalsIfPossible_CheckedChanged);
            // 
            // pgForMeasvals
            // 
            this.pgForMeasvals.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgForMeasvals.Location = new System.Drawing.Point(6, 411);
            this.pgForMeasvals.Name = "pgForMeasvals";
            this.pgForMeasvals.Size = new System.Drawing.Size(181, 180);
            this.pgForMeasvals.TabIndex = 26;
            this.pgForMeasvals.UseCompatibleTextRendering = true;
            // 
            // tbNewDeviceName
            // 
            this.tbNewDeviceName.Location = new System.Drawing.Point(6, 284);
            this.tbNewDeviceName.Name = "tbNewDeviceName";
            this.tbNewDeviceName.Size = new System.Drawing.Size(181, 20);
            this.tbNewDeviceName.TabIndex = 25;
            this.tbNewDeviceName.Text = "Enter new device name";
            this.tbNewDeviceName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnReadModuleStatus
            // 
            this.btnReadModuleStatus.Location = new System.Drawing.Point(7, 343);
            this.btnReadModuleStatus.Name = "btnReadModuleStatus";
            this.btnReadModuleStatus.Size = new System.Drawing.Size(181, 27);
            this.btnReadModuleStatus.TabIndex = 24;
            this.btnReadModuleStatus.Text = "Show module status";
            this.btnReadModuleStatus.UseVisualStyleBackColor = true;
            this.btnReadModuleStatus.Click += new System.EventHandler(this.btnReadModuleStatus_Click);
            // 
            // btnAssignNewDeviceName
            // 
            this.btnAssignNewDeviceName.Location = new System.Drawing.Point(6, 304);
            this.btnAssignNewDeviceName.Name = "btnAssignNewDeviceName";
            this.btnAssignNewDeviceName.Size = new System.Drawing.Size(181, 27);
            this.btnAssignNewDeviceName.TabIndex = 24;
            this.btnAssignNewDeviceName.Text = "Rename current device";
            this.btnAssignNewDeviceName.UseVisualStyleBackColor = true;
            this.btnAssignNewDeviceName.Click += new System.EventHandler(this.btnAssignNewDeviceName_Click);
            // 
            // btnSetZero
            // 
            this.btnSetZero.Location = new System.Drawing.Point(6, 249);
            this.btnSetZero.Name = "btnSetZero";
            this.btnSetZero.Size = new System.Drawing.Size(181, 27);
            this.btnSetZero.TabIndex = 23;
            this.btnSetZero.Text = "Zero all analog input channels";
            this.btnSetZero.UseVisualStyleBackColor = true;
            this.btnSetZero.Click += new System.EventHandler(this.btnSetZero_Click);
            // 
            // btnSetHighSampleRate
            // 
            this.btnSetHighSampleRate.Location = new System.Drawing.Point(6, 206);
            this.btnSetHighSampleRate.Name = "btnSetHighSampleRate";
            this.btnSetHighSampleRate.Size = new System.Drawing.Size(181, 36);
            this.btnSetHighSampleRate.TabIndex = 22;
            this.btnSetHighSampleRate.Text = "Set high sample rate (9600Hz) for all signals of the device";
            this.btnSetHighSampleRate.UseVisualStyleBackColor = true;
            this.btnSetHighSampleRate.Click += new System.EventHandler(this.btnSetHighSampleRate_Click);
            // 
            // btnSetLowSampleRate
            // 
            this.btnSetLowSampleRate.Location = new System.Drawing.Point(6, 167);
            this.btnSetLowSampleRate.Name = "btnSetLowSampleRate";
            this.btnSetLowSampleRate.Size = new System.Drawing.Size(181, 36);
            this.btnSetLowSampleRate.TabIndex = 21;
            this.btnSetLowSampleRate.Text = "Set low sample rate (10Hz) for all signals of the device";
            this.btnSetLowSampleRate.UseVisualStyleBackColor = true;
            this.btnSetLowSampleRate.Click += new System.EventHandler(this.btnSetLowSampleRate_Click);
            // 
            // btnFlashLedsOfDevice
            // 
            this.btnFlashLedsOfDevice.Location = new System.Drawing.Point(6, 57);
            this.btnFlashLedsOfDevice.Name = "btnFlashLedsOfDevice";
            this.btnFlashLedsOfDevice.Size = new System.Drawing.Size(181, 27);
            this.btnFlashLedsOfDevice.TabIndex = 20;
            this.btnFlashLedsOfDevice.Text = "Flash LEDs of connected device";
            this.btnFlashLedsOfDevice.UseVisualStyleBackColor = true;
            this.btnFlashLedsOfDevice.Click += new System.EventHandler(this.btnFlashLedsOfDevice_Click);
            // 
            // cbTEDSUsage
            // 
            this.cbTEDSUsage.FormattingEnabled = true;
            this.cbTEDSUsage.Items.AddRange(new object[] {
            "Do not use TEDS",
            "Use TEDS if available",
            "Always use TEDS"});
            this.cbTEDSUsage.Location = new System.Drawing.Point(6, 97);
            this.cbTEDSUsage.Name = "cbTEDSUsage";
            this.cbTEDSUsage.Size = new System.Drawing.Size(181, 21);
            this.cbTEDSUsage.TabIndex = 19;
            // 
            // btnAssignTEDSUsage
            // 
            this.btnAssignTEDSUsage.Location = new System.Drawing.Point(6, 118);
            this.btnAssignTEDSUsage.Name = "btnAssignTEDSUsage";
            this.btnAssignTEDSUsage.Size = new System.Drawing.Size(181, 38);
            this.btnAssignTEDSUsage.TabIndex = 18;
            this.btnAssignTEDSUsage.Text = "Set TEDS usage for connected device";
            this.toolTip1.SetToolTip(this.btnAssignTEDSUsage, "Be sure to press button \"3. Get Device\" and button \"4. View device..\" to see the " +
                    "changes!");
            this.btnAssignTEDSUsage.UseVisualStyleBackColor = true;
            this.btnAssignTEDSUsage.Click += new System.EventHandler(this.btnAssignTEDSUsage_Click);
            // 
            // tmGetMeasvalsIfPossible
            // 
            this.tmGetMeasvalsIfPossible.Tick += new System.EventHandler(this.tmGetMeasvalsIfPossible_Tick);
            // 
            // frmQXDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1184, 711);
            this.Controls.Add(this.gbMisc);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.richTextBox2);
            this.Controls.Add(this.btnToggleView);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rtbProtocol);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 750);
            this.Name = "frmQXDemo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QuantumX API Demo";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmQXDemo_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbMisc.ResumeLayout(false);
            this.gbMisc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
