namespace SyteVia.API.Types {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Describes the state of a device and it's driver.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.sytevia.types/2010/9")]
    [System.FlagsAttribute()]
    public enum DeviceStates {
        
        /// <summary>
        /// An update is available for the driver on this device. This may also indicate an update
        /// for the device itself such as a firmware update.
        /// </summary>
        OutOfDate = 1,
        
        /// <summary>
        /// The driver for this device is up to date according to the system configured to create
        /// this report.
        /// </summary>
        UpToDate = 2,
        
        /// <summary>
        /// The device does not have a driver registered according to the system configured to create
        /// this report.
        /// </summary>
        NoDriver = 4,
        
        /// <summary>
        /// The device is internal to the motherboard or is a physical base device such as the processor
        /// or chipset (vs an add in device).
        /// </summary>
        System = 8,
    }
}
