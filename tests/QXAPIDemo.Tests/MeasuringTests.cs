/*
 * Drives the demo window through its measuring buttons against the in-memory modules of
 * DemoWindow.Devices, then checks the protocol text and the button states. Most tests connect and
 * read the first scan result, the MS105 named Analog, whose connectors 0 to 3 carry inputs 2.5,
 * 1.0, 2.0 and 3.0 and whose other four read zero. A measurement runs in the order setup, start,
 * get values, stop, and values are taken from the protocol text with a regular expression.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using HBM.DeviceComponents;
using Xunit;

namespace QXAPIDemo.Tests
{
    public class MeasuringTests
    {
        /// <summary>The value count and first value printed for each user signal ID by step 11.</summary>
        private static Match[] GetValues(DemoWindow window)
        {
            string added = window.Added(() => window.Click("btnGetMeasurementValues"));
            // Groups: 1 is the user signal ID, 2 the count of values returned, 3 the first value,
            // 4 a 26-character timestamp and 5 a one-word status such as Valid or Uninitialized.
            Match[] lines = Regex.Matches(added, @"UserSignalID +(\d): +(\d+) \(value\[0\] = (\S+) +@ (.{26}) (\w+) *\)").Cast<Match>().ToArray();
            Assert.Equal(3, lines.Length);
            return lines;
        }

        private static void StartMeasurement(DemoWindow window)
        {
            window.Click("btnSetupMeasurement");
            window.Click("btnStartMeasurement");
            // The pause lets values build up. At the default 100 Hz about 30 arrive, and the lower
            // count bound of 20 in the tests depends on this.
            Thread.Sleep(300);
        }

        [Fact]
        public void SinglePoint_ReadsInputOfConnectorZero()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.Click("btnScanNetwork");
                window.Click("btnConnectDevice");
                // Before Read device the form holds no settings, so the button adds nothing to the
                // protocol.
                Assert.Equal("", window.Added(() => window.Click("btnReadSingleMeasurementValue"))); // not read yet
                window.Click("btnReadDevice");
                string added = window.Added(() => window.Click("btnReadSingleMeasurementValue"));
                // 2.5 is the raw input of connector 0, because no sensor scaling is set and the
                // zero point is 0.
                Assert.Equal("\nRead single measurement: value= 2.5\n", added);
                // Index 2 of the sorted list is the CX27 master named Rack, which is declared with
                // 0 connectors, so reading connector 0 fails.
                window.ConnectAndRead(2); // a CX27 master has no connectors
                added = window.Added(() => window.Click("btnReadSingleMeasurementValue"));
                Assert.StartsWith("\nRead single measurement value: Exception occurred - ", added);
            }
        }

        [Fact]
        public void Ntp_IsEnabledOnceAndGivesTimeStamps()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                CheckBox ntp = window.Field<CheckBox>("cbUseNtpFormat");
                ntp.Checked = true;
                Application.DoEvents();
                Assert.Contains("\nNTP timestamp usage enabled\n", window.Protocol);
                // Once checked, the box is disabled, so NTP use cannot be switched off again in
                // this window.
                Assert.False(ntp.Enabled);
                StartMeasurement(window);
                Match[] lines = GetValues(window);
                Assert.All(lines, l => Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), l.Groups[4].Value));
                Assert.True(ntp.Checked);
            }
        }

        [Fact]
        public void Setup_BufferSizesFollowRates()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                window.Click("btnSetupMeasurement");
                // Each of the three signals gets a buffer of 400 values, which is four seconds at
                // the default rate of 100 Hz.
                Assert.Contains("Setup measurement: 3 signals subscribed with buffer sizes [400] [400] [400]", window.Protocol);
                Assert.True(window.Field<Button>("btnStartMeasurement").Enabled);
                Assert.False(window.Field<Button>("btnSetupMeasurement").Enabled);
            }
        }

        [Fact]
        public void Start_StartsMeasurement()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                window.Click("btnSetupMeasurement");
                string added = window.Added(() => window.Click("btnStartMeasurement"));
                Assert.Equal("\nMeasurement started\n", added);
                Assert.True(window.Field<Button>("btnGetMeasurementValues").Enabled);
            }
        }

        [Fact]
        public void Get_GivesValuesOfConnectorsOneToThreeSinceStart()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                DateTime start = DateTime.Now;
                StartMeasurement(window);
                Match[] lines = GetValues(window);
                DateTime end = DateTime.Now;
                for (int id = 0; id < 3; id++)
                {
                    int count = int.Parse(lines[id].Groups[2].Value);
                    // The count must lie between 20, which leaves slack for the 300 ms pause, and
                    // 400, the buffer size from setup.
                    Assert.InRange(count, 20, 400);
                    // User signal IDs 0, 1 and 2 show the inputs of connectors 1, 2 and 3, so
                    // connector 0 and its 2.5 are not among them.
                    Assert.Equal((id + 1.0).ToString(), lines[id].Groups[3].Value);
                    DateTime stamp = DateTime.Parse(lines[id].Groups[4].Value);
                    Assert.InRange(stamp, start.AddSeconds(-1), end);
                    Assert.Equal("Valid", lines[id].Groups[5].Value);
                }
                Thread.Sleep(300);
                Match again = GetValues(window)[0];
                Assert.InRange(int.Parse(again.Groups[2].Value), 20, 400);
                // The first timestamp of the second call is later, so that call returns values
                // that arrived after the first call, not the same block again.
                Assert.True(DateTime.Parse(again.Groups[4].Value) > DateTime.Parse(lines[0].Groups[4].Value));
            }
        }

        [Fact]
        public void Get_WithNoNewValuesShowsNaN()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                // At 0.01 Hz one value comes every 100 seconds, so none arrives during the 300 ms
                // pause. bSetDevice then writes the edited settings to the module.
                foreach (Connector connector in window.Device.Connectors)
                    connector.AnalogInChannel.SyncSignals[0].OutputRate = 0.01;
                window.Click("bSetDevice");
                StartMeasurement(window);
                Match[] lines = GetValues(window);
                Assert.All(lines, l => Assert.Equal("0", l.Groups[2].Value));
                // With no values, the count is 0 and the first value prints as NaN in the current
                // culture.
                Assert.All(lines, l => Assert.Equal(double.NaN.ToString(), l.Groups[3].Value));
                Assert.All(lines, l => Assert.Equal("Uninitialized", l.Groups[5].Value));
            }
        }

        [Fact]
        public void Stop_StopsAndOffersSetupAgain()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                StartMeasurement(window);
                string added = window.Added(() => window.Click("btnStopMeasurement"));
                Assert.Equal("\nMeasurement stopped\n", added);
                Assert.True(window.Field<Button>("btnSetupMeasurement").Enabled);
                Assert.False(window.Field<Button>("btnGetMeasurementValues").Enabled);
            }
        }

        [Fact]
        public void Measvals_ShowPresentValuesWhileChecked()
        {
            using (DemoWindow window = new DemoWindow())
            {
                window.ConnectAndRead();
                PropertyGrid grid = window.Field<PropertyGrid>("pgForMeasvals");
                window.Field<CheckBox>("cbGetMeasvalsIfPossible").Checked = true;
                // Polls up to 50 times with 50 ms sleeps, about 2.5 seconds, and pumps messages so
                // the form can fill the grid.
                for (int i = 0; i < 50 && grid.SelectedObject == null; i++)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
                // The grid holds the present value of all eight connectors: the four inputs given
                // in the devices line, then zeros for connectors 4 to 7, which have no input
                // there.
                Assert.Equal(new[] { 2.5, 1.0, 2.0, 3.0, 0, 0, 0, 0 }, Assert.IsType<double[]>(grid.SelectedObject));
            }
        }
    }
}
