/*
 * Groups string code constants into nested static classes: fee type codes, permit codes,
 * transaction codes and fee category letters. Code that uses them compares them with codes held
 * elsewhere, so each value must match its stored code exactly, including case. Each member is
 * const, so its value is compiled into every assembly that references it, and changing one means
 * rebuilding those assemblies too.
 */
using System;

namespace OdFeeDllProject.constants
{
    public class FeeConstants
    {
        public static class FeeTypes
        {
            #region FeeTypes

            public const String SINGLE_TRIP = "STP";
            public const String SINGLE_TRIP_SUPERLOAD = "SSL";
            public const String ANNUAL_OVERDIMENTION = "AOD";
            public const String ANNUAL_OVERWIEGHT = "AOW";
            public const String MULTI_TRIP = "EMT";
            public const String ROUND_TRIP = "RTP";
            public const String ALL_SYSTEMS = "ALL";
            public const String IRP_TRIP_PERMIT = "ITP";
            public const String IFTA_TRIP_PERMIT = "FTP";
            public const String HUNTER_TRIP_PERMIT = "HIP";
            public const String PILOT_VEHICLE_PERMIT = "PVP";
            public const String REPLACE_PERMIT = "RPF";
            public const String HOLD_PERMIT = "HPT";
            public const String CANCEL_PERMIT = "CPT";
            public const String FAX = "FAX";
            #endregion

        }

        /// <summary>
        /// Four of these permit codes (ITP, FTP, HIP, PVP) hold the same strings as the matching
        /// FeeTypes members, while the rest are four-letter codes.
        /// </summary>
        public static class PermitCode
        {
            public const String MULTI_TRIP = "OAMT";
            public const String ANNUAL_OVERDIMENSION = "OAOD";
            public const String ANNUAL_OVERDIMENSION_AND_OVERWEIGHT = "OAOO";
            public const String ANNUAL_OVERWEIGHT = "OAOW";
            public const String BRIDGE_EXEMPT_PERMIT_FOR_SPECIAL_MOBILE_EQUIPMENT = "OSBE";
            public const String RAW_MILK_TRANSPORTERS_ANNUAL = "OSRM";
            public const String SINGLE_TRIP = "OSST";
            public const String SINGLE_TRIP_SUPERLOAD = "OSSL";
            public const String FUEL_TRIP = "FUEL";
            public const String REGISTRANT_TRIP = "REGT";
            public const String IRP_TRIP_PERMIT = "ITP";
            public const String IFTA_TRIP_PERMIT = "FTP";
            public const String HUNTER_TRIP_PERMIT = "HIP";
            public const String PILOT_VEHICLE_PERMIT = "PVP";
        }

        /// <summary>
        /// HOLD_PERMIT and CANCEL_PERMIT equal their FeeTypes counterparts, but REPLACE_PERMIT is
        /// RPT here and RPF in FeeTypes, so the two classes cannot be swapped for replacement
        /// codes.
        /// </summary>
        public static class Transactions
        {
            public const String REPLACE_PERMIT = "RPT";
            public const String HOLD_PERMIT = "HPT";
            public const String CANCEL_PERMIT = "CPT";
        }

        public static class FeeCategory
        {
            #region FeeCategory

            public const String Fixed = "F";
            public const String Dynamic = "D";

            #endregion
        }
    }
}
