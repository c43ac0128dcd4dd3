using System;
using System.Collections.Generic;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Read-side contract for business days per office location. It covers lookups of open,
    /// unexpired and ranged business days, the next possible business day, and the deposit of the
    /// previous day. Validation methods return AppErrors instead of throwing, and the
    /// setStartEndTime methods report failure through a ref Boolean. Callers must therefore check
    /// both the returned collection of errors and that flag before using a returned dto.
    /// </summary>
    public interface IBusinessDayQueryService
    {
        /// <summary>
        /// get the locations for the given inventory management indicator.
        /// </summary>
        /// <param name="invtMgtInd"></param>
        /// <returns>List of CdLocationDto</returns>
        List<CdLocationDto> getCdLocationDtosGivenInvtMgtInd(String invtMgtInd);

        /// <summary>
        /// validate the input values.
        /// </summary>
        /// <param name="mvBusinessDayDto"></param>
        /// <param name="irpFunction"></param>
        /// <param name="isError"></param>
        /// <param name="context"></param>
        AppErrors validateMvBusinessDayDto(MvBusinessDayDto mvBusinessDayDto, String irpFunction, Boolean isError, SessionContext context);

        /// <summary>
        /// returns the list of businessday given locid and businessdate
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="busDt"></param>
        List<MvBusinessDayDto> getBusinessDtoList(String locId, DateTime busDt);

        /// <summary>
        /// returns the deposit dto given the details.
        /// </summary>
        /// <param name="locId"></param>
        MvDepositDto getPreviousBusinessDayDeposit(String locId);

        /// <summary>
        /// check the locId
        /// </summary>
        /// <param name="locId"></param>
        AppErrors checkForOpenStatusForLocation(String locId);

        /// <summary>
        /// used to fetch business day details for the specified business day and location id
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="busDt"></param>
        /// <param name="status"></param>

        List<MvBusinessDayDto> fetchBusinessDay(String locId, DateTime busDt, string[] status);

        /// <summary>
        /// used to fetch location name for the specified  location id
        /// </summary>
        /// <param name="locId"></param>

        String getLocationName(string locId);

        /// <summary>
        /// used to fetch un expired business day details for the específic location id , who has current date before the expiration 
        /// date
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="status"></param>
        List<MvBusinessDayDto> fetchUnExpBusinessDay(String locId, String status);


        /// <summary>
        /// logic to fetch business day details from data-base as per location id and start date and end date
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="status"></param>
        List<MvBusinessDayDto> fetchBusinessDayforRange(String locId, DateTime fromDate, DateTime toDate, String status);


        /// <summary>
        /// validates the from date and to date to ensure that from date is always before to date
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        AppErrors valiidateSearch(DateTime fromDate, DateTime toDate);

        /// <summary>
        /// gets the next business day for the passes location.
        /// </summary>
        /// <param name="locId"></param>
        DateTime getNextBusinessDay(String locId);

        /// <summary>
        /// gets the last Business Day for a given location
        /// </summary>
        /// <param name="locId"></param>
        MvBusinessDayDto getLatestBusinessDayForLocId(String locId);

        /// <summary>
        /// to check if a next businessDayAlready exist or not.
        /// </summary>
        /// <param name="locId"></param>
        DateTime getnextPossibleBussinessDay(String locId);

        /// <summary>
        /// for handling the time minutes
        /// </summary>
        /// <param name="mvBusinessDayDto"></param>
        /// <param name="locId"></param>
        /// <param name="busDayF"></param>
        /// <param name="isError"></param>
        MvBusinessDayDto setStartEndTimeForBusinessDay(MvBusinessDayDto mvBusinessDayDto, String locId, String busDayF, ref Boolean isError);

        /// <summary>
        /// for handling friday to saturday time for office_id 12
        /// </summary>
        /// <param name="mvBusinessDayDto"></param>
        /// <param name="isError"></param>
        /// <param name="LOCdTO"></param>
        MvBusinessDayDto setStartEndTimeForFridayToSaturday(MvBusinessDayDto mvBusinessDayDto, ref Boolean isError, CdLocationDto LOCdTO);

        /// <summary>
        /// get mvBusinessDayDtos based on the locid or bussDt based on null condition
        /// </summary>
        /// <param name="busDt"></param>
        /// <param name="locId"></param>
        List<MvBusinessDayDto> getMvBusinessDayDtos(DateTime busDt, String locId);

        //added for suppresstaxdaysForCreditMultiTrip withHoliday 
        int getNoOfDaysToSkip(DateTime busDt, String locId, Boolean Holiday);
    }
}
