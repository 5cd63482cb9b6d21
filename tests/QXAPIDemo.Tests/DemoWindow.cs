using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HBM.DeviceComponents;
using QXAPIDemo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QXAPIDemo.Tests
{
    /// <summary>
    /// The demo window shown as for a user, on a devices file of its own.
    /// </summary>
    internal sealed class DemoWindow : IDisposable
    {
        /// <summary>Sorted by name: Analog, CAN, Rack, Rack module.</summary>
        public const string Devices =
            "# test devices\n" +
            "Rack;127.0.0.3;5001;255.0.0.0;C3;CX27Master;0;\n" +
            "Analog;127.0.0.1;5001;255.0.0.0;A1;MS105;8;2.5,1.0,2.0,3.0\n" +
            "\n" +
            "Rack module;127.0.0.3;5001;255.0.0.0;C4;MS105;8;;C3\n" +
            "CAN;127.0.0.2;5001;255.0.0.0;B2;MS110;4;0.5\n";

        public readonly frmQXDemo Form;

        public DemoWindow(string devices = Devices)
        {
            string path = Path.Combine(Path.GetTempPath(), "qx-devices-" + Guid.NewGuid() + ".txt");
            File.WriteAllText(path, devices);
            Environment.SetEnvironmentVariable("QX_DEVICES", devices == null ? null : path);
            Form = new frmQXDemo();
            Form.Show();
            Application.DoEvents();
        }

        public T Field<T>(string name)
        {
            return (T)typeof(frmQXDemo).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public string Protocol
        {
            get { return Field<RichTextBox>("rtbProtocol").Text; }
        }

        public Device Device
        {
            get { return Field<Device>("m_MyDevice"); }
        }

        public PropertyGrid Grid
        {
            get { return Field<PropertyGrid>("propertyGrid1"); }
        }

        public void Click(string button)
        {
            Field<Button>(button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Scans, connects the device at that place of the drop-down and reads it.</summary>
        public void ConnectAndRead(int index = 0)
        {
            Click("btnScanNetwork");
            Field<ComboBox>("cbbScanResults").SelectedIndex = index;
            Click("btnConnectDevice");
            Click("btnReadDevice");
        }

        /// <summary>Clicks the button; while the message box it opens is shown, runs the action, then closes the box.</summary>
        public void ClickThroughMessageBox(string button, Action whileOpen)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form);
                if (box == null)
                    return;
                timer.Stop();
                whileOpen();
                box.Close();
            };
            timer.Start();
            Click(button);
            timer.Dispose();
        }

        /// <summary>The text added to the protocol by the action.</summary>
        public string Added(Action action)
        {
            int start = Protocol.Length;
            action();
            return Protocol.Substring(start);
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
