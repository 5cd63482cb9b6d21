/*
 * Runs each device operation of the demo window against the in-memory modules of
 * DemoWindow.Devices: listing adapters, scanning, connecting, reading, editing and writing
 * settings, disconnecting and closing. Each test opens its own window and usually connects the
 * first scan result, the MS105 named Analog with UUID A1. It clicks one or more buttons, then
 * checks the protocol text, the control states or the settings read back. QXSystem keeps connected
 * devices in static state, which some tests inspect directly through QXSystem.SubDevicesLinear and
 * QXSystem.ReadModuleStatus.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using HBM.DeviceComponents;
using HBM.QuantumX;
using Xunit;

namespace QXAPIDemo.Tests
{
    public class SystemTests
    {
        [Fact]
        public void Adapters_AreListed()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.Click("btnGetAvailableNetworkAdapters");
                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                // The count shown must match the adapters .NET reports for this machine, and the
                // loopback adapter must appear with its name, address and type.
                Assert.Contains("Number of available network adapters= " + adapters.Length, window.Protocol);
                Assert.Contains("AdapterName\t : lo\n", window.Protocol);
                Assert.Contains("IPAddress\t : 127.0.0.1\n", window.Protocol);
                Assert.Contains("AdapterType\t : Loopback\n", window.Protocol);
            }
        }

        [Fact]
        public void Scan_ListsDevicesSortedAndFillsDropDown()
        {
            using (DemoWindow window = new DemoWindow())
            {
                string added = window.Added(() => window.Click("btnScanNetwork"));
                // Entries are sorted by name rather than by file order, in padded columns, with
                // each UUID printed as 12 hex digits.
                Assert.Contains("4 Device(s) found:\n" +
                    "'Analog'                      , 127.0.0.1      : 5001, 255.0.0.0      , 0000000000A1, MS105\n" +
                    "'CAN'                         , 127.0.0.2      : 5001, 255.0.0.0      , 0000000000B2, MS110\n" +
                    "'Rack'                        , 127.0.0.3      : 5001, 255.0.0.0      , 0000000000C3, CX27Master\n" +
                    "'Rack module'                 , 127.0.0.3      : 5001, 255.0.0.0      , 0000000000C4, MS105\n", added);
                // The comment line and the blank line of the devices file are skipped without a
                // warning.
                Assert.DoesNotContain("warning", added);
                ComboBox devices = window.Field<ComboBox>("cbbScanResults");
                Assert.Equal(4, devices.Items.Count);
                // The first entry is preselected, so a following Connect reaches Analog without a
                // choice being made.
                Assert.Equal("'Analog', 127.0.0.1, 0000000000A1", devices.SelectedItem);
            }
        }

        [Fact]
        public void Scan_SkipsLineThatDoesNotParseWithWarning()
        {
            // The appended line has "port" where a number is expected, so it fails to parse.
            using (DemoWindow window = new DemoWindow(DemoWindow.Devices + "Broken;127.0.0.9;port;255.0.0.0;D4;MS105;8;\n"))
            {
                window.Click("btnScanNetwork");
                // Line numbers count from 1 and include the comment and blank lines, which puts
                // the appended line at 7. The other four devices are still found.
                Assert.Contains("1 warning(s) occurred:\nWarning: Devices file line 7 skipped:", window.Protocol);
                Assert.Contains("- Broken;127.0.0.9;port;255.0.0.0;D4;MS105;8;\n", window.Protocol);
                Assert.Contains("4 Device(s) found:", window.Protocol);
            }
        }

        [Fact]
        public void Scan_WithoutDevicesFileShowsError()
        {
            // Passing null leaves QX_DEVICES unset, so the scan has no devices file to read.
            using (DemoWindow window = new DemoWindow(null))
            {
                window.Click("btnScanNetwork");
                Assert.Contains("Scan for QuantumX devices: Exception occurred", window.Protocol);
                Assert.Contains("1 error(s) occurred:\nError: Devices file (QX_DEVICES) cannot be read", window.Protocol);
                Assert.DoesNotContain("Device(s) found", window.Protocol);
                Assert.False(window.Field<Button>("btnConnectDevice").Enabled);
            }
        }

        [Fact]
        public void Scan_WhileConnectedDisconnectsFirst()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                window.Field<TextBox>("tbNewDeviceName").Text = "Zeta"; // sorts last in the next scan
                window.Click("btnAssignNewDeviceName");
                string added = window.Added(() => window.Click("btnScanNetwork"));
                // A scan while a device is connected first disconnects it, and no connected device
                // is left afterwards.
                Assert.StartsWith("\nDisconnect device: Analog, 127.0.0.1, 0000000000A1\n", added);
                Assert.Empty(QXSystem.SubDevicesLinear);
            }
        }

        [Fact]
        public void Connect_ListsDeviceWithUuidAndType()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.Click("btnScanNetwork");
                string added = window.Added(() => window.Click("btnConnectDevice"));
                // The UUID is printed as 12 hex digits, here A1 of the preselected Analog module.
                Assert.Equal("\nConnected with device: 0000000000A1 of type: MS105\n", added);
                Assert.True(window.Field<Button>("btnReadDevice").Enabled);
            }
        }

        [Fact]
        public void Connect_Cx27MasterListsItsModules()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.Click("btnScanNetwork");
                window.Field<ComboBox>("cbbScanResults").SelectedIndex = 2;
                string added = window.Added(() => window.Click("btnConnectDevice"));
                // The one sub device is the module whose devices line names C3 as its master: the
                // MS105 with UUID C4.
                Assert.Equal("\nConnected with device: 0000000000C3 of type: CX27Master (-> CX27)\n" +
                    "                   sub device: 0000000000C4 of type: MS105\n", added);
            }
        }

        [Fact]
        public void Read_PrintsDeviceAsXml()
        {
            using (DemoWindow window = new DemoWindow())
            {
                string added = window.Added(() => window.ConnectAndRead());
                Assert.Contains("Read device with UUID: 0000000000A1:\n", added);
                Assert.Contains("<Name>Analog</Name>", added);
                // The XML gives the UUID in decimal, and A1 in hex is 161.
                Assert.Contains("<UUID>161</UUID>", added);
                // Splitting on the tag and subtracting one counts its occurrences, one for each
                // connector of the eight-connector module.
                Assert.Equal(8, added.Split(new[] { "<Connector>" }, StringSplitOptions.None).Length - 1);
                Assert.Contains("<Sensor>", added);
                // A signal reference is the UUID in 12 hex digits, the connector, then S and the
                // signal index. Here it is signal 1 of connector 7.
                Assert.Contains("<SignalReference>0000000000A1/7/S1</SignalReference>", added);
                Assert.True(window.Field<Button>("bSetDevice").Enabled);
            }
        }

        [Fact]
        public void View_WithNoneReadShowsNewEightConnectorDeviceToEdit()
        {
            using (DemoWindow window = new DemoWindow())
            {
                // With no device read, the button shows a new device with eight connectors in the
                // grid.
                window.Click("bCreateDevice");
                Assert.True(window.Grid.Visible);
                Device device = Assert.IsType<Device>(window.Grid.SelectedObject);
                Assert.Equal(8, device.Connectors.Length);

                GridItem root = window.Grid.SelectedGridItem;
                while (root.Parent != null)
                    root = root.Parent;
                GridItem connectors = Find(root, "Connectors");
                Assert.True(connectors.Expandable);
                // The connectors, each connector and the sensor inside its analog input channel
                // must be expandable, not shown as flat text.
                GridItem sensor = Find(Find(Find(connectors, "[0]"), "AnalogInChannel"), "Sensor");
                Assert.True(sensor.Expandable);
                PropertyDescriptor usage = Find(Find(connectors, "[2]"), "TedsUsage").PropertyDescriptor;
                // Setting the value through the descriptor's converter from text checks that the
                // grid can turn the enum name it shows back into a setting of the device.
                usage.SetValue(device.Connectors[2], usage.Converter.ConvertFromString("UseAlways"));
                Assert.Equal(eTedsUsages.UseAlways, device.Connectors[2].TedsUsage);
            }
        }

        private static GridItem Find(GridItem parent, string label)
        {
            // Expanding the parent makes it build its child items. Category items are flattened
            // one level, so a property is found by its label whatever category holds it.
            parent.Expanded = true;
            return parent.GridItems.Cast<GridItem>().SelectMany(i => i.GridItemType == GridItemType.Category ? i.GridItems.Cast<GridItem>() : new[] { i })
                .First(i => i.Label == label);
        }

        [Fact]
        public void SetDevice_EditedSettingsReachDevice()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                window.Click("bCreateDevice");
                // The form's device object is edited directly, and bSetDevice writes it to the
                // module.
                window.Device.Name = "Edited";
                window.Device.Connectors[3].TedsUsage = eTedsUsages.UseOnDemand;
                window.Click("bSetDevice");
                Assert.Contains("Setting up device done.", window.Protocol);
                window.Click("btnReadDevice");
                Assert.Equal("Edited", window.Device.Name);
                Assert.Equal(eTedsUsages.UseOnDemand, window.Device.Connectors[3].TedsUsage);
                // The reread settings keep both edits, and connector 3 still has its reference in
                // the UUID/connector/S-index form.
                Assert.Equal("0000000000A1/3/S0", window.Device.Connectors[3].AnalogInChannel.SyncSignals[0].Output.SignalReference);
            }
        }

        [Fact]
        public void Sensor_IsShownAndScalesConnectorZero()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                string added = window.Added(() => window.Click("btnCreateAndAssignSensor"));
                Assert.Contains("ModifySettings:AssignSensor: Analog ,0000000000A1:\n", added);
                Assert.Contains("<ActiveType>ZeroSpan</ActiveType>", added);
                // The assigned sensor scales by zero and span with a physical span of 100.
                Assert.Contains("<PhysicalSpan>100</PhysicalSpan>", added);
                added = window.Added(() => window.Click("btnReadSingleMeasurementValue"));
                // Connector 0 reads 25 from its input 2.5. PresentValue computes (2.5 − electrical
                // zero) × 100 / (electrical span − electrical zero) and subtracts a zero point
                // still at 0.
                Assert.Equal("\nRead single measurement: value= 25\n", added);
            }
        }

        [Fact]
        public void Signal_GetsLowPassOnConnectorZero()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                window.Click("btnCreateAndAssignSignal");
                window.Click("btnReadDevice");
                SyncSignal signal = window.Device.Connectors[0].AnalogInChannel.SyncSignals[0];
                Assert.Equal(eFilterTypes.LowPassFilter, signal.FilterType.ActiveType);
                Assert.Equal(eFilterCharacteristics.ButterWorth, signal.FilterType.LowPass.FilterCharacteristic);
                Assert.Equal(100.0, signal.FilterType.LowPass.FilterFrequency);
                // Only signal 0 of connector 0 gets the 100 Hz Butterworth low-pass, and signal 1
                // keeps no filter.
                Assert.Equal(eFilterTypes.None, window.Device.Connectors[0].AnalogInChannel.SyncSignals[1].FilterType.ActiveType);
                Assert.Equal("0000000000A1/0/S0", signal.Output.SignalReference);
            }
        }

        [Fact]
        public void Disconnect_StopsRunningMeasurementFirst()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                window.Click("btnSetupMeasurement");
                window.Click("btnStartMeasurement");
                string added = window.Added(() => window.Click("btnDisconnectFirstDevice"));
                // The running measurement is stopped before the disconnect, and both messages
                // appear in that order.
                Assert.Equal("\nMeasurement stopped\n\nDisconnect device: Analog, 127.0.0.1, 0000000000A1\n", added);
                Assert.Empty(QXSystem.SubDevicesLinear);
                // Disconnecting also drops the form's device object.
                Assert.Null(window.Device);
            }
        }

        [Fact]
        public void ToggleView_SwapsProtocolAndGrid()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.Click("btnToggleView");
                Assert.True(window.Grid.Visible);
                Assert.False(window.Field<RichTextBox>("rtbProtocol").Visible);
                window.Click("btnToggleView");
                Assert.False(window.Grid.Visible);
                Assert.True(window.Field<RichTextBox>("rtbProtocol").Visible);
            }
        }

        [Fact]
        public void Reset_ReturnsToFactorySettingsKeepingName()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                // Sensor, filter, low rate and zero point are all changed first, so the reset has
                // something to undo in each.
                window.Click("btnCreateAndAssignSensor");
                window.Click("btnCreateAndAssignSignal");
                window.Click("btnSetLowSampleRate");
                window.Click("btnSetZero");
                window.Click("btnResetToFactorySettings");
                Assert.Contains("Setting device to factory default done.", window.Protocol);
                window.Click("btnReadDevice");
                Assert.Equal("Analog", window.Device.Name);
                AnalogInChannel channel = window.Device.Connectors[0].AnalogInChannel;
                Assert.Equal(eScalingTypes.None, channel.Sensor.ScalingType.ActiveType);
                Assert.Equal(eFilterTypes.None, channel.SyncSignals[0].FilterType.ActiveType);
                // Signal 1 goes back from the low 10 Hz to 100 Hz.
                Assert.Equal(100.0, channel.SyncSignals[1].OutputRate);
                window.Click("btnReadSingleMeasurementValue");
                // The single value is the raw 2.5 again, because the reset cleared both the
                // scaling and the zero points.
                Assert.EndsWith("value= 2.5\n", window.Protocol);
            }
        }

        [Fact]
        public void Teds_UsageReachesEveryConnector()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                // Index 2 of the drop-down is expected to select UseAlways, the value checked
                // afterwards on every connector.
                window.Field<ComboBox>("cbTEDSUsage").SelectedIndex = 2;
                window.Click("btnAssignTEDSUsage");
                Assert.Contains("TEDS settings assigned.", window.Protocol);
                window.Click("btnReadDevice");
                Assert.All(window.Device.Connectors, c => Assert.Equal(eTedsUsages.UseAlways, c.TedsUsage));
            }
        }

        [Fact]
        public void Leds_BlinkWhileMessageBoxIsOpen()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                ModuleStatus whileOpen = null;
                // The action runs while the message box opened by the button is still shown, so
                // the LED modes are read during the blink. 0xA1 is the UUID of Analog.
                window.ClickThroughMessageBox("btnFlashLedsOfDevice", () => whileOpen = QXSystem.ReadModuleStatus(0xA1)[0]);
                Assert.Equal(eLedMode.OrangeBlink, whileOpen.DeviceLed);
                Assert.All(whileOpen.ConnectorLeds, l => Assert.Equal(eLedMode.OrangeBlink, l));
                // Closing the box returns the LEDs to normal, as both the protocol and the second
                // status read show.
                Assert.Contains("LEDs of device are in normal state.", window.Protocol);
                ModuleStatus after = QXSystem.ReadModuleStatus(0xA1)[0];
                Assert.Equal(eLedMode.Normal, after.DeviceLed);
                Assert.All(after.ConnectorLeds, l => Assert.Equal(eLedMode.Normal, l));
            }
        }

        [Fact]
        public void SampleRate_LowAndHighReachAllSignals()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                window.Click("btnSetLowSampleRate");
                window.Click("btnReadDevice");
                // The low rate sets every sync signal of every connector to 10 Hz.
                Assert.All(window.Device.Connectors.SelectMany(c => c.AnalogInChannel.SyncSignals), s => Assert.Equal(10.0, s.OutputRate));
                window.Click("btnSetHighSampleRate");
                Assert.Contains("Sample rate of all signals set to 9600Hz!", window.Protocol);
                window.Click("btnReadDevice");
                // The high rate gives signal 0 9600 Hz and signal 1 2400 Hz on each connector.
                Assert.All(window.Device.Connectors, c => Assert.Equal(9600.0, c.AnalogInChannel.SyncSignals[0].OutputRate));
                Assert.All(window.Device.Connectors, c => Assert.Equal(2400.0, c.AnalogInChannel.SyncSignals[1].OutputRate));
            }
        }

        [Fact]
        public void Zero_MakesAnalogConnectorsReadZero()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                window.Click("btnCreateAndAssignSensor");
                window.Click("btnSetZero");
                Assert.DoesNotContain("Problem while zeroing", window.Protocol);
                string added = window.Added(() => window.Click("btnReadSingleMeasurementValue"));
                // After scaling, connector 0 reads 25, and zeroing makes it read 0: PresentValue
                // subtracts the zero point from the scaled value.
                Assert.Equal("\nRead single measurement: value= 0\n", added);
            }
        }

        [Fact]
        public void Zero_OfCanConnectorShowsProblem()
        {
            using (DemoWindow window = new DemoWindow())
            {
                // Index 1 is the MS110 named CAN. Factory defaults make its four connectors CAN
                // connectors rather than analog inputs.
                window.ConnectAndRead(1);
                window.Click("btnSetZero");
                // The problem is reported for connector number 3 and repeated in the error
                // summary, and the line saying zeroing is done is left out.
                Assert.Contains("Problem while zeroing connector number 3 - Connector is not an analog input\n\n1 error(s) occurred:\n" +
                    "Error: Connector is not an analog input - 3\n", window.Protocol);
                Assert.DoesNotContain("Zeroing for all channels done.", window.Protocol);
            }
        }

        [Fact]
        public void Rename_NewNameIsReadAndScanned()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                window.Field<TextBox>("tbNewDeviceName").Text = "Zeta";
                window.Click("btnAssignNewDeviceName");
                Assert.Contains("Module renamed to Zeta", window.Protocol);
                Assert.Equal("Zeta", window.Device.Name);
                window.Click("btnDisconnectFirstDevice");
                window.Click("btnScanNetwork");
                // After disconnecting and scanning again, the module is listed under its new name.
                Assert.Contains("'Zeta'                        , 127.0.0.1", window.Protocol);
            }
        }

        [Fact]
        public void Rename_EmptyNameIsRefused()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                window.Field<TextBox>("tbNewDeviceName").Text = "";
                window.Click("btnAssignNewDeviceName");
                Assert.Contains("AssignModuleName: Exception occurred - An empty module name is not allowed", window.Protocol);
                // The error value is the module UUID in hex, and the name read before stays
                // unchanged.
                Assert.Contains("Error: An empty module name is not allowed - 0000000000A1", window.Protocol);
                Assert.Equal("Analog", window.Device.Name);
            }
        }

        [Fact]
        public void ModuleStatus_IsShownInGrid()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                window.Click("btnReadModuleStatus");
                Assert.True(window.Grid.Visible);
                // The grid shows an array with one status, that of the connected Analog module
                // with its eight connector LEDs. No measurement runs, so IsMeasuring is false.
                ModuleStatus status = Assert.Single(Assert.IsType<ModuleStatus[]>(window.Grid.SelectedObject));
                Assert.Equal(0xA1UL, status.UUID);
                Assert.Equal("Analog", status.Name);
                Assert.Equal(8, status.ConnectorLeds.Length);
                Assert.False(status.IsMeasuring);
            }
        }

        [Fact]
        public void Close_DisconnectsAndEndsMeasurement()
        {
            // No using block here, so the checks below run after Dispose has closed the form.
            DemoWindow window = new DemoWindow();
            window.ConnectAndRead();
            window.Click("btnSetupMeasurement");
            window.Click("btnStartMeasurement");
            window.Dispose();
            Assert.Empty(QXSystem.SubDevicesLinear);
            // After the window closes, no measurement is left to deliver data blocks and no device
            // stays connected.
            Assert.Throws<GetDataBlockFailedException>(() => QXSimpleDAQ.GetDataBlock());
            Assert.Throws<InvalidOperationException>(() => QXSystem.Connect("127.0.0.1", 5001)); // device states unloaded
        }
    }
}
