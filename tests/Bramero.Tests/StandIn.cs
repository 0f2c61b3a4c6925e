using System;
using Bramero.Base.Configuration;

namespace Bramero.Tests
{
    /// <summary>The VisionData stand-in service at VISIONDATA_URL, as the data classes reach it.</summary>
    public static class StandIn
    {
        public static void Use()
        {
            Configure.ConnectionType = eConnectionType.SOAP_VD;
            Configure.SOAPUrl = Environment.GetEnvironmentVariable("VISIONDATA_URL");
            Configure.SOAPUserName = "vision";
            Configure.SOAPPassword = "vision";
        }
    }
}
