/*
 * Declares builders for CVIEW driver baseline records, one DTO type per record kind (19, 20, 21,
 * 22, 28, and a 28 carrier variant). It also declares mandatory-field checks that return a string,
 * a status-count updater and a fleet-expiry check. Every builder takes a StringBuilder log, so one
 * builder instance can gather log text across a sequence of calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface ICviewDriverBaseLineQueryService
    {
        string getSeatsWithTwoDigits(short seats);

        string validateMandatoryFields(McsCviewDriver22Dto cViewDriverT0022Dto);

        string validateMandatoryFields(McsCviewDriver28Dto cViewDriverT0028Dto);

        /// <summary>
        /// The baseline builders take a CViewXMLBaseLineDto. The overloads further down take either
        /// a daily DTO with a date range or the individual fleet, registrant, supplement and
        /// vehicle DTOs.
        /// </summary>
        McsCviewDriver19Dto getCViewDriverT0019Dto(CViewXMLBaseLineDto cViewXMLBaseLineDto, StringBuilder logString);

        McsCviewDriver20Dto getCViewDriverT0020Dto(CViewXMLBaseLineDto cViewXMLBaseLineDto, StringBuilder logString);

        McsCviewDriver21Dto getCViewDriverT0021Dto(CViewXMLBaseLineDto cViewXMLBaseLineDto, StringBuilder logString);

        McsCviewDriver22Dto getCViewDriverT0022Dto(CViewXMLBaseLineDto cViewXMLBaseLineDto, StringBuilder logString);

        McsCviewDriver28Dto getCViewDriverT0028Dto(CViewXMLBaseLineDto cViewXMLBaseLineDto, StringBuilder logString);

        McsCviewDriver28CarrierDto getCViewDriverT0028CarrierDto(CViewXMLBaseLineDto cViewXMLT0028Dto, StringBuilder logString);

        McsCviewDriver20Dto getCViewDriverT0020Dto(CViewXMLDailyDto cvViewXMLDto, DateTime fromDate
            , DateTime toDate, StringBuilder logString);

        McsCviewDriver21Dto getCViewDriverT0021Dto(CViewXMLDailyDto cViewXMLDto, DateTime fromDate
            , DateTime toDate, StringBuilder logString);

        McsCviewDriver22Dto getCViewDriverT0022Dto(FleetVehicleDto fleetVehDto, RegistrantDto regDto
            , VehicleSupplementDto vehSupDto, SupplementDto supDto, VehicleDto vehDto, StringBuilder logString);

        McsCviewDriver28Dto getCViewDriverT0028Dto(FleetVehicleDto fleetVehDto, RegistrantDto regDto
            , VehicleSupplementDto vehSupDto, SupplementDto supDto, VehicleDto vehDto, StringBuilder logString);

        /// <summary>
        /// statusCount is a reference type, so any counts the implementation writes are visible to
        /// the caller's dictionary.
        /// </summary>
        void updateStatusCodeCount(string status
            , Dictionary<int, int> statusCount);
        McsCviewDriver28CarrierDto getCViewDriverT0028CarrierDto(FleetVehicleDto fleetVehDto, RegistrantDto regDto
            , VehicleSupplementDto vehSupDto, SupplementDto supDto, VehicleDto vehDto, StringBuilder logString);

        string getRecordDetailForLog(object dto, StringBuilder logString);

        /// <summary>
        /// Both trailing parameters are optional (false and an empty string), so a call that passes
        /// only the expiration date is valid.
        /// </summary>
        bool checkExpiredFleet(DateTime expirationDate, bool isGracePeriod = false, string ApplicationType = "");
    }
}
