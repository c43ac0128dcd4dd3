/*
 * Shapes the OTCRegistration print request and its one-string reply as public fields rather than
 * properties. The request values live in a nested body object that starts out null. Three fields
 * in the body are DateTime; every other value is text, including counts and weights such as Axles
 * and UnladenWeight.
 */
using System;

namespace Utility.Standard.Dto.ITI
{
    public class OTCRegistrationReq
    {
        /// <summary>
        /// This body is a public field that stays null until assigned, so a caller must create it
        /// before setting any of its members.
        /// </summary>
        public PrintOTCRegistrationRequestBody OTCRegistrationRequestBody;

        public class PrintOTCRegistrationRequestBody
        {
            /// <summary>
            /// A DateTime field that is never set holds DateTime.MinValue, which is carried as a
            /// real date.
            /// </summary>
            public DateTime ExpirationDate;

            public string ExpirationYear;

            public string CarrierNumber;

            public string VehicleYear;

            public string VehicleMake;

            public string VehicleType;

            public string PlateNumber;

            public string UnitNumber;

            /// <summary>
            /// Axles, UnladenWeight and CombinedGVW are strings, so any numeric check or sum needs
            /// parsing first.
            /// </summary>
            public string Axles;

            public string UnladenWeight;

            public string CombinedGVW;

            public string FleetNumber;

            public string SerialNumber;

            public string BaseState;

            public string Fuel;

            public string Month;

            public DateTime EffectiveDate;

            public DateTime EnforcementDate;

            public string VehicleOwner;

            public string VehicleLessor;

            public string Address;

            public string City;

            public string State;

            public string PostalCode;

            public string Batch;

            public string BranchID;

            public string WorkstationID;

            public string OperatorID;

            public string USDOTNumber;

            public string DoingBusinessAs;

            public string FarmerRancher;

            public string Jurisdiction;

            public string VehicleOwnerTitle;

            public string VehicleLessorTitle;

            public string DoingBusinessAsTitle;
        }
    }

    public class OTCRegistrationResp
    {
        public string PrintOTCRegistrationResult;
    }
}
