using System;
using Bramero.Base.Configuration;

namespace Bramero.Tests
{
    /// <summary>The VisionData stand-in that .ci/run starts, at the address in VISIONDATA_URL.</summary>
    public static class StandIn
    {
        public static void Use()
        {
            Configure.ConnectionType = eConnectionType.SOAP_VD;
            Configure.SOAPUrl = Environment.GetEnvironmentVariable("VISIONDATA_URL") ?? "http://127.0.0.1:8085/VisionData.asmx";
            Configure.SOAPUserName = "vision";
            Configure.SOAPPassword = "vision";
        }
    }
}
