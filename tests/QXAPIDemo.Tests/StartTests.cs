/*
 * Checks that a newly opened demo window writes the runtime bitness and the versions of its
 * referenced assemblies to its protocol, and that QXAPIDemo.log contains a log start line.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace QXAPIDemo.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsBitnessAndReferencesAndStartsLog()
        {
            Trace.Close(); // an earlier window's log file is reopened at the next write, as at a program start
            using (DemoWindow window = new DemoWindow())
            {
                Assert.Contains("Bitness: 64 bit runtime", window.Protocol);
                Assert.Contains("Using references:", window.Protocol);
                Assert.Contains("HBM_QX_Framework.dll, Version=1.0.0.0", window.Protocol);
                Assert.Contains("HBM.QuantumX, Version=1.0.0.0 (1.0.0.0)", window.Protocol);
                Assert.Contains("HBM.DeviceComponents, Version=1.0.0.0 (1.0.0.0)", window.Protocol);
                // These share flags let the file be read while the trace listener still holds it
                // open for writing.
                using (FileStream log = new FileStream("QXAPIDemo.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    Assert.Contains("---- Log start", new StreamReader(log).ReadToEnd());
            }
        }
    }
}
