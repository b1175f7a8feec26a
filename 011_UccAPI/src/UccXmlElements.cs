namespace UccAPI
{
    /// <summary>
    /// Cdr element of XmlCdrData.
    /// </summary>
    public class UccXmlCdr
    {
    }

    /// <summary>
    /// Contact element of XmlContactData.
    /// </summary>
    public class UccXmlContact
    {
    }

    /// <summary>
    /// Contact node type that XmlContactData names.
    /// </summary>
    public class UccXmlContactNode
    {
    }

    /// <summary>
    /// Device element of XmlDeviceData.
    /// </summary>
    public class UccXmlDevice
    {
    }

    /// <summary>
    /// FaxBox element of XmlFaxBoxData.
    /// </summary>
    public class UccFaxBox
    {
    }

    /// <summary>
    /// Monitor element of XmlMonitorData.
    /// </summary>
    public class UccXmlMonitor
    {
    }

    /// <summary>
    /// Caller element of XmlRedialData.
    /// </summary>
    public class UccXmlCaller
    {
    }

    /// <summary>
    /// VoiceBox element of XmlVoiceBoxData.
    /// </summary>
    public class UccVoiceBox
    {
    }
}
