/*
 * Holds the relative route of the application health endpoint and, in a nested class, a set of
 * service name strings. All of these are compile-time constants inlined into callers.
 */
using System;

namespace Utility.Standard.Util
{
    public class HealthInfo
    {
        public const String ApplicationHealthInfoApi = "/api/HealthInfo/getApplicationHealthInfo";

        public class HealthInfoEndPoint
        {
            public const String EnterpriseService = "Enterprise Service";
            public const String IRPService = "IRP Service";
            public const String IftaService = "IFTA Service";
            public const String LicenseService = "License Service";
            public const String AuditTrackingService = "AuditTracking Service";
            public const String CMVSEntService = "CMVS Enterprise Service";
            public const String RedisService = "Redis Service";
        }
    }
}
