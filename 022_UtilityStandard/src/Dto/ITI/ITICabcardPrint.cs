/*
 * Describes a print request and its reply with no logic. A request identifies a fleet by
 * AccountNbr, FltNbr, FltExpCcYy, FltExpMm and SuppNbr, adds batch, branch, office, operator and
 * submittal details, and carries a list of vehicles. Each vehicle carries its own list of Jur and
 * Weight pairs. The reply is one result string plus an array of code and description pairs. Lists
 * and arrays stay null until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.ITI
{
    public class ITICabcardPrintRequest
    {
        public int AccountNbr { get; set; }

        /// <summary>
        /// FltNbr is Int16, so it holds at most 32,767, while the other identifiers here are int.
        /// </summary>
        public Int16 FltNbr { get; set; }

        public int FltExpCcYy { get; set; }

        public int FltExpMm { get; set; }

        public int SuppNbr { get; set; }

        public string Batch { get; set; }

        public string BranchID { get; set; }

        public string OfficeID { get; set; }

        public string OperatorID { get; set; }

        public string SubmittalMethod { get; set; }

        /// <summary>
        /// This list is null by default, so code that walks the vehicles must check for null or
        /// assign a list first.
        /// </summary>
        public List<ITICabcardPrintFleetVehicle> FleetVehicles { get; set; }


        /// <summary>
        /// Because this type is nested, outside code refers to it as
        /// ITICabcardPrintRequest.ITICabcardPrintFleetVehicle.
        /// </summary>
        public class ITICabcardPrintFleetVehicle
        {
            public int VehID { get; set; }

            /// <summary>
            /// A DateTime that is never set holds DateTime.MinValue, so an unset date travels as
            /// that value rather than as an absent one.
            /// </summary>
            public DateTime CabcardIssueDate { get; set; }

            public DateTime ExpirationDate { get; set; }

            public DateTime RegistrationDate { get; set; }

            public int AccountNo { get; set; }

            public string VIN { get; set; }

            /// <summary>
            /// ModelCCYY and StickerCcYy are strings, although the request's FltExpCcYy is int, so
            /// moving values between them needs a conversion.
            /// </summary>
            public string ModelCCYY { get; set; }

            public string ModelMakeInd { get; set; }

            public Int16 Seats { get; set; }

            public string BodyStyleInd { get; set; }

            public string PlateNbr { get; set; }

            public string UnitNo { get; set; }

            public string StickerCcYy { get; set; }

            public string StkrAssignF { get; set; }

            public int Axles { get; set; }

            public int UnladenWeight { get; set; }

            public int CombinedGVW { get; set; }

            public string FuelTypeInd { get; set; }

            public string SafetyF { get; set; }

            public string SafetyCarrierName { get; set; }

            public string SafetyCarrierAddress { get; set; }

            public string SafetyCarrierCity { get; set; }

            public string SafetyCarrierJur { get; set; }

            public string SafetyCarrierZipCode { get; set; }

            public string MailingAddress { get; set; }

            public string MailingCity { get; set; }

            public string MailingJur { get; set; }

            public string MailingZipCode { get; set; }

            public int UsdotNo { get; set; }

            public string Registrant { get; set; }

            public string RestrictedPlateType { get; set; }

            public string DBAName { get; set; }

            public string OwnerName { get; set; }

            public string PhysicalAddress { get; set; }

            public string PhysicalCity { get; set; }

            public string PhysicalJur { get; set; }

            public string PhysicalZipCode { get; set; }

            public string InvAssignF { get; set; }

            /// <summary>
            /// This list is null until assigned, just like FleetVehicles on the request.
            /// </summary>
            public List<ITICabcardPrintRegisteredWeight> RegisteredWeights { get; set; }
        }

        public class ITICabcardPrintRegisteredWeight
        {
            public string Jur { get; set; }

            /// <summary>
            /// Weight is text, so any arithmetic on it needs parsing first.
            /// </summary>
            public string Weight { get; set; }
        }
    }

    public class ITICabcardPrintResponse
    {
        public string PrintCabcardRegistrationResult { get; set; }

        /// <summary>
        /// Errors is null until assigned, so an absent error list and an empty one are different
        /// states for callers to handle.
        /// </summary>
        public Error[] Errors { get; set; }

        public class Error
        {
            public string ErrorCode { get; set; }

            public string ErrorDesc { get; set; }
        }
    }
}
