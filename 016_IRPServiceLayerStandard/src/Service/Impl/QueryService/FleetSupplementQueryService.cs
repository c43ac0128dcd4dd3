/*
 * Decides whether a fleet falls under the FRP rule and computes a new fleet's expiry date from its
 * effective date, the configured base jurisdiction and the fleet type. The three isFRPFleet
 * overloads chain: the account/fleet overload loads a FleetDto through FleetDao, the DTO overload
 * checks CMV and fleet type, and the date overload compares against the configured FRP year and
 * month. getFleetExpiryDate parses the configured expiry-month table, picks one branch by
 * jurisdiction and fleet type, and may call getFleetExpiryFromExistingFleet to line the new fleet
 * up with the account's active fleets. Apart from getFleetExpiryFromExistingFleet, the public
 * methods log entry and exit and rethrow failures from their try blocks wrapped in a new
 * Exception.
 */
using System;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Holds no state beyond the logger and the two DAOs set in the constructor, so each result
    /// depends only on the arguments, the static Constants settings and the database.
    /// </summary>
    public class FleetSupplementQueryService : IFleetSupplementQueryService
    {
        private AppLogger Applogger = new AppLogger(typeof(FleetSupplementQueryService));

        private readonly FleetDao _fleetDao = null;
        private readonly SupplementDao _supplementDao;

        public FleetSupplementQueryService(FleetDao fleetDao, SupplementDao supplementDao)
        {
            this._fleetDao = fleetDao;
            this._supplementDao = supplementDao;
        }

        /// <summary>
        /// Returns true only when CMVFleetType equals the IRP code ignoring case and the effective
        /// date reaches the FRP start; a Trailer fleet type then forces false. A null fleetDto
        /// throws on the first property read and comes out logged and wrapped.
        /// </summary>
        public bool isFRPFleet(FleetDto fleetDto)
        {
            Applogger.debug("Entering FleetSupplementQueryService.isFRPFleet()");

            bool frpFleet = false;

            try
            {
                if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.IRP))
                {
                    frpFleet = isFRPFleet(fleetDto.FltEffDate);

                    // Trailer fleets are never FRP fleets.
                    if (StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.FleetTypes.Trailer))
                    {
                        frpFleet = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in FleetSupplementQueryService.isFRPFleet():" + ex);
                throw new Exception("Exception in FleetSupplementQueryService.isFRPFleet():" + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetSupplementQueryService.isFRPFleet()");
            return frpFleet;
        }

        /// <summary>
        /// Reads FRPYearMonth as year/month and returns true when the effective year is later, or
        /// the year is equal and the month is the same or later; with a setting of 2020/7, July
        /// 2020 and January 2021 give true and June 2020 gives false. An empty setting or one that
        /// does not split into exactly two parts gives false, and a non-numeric part makes
        /// Convert.ToInt32 throw, which is logged and wrapped.
        /// </summary>
        public bool isFRPFleet(DateTime fltEffDate)
        {
            Applogger.debug("Entering FleetSupplementQueryService.isFRPFleet()");

            bool isFRPFleet = false;

            try
            {
                if (Constants.IrpSettings.FRPYearMonth != "")
                {
                    string[] frpDate = Constants.IrpSettings.FRPYearMonth.Split('/');
                    if (frpDate.Length == 2)
                    {
                        if (fltEffDate.Year > Convert.ToInt32(frpDate[0]))
                        {
                            isFRPFleet = true;
                        }
                        else if (fltEffDate.Year == Convert.ToInt32(frpDate[0]) && fltEffDate.Month >= Convert.ToInt32(frpDate[1]))
                        {
                            isFRPFleet = true;
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in FleetSupplementQueryService.isFRPFleet():" + ex);
                throw new Exception("Exception in FleetSupplementQueryService.isFRPFleet():" + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetSupplementQueryService.isFRPFleet()");
            return isFRPFleet;
        }

        /// <summary>
        /// The result starts as a copy of fltEffDate and is replaced by whichever branch below
        /// applies, so a branch that sets nothing returns the effective date itself. The renewal
        /// lookup runs before the try block, so a DAO failure there reaches the caller without this
        /// method's logging or wrapping.
        /// </summary>
        public DateTime getFleetExpiryDate(DateTime fltEffDate, SessionContext context, string fleetType = "")
        {
            Applogger.debug("Entering FleetQueryService.getFleetExpiryDate()");
            DateTime expiryDate = new DateTime(fltEffDate.Ticks);
            bool isIRPFleet = false;

            // Outside the four listed jurisdictions only the Trailer fleet type counts as non-IRP;
            // inside them the four listed CMV fleet types do, so the same fleetType can be classed
            // differently depending on BaseJuris.
            if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID", "MO", "FL", "ON" }))
            {
                isIRPFleet = !StringUtil.equalsIgnoreCase(fleetType, Constants.FleetTypes.Trailer);
            }
            else
            {
                isIRPFleet = !StringUtil.equalsIgnoreCaseOr(fleetType, new[] { Constants.CMVFleetTypes.Annual_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Rental_Trailer_Fleet});
            }
            bool isPermanentFleet = StringUtil.equalsIgnoreCaseOr(fleetType, new[] { Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet });
            // Only used by the CMVStaggered override below, which applies only when no renewal
            // exists yet.
            bool renExists = _supplementDao.isRenewalExist(context.AccountNumber, context.FleetNumber);

            try
            {
                int year = fltEffDate.Year;
                int month = fltEffDate.Month;
                int fltExpMon = 0;
                string fleetExpMonDay = "";

                // Month offset for the fallback expiry in the default branch; it stays 11 unless a
                // CMVStaggered entry replaces it.
                int fltExpMonforStagger = 11;
                bool monthIncrementSwitch = false;

                // Filled by position with each table entry's expiry month and read only by the MO
                // range checks, which use slots 0 to 3.
                int[] IDmonthToChange = new int[4];

                //to get fltExpMon for  current fltEffMonth
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                {
                    // FltExpMonLogic is a '~'-separated list of entries shaped
                    // effMonths#month/day, with effMonths split on '|'; for an entry 1|2|3#3/31 an
                    // effective month of 2 gives fleetExpMonDay 3/31 and fltExpMon 3.
                    string[] fltExpmonSplit = Constants.IrpSettings.FltExpMonLogic.Split('~');
                    for (int i = 0; i < fltExpmonSplit.Length; i++)
                    {
                        string effMonHalfSplit = fltExpmonSplit[i].Split('#')[0];
                        string[] effmonths = effMonHalfSplit.Split('|');

                        foreach (string effMonth in effmonths)
                        {
                            // Convert.ToInt16 throws on a non-numeric month token, so every token
                            // in the MO table must be a number; there is no break, so a later
                            // entry that also lists the month overwrites an earlier match.
                            if (Convert.ToInt16(effMonth) == month)
                            {
                                fleetExpMonDay = fltExpmonSplit[i].Split('#')[1];
                                fltExpMon = StringUtil.ConvertToInt(fleetExpMonDay.Split('/')[0]);
                            }
                        }

                        string monthchangeSplit = fltExpmonSplit[i].Split('#')[1];
                        // Recorded for every entry, matched or not, so the MO branch can compare
                        // the effective month against each entry's expiry month.
                        IDmonthToChange[i] = StringUtil.ConvertToInt(monthchangeSplit.Split('/')[0]);
                    }
                }
                else
                {
                    string[] fltExpmonSplit = Constants.IrpSettings.FltExpMonLogic.Split('~');
                    for (int i = 0; i < fltExpmonSplit.Length; i++)
                    {
                        string effMonHalfSplit = fltExpmonSplit[i].Split('#')[0];
                        string[] effmonths = effMonHalfSplit.Split('|');

                        foreach (string effMonth in effmonths)
                        {
                            // Changes of fltExpMon logic for existing fleets with Logo fleet.

                            if (StringUtil.equalsIgnoreCase(effMonth, "CMVStaggered") && StringUtil.equalsIgnoreCase(context.IrpFunction, "RWC") && context.IsIntrastateFleet && !renExists)
                            {
                                if (!isPermanentFleet && !StringUtil.equalsIgnoreCase(fleetType, Constants.CMVFleetTypes.Rental_Trailer_Fleet))
                                    fltExpMonforStagger = StringUtil.ConvertToInt(fltExpmonSplit[i].Split('#')[1]);

                            }
                            
                            // The break below leaves only the inner loop; the outer loop still
                            // scans later entries, and a later entry listing the same month
                            // overwrites fleetExpMonDay and fltExpMon.
                            if (StringUtil.ConvertToInt(effMonth) == month)
                            {
                                fleetExpMonDay = fltExpmonSplit[i].Split('#')[1];
                                fltExpMon = StringUtil.ConvertToInt(fleetExpMonDay.Split('/')[0]);

                                // An expiry month earlier than the effective month means the
                                // expiry falls in the following year, e.g. effective month 12 with
                                // expiry month 2; the flag adds that year in the default branch.
                                if (month > fltExpMon) //for Delawore when effMon = 12 and fltExpMon =2 
                                    monthIncrementSwitch = true;

                                break;
                            }
                        }
                    }

                }

                // Branches are tried in order: non-intrastate non-IRP fleets under the
                // permanent-trailer setting, ID intrastate permanent fleets, MO, ON, rental
                // trailers, then the table-driven default; only the first match sets the date.
                if (!context.IsIntrastateFleet && Constants.IsPermanentTrailer && !isIRPFleet)
                { // intra logoStaggering
                    if (StringUtil.isNotBlank(fleetExpMonDay))
                    {
                        int fleetExpmonth = StringUtil.ConvertToInt(fleetExpMonDay.Split('/')[0]);
                        int fleetExpdate = StringUtil.ConvertToInt(fleetExpMonDay.Split('/')[1]);
                        int fleetExpyear = 2099;
                        // Keeps the table's month and day but fixes the year at 2099; with no
                        // matching table entry the effective date is returned unchanged.
                        expiryDate = new DateTime(fleetExpyear, fleetExpmonth, fleetExpdate);
                    }
                }
                else if ((context.IsIntrastateFleet && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")) && isPermanentFleet)
                {
                    int fleetExpmonth = 12;
                    int fleetExpdate = 31;
                    int fleetExpyear = 2099;
                    expiryDate = new DateTime(fleetExpyear, fleetExpmonth, fleetExpdate);
                }
                else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                {
                    // to find FltExpDate for current year fleets
                    int monthGap = 0;
                    int yearGap = 0;

                    //Changes for the MD-for the existing fleets to be in one stagger(one more then default logic(fltexpmon))
                    if (Constants.IsSameMonthForAllFleets && !context.IsIntrastateFleet)
                    {
                        // Returns DateTime.MinValue when the account has no qualifying active
                        // fleet.
                        expiryDate = getFleetExpiryFromExistingFleet(context.AccountNumber, fltEffDate, context);
                    }
                    // The table computation runs only while expiryDate equals DateTime.MinValue,
                    // as it does after the lookup above finds no qualifying fleet.
                    if (expiryDate == DateTime.MinValue)
                    {
                        // Tests the effective month against the expiry months of entries 1, 2, 3
                        // and then 0; only the first range keeps the effective year, the others
                        // move to the next year, and the month is always fltExpMon. If no range
                        // matches, monthGap and yearGap stay 0 and the DateTime constructor
                        // throws, which is logged and wrapped.
                        if (month <= IDmonthToChange[1])
                        {
                            monthGap = fltExpMon;
                            yearGap = fltEffDate.Year;
                        }
                        else if (month <= IDmonthToChange[2])
                        {
                            monthGap = fltExpMon;
                            yearGap = year + 1;
                        }
                        else if (month <= IDmonthToChange[3])
                        {
                            monthGap = fltExpMon;
                            yearGap = year + 1;
                        }
                        else if (month <= IDmonthToChange[0])
                        {
                            monthGap = fltExpMon;
                            yearGap = year + 1;
                        }
                        // fLT 45972: Change in the logic to accomodate fleets with expiry dates of > 365 days
                        expiryDate = new DateTime(yearGap, monthGap, Constants.AppUtil.getNoOfDaysForMonth(monthGap, yearGap));
                    }
                }
                else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                {
                    // Expiry lands eleven months after the effective month, with the day from
                    // AppUtil.getNoOfDaysForMonth; effective May 2023 gives month 16, wrapped to
                    // April 2024.
                    int monthGap = fltEffDate.Month + 11;
                    int yearGap = fltEffDate.Year;
                    if (monthGap > 12)
                    {
                        monthGap -= 12;
                        yearGap++;
                    }
                    // fLT 45972: Change in the logic to accomodate fleets with expiry dates of > 365 days
                    expiryDate = new DateTime(yearGap, monthGap, Constants.AppUtil.getNoOfDaysForMonth(monthGap, yearGap));
                }
                else if (StringUtil.equalsIgnoreCase(fleetType, Constants.CMVFleetTypes.Rental_Trailer_Fleet))
                {
                    int month1 = 12;
                    int day = DateTime.DaysInMonth(DateTime.Now.Year, 12);
                    // December always has 31 days, so expiry is 31 December of the effective year
                    // plus RentalTrailerFleetPeriod minus one; a period of 1 gives the end of the
                    // effective year, a period of 3 the end of the year two later.
                    int year1 = fltEffDate.AddYears(Constants.RentalTrailerFleetPeriod - 1).Year;

                    expiryDate = new DateTime(year1, month1, day);
                }
                else
                {
                    if (StringUtil.isNotBlank(fleetExpMonDay))
                    {
                        int fleetExpmonth = StringUtil.ConvertToInt(fleetExpMonDay.Split('/')[0]);
                        int fleetExpdate = StringUtil.ConvertToInt(fleetExpMonDay.Split('/')[1]);
                        // monthIncrementSwitch was set during parsing when the expiry month
                        // precedes the effective month, and moves the year forward by one.
                        int fleetExpyear = monthIncrementSwitch ? fltEffDate.Year + 1 : fltEffDate.Year;

                        // February expiries take the month's real length, so a configured day
                        // follows leap years; 2024 gives 29, 2023 gives 28.
                        if (fleetExpmonth == 2)
                        {
                            // for all fleets with FltExpMon = 2 
                            fleetExpdate = DateTime.DaysInMonth(fleetExpyear, fleetExpmonth);
                        }

                        //Changes for the MD(USE MONTH)-for the existing fleets to be in one stagger. 
                        if (Constants.IsSameMonthForAllFleets && !context.IsIntrastateFleet)
                        {
                            expiryDate = getFleetExpiryFromExistingFleet(context.AccountNumber, fltEffDate, context);
                            if (expiryDate == DateTime.MinValue)
                            {
                                expiryDate = new DateTime(fleetExpyear, fleetExpmonth, fleetExpdate);
                            }
                        }
                        else
                        {
                            expiryDate = new DateTime(fleetExpyear, fleetExpmonth, fleetExpdate);
                        }

                    }
                    else
                    {
                        /**
                         * Changes for Missouri to check against all existing
                         * fleets and return the Expiry Date of the oldest fleet.
                         */
                        if (Constants.IsSameMonthForAllFleets && !context.IsIntrastateFleet)
                        {
                            expiryDate = getFleetExpiryFromExistingFleet(context.AccountNumber, fltEffDate, context);
                        }
                        else
                        {
                            expiryDate = DateTime.MinValue;
                        }

                        // With no table entry for the effective month, and no existing fleet to
                        // copy, expiry is the effective date plus fltExpMonforStagger months with
                        // the day from getNoOfDaysForMonth; effective 15 March 2023 with the
                        // default 11 gives February 2024.
                        if (expiryDate == DateTime.MinValue)
                        {
                            expiryDate = fltEffDate.AddMonths(fltExpMonforStagger);
                            expiryDate = new DateTime(expiryDate.Year, expiryDate.Month, Constants.AppUtil.getNoOfDaysForMonth(expiryDate.Month, expiryDate.Year));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in FleetQueryService.getFleetExpiryDate():" + ex.Message, ex);
                throw new Exception("Exception in FleetQueryService.getFleetExpiryDate():" + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.getFleetExpiryDate()");
            return expiryDate;
        }

        /*
         * To take across other existing fleets to check the max
         * expiry date to select the fleet expiry date.
         * Created For Mo.
         */
        public DateTime getFleetExpiryFromExistingFleet(int accountNo, DateTime fleetEffDt, SessionContext context)
        {
            // Stays DateTime.MinValue when the account has no matching active fleet; otherwise the
            // first fleet after sorting supplies the expiry month, placed in the effective year or
            // the one after.
            DateTime expiryDate = DateTime.MinValue;

            FleetDto[] fltList = _fleetDao.searchFleetAcc(accountNo);

            // Intrastate sessions compare only with active intrastate fleets, other sessions only
            // with active IRP fleets; sorting by FltExpYear descending, then FleetNbr ascending,
            // puts a fleet of the latest expiry year first. searchFleetAcc must not return null,
            // since Where runs before the null test below.
            if(context.IsIntrastateFleet)
                fltList = fltList.Where(a => StringUtil.equalsIgnoreCase(a.FltStatus, Constants.FleetStatusCodes.ACTIVE) && StringUtil.equalsIgnoreCase(a.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)).ToArray().OrderByDescending(b => b.FltExpYear).ThenBy(b => b.FleetNbr).ToArray();
            else
                fltList = fltList.Where(a => StringUtil.equalsIgnoreCase(a.FltStatus, Constants.FleetStatusCodes.ACTIVE) && StringUtil.equalsIgnoreCase(a.CMVFleetType, Constants.CMV_FLEET_TYPES.IRP)).ToArray().OrderByDescending(b => b.FltExpYear).ThenBy(b => b.FleetNbr).ToArray();
            int maxMonth;
            int currYear;
            //extra months added to set current fleet effective date same as that of the fleet having the max expiry date
            int monthsGap;
            int lastDayOfMonth;

            if (fltList != null && fltList.Length != 0)
            {
                //This just selects the recent Fleet sorted by FEED
                FleetDto expiryFleet = fltList[0];
                maxMonth = expiryFleet.FltExpMonth;
                currYear = fleetEffDt.Year;

                // Months from the effective month through the chosen expiry month, both counted;
                // effective month 4 and expiry month 9 give 6.
                monthsGap = maxMonth - fleetEffDt.Month + 1;
                int effMonth = fleetEffDt.Month;
                // An expiry month before the effective month moves to next year; otherwise a gap
                // below the first value of FltExpMinMaxMonth also does. With a minimum of 3,
                // effective month 8 and expiry month 9 give a gap of 2, so the next year is used.
                if (maxMonth < effMonth)
                {
                    currYear = fleetEffDt.Year + 1;
                }
                else
                {
                    if(monthsGap < Convert.ToInt32(Constants.IrpSettings.FltExpMinMaxMonth.Split(',')[0]))
                        currYear = fleetEffDt.Year + 1;                 
                }
                lastDayOfMonth = Constants.AppUtil.getNoOfDaysForMonth(maxMonth, currYear);
                expiryDate = new DateTime(currYear, maxMonth, lastDayOfMonth);

                int yearsGap = currYear - fleetEffDt.Year;

                // Moves the date a year later if the chosen date still falls before the effective
                // date.
                if (fleetEffDt > expiryDate)
                {
                    //In case if the max expiryDate is even less than the current fleet's effective date, then renewal will be coming in 16th.
                    expiryDate = expiryDate.AddYears(1);                             
                }

                // The second value of FltExpMinMaxMonth caps the span yearsGap*12 + monthsGap; in
                // the example above the span is 12 + 2 = 14, so a cap of 13 pulls the expiry back
                // a year when that year is after the current year.
                if ((yearsGap * 12 + monthsGap) > Convert.ToInt32(Constants.IrpSettings.FltExpMinMaxMonth.Split(',')[1]) && currYear > DateTime.Today.Year)
                {
                    /** This is to prevent assigning fltExpYear for a fleet wrongly
                     * Example
                     * FW65020 effDate 1/30/2019 (fltExpYear - 2020) MIN FltExpMonth (12)
                     * FW65021 effDate 3/4/2019  (fltExpYear - 2021) MAX FltExpMonth (3)
                     * So if FW65022 logo added on 4/1/2019, the calculated fltExpYear would have been 2021. And the monthsGap calculated above will have wrong values as the max FltExpMon is of 65021, And months Gap calculated above is implemented for 65020. Hence this check
                     * Max Diff between adding 2 fleets - 3months.(Mar - Dec) wrosrt case.
                    */
                    expiryDate = expiryDate.AddYears(-1);
                }
            }
            return expiryDate;
        }

        /// <summary>
        /// Loads the fleet by account, fleet number and expiry year and month, then applies the DTO
        /// check; no matching fleet gives false.
        /// </summary>
        public bool isFRPFleet(int accountNbr, short fltNbr, short fleetExpCcYy, short fleetExpMm)
        {
            Applogger.debug("Entering FleetQueryService.isFRPFleet()");

            bool frpFleet = false;

            try
            {
                FleetDto fleetDto = this._fleetDao.fetchFleetDto(accountNbr, fltNbr, fleetExpCcYy, fleetExpMm);

                if (fleetDto != null)
                {
                    frpFleet = isFRPFleet(fleetDto);
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in FleetQueryService.isFRPFleet():" + ex);
                throw new Exception("Exception in FleetQueryService.isFRPFleet():" + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.isFRPFleet()");
            return frpFleet;
        }

    }
}
