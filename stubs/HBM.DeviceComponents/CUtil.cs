// Stand-in for the vendor device API (device object model): trace source and XML helper.
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace HBM.DeviceComponents
{
    /// <summary>
    /// Utilities of the device object model.
    /// </summary>
    public static class CUtil
    {
        /// <summary>
        /// The trace source of the device API; its listeners come from the application's config file.
        /// </summary>
        public static TraceSource TraceSource { get; } = new TraceSource("DeviceComponents");

        /// <summary>
        /// Serializes a settings object to XML text (also the first half of the stand-in's copies).
        /// </summary>
        internal static string ToXml(object settings)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(settings.GetType()).Serialize(writer, settings);
            return writer.ToString();
        }
    }
}
