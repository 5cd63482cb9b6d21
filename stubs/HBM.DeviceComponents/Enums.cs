// Stand-in for the vendor device API (device object model): the setting enumerations.
namespace HBM.DeviceComponents
{
    /// <summary>Operating mode of a connector.</summary>
    public enum eConnectorTypes { AnalogIn20_60V, CAN }

    /// <summary>TEDS usage of a connector.</summary>
    public enum eTedsUsages { NoUse, UseOnDemand, UseAlways }

    /// <summary>Kind of sensor at a connector.</summary>
    public enum eSensorTypes { None, Bridge }

    /// <summary>Kind of bridge sensor.</summary>
    public enum eBridgeTypes { Strain }

    /// <summary>Wiring of a bridge sensor.</summary>
    public enum eWirings { _4_Wire_Cable }

    /// <summary>Scaling of a sensor's electrical signal.</summary>
    public enum eScalingTypes { None, ZeroSpan }

    /// <summary>Filter of a signal.</summary>
    public enum eFilterTypes { None, LowPassFilter }

    /// <summary>Characteristic of a filter.</summary>
    public enum eFilterCharacteristics { ButterWorth }
}
