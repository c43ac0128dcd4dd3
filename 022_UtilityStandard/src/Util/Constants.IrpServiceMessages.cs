/*
 * Holds shared static state and string codes: two static boolean settings that stay false until
 * set, an error-text dictionary that starts empty, and nested groups for trans log indicators,
 * transaction types, address and plate codes, error codes, batch processes and reports. Nothing
 * here computes values; the only initialisation is the empty dictionary and
 * MileageTypesForTransmittal.FullName, which takes the same dictionary reference as
 * MileageTypes.FullName. These static members can be changed and are shared by every caller, so a
 * change made anywhere is seen by all readers.
 */
using System.Collections.Generic;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Code groups and codes that 016 (IRP service layer) reads and 022 lacked (second session).
    /// Values of unknown meaning equal their own name.
    /// </summary>
    public partial class Constants
    {
        /// <summary>Setting: print the shipping document when credentials are assigned.</summary>
        public static bool IsgenerateShippingDoc { get; set; }

        /// <summary>Setting: list the base jurisdiction among the cab card's jurisdictions.</summary>
        public static bool IsBaseJurDisplayInCabCardJurInfo { get; set; }

        /// <summary>Error text by error code, as the batch exception reports print it (filled by the host).</summary>
        public static readonly Dictionary<string, string> ErrorMessageFromCode = new Dictionary<string, string>();

        /// <summary>Trans log row codes: operation I insert, U update, D delete; image A after, B before.</summary>
        public static class TableNamesPkValues
        {
            public const string TABLE_OPERATION_IND_I = "I";
            public const string TABLE_OPERATION_IND_U = "U";
            public const string TABLE_OPERATION_IND_D = "D";
            public const string TABLE_AFTER_BEFORE_IND_A = "A";
            public const string TABLE_AFTER_BEFORE_IND_B = "B";
        }

        /// <summary>
        /// C# treats this IRPConstants and the IrpConstants group elsewhere in Constants as
        /// distinct classes, although their names differ only by case.
        /// </summary>
        public static class IRPConstants
        {
            /// <summary>IRP function codes (as IrpFunction holds them).</summary>
            public static class IRPTransactionType
            {
                /// <summary>
                /// These are the same strings GiveIrpFunctionSeq switches on for CMB, DEV and RWC;
                /// EOD and EOU have no case there and would get only the billing tail.
                /// </summary>
                public const string COMBINED = "CMB";
                public const string DELETE = "DEV";
                public const string EOD = "EOD";
                public const string EOU = "EOU";
                public const string RENEWAL_W_CHANGES = "RWC";
            }

            public static class AddressOwner
            {
                /// <summary>
                /// Equals its own name, unlike the one-letter address type codes beside it.
                /// </summary>
                public const string OWNER_INTERNAL = "OWNER_INTERNAL";
            }

            public static class AddressType
            {
                /// <summary>
                /// Same "P" as AddressTypeDbValues.PhysicalAdd, StringRes.Ind_P and
                /// ClientAdreSSType.PHYSICAL, so any of them matches a physical address type.
                /// </summary>
                public const string PHYSICAL = "P";
            }

            public static class DeleteVehiclePopup
            {
                /// <summary>
                /// Popup keys equal to their own names; PlateStatus.OTH below is a three-letter
                /// code instead.
                /// </summary>
                public const string Plate_Status_LEASE = "Plate_Status_LEASE";
                public const string Plate_Status_SLD = "Plate_Status_SLD";
                public const string Plate_Status_TOTAL = "Plate_Status_TOTAL";
            }

            public static class PlateStatus
            {
                public const string OTH = "OTH";
            }
        }

        /// <summary>Mileage type code to the name the transmittal recap prints.</summary>
        public static class MileageTypesForTransmittal
        {
            /// <summary>
            /// Assigned once, when the type initialises, to the very Dictionary that
            /// MileageTypes.FullName holds, so an entry added or changed through either name shows
            /// in both; readonly fixes only the reference.
            /// </summary>
            public static readonly Dictionary<string, string> FullName = MileageTypes.FullName;
        }

        public static partial class ErrorMessages
        {
            /// <summary>
            /// Error codes, each equal to its name; reading one from ErrorMessageFromCode with the
            /// indexer throws KeyNotFoundException until an entry for it exists, while TryGetValue
            /// returns false.
            /// </summary>
            public const string ENTCLT73 = "ENTCLT73";
            public const string GEN1121 = "GEN1121";
            public const string GEN1122 = "GEN1122";
            public const string GEN1123 = "GEN1123";
            public const string GEN1353 = "GEN1353";
            public const string GEN5011 = "GEN5011";
            public const string IRPBILL06 = "IRPBILL06";
            public const string IRPCRED8 = "IRPCRED8";
            public const string IRPFLT42 = "IRPFLT42";
            public const string IRPFLT74 = "IRPFLT74";
            public const string IRPFLT92 = "IRPFLT92";
            public const string IRPFLT95 = "IRPFLT95";
            public const string IRPFLT120 = "IRPFLT120";
            public const string IRPFLT123 = "IRPFLT123";
            public const string IRPFLT127 = "IRPFLT127";
            public const string IRPFLT128 = "IRPFLT128";
            public const string IRPFLT130 = "IRPFLT130";
            public const string IRPFLT149 = "IRPFLT149";
            public const string IRPFLT151 = "IRPFLT151";
            public const string IRPFLT152 = "IRPFLT152";
            public const string IRPFLT153 = "IRPFLT153";
            public const string IRPFLT154 = "IRPFLT154";
            public const string IRPFLT155 = "IRPFLT155";
            public const string IRPSUPP41 = "IRPSUPP41";
            public const string IRPSUPP42 = "IRPSUPP42";
            public const string IRPSUPP80 = "IRPSUPP80";
            public const string IRPVEH296 = "IRPVEH296";
            public const string IRPVEH477 = "IRPVEH477";
            public const string IRPVEH478 = "IRPVEH478";
            public const string IRPVEH119 = "IRPVEH119";
            public const string IRPVEH120 = "IRPVEH120";
            public const string IRPVEH209 = "IRPVEH209";
            public const string IRPVEH210 = "IRPVEH210";
            public const string IRPVEH211 = "IRPVEH211";
            public const string IRPVEH317 = "IRPVEH317";
            public const string IRPVEH325 = "IRPVEH325";
            public const string IRPVEH326 = "IRPVEH326";
            public const string IRPVEH484 = "IRPVEH484";
        }

        public static partial class IRPBatchProcessCode
        {
            /// <summary>
            /// Each value is its own upper-case name, so only that exact text compares equal under
            /// an ordinal comparison.
            /// </summary>
            public const string CENSUS_FILE_UPLOAD = "CENSUS_FILE_UPLOAD";
            public const string FTP_UPLOAD = "FTP_UPLOAD";
            public const string UPLOAD_CARRIER_AND_VEHICLE_FILE = "UPLOAD_CARRIER_AND_VEHICLE_FILE";
        }

        public static partial class VehicleSafetyOperationCode
        {
            /// <summary>
            /// Mixed case "All", not the "ALL" of PermanentVehicleNotificationOperations, so an
            /// ordinal comparison between the two fails.
            /// </summary>
            public const string All = "All";
        }

        public static partial class Entity
        {
            public const string CABCARD = "CABCARD";
        }

        public static partial class CodeTables
        {
            public static class RegistrationTypes
            {
                /// <summary>
                /// Same "EOD" string as GeneralFunctions.EOD and IRPTransactionType.EOD.
                /// </summary>
                public const string EOD = "EOD";
            }
        }

        public static class WorkingMode
        {
            /// <summary>
            /// Working mode name equal to itself.
            /// </summary>
            public const string EDIT_RWC = "EDIT_RWC";
        }

        /// <summary>Row status passed where Constants.Status (a dictionary) cannot hold it.</summary>
        public static class StatusInd
        {
            public const string UNPROCESSED = "UNPROCESSED";
        }

        public static partial class Urls
        {
            public static partial class CrystalRepots
            {
                /// <summary>
                /// Report name equal to its own identifier.
                /// </summary>
                public const string CHDataUploadVerifyExceptionReport = "CHDataUploadVerifyExceptionReport";
            }
        }
    }
}
