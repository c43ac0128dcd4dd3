/*
 * Builds the outbound driver records named T0019, T0020, T0021, T0022, T0028 and T0028 carrier.
 * Its inputs are a flattened baseline view row (CViewXMLBaseLineDto), a daily view row
 * (CViewXMLDailyDto), or separate fleet-vehicle, registrant, supplement and vehicle objects. Each
 * builder copies identity fields, reads address rows and client or account status through the
 * injected DAOs and services, and checks the physical and mailing rows. It then gets a status code
 * and date by passing [status, date] string pairs to getStatusCodeNDate, or to
 * getStatusCodeNDateIFTA for T0019. Those chains take the first matching rule, and with no match
 * they return the latest of the dates. A validation failure either appends a FAILED line to the
 * caller's StringBuilder and returns null, or throws; unexpected errors are logged, appended and
 * rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Implements ICviewDriverBaseLineQueryService. Every public builder takes a StringBuilder that
    /// gathers readable failure lines. The caller owns that buffer and decides what to do with it
    /// after each call; this class only appends to it and never clears it.
    /// </summary>
    public class CViewDriverBaseLineQueryService : ICviewDriverBaseLineQueryService
    {
        /// <summary>
        /// Supplies the account whose IFTAAccountNo seeds the IFTA license number on every T0022
        /// and T0028 vehicle record, in both the baseline and the object-based builders.
        /// </summary>
        private readonly IAccountQueryService _iAccountQueryService;

        private readonly CVIEWDriverHistDao _cVIEWDriverHistDao = null;

        /// <summary>
        /// Source on the baseline view for fleet and client address rows and for the USDOT vehicle
        /// status pair used by the baseline T0020 and T0021 builders.
        /// </summary>
        private readonly CViewXMLBaseLineDao _cViewXMLBaseLineDao;

        /// <summary>
        /// Source on the daily view for the client/account status rows, always read from row 0 of
        /// table 0. It also supplies the vehicle status limited to a date window and the client and
        /// fleet address rows used by the daily builders and by both popuplateFleetAddress
        /// overloads.
        /// </summary>
        private readonly CviewDailyDao _cviewDailyDao;
        /// <summary>
        /// Like every dependency here, these fields are readonly and assigned in the constructor,
        /// which replaces the null initializers.
        /// </summary>
        private readonly McsCviewDriver19Dao _mcsCviewDriver19Dao = null;
        private readonly McsCviewDriver20Dao _mcsCviewDriver20Dao = null;
        private readonly McsCviewDriver21Dao _mcsCviewDriver21Dao = null;
        private readonly McsCviewDriver22Dao _mcsCviewDriver22Dao = null;
        private readonly McsCviewDriver28Dao _mcsCviewDriver28Dao = null;

        private readonly McsCviewDriver28CarrierDao _mcsCviewDriver28CarrierDao = null;

        private readonly VehicleDao _vehicleDao;

        /// <summary>
        /// Provides the latest full-year registration start date used for vehicle records that are
        /// not on temporary authority and whose service type is outside the excluded list.
        /// </summary>
        private readonly VehicleSupplementDao _vehicleSupplementDao;

        /// <summary>
        /// Shared by all instances. Every catch block in the class reports through fatal before
        /// rethrowing or, in getRecordDetailForLog, before returning normally.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CViewDriverBaseLineQueryService));
        /// <summary>
        /// Customer lookup that replaces the IFTA license number with the client TIN when
        /// UtilSettings.CallIFTAService is on and the account has a positive IFTA account number.
        /// </summary>
        private readonly ICustomerQueryService _iCustomerQueryService;
        /// <summary>
        /// Fleet lookup for the object-based T0022, T0028 and carrier builders. Its result supplies
        /// the fleet type, status, status date, names, USDOT, TIN and the expiry parts for the
        /// address query.
        /// </summary>
        private readonly IFleetQueryService _iFleetQueryService;

        /// <summary>
        /// Receives every collaborator by injection and only stores them. No argument is
        /// null-checked, so a missing dependency shows up as a NullReferenceException only when the
        /// builder that needs it runs, inside that builder's catch.
        /// </summary>
        public CViewDriverBaseLineQueryService(CviewDailyDao cviewDailyDao, CVIEWDriverHistDao cVIEWDriverHistDao,
            McsCviewDriver19Dao mcsCviewDriver19Dao,
            McsCviewDriver20Dao mcsCviewDriver20Dao, McsCviewDriver21Dao mcsCviewDriver21Dao,
            McsCviewDriver22Dao mcsCviewDriver22Dao, McsCviewDriver28Dao mcsCviewDriver28Dao
            , CViewXMLBaseLineDao cViewXMLBaseLineDao, McsCviewDriver28CarrierDao mcsCviewDriver28CarrierDao,
            VehicleDao vehicleDao, VehicleSupplementDao vehicleSupplementDao, IAccountQueryService iAccountQueryService,
            ICustomerQueryService iCustomerQueryService, IFleetQueryService iFleetQueryService)
        {
            _iFleetQueryService = iFleetQueryService;
            _iAccountQueryService = iAccountQueryService;
            _iCustomerQueryService = iCustomerQueryService;

            _cviewDailyDao = cviewDailyDao;
            _cVIEWDriverHistDao = cVIEWDriverHistDao;
            _mcsCviewDriver19Dao = mcsCviewDriver19Dao;
            _mcsCviewDriver20Dao = mcsCviewDriver20Dao;
            _mcsCviewDriver21Dao = mcsCviewDriver21Dao;
            _mcsCviewDriver22Dao = mcsCviewDriver22Dao;
            _mcsCviewDriver28Dao = mcsCviewDriver28Dao;
            _mcsCviewDriver28CarrierDao = mcsCviewDriver28CarrierDao;
            _cViewXMLBaseLineDao = cViewXMLBaseLineDao;
            _vehicleDao = vehicleDao;
            _vehicleSupplementDao = vehicleSupplementDao;
        }


        /// <summary>
        /// Builds a short key that identifies a record in log lines, chosen by the runtime type of
        /// dto. For example, an McsCviewDriver21Dto with account 123, fleet 4 and expiry month 7
        /// gives "123-4-&lt;year&gt;-07". Null and types other than the four listed, including the
        /// T0028 and carrier records, give an empty string.
        /// </summary>
        public string getRecordDetailForLog(object dto, StringBuilder logString)
        {
            string toReturn = string.Empty;
            try
            {
                if (dto != null)
                {
                    // The type tests run in order and at most one matches, so toReturn is built
                    // from a single record.
                    if (dto is McsCviewDriver19Dto)
                    {
                        var record = (McsCviewDriver19Dto) dto;

                        toReturn = toReturn + record.IftaAccountNumber.ToString();
                    }
                    else if (dto is McsCviewDriver20Dto)
                    {
                        var record = (McsCviewDriver20Dto) dto;

                        toReturn = toReturn + record.IrpAccountNumber.ToString();
                    }
                    else if (dto is McsCviewDriver21Dto)
                    {
                        var record = (McsCviewDriver21Dto) dto;

                        // The "00" format pads the month to two digits, so month 7 prints as "07"
                        // and month 11 as "11"; the year is printed in full.
                        toReturn = toReturn + record.IrpAccountNumber.ToString() + "-" + record.FleetNumber.ToString() + "-" + record.FleetExpireDate.Year.ToString() + "-" + record.FleetExpireDate.Month.ToString("00");
                    }
                    else if (dto is McsCviewDriver22Dto)
                    {
                        var record = (McsCviewDriver22Dto) dto;

                        // Extends the T0021-style key with the VIN and supplement number. The
                        // separator before SupNbr is " - " with spaces, unlike the plain "-" used
                        // between the other parts.
                        toReturn = toReturn + record.IrpAccountNumber.ToString() + "-" + record.FleetNumber.ToString() + "-" + record.FleetExpireDate.Year.ToString() + "-" + record.FleetExpireDate.Month.ToString("00") + "-" + record.Vin + " - " + record.SupNbr.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // toReturn is assigned only after the whole concatenation succeeds, so any
                // exception leaves it empty. The error goes to both the logger and the caller's
                // buffer, and the method still returns normally instead of rethrowing.
                logger.fatal("Exception in CViewDriverBaseLineQueryService.getRecordDetailForLog(). Exception e: " + e.ToString(), e);

                logString.AppendLine("Exception in CViewDriverBaseLineQueryService.getRecordDetailForLog(). Exception e: " + e.ToString());
            }

            return toReturn;
        }


        /// <summary>
        /// Returns true when the expiry date, moved forward by a grace period, falls before today.
        /// When isGracePeriod is false, the grace months come from UtilSettings:
        /// GracePeriodMonthIFTA for "IFTA" and GracePeriodMonth for "IRP", matched ignoring case,
        /// and any other type adds nothing. Passing isGracePeriod as true skips the adjustment, so
        /// the raw date is compared.
        /// </summary>
        public bool checkExpiredFleet(DateTime expirationDate, bool isGracePeriod = false, String ApplicationType = "")
        {
            var toReturn = false;
            if (!isGracePeriod)
            {
                if (StringUtil.equalsIgnoreCase(ApplicationType, "IFTA"))
                {
                    var iGracePeriod = StringUtil.ConvertToInt(UtilSettings.GracePeriodMonthIFTA);
                    // AddMonths clamps to the end of the target month. A date on the 31st of
                    // December plus two months becomes the last day of February, not an invalid
                    // day.
                    expirationDate = expirationDate.AddMonths(iGracePeriod);
                }
                else if (StringUtil.equalsIgnoreCase(ApplicationType, "IRP"))
                {
                    var iGracePeriod = StringUtil.ConvertToInt(UtilSettings.GracePeriodMonth);
                    expirationDate = expirationDate.AddMonths(iGracePeriod);
                }
            }

            // The MinValue test runs on the adjusted date, so it catches a MinValue input only
            // when no months were added. DateTime.Today is midnight of the current day, so an
            // expiry equal to today returns false and an expiry of yesterday returns true.
            if (expirationDate == DateTime.MinValue)
            {
                toReturn = false;
            }
            else if (expirationDate < DateTime.Today)
            {
                toReturn = true;
            }

            return toReturn;
        }

        /// <summary>
        /// Picks a status code and its date from [status, date] pairs for the client, account,
        /// fleet and vehicle. A null pair makes that status empty. The first matching rule in the
        /// chain wins, so order is priority: account suspension, client suspension, account
        /// non-payment suspension, fleet suspension, vehicle deleted, then client, account and
        /// fleet closed or inactive, then fleet expiry for T0021 and T0022. With no match the code
        /// is "100" and the date is the latest of the dates listed for the transaction.
        /// </summary>
        private string[] getStatusCodeNDate(string[] client, string[] account, string[] fleet, string[] vehicle,
            string transaction, DateTime expireDate)
        {
            // Element [0] holds the code and [1] the date string. Both stay null until a branch
            // fills them.
            var strSatusCodewithDate = new string[2];
            var clientStatus = string.Empty;
            var accountStatus = string.Empty;
            var fleetStatus = string.Empty;
            var vehicleStatus = string.Empty;

            if (client != null)
            {
                clientStatus = client[0];
            }

            if (account != null)
            {
                accountStatus = account[0];
            }

            if (fleet != null)
            {
                fleetStatus = fleet[0];
            }

            if (vehicle != null)
            {
                vehicleStatus = vehicle[0];
            }

            // Example: an account status equal to AccountStatus.AccountSuspendedOOS gives {"950",
            // account date} even when the client is also suspended, because this test comes first.
            if (accountStatus == AccountStatus.AccountSuspendedOOS)
            {
                strSatusCodewithDate[0] = "950";
                // Only this branch tests account for null before reading the date. Every other
                // branch reads [1] from the array whose status it just matched.
                strSatusCodewithDate[1] = account != null ? account[1] : "";
            }
            else if (accountStatus == AccountStatus.AccountSuspendedOther)
            {
                // The other suspension rules all map to "961" and differ only in which pair
                // supplies the date: account, client or fleet.
                strSatusCodewithDate[0] = "961";
                strSatusCodewithDate[1] = account[1];
            }

            else if (clientStatus == EntClientStatusCodes.SUSPENDEDPAYMENT)
            {
                strSatusCodewithDate[0] = "961";
                strSatusCodewithDate[1] = client[1];
            }
            else if (clientStatus == EntClientStatusCodes.SUSPENDEDOTHERS)
            {
                strSatusCodewithDate[0] = "961";
                strSatusCodewithDate[1] = client[1];
            }
            else if (accountStatus == AccountStatus.AccountSuspendedNonPayment)
            {
                strSatusCodewithDate[0] = "961";
                strSatusCodewithDate[1] = account[1];
            }

            else if (fleetStatus == FleetStatusCodes.SUSPENDED)
            {
                strSatusCodewithDate[0] = "961";
                strSatusCodewithDate[1] = fleet[1];
            }
            else if (vehicleStatus == CviewVehicleStatus.VehicleDeleted)
            {
                // A vehicle status equal to CviewVehicleStatus.VehicleDeleted gives "900" with the
                // vehicle date. For T0020 the vehicle pair comes from the USDOT vehicle check, so
                // it can change an account-level record.
                strSatusCodewithDate[0] = "900";
                strSatusCodewithDate[1] = vehicle[1];
            }
            else if (clientStatus == EntClientStatusCodes.CLOSED || clientStatus == EntClientStatusCodes.INACTIVE)
            {
                strSatusCodewithDate[0] = "900";
                strSatusCodewithDate[1] = client[1];
            }
            else if (accountStatus == AccountStatus.AccountClosed || accountStatus == AccountStatus.AccountInActive)
            {
                strSatusCodewithDate[0] = "900";
                strSatusCodewithDate[1] = account[1];
            }
            else if (fleetStatus == FleetStatusCodes.CLOSED || fleetStatus == FleetStatusCodes.INACTIVE)
            {
                strSatusCodewithDate[0] = "900";
                strSatusCodewithDate[1] = fleet[1];
            }
            else if (transaction == "T0021" && checkExpiredFleet(expireDate, false, "IRP"))
            {
                // The expiry rule applies only to T0021 and T0022, so T0019, T0020 and T0028 never
                // reach it. checkExpiredFleet adds the IRP grace months before comparing, but the
                // date reported here is the unadjusted expireDate formatted by
                // StringUtil.DateTimeToString.
                strSatusCodewithDate[0] = "900";
                strSatusCodewithDate[1] = StringUtil.DateTimeToString(expireDate);
            }
            else if (transaction == "T0022" && checkExpiredFleet(expireDate, false, "IRP"))
            {
                strSatusCodewithDate[0] = "900";
                strSatusCodewithDate[1] = StringUtil.DateTimeToString(expireDate);
            }
            else
            {
                // Default: code "100" with the latest of the listed dates. Each case reads [1]
                // from its arrays without null checks. T0019 and T0021 need client, account and
                // fleet, T0020 needs client and account, and T0022 and T0028 also need the
                // vehicle. An unknown transaction leaves the date element null.
                strSatusCodewithDate[0] = "100";
                var allStausDateStrings = new List<string>();
                switch (transaction)
                {
                    case "T0019":
                        allStausDateStrings.Add(client[1]);
                        allStausDateStrings.Add(account[1]);
                        allStausDateStrings.Add(fleet[1]);
                        // getMaxDate skips blank strings, so a missing fleet date does not drag
                        // the result down or stop the calculation.
                        strSatusCodewithDate[1] = getMaxDate(allStausDateStrings);
                        break;

                    case "T0020":
                        allStausDateStrings.Add(client[1]);
                        allStausDateStrings.Add(account[1]);
                        strSatusCodewithDate[1] = getMaxDate(allStausDateStrings);
                        break;

                    case "T0021":
                        allStausDateStrings.Add(client[1]);
                        allStausDateStrings.Add(account[1]);
                        allStausDateStrings.Add(fleet[1]);
                        strSatusCodewithDate[1] = getMaxDate(allStausDateStrings);
                        break;

                    case "T0022":
                    // T0028 shares the T0022 date set in this default branch but not the expiry
                    // rule above, so an expired T0028 fleet still reaches "100" if nothing else
                    // matches.
                    case "T0028":
                        allStausDateStrings.Add(client[1]);
                        allStausDateStrings.Add(account[1]);
                        allStausDateStrings.Add(fleet[1]);
                        allStausDateStrings.Add(vehicle[1]);

                        strSatusCodewithDate[1] = getMaxDate(allStausDateStrings);
                        break;
                }
            }

            return strSatusCodewithDate;
        }

        /// <summary>
        /// Parses each non-blank string with StringUtil.ConvertToDateTime and returns the latest
        /// one as a StringUtil.DateToString string. Example: a client date in March, an account
        /// date in June and a blank fleet date give the June date. If every input is blank the list
        /// is empty and Enumerable.Max throws InvalidOperationException, which the calling
        /// builder's catch logs and rethrows.
        /// </summary>
        private string getMaxDate(List<string> allStausDateStrings)
        {
            var allDates = new List<DateTime>();
            foreach (var strDate in allStausDateStrings)
            {
                if (StringUtil.isNotBlank(strDate))
                {
                    var datTime = StringUtil.ConvertToDateTime(strDate);
                    allDates.Add(datTime);
                }
            }

            return StringUtil.DateToString(allDates.Max());
        }

        public McsCviewDriver19Dto getCViewDriverT0019Dto(CViewXMLBaseLineDto cViewXMLBaseLineDto,
            StringBuilder logString)
        {
            // Builds the IFTA account record from a baseline row. After appending a FAILED line it
            // returns null when the base supplement is not paid, or when a physical address row
            // lacks state, zip or city. Any other failure is logged, appended with the CAN and
            // rethrown wrapped.
            var mcsCviewDriver19Dto = new McsCviewDriver19Dto();

            try
            {
                mcsCviewDriver19Dto.IftaAccountNumber = cViewXMLBaseLineDto.CAN;
                mcsCviewDriver19Dto.CarrierIdNumber = cViewXMLBaseLineDto.Usdot;
                mcsCviewDriver19Dto.IftaLicenseNumber = cViewXMLBaseLineDto.IFTALicenseNo;
                // The base country and state come from constants and configuration, not from the
                // row. The sending state is the same configured base state.
                mcsCviewDriver19Dto.IftaBaseCountry = BaseConstants.BaseCountry;
                mcsCviewDriver19Dto.IftaBaseState = UtilSettings.BaseJuris;
                mcsCviewDriver19Dto.SendingState = UtilSettings.BaseJuris;

                // The IFTA expiry is always December 31 of the fleet expiry year, whatever the
                // fleet expiry month. A year outside the DateTime range throws
                // ArgumentOutOfRangeException, which the catch wraps.
                var expDate = new DateTime((int) cViewXMLBaseLineDto.FleetExpCCYY, 12, 31);

                var ClientStatusAndDate = new[]
                {cViewXMLBaseLineDto.ClientStatus, StringUtil.DateTimeToString(cViewXMLBaseLineDto.ClientLastUpdts)};

                // The fleet pair carries IFTAStatusCode, not a fleet status, together with the
                // fleet status effective date. This is the value the IFTA chain compares against
                // "R", "I" and the FleetStatusCodes constants.
                var FleetStausAndDate = new[]
                    {cViewXMLBaseLineDto.IFTAStatusCode.ToString(), StringUtil.DateTimeToString(cViewXMLBaseLineDto.FleetStatusEffDt)};

                // Only row 0 of table 0 is read. An empty result throws IndexOutOfRangeException,
                // which is caught, logged and rethrown wrapped.
                var clientAccountStatus = _cviewDailyDao.getClientIFTAAccountStatus(cViewXMLBaseLineDto.CAN);

                var AccountStatusNDate = new[]
                {
                    clientAccountStatus.Tables[0].Rows[0]["AC_STAT_IND"].ToString(),
                    clientAccountStatus.Tables[0].Rows[0]["IFTAAccStatusDate"].ToString()
                };

                // Status and date come from the IFTA chain, which returns one-character codes and
                // uses the IFTA grace period for the expiry rule.
                var strIFTAAccountStatus = getStatusCodeNDateIFTA(ClientStatusAndDate, AccountStatusNDate,
                    FleetStausAndDate, "T0019", expDate);
                var status = strIFTAAccountStatus[0];
                var strDate = strIFTAAccountStatus[1];

                mcsCviewDriver19Dto.IftaStatusCode = status;

                // This parse gets whatever format the chosen branch produced: StringUtil formats
                // for most branches, and ToShortDateString text when the IFTA expiry rule won.
                mcsCviewDriver19Dto.IftaStatusDate =
                    StringUtil.ConvertToDateTime(strDate);
                mcsCviewDriver19Dto.IftaIssueDt = cViewXMLBaseLineDto.IFTAIssueDate;
                mcsCviewDriver19Dto.IftaExpireDt = expDate;
                mcsCviewDriver19Dto.IftaUpdateDate = cViewXMLBaseLineDto.LastUpdTs;

                // NameType is LG when a legal name exists, otherwise DB when only a DBA name
                // exists. With neither, NameType keeps its default value.
                if (StringUtil.isNotBlank(cViewXMLBaseLineDto.AccountName))
                    mcsCviewDriver19Dto.NameType = FleetNameType.LG;
                else if (StringUtil.isNotBlank(cViewXMLBaseLineDto.FleetDBA))
                    mcsCviewDriver19Dto.NameType = FleetNameType.DB;

                // Both names are copied as they are, even when blank, whatever NameType was
                // chosen.
                mcsCviewDriver19Dto.IftaName = cViewXMLBaseLineDto.AccountName;
                mcsCviewDriver19Dto.DBAName = cViewXMLBaseLineDto.FleetDBA;

                // The supplement status must be "C" or "P" in any case. Otherwise the record is
                // dropped with a null return before any address query runs.
                if (!StringUtil.equalsIgnoreCaseOr(cViewXMLBaseLineDto.SupStatusInd, "C", "P"))
                {
                    logString.AppendLine("[" + DateTime.Now.ToString() +
                                         "]FAILED  :Fleet base supplement status is not paid for account#" +
                                         cViewXMLBaseLineDto.CAN.ToString());
                    return null;
                }

                // The literal 12 is passed as the month, matching the December 31 expiry above.
                // "F" is passed as the last argument, where the baseline T0021 builder passes "I".
                var ds = _cViewXMLBaseLineDao.getFleetAddress(cViewXMLBaseLineDto.CAN, cViewXMLBaseLineDto.FleetNumber,
                    (int) cViewXMLBaseLineDto.FleetExpCCYY, 12, "F");

                // Only this validation loop guards against a null or empty result. The fill loop
                // below reads ds.Tables[0] directly, so a null dataset throws there and is
                // rethrown wrapped.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)

                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // This check matches the literal "P", trimmed and ignoring case, while the
                        // fill loop matches AddressTypeDbValues.PhysicalAdd with exact comparison.
                        // A physical row needs state, zip and city, and the first bad physical row
                        // rejects the whole record.
                        if (StringUtil.equalsIgnoreCase(ds.Tables[0].Rows[i]["AddressType"].ToString().Trim(), "P"))
                        {
                            if (ds.Tables[0].Rows[i]["Juris"] == null
                                || ds.Tables[0].Rows[i]["Juris"].ToString().Trim() == "" ||
                                ds.Tables[0].Rows[i]["Zip"] == null || ds.Tables[0].Rows[i]["Zip"].ToString().Trim() == "" ||
                                ds.Tables[0].Rows[i]["City"] == null || ds.Tables[0].Rows[i]["City"].ToString().Trim() == ""
                            )
                            {
                                logString.AppendLine("[" + DateTime.Now.ToString() +
                                                     "]FAILED  :Fleet Physical Address can not have Blank State,Zip or City for Account Number,Fleet Number,Year is:" +
                                                     cViewXMLBaseLineDto.CAN.ToString() + "," +
                                                     cViewXMLBaseLineDto.FleetNumber.ToString() + "," +
                                                     cViewXMLBaseLineDto.FleetExpCCYY.ToString());
                                return null;
                            }
                        }
                    }
                }

                // Copies every physical and mailing row in order. If several rows share a type,
                // the last one wins; rows of any other type are ignored.
                for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                        AddressTypeDbValues.PhysicalAdd)
                    {
                        mcsCviewDriver19Dto.AddrTypePhyCd = GlobalAddressTypeValues.PhysicalAdd;
                        mcsCviewDriver19Dto.PhyStreetLine1 = ds.Tables[0].Rows[i]["Address1"].ToString().Trim();
                        mcsCviewDriver19Dto.PhyStreetLine2 = ds.Tables[0].Rows[i]["Address2"].ToString().Trim();
                        mcsCviewDriver19Dto.PhyCity = ds.Tables[0].Rows[i]["City"].ToString().Trim();
                        mcsCviewDriver19Dto.PhyState = ds.Tables[0].Rows[i]["Juris"].ToString().Trim();
                        mcsCviewDriver19Dto.PhyZipCode = ds.Tables[0].Rows[i]["Zip"].ToString().Trim();
                        mcsCviewDriver19Dto.PhyCountry = ds.Tables[0].Rows[i]["COUNTRY"].ToString().Trim();
                        var cnty = ds.Tables[0].Rows[i]["CountyCode"].ToString().Trim();
                        // A blank county code is stored as an empty string rather than left unset,
                        // so PhyCounty is set whenever a physical row is copied.
                        if (cnty != "")
                        {
                            mcsCviewDriver19Dto.PhyCounty = cnty;
                        }
                        else
                        {
                            mcsCviewDriver19Dto.PhyCounty = string.Empty;
                        }
                    }
                    else if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                             AddressTypeDbValues.MailingAdd)
                    {
                        // A mailing row missing state, zip or city is skipped without a log line,
                        // leaving the mailing fields unset. Unlike the physical check, it does not
                        // reject the record.
                        if (ds.Tables[0].Rows[i]["Juris"] == null ||
                            ds.Tables[0].Rows[i]["Juris"].ToString().Trim() == "" || ds.Tables[0].Rows[i]["Zip"] == null ||
                            ds.Tables[0].Rows[i]["Zip"].ToString().Trim() == "" ||
                            ds.Tables[0].Rows[i]["City"] == null || ds.Tables[0].Rows[i]["City"].ToString().Trim() == ""
                        )
                        {
                            continue;
                            
                        }

                        mcsCviewDriver19Dto.AddrTypeMailCd = GlobalAddressTypeValues.MailingAdd;
                        mcsCviewDriver19Dto.MailStreetLine1 = ds.Tables[0].Rows[i]["Address1"].ToString().Trim();
                        mcsCviewDriver19Dto.MailStreetLine2 = ds.Tables[0].Rows[i]["Address2"].ToString().Trim();
                        mcsCviewDriver19Dto.MailCity = ds.Tables[0].Rows[i]["City"].ToString().Trim();
                        mcsCviewDriver19Dto.MailState = ds.Tables[0].Rows[i]["Juris"].ToString().Trim();
                        mcsCviewDriver19Dto.MailZipCode = ds.Tables[0].Rows[i]["Zip"].ToString().Trim();
                        mcsCviewDriver19Dto.MailCountry = ds.Tables[0].Rows[i]["COUNTRY"].ToString().Trim();
                        var cnty = ds.Tables[0].Rows[i]["CountyCode"].ToString().Trim();
                        if (cnty != "")
                        {
                            mcsCviewDriver19Dto.MailCounty = cnty;
                        }
                        else
                        {
                            mcsCviewDriver19Dto.MailCounty = string.Empty;
                        }
                    }
                }


                // Set only on the success path, so every record this method returns carries a
                // creation time.
                mcsCviewDriver19Dto.CreateTs = DateTime.Now;
            }
            catch (Exception e)
            {
                // Unexpected failures become an exception, not a null return. Callers can
                // therefore tell a logged validation rejection (null) from an error (exception).
                logger.fatal("Exception in CViewDriverBaseLineQueryService.getCViewDriverT0019Dto()", e);
                logString.AppendLine("Error occured for account :" + cViewXMLBaseLineDto.CAN.ToString() + " : " +
                                     e.Message);
                throw new Exception("Exception in CViewDriverBaseLineQueryService.getCViewDriverT0019Dto()", e);
            }

            return mcsCviewDriver19Dto;
        }

        public McsCviewDriver20Dto getCViewDriverT0020Dto(CViewXMLBaseLineDto cViewXMLBaseLineDto,
            StringBuilder logString)
        {
            // Builds the IRP account record from a baseline row. The status comes from
            // getStatusCodeNDate with client and account pairs, no fleet pair, and the USDOT
            // vehicle check. The method throws when no status date results, and returns null after
            // logging when the client physical address lacks state or city.
            var mcsCviewDriver20Dto = new McsCviewDriver20Dto();

            try
            {
                // CarrierAccountNo and AccountUsdotNo are converted with StringUtil.ConvertToInt,
                // while the T0021 baseline builder assigns AccountUsdotNo directly.
                mcsCviewDriver20Dto.IrpAccountNumber =
                    StringUtil.ConvertToInt(cViewXMLBaseLineDto.CarrierAccountNo);
                mcsCviewDriver20Dto.IrpCarrierIdNumber =
                    StringUtil.ConvertToInt(cViewXMLBaseLineDto.AccountUsdotNo);
                // The account type is the literal "I" here, where the daily T0020 overload uses
                // GlobalIRPAccountTypeValues.IRPAccount.
                mcsCviewDriver20Dto.IrpAccountType = "I";
                mcsCviewDriver20Dto.LegalName = cViewXMLBaseLineDto.AccountName;
                // The account's last update date becomes both IrpUpdateDate and, below, the date
                // in the account status pair.
                mcsCviewDriver20Dto.IrpUpdateDate = cViewXMLBaseLineDto.IrpAccountLastUpdDate;
                mcsCviewDriver20Dto.IrpBaseState = UtilSettings.BaseJuris;

                mcsCviewDriver20Dto.DBAName = cViewXMLBaseLineDto.DBAName;

                // Stays null unless the range check below calls the DAO, in which case it holds a
                // [status, date] vehicle pair.
                string[] checkVehicle = null;

                // The vehicle check runs only for USDOT numbers from 1 to 999,999,999. Otherwise
                // the vehicle pair stays null, which leaves the vehicle status empty in the status
                // chain.
                if (cViewXMLBaseLineDto.AccountUsdotNo > 0 && cViewXMLBaseLineDto.AccountUsdotNo < 1000000000)
                {
                    checkVehicle =
                        _cViewXMLBaseLineDao.checkVehicleStatus(cViewXMLBaseLineDto.AccountUsdotNo.ToString());
                }

                // Passed as T0020 with DateTime.MinValue, the chain skips the expiry rules. Its
                // default date is the later of the client and account update dates.
                var strClientAndAccountStusAndDate = getStatusCodeNDate(
                    new[]
                    {
                        cViewXMLBaseLineDto.ClientStatus,
                        StringUtil.DateTimeToString(cViewXMLBaseLineDto.ClientLastUpdts)
                    },
                    new[]
                    {
                        cViewXMLBaseLineDto.IrpAccountStatus,
                        StringUtil.DateTimeToString(cViewXMLBaseLineDto.IrpAccountLastUpdDate)
                    },
                    null, checkVehicle, "T0020", DateTime.MinValue);
                var status = strClientAndAccountStusAndDate[0];

                // A null status date, possible when the matched branch's date element is null, is
                // thrown as an error. It reaches the catch below and is rethrown wrapped.
                if (strClientAndAccountStusAndDate[1] == null)
                {
                    throw new Exception(" : IRP STATUS DATE is null");
                }
                mcsCviewDriver20Dto.IrpStatusCode = status;

                mcsCviewDriver20Dto.IrpStatusDate =
                    StringUtil.ConvertToDateTime(strClientAndAccountStusAndDate[1]);

                // The account record uses the client's addresses, not a fleet's, looked up by the
                // account number parsed from CarrierAccountNo.
                var ds = _cViewXMLBaseLineDao.getClientAddress(
                    StringUtil.ConvertToInt(cViewXMLBaseLineDto.CarrierAccountNo));

                var bValid = true;

                // The physical row here needs only state and city, not zip. The first bad row ends
                // the scan through bValid, and the record comes back as null.
                for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                        AddressTypeDbValues.PhysicalAdd)
                    {
                        if (ds.Tables[0].Rows[i]["Juris"] == null ||
                            ds.Tables[0].Rows[i]["Juris"].ToString().Trim() == "" ||
                            ds.Tables[0].Rows[i]["City"] == null || ds.Tables[0].Rows[i]["City"].ToString().Trim() == ""
                        )
                        {
                            logString.AppendLine("[" + DateTime.Now.ToString() +
                                                 "]FAILED  :Client Physical Address can not have Blank State or City for the Account#" +
                                                 cViewXMLBaseLineDto.CarrierAccountNo);
                            bValid = false;
                            break;
                        }
                    }
                }

                if (!bValid)
                    return null;

                // The second pass copies the rows; physical rows were checked above, so only
                // mailing rows are tested again here.
                for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                        AddressTypeDbValues.PhysicalAdd)
                    {
                        mcsCviewDriver20Dto.AddrTypePhyCd = GlobalAddressTypeValues.PhysicalAdd;
                        mcsCviewDriver20Dto.PhyStreetLine1 = ds.Tables[0].Rows[i]["Address1"].ToString().Trim();
                        mcsCviewDriver20Dto.PhyStreetLine2 = ds.Tables[0].Rows[i]["Address2"].ToString().Trim();
                        mcsCviewDriver20Dto.PhyCity = ds.Tables[0].Rows[i]["City"].ToString().Trim();
                        mcsCviewDriver20Dto.PhyState = ds.Tables[0].Rows[i]["Juris"].ToString().Trim();
                        mcsCviewDriver20Dto.PhyZipCode = ds.Tables[0].Rows[i]["Zip"].ToString().Trim();
                        mcsCviewDriver20Dto.PhyCountry = ds.Tables[0].Rows[i]["COUNTRY"].ToString().Trim();
                        var strCounty = ds.Tables[0].Rows[i]["CountyCode"].ToString().Trim();
                        if (strCounty != "")
                        {
                            mcsCviewDriver20Dto.PhyCounty = strCounty;
                        }
                        else
                        {
                            mcsCviewDriver20Dto.PhyCounty = string.Empty;
                        }
                    }
                    else if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                             AddressTypeDbValues.MailingAdd)
                    {
                        // An incomplete mailing row is logged as FAILED, but the record is still
                        // returned, without mailing fields.
                        if (ds.Tables[0].Rows[i]["Juris"] == null ||
                            ds.Tables[0].Rows[i]["Juris"].ToString().Trim() == "" || ds.Tables[0].Rows[i]["Zip"] == null ||
                            ds.Tables[0].Rows[i]["Zip"].ToString().Trim() == "" ||
                            ds.Tables[0].Rows[i]["City"] == null || ds.Tables[0].Rows[i]["City"].ToString().Trim() == ""
                        )
                        {
                            logString.AppendLine("[" + DateTime.Now.ToString() +
                                                 "]FAILED  :Client Mailing Address can not have Blank State, Zip or City for the Account#" +
                                                 cViewXMLBaseLineDto.CarrierAccountNo);
                        }
                        else
                        {
                            mcsCviewDriver20Dto.AddrTypeMailCd = GlobalAddressTypeValues.MailingAdd;
                            mcsCviewDriver20Dto.MailStreetLine1 = ds.Tables[0].Rows[i]["Address1"].ToString().Trim();
                            mcsCviewDriver20Dto.MailStreetLine2 = ds.Tables[0].Rows[i]["Address2"].ToString().Trim();
                            mcsCviewDriver20Dto.MailCity = ds.Tables[0].Rows[i]["City"].ToString().Trim();
                            mcsCviewDriver20Dto.MailState = ds.Tables[0].Rows[i]["Juris"].ToString().Trim();
                            mcsCviewDriver20Dto.MailZipCode = ds.Tables[0].Rows[i]["Zip"].ToString().Trim();
                            mcsCviewDriver20Dto.MailCountry = ds.Tables[0].Rows[i]["COUNTRY"].ToString().Trim();
                            var strCounty = ds.Tables[0].Rows[i]["CountyCode"].ToString().Trim();
                            if (strCounty != "")
                            {
                                mcsCviewDriver20Dto.MailCounty = strCounty;
                            }
                            else
                            {
                                mcsCviewDriver20Dto.MailCounty = string.Empty;
                            }
                        }
                    }
                }


                mcsCviewDriver20Dto.CreateTs = DateTime.Now;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewDriverBaseLineQueryService.getCViewDriverT0020Dto()", e);
                logString.AppendLine("Error occured for account :" + cViewXMLBaseLineDto.CarrierAccountNo + " : " +
                                     e.Message);
                throw new Exception("Exception in CViewDriverBaseLineQueryService.getCViewDriverT0020Dto()", e);
            }

            return mcsCviewDriver20Dto;
        }

        public McsCviewDriver21Dto getCViewDriverT0021Dto(CViewXMLBaseLineDto cviewXMLBaseLineDto,
            StringBuilder logString)
        {
            // Builds the IRP fleet record from a baseline row. Identity fields and the expiry date
            // are set before the try block, so a bad expiry date throws directly, with no logging
            // or wrapping; later failures go through the catch. It returns null when a physical
            // address row lacks state or city.
            var mcsCviewDriver21Dto = new McsCviewDriver21Dto();

            mcsCviewDriver21Dto.IrpAccountNumber = StringUtil.ConvertToInt(cviewXMLBaseLineDto.CarrierAccountNo);
            mcsCviewDriver21Dto.IrpAccountType = "I";
            mcsCviewDriver21Dto.IrpCarrierIdNumber = cviewXMLBaseLineDto.AccountUsdotNo;
            mcsCviewDriver21Dto.FleetNumber = (short) cviewXMLBaseLineDto.FleetNumber;
            // Unlike T0019, the expiry uses the row's own year, month and day. An impossible
            // combination, such as day 31 in a 30-day month, throws ArgumentOutOfRangeException
            // before the try.
            var expDate = new DateTime((int) cviewXMLBaseLineDto.FleetExpCCYY,
                (int) cviewXMLBaseLineDto.FleetExpMM,
                (int) cviewXMLBaseLineDto.FleetExpDay);
            // The effective, expiry and update dates all come straight from the baseline row; only
            // the expiry is rebuilt from its parts.
            mcsCviewDriver21Dto.FleetEffDate = cviewXMLBaseLineDto.FleetEffDate;
            mcsCviewDriver21Dto.FleetExpireDate = expDate;
            mcsCviewDriver21Dto.FleetUpdateDate = cviewXMLBaseLineDto.FleetUpdateDate;
            mcsCviewDriver21Dto.LegalName = cviewXMLBaseLineDto.AccountName;
            mcsCviewDriver21Dto.FleetType = cviewXMLBaseLineDto.FleetType;
            mcsCviewDriver21Dto.DBAName = cviewXMLBaseLineDto.FleetDBA;

            try
            {
                // The real expiry month is passed here, with "I" as the last argument, where T0019
                // passes 12 and "F".
                var ds = _cViewXMLBaseLineDao.getFleetAddress(mcsCviewDriver21Dto.IrpAccountNumber,
                    mcsCviewDriver21Dto.FleetNumber, (int) cviewXMLBaseLineDto.FleetExpCCYY,
                    (int) cviewXMLBaseLineDto.FleetExpMM, "I");

                // Address validation runs before the status calculation, so an invalid physical
                // address returns null without querying the vehicle status. This check does not
                // guard against a null dataset.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                        AddressTypeDbValues.PhysicalAdd)
                    {
                        if (ds.Tables[0].Rows[i]["Juris"] == null ||
                            ds.Tables[0].Rows[i]["Juris"].ToString().Trim() == "" ||
                            ds.Tables[0].Rows[i]["City"] == null || ds.Tables[0].Rows[i]["City"].ToString().Trim() == ""
                        )
                        {
                            logString.AppendLine("[" + DateTime.Now.ToString() +
                                                 "]FAILED  :Fleet Physical Address can not have Blank State or City for Account Number,Fleet Number,Year is:" +
                                                 mcsCviewDriver21Dto.IrpAccountNumber.ToString() + "," +
                                                 mcsCviewDriver21Dto.FleetNumber.ToString() + "," +
                                                 cviewXMLBaseLineDto.FleetExpCCYY.ToString() + "," +
                                                 cviewXMLBaseLineDto.FleetExpMM.ToString());
                            return null;
                        }
                    }
                }

                //record status calculation
                var CViewClientNDate = new[]
                {
                    cviewXMLBaseLineDto.ClientStatus,
                    StringUtil.DateTimeToString(cviewXMLBaseLineDto.ClientLastUpdts)
                };
                // The account pair is dated by AccountStatusEffDt, while the baseline T0020
                // builder dates the account by IrpAccountLastUpdDate.
                var CViewIRPNDate = new[]
                {
                    cviewXMLBaseLineDto.IrpAccountStatus,
                    StringUtil.DateTimeToString(cviewXMLBaseLineDto.AccountStatusEffDt)
                };
                // The fleet pair uses the row's fleet status and its effective date. It feeds both
                // the fleet suspension and closure rules and the default max-date calculation.
                var CViewFleetNDate = new[]
                {
                    cviewXMLBaseLineDto.FleetStatus,
                    StringUtil.DateTimeToString(cviewXMLBaseLineDto.FleetStatusEffDt)
                };

                // Unlike the baseline T0020 builder, this vehicle check has no USDOT range guard.
                var checkVehicle = _cViewXMLBaseLineDao.checkVehicleStatus(cviewXMLBaseLineDto.AccountUsdotNo.ToString());

                // Passing expDate lets the T0021 rule mark a fleet as "900", dated at expDate,
                // once it is past the IRP grace period and no earlier rule matched.
                var CViewStatusAndDate = getStatusCodeNDate(CViewClientNDate,
                    CViewIRPNDate, CViewFleetNDate, checkVehicle, "T0021", expDate);

                var CViewStatusCode = CViewStatusAndDate[0];

                var FleetStatusDate = StringUtil.ConvertToDateTime(CViewStatusAndDate[1]);
                // A parse result of DateTime.MinValue counts as a missing date and is thrown,
                // before any status field is set on the record.
                if (FleetStatusDate == DateTime.MinValue)
                {
                    throw new Exception(" : FLEET STATUS DATE is null");
                }
                mcsCviewDriver21Dto.FleetStatusCode = CViewStatusCode;

                mcsCviewDriver21Dto.FleetStatusDate = FleetStatusDate;

                // Physical rows were already checked. Mailing rows missing state, zip or city are
                // logged with the account, fleet, year and month, then skipped with continue.
                for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                        AddressTypeDbValues.PhysicalAdd)
                    {
                        mcsCviewDriver21Dto.AddrTypePhyCd = GlobalAddressTypeValues.PhysicalAdd;
                        mcsCviewDriver21Dto.PhyStreetLine1 = ds.Tables[0].Rows[i]["Address1"].ToString().Trim();
                        mcsCviewDriver21Dto.PhyStreetLine2 = ds.Tables[0].Rows[i]["Address2"].ToString().Trim();
                        mcsCviewDriver21Dto.PhyCity = ds.Tables[0].Rows[i]["City"].ToString().Trim();
                        mcsCviewDriver21Dto.PhyState = ds.Tables[0].Rows[i]["Juris"].ToString().Trim();
                        mcsCviewDriver21Dto.PhyZipCode = ds.Tables[0].Rows[i]["Zip"].ToString().Trim();
                        mcsCviewDriver21Dto.PhyCountry = ds.Tables[0].Rows[i]["COUNTRY"].ToString().Trim();
                        var strCounty = ds.Tables[0].Rows[i]["CountyCode"].ToString().Trim();
                        if (strCounty != "")
                        {
                            mcsCviewDriver21Dto.PhyCounty = strCounty;
                        }
                        else
                        {
                            mcsCviewDriver21Dto.PhyCounty = string.Empty;
                        }
                    }
                    else if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                             AddressTypeDbValues.MailingAdd)
                    {
                        if (ds.Tables[0].Rows[i]["Juris"] == null ||
                            ds.Tables[0].Rows[i]["Juris"].ToString().Trim() == "" || ds.Tables[0].Rows[i]["Zip"] == null ||
                            ds.Tables[0].Rows[i]["Zip"].ToString().Trim() == "" ||
                            ds.Tables[0].Rows[i]["City"] == null || ds.Tables[0].Rows[i]["City"].ToString().Trim() == ""
                        )
                        {
                            logString.AppendLine("[" + DateTime.Now.ToString() +
                                                 "]FAILED  :Fleet Mailing Address can not have Blank State,Zip or City for Account Number,Fleet Number,Year is:" +
                                                 mcsCviewDriver21Dto.IrpAccountNumber.ToString() + "," +
                                                 mcsCviewDriver21Dto.FleetNumber.ToString() + "," +
                                                 cviewXMLBaseLineDto.FleetExpCCYY.ToString() + "," +
                                                 cviewXMLBaseLineDto.FleetExpMM.ToString());
                            continue;
                            
                        }

                        mcsCviewDriver21Dto.AddrTypeMailCd = GlobalAddressTypeValues.MailingAdd;
                        mcsCviewDriver21Dto.MailStreetLine1 = ds.Tables[0].Rows[i]["Address1"].ToString().Trim();
                        mcsCviewDriver21Dto.MailStreetLine2 = ds.Tables[0].Rows[i]["Address2"].ToString().Trim();
                        mcsCviewDriver21Dto.MailCity = ds.Tables[0].Rows[i]["City"].ToString().Trim();
                        mcsCviewDriver21Dto.MailState = ds.Tables[0].Rows[i]["Juris"].ToString().Trim();
                        mcsCviewDriver21Dto.MailZipCode = ds.Tables[0].Rows[i]["Zip"].ToString().Trim();
                        mcsCviewDriver21Dto.MailCountry = ds.Tables[0].Rows[i]["COUNTRY"].ToString().Trim();
                        var strCounty = ds.Tables[0].Rows[i]["CountyCode"].ToString().Trim();
                        if (strCounty != "")
                        {
                            mcsCviewDriver21Dto.MailCounty = strCounty;
                        }
                        else
                        {
                            mcsCviewDriver21Dto.MailCounty = string.Empty;
                        }
                    }
                }


                mcsCviewDriver21Dto.CreateTs = DateTime.Now;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewDriverBaseLineQueryService.getCViewDriverT0021Dto()", e);
                logString.AppendLine("Error occured for account :" + cviewXMLBaseLineDto.CarrierAccountNo +
                                     ", Fleet No :" + cviewXMLBaseLineDto.FleetNumber.ToString() +
                                     ", Fleet Expiry Year :" + cviewXMLBaseLineDto.FleetExpCCYY.ToString() +
                                     "Fleet Expiry Month:" + cviewXMLBaseLineDto.FleetExpMM.ToString() + e.Message);
                throw new Exception("Exception in CViewDriverBaseLineQueryService.getCViewDriverT0021Dto()", e);
            }

            return mcsCviewDriver21Dto;
        }

        public McsCviewDriver22Dto getCViewDriverT0022Dto(CViewXMLBaseLineDto cViewXMLT0022Dto, StringBuilder logString)
        {
            // Builds an IRP vehicle record from a baseline row. It copies vehicle, title and
            // registration data and switches to temporary-authority dates when they apply. It then
            // derives a vehicle status, runs the status chain as T0022, fills the IFTA license
            // number and validates the mandatory fields. Every failure is thrown, and errorValues
            // carries the short reason into the tab-separated line the catch writes.
            var mcsCviewDriver22Dto = new McsCviewDriver22Dto();
            // Holds the short reason text for the log line. It is set just before each deliberate
            // throw and stays null for other exceptions.
            string errorValues = null;

            try
            {
                // The fleet expiry is built from the row's year, month and day. It serves as the
                // fleet expiry, the default registration expiry and the weight expiry.
                var expDate = new DateTime((int) cViewXMLT0022Dto.FleetExpCCYY,
                    (int) cViewXMLT0022Dto.FleetExpMM, (int) cViewXMLT0022Dto.FleetExpDay);

                mcsCviewDriver22Dto.FleetExpireDate = expDate;
                mcsCviewDriver22Dto.Vin = cViewXMLT0022Dto.VIN;

                // Title numbers are cut to their first 17 characters; shorter or blank values are
                // copied as they are.
                if (StringUtil.isNotBlank(cViewXMLT0022Dto.TitleNo) && cViewXMLT0022Dto.TitleNo.Length > 17)
                {
                    mcsCviewDriver22Dto.TitleNumber = cViewXMLT0022Dto.TitleNo.Substring(startIndex: 0, length: 17);
                }
                else
                {
                    mcsCviewDriver22Dto.TitleNumber = cViewXMLT0022Dto.TitleNo;
                }

                // A blank title jurisdiction is stored as empty instead of being mapped, where the
                // mapping would give "USAL".
                if (StringUtil.isBlank(cViewXMLT0022Dto.TitleJur))
                {
                    mcsCviewDriver22Dto.TitleJurisdiction = string.Empty;
                }
                else
                {
                    mcsCviewDriver22Dto.TitleJurisdiction =
                        getTitleJurisdictionforT0022(cViewXMLT0022Dto.TitleJur);
                }

                // OwnerName keeps the full lessor name; OperatorName below gets the same value cut
                // to 55 characters.
                mcsCviewDriver22Dto.OwnerName = cViewXMLT0022Dto.LessorNm;
                mcsCviewDriver22Dto.ModelYear = cViewXMLT0022Dto.ModelCCYY;
                mcsCviewDriver22Dto.Make = cViewXMLT0022Dto.ModelmakeInd;

                // The raw body style is stored and tested here, while the T0028 builders map it
                // through the BodyStyle lookup first.
                var strBodyStyle = cViewXMLT0022Dto.BodyStyle;

                mcsCviewDriver22Dto.Type = strBodyStyle;
                mcsCviewDriver22Dto.Model = cViewXMLT0022Dto.Model;
                // The fuel type is translated by getSaferCodesForFuelType, so unknown or null
                // codes become "O".
                mcsCviewDriver22Dto.Fuel = getSaferCodesForFuelType(cViewXMLT0022Dto.FuelTypeInd);
                mcsCviewDriver22Dto.UnladenWeight = cViewXMLT0022Dto.UnladenWeight;
                mcsCviewDriver22Dto.NumberOfAxles = cViewXMLT0022Dto.Axles;

                mcsCviewDriver22Dto.FleetType = cViewXMLT0022Dto.FleetType;

                // For body style BU or BS, in any case, NumberOfAxles is overwritten with the seat
                // count cut to two characters. 45 seats give 45 and 120 seats give 12.
                if (StringUtil.equalsIgnoreCaseOr(strBodyStyle, "BU", "BS"))
                {
                    var strSeat = getSeatsWithTwoDigits((short) cViewXMLT0022Dto.NoOfSeats);

                    mcsCviewDriver22Dto.NumberOfAxles = StringUtil.ConvertToShort(strSeat);
                }


                mcsCviewDriver22Dto.TransactionID = cViewXMLT0022Dto.TransactionID;

                mcsCviewDriver22Dto.CombinedAxles = cViewXMLT0022Dto.CombinedAxles;
                mcsCviewDriver22Dto.UnitNumber = cViewXMLT0022Dto.UnitNo;
                // LastUpdateDate is today with no time part, while CreateTs below keeps the full
                // timestamp.
                mcsCviewDriver22Dto.LastUpdateDate = DateTime.Now.Date;
                // The interstate flag is "1" in both T0022 builders and "0" in both T0028
                // builders.
                mcsCviewDriver22Dto.InterstateFlag = "1";
                // The registration start defaults to the registration date and the expiry to the
                // fleet expiry; the branches below may replace them.
                mcsCviewDriver22Dto.SupEffectiveDate = cViewXMLT0022Dto.RegistrationDate;
                mcsCviewDriver22Dto.RegistrationStartDate = cViewXMLT0022Dto.RegistrationDate;
                mcsCviewDriver22Dto.RegistrationExpireDate = expDate;
                mcsCviewDriver22Dto.LicensePlateNumber = cViewXMLT0022Dto.PlateNbr;

                // && binds tighter than ||. Temporary-authority dates therefore apply when a TA
                // issue date exists and either no cab card was issued, or the supplement type is
                // RST with a status other than C.
                if (cViewXMLT0022Dto.TAIssueDt != DateTime.MinValue &&
                    (cViewXMLT0022Dto.CabCardIssueDt == DateTime.MinValue ||
                     StringUtil.equalsIgnoreCase(cViewXMLT0022Dto.SuppTypeI, "RST") &&
                     !StringUtil.equalsIgnoreCase(cViewXMLT0022Dto.SupStatusInd, "C")))
                {
                    mcsCviewDriver22Dto.RegistrationStartDate = cViewXMLT0022Dto.TAEffectivedate;
                    mcsCviewDriver22Dto.RegistrationExpireDate = cViewXMLT0022Dto.TAExpiredate;

                    // With no plate the tear number goes to TempRegID, and LicensePlateNumber
                    // stays blank. The T0022 validator does not check the plate.
                    if (StringUtil.isBlank(cViewXMLT0022Dto.PlateNbr))
                    {
                        mcsCviewDriver22Dto.TempRegID = cViewXMLT0022Dto.TearNo;
                    }
                }

                else
                {
                    // For service types outside this list, the start date becomes the latest
                    // full-year registration start from the supplement DAO, but only when the DAO
                    // returns a real date. A MinValue result keeps the registration date.
                    if (!StringUtil.equalsIgnoreCaseOr(cViewXMLT0022Dto.ServiceTypeI, "AVE", "AXT", "RWC", "AFT", "AAC", "AFL", "VCT"))
                    {
                        //get latest full year registration   

                        var latestFullYearRegStartDate = _vehicleSupplementDao.getRegistrationStartDate(
                            cViewXMLT0022Dto.IrpAccountNumber,
                            (short) cViewXMLT0022Dto.FleetNumber,
                            cViewXMLT0022Dto.FleetExpCCYY,
                            cViewXMLT0022Dto.FleetExpMM,
                            (short) cViewXMLT0022Dto.SuppNbr,
                            cViewXMLT0022Dto.VIN);

                        if (latestFullYearRegStartDate != DateTime.MinValue)
                        {
                            mcsCviewDriver22Dto.RegistrationStartDate = latestFullYearRegStartDate;
                        }
                    }
                }

                var FleetExpDate = DateTime.MinValue;

                //Dates

                var CViewClientNDate = new[]
                {
                    cViewXMLT0022Dto.ClientStatus,
                    StringUtil.DateTimeToString(cViewXMLT0022Dto.ClientLastUpdts)
                };
                // The account pair is dated by AccountStatusEffDt and the client pair by
                // ClientLastUpdts. Both are formatted with DateTimeToString for the max-date
                // calculation.
                var CViewIRPNDate = new[]
                {
                    cViewXMLT0022Dto.IrpAccountStatus,
                    StringUtil.DateTimeToString(cViewXMLT0022Dto.AccountStatusEffDt)
                };
                var CViewFleetNDate = new[]
                {
                    cViewXMLT0022Dto.FleetStatus,
                    StringUtil.DateTimeToString(cViewXMLT0022Dto.FleetStatusEffDt)
                };

                // RegStatusCode is trimmed before the comparison, so a null value throws
                // NullReferenceException, which the catch wraps.
                var RegStatus = cViewXMLT0022Dto.RegStatusCode;

                var VehicleStatus = cViewXMLT0022Dto.FleetVehicleStatus;
                var VehDeletedDate = string.Empty;
                var RegistrationDate = cViewXMLT0022Dto.RegistrationDate;
                var RegWindowDate = new DateTime(Convert.ToInt32(cViewXMLT0022Dto.FleetExpCCYY),
                    Convert.ToInt32(cViewXMLT0022Dto.FleetExpMM), Convert.ToInt32(cViewXMLT0022Dto.FleetExpDay));

                // The vehicle status is derived for the status chain. A suspended registration
                // becomes "OOS". Otherwise, a registration window that ended before today turns a
                // status other than D into "D". In every other case the fleet vehicle status
                // passes through unchanged.
                if (RegStatus.Trim() == RegistrantDto.RegistrationStatus.SUSPENDED)
                {
                    VehicleStatus = "OOS";
                    RegWindowDate = RegistrationDate;
                }
                else if (RegWindowDate < DateTime.Now.Date && VehicleStatus != "D")
                {
                    VehicleStatus = "D";
                    VehDeletedDate = StringUtil.DateToString(RegWindowDate);
                }

                // The vehicle pair's date is the registration date formatted with DateToString,
                // and it takes part in the default max-date calculation.
                var CViewSupplementStatus =
                    new[] {VehicleStatus, StringUtil.DateToString(RegistrationDate)};

                // RegistrationExpireDate drives the expiry rule, so a vehicle on temporary
                // authority is checked against its TA expiry rather than the fleet expiry.
                var CViewStatusAndDate = getStatusCodeNDate(CViewClientNDate, CViewIRPNDate, CViewFleetNDate,
                    CViewSupplementStatus, "T0022", mcsCviewDriver22Dto.RegistrationExpireDate);

                var CViewStatusCode = CViewStatusAndDate[0];

                var statusCount = new Dictionary<int, int>() {{100, 0}, {900, 0}, {961, 0}, {950, 0}};

                updateStatusCodeCount(CViewStatusCode, statusCount);

                mcsCviewDriver22Dto.IrpStatusCode = CViewStatusCode;
                // The chosen date string is parsed back to a DateTime; the validator later treats
                // a MinValue result as a missing IRP status date.
                mcsCviewDriver22Dto.IrpStatusDate = StringUtil.ConvertToDateTime(CViewStatusAndDate[1]);
                mcsCviewDriver22Dto.IrpAccountNumber = cViewXMLT0022Dto.IrpAccountNumber;
                // The account and fleet numbers are set only after the status is known, so a
                // failure before this point logs them from the input row, not from the record.
                mcsCviewDriver22Dto.FleetNumber = (short) cViewXMLT0022Dto.FleetNumber;

                // This tests the input FleetVehicleStatus, not the derived status above. Only
                // vehicles already marked D have their registration expiry replaced by the deleted
                // date, and a missing deleted date is an error.
                if (StringUtil.equalsIgnoreCase(cViewXMLT0022Dto.FleetVehicleStatus, "D"))
                {
                    var deletedDate = cViewXMLT0022Dto.VehDeletedDate;
                    if (cViewXMLT0022Dto.VehDeletedDate != DateTime.MinValue)
                    {
                        mcsCviewDriver22Dto.RegistrationExpireDate = cViewXMLT0022Dto.VehDeletedDate;
                    }
                    else
                    {
                        errorValues = " : Vehicle Deleted Date is null";
                        throw new Exception(" : Vehicle Deleted Date is null");
                    }
                }

                // OperatorName is the lessor name cut to 55 characters; a null lessor name gives a
                // null OperatorName.
                if (cViewXMLT0022Dto.LessorNm != null && cViewXMLT0022Dto.LessorNm.Length > 55)
                {
                    mcsCviewDriver22Dto.OperatorName =
                        cViewXMLT0022Dto.LessorNm.Substring(startIndex: 0, length: 55);
                }
                else
                {
                    mcsCviewDriver22Dto.OperatorName = cViewXMLT0022Dto.LessorNm;
                }

                mcsCviewDriver22Dto.SafetyCarrier = cViewXMLT0022Dto.SafetyCarrier;

                // The carrier ID is copied only for USDOT numbers from 1 to 999,999,999.
                // SafetyCarrier above is copied unconditionally, and it decides whether the date
                // checks in validateMandatoryFields run.
                if (cViewXMLT0022Dto.Usdot > 0 && cViewXMLT0022Dto.Usdot < 1000000000)
                {
                    mcsCviewDriver22Dto.IrpCarrierIdNumber = cViewXMLT0022Dto.Usdot;
                }

                // The account is read with no null check; if getAccount returns null, the next
                // line throws and the catch wraps it.
                var accountDto =
                    _iAccountQueryService.getAccount(Convert.ToInt32(mcsCviewDriver22Dto.IrpAccountNumber));

                // The result of this block: "0", or any value that does not convert to a positive
                // int, ends up empty. A positive account number becomes the client TIN when
                // CallIFTAService is on and getCANAccount finds the client. It stays the account
                // number when that lookup returns null, and becomes empty when the setting is off.
                mcsCviewDriver22Dto.IftaLicenseNumber =
                    StringUtil.equalsIgnoreCase(accountDto.IFTAAccountNo, "0")
                        ? string.Empty
                        : accountDto.IFTAAccountNo;

                if (StringUtil.ConvertToInt(accountDto.IFTAAccountNo) > 0)
                {
                    if (UtilSettings.CallIFTAService)
                    {
                        var ifClientDto =
                            _iCustomerQueryService.getCANAccount(mcsCviewDriver22Dto.IrpAccountNumber);

                        if (ifClientDto != null)
                        {
                            mcsCviewDriver22Dto.IftaLicenseNumber = ifClientDto.getEntClientDto().tin.ToString();
                        }
                    }
                    else
                    {
                        mcsCviewDriver22Dto.IftaLicenseNumber = string.Empty;
                    }
                }
                else
                {
                    mcsCviewDriver22Dto.IftaLicenseNumber = string.Empty;
                }

                mcsCviewDriver22Dto.WgtGroupNbr = cViewXMLT0022Dto.WgtGrpNo;
                mcsCviewDriver22Dto.Gvw = cViewXMLT0022Dto.GrossWgtQ;
                mcsCviewDriver22Dto.GvwExpireDate = expDate;
                // The service type is copied as is; it is the same value tested against the
                // excluded list above.
                mcsCviewDriver22Dto.VehSrvcType = cViewXMLT0022Dto.ServiceTypeI;
                mcsCviewDriver22Dto.SupNbr = (short) cViewXMLT0022Dto.SuppNbr;
                mcsCviewDriver22Dto.SupCreateTs = cViewXMLT0022Dto.SupCreateTs;
                mcsCviewDriver22Dto.SupType = cViewXMLT0022Dto.SuppTypeI;

                mcsCviewDriver22Dto.InvoiceDate = cViewXMLT0022Dto.Invoicedate;
                mcsCviewDriver22Dto.PaymentDate = cViewXMLT0022Dto.PaymentDate;

                mcsCviewDriver22Dto.CreateTs = DateTime.Now;

                // validateMandatoryFields returns the first failed rule as text starting with " :
                // ". Any non-empty result is thrown and kept in errorValues for the log line.
                errorValues = validateMandatoryFields(mcsCviewDriver22Dto);
                if (!string.IsNullOrEmpty(errorValues))
                {
                    throw new Exception(errorValues);
                }

                var strModelYear = mcsCviewDriver22Dto.ModelYear;
                if (StringUtil.isBlank(strModelYear) &&
                    StringUtil.ConvertToInt(strModelYear) <= 0)
                {
                    errorValues = " : MODEL YEAR is blank";
                    throw new Exception(" : MODEL YEAR is blank");
                }

                var strMake = mcsCviewDriver22Dto.Make;
                if (StringUtil.isBlank(strMake))
                {
                    errorValues = " : MAKE is blank";
                    throw new Exception(" : MAKE is blank");
                }


                var dtGVW = StringUtil.ConvertToDateTime(mcsCviewDriver22Dto.GvwExpireDate);
                if (dtGVW == DateTime.MinValue)
                {
                    errorValues = " : WEIGHT EXPIRE DATE is blank";
                    throw new Exception(" : WEIGHT EXPIRE DATE is blank");
                }
            }
            catch (Exception e)
            {
                // The catch writes one tab-separated line: account, fleet, expiry as
                // year-month-day, supplement number, vehicle ID and the short reason. A null
                // errorValues prints as nothing, because string concatenation turns null into an
                // empty string.
                logger.fatal("Exception in CViewXMLBaseLineServiceImpl.getCViewDriverT0022Dto()", e);

                var strExpiryDate = cViewXMLT0022Dto.FleetExpCCYY + "-" + cViewXMLT0022Dto.FleetExpMM + "-" +
                                    cViewXMLT0022Dto.FleetExpDay;

                logString.AppendLine("\t" + cViewXMLT0022Dto.IrpAccountNumber.ToString() + "\t\t" +
                                     cViewXMLT0022Dto.FleetNumber.ToString() + "\t\t :" + strExpiryDate + "\t\t" +
                                     cViewXMLT0022Dto.SuppNbr + "\t\t" + cViewXMLT0022Dto.VehId + "\t" + errorValues);

                throw new Exception("Exception in CViewDriverBaseLineQueryService.getCViewDriverT0022Dto()", e);
            }

            return mcsCviewDriver22Dto;
        }

        public McsCviewDriver28Dto getCViewDriverT0028Dto(CViewXMLBaseLineDto cViewXMLT0028Dto, StringBuilder logString)
        {
            // Builds the T0028 vehicle record from a baseline row, following the T0022 builder
            // with these differences. The title jurisdiction is always mapped, the body style goes
            // through the BodyStyle lookup and only BU swaps in the seat count, and the interstate
            // flag is "0". The temporary-authority test has no RST clause and uses the tear number
            // as the plate, and the chain runs as T0028, which has no expiry rule.
            var mcsCviewDriver28Dto = new McsCviewDriver28Dto();
            string errorValues = null;
            try
            {
                var expDate = new DateTime((int) cViewXMLT0028Dto.FleetExpCCYY,
                    (int) cViewXMLT0028Dto.FleetExpMM, (int) cViewXMLT0028Dto.FleetExpDay);

                mcsCviewDriver28Dto.FleetExpireDate = expDate;
                // The VIN is copied as is; unlike the title number and operator name, it is not
                // cut.
                mcsCviewDriver28Dto.Vin = cViewXMLT0028Dto.VIN;

                if (StringUtil.isNotBlank(cViewXMLT0028Dto.TitleNo) && cViewXMLT0028Dto.TitleNo.Length > 17)
                {
                    mcsCviewDriver28Dto.TitleNumber = cViewXMLT0028Dto.TitleNo.Substring(startIndex: 0, length: 17);
                }
                else
                {
                    mcsCviewDriver28Dto.TitleNumber = cViewXMLT0028Dto.TitleNo;
                }


                // Mapped even when blank, so a blank jurisdiction becomes "USAL" here instead of
                // staying empty as in the T0022 builders.
                mcsCviewDriver28Dto.TitleJurisdiction =
                    getTitleJurisdictionforT0022(cViewXMLT0028Dto.TitleJur);

                mcsCviewDriver28Dto.OwnerName = cViewXMLT0028Dto.LessorNm;
                mcsCviewDriver28Dto.ModelYear = cViewXMLT0028Dto.ModelCCYY;
                mcsCviewDriver28Dto.Make = cViewXMLT0028Dto.ModelmakeInd;

                // Translated through the BodyStyle member imported from Constants. The translated
                // value, not the raw code, is stored and tested for BU below.
                var strBodyStyle = BodyStyle[cViewXMLT0028Dto.BodyStyle];

                mcsCviewDriver28Dto.Type = strBodyStyle;
                mcsCviewDriver28Dto.Model = cViewXMLT0028Dto.Model;
                mcsCviewDriver28Dto.Fuel = getSaferCodesForFuelType(cViewXMLT0028Dto.FuelTypeInd);
                mcsCviewDriver28Dto.UnladenWeight = cViewXMLT0028Dto.UnladenWeight;
                mcsCviewDriver28Dto.NumberOfAxles = cViewXMLT0028Dto.Axles;

                mcsCviewDriver28Dto.FleetType = cViewXMLT0028Dto.FleetType;

                // Only BU counts here; BS, which swaps in seats for T0022, keeps the axle count.
                if (StringUtil.equalsIgnoreCase(strBodyStyle, "BU"))
                {
                    var strSeat = getSeatsWithTwoDigits((short) cViewXMLT0028Dto.NoOfSeats);

                    mcsCviewDriver28Dto.NumberOfAxles = StringUtil.ConvertToShort(strSeat);
                }


                mcsCviewDriver28Dto.CombinedAxles = cViewXMLT0028Dto.CombinedAxles;
                mcsCviewDriver28Dto.UnitNumber = cViewXMLT0028Dto.UnitNo;
                mcsCviewDriver28Dto.LastUpdateDate = DateTime.Now.Date;
                mcsCviewDriver28Dto.InterstateFlag = "0";
                mcsCviewDriver28Dto.SupEffectiveDate = cViewXMLT0028Dto.RegistrationDate;
                mcsCviewDriver28Dto.RegistrationStartDate = cViewXMLT0028Dto.RegistrationDate;
                mcsCviewDriver28Dto.RegistrationExpireDate = expDate;
                mcsCviewDriver28Dto.LicensePlateNumber = cViewXMLT0028Dto.PlateNbr;

                // Temporary authority applies whenever a TA issue date exists and no cab card was
                // issued, whatever the supplement type or status.
                if (cViewXMLT0028Dto.TAIssueDt != DateTime.MinValue &&
                    cViewXMLT0028Dto.CabCardIssueDt == DateTime.MinValue)
                {
                    mcsCviewDriver28Dto.RegistrationStartDate = cViewXMLT0028Dto.TAEffectivedate;
                    mcsCviewDriver28Dto.RegistrationExpireDate = cViewXMLT0028Dto.TAExpiredate;

                    if (StringUtil.isBlank(cViewXMLT0028Dto.PlateNbr))
                    {
                        // The tear number becomes the license plate here, which the T0028
                        // validator requires to be non-blank.
                        mcsCviewDriver28Dto.LicensePlateNumber = cViewXMLT0028Dto.TearNo;
                    }
                }

                else
                {
                    if (!StringUtil.equalsIgnoreCaseOr(cViewXMLT0028Dto.ServiceTypeI, "AVE", "AXT", "RWC", "AFT", "AAC", "AFL", "VCT"))
                    {
                        //get latest full year registration   

                        var latestFullYearRegStartDate = _vehicleSupplementDao.getRegistrationStartDate(
                            cViewXMLT0028Dto.IrpAccountNumber,
                            (short) cViewXMLT0028Dto.FleetNumber,
                            cViewXMLT0028Dto.FleetExpCCYY,
                            cViewXMLT0028Dto.FleetExpMM,
                            (short) cViewXMLT0028Dto.SuppNbr,
                            cViewXMLT0028Dto.VIN);

                        if (latestFullYearRegStartDate != DateTime.MinValue)
                        {
                            mcsCviewDriver28Dto.RegistrationStartDate = latestFullYearRegStartDate;
                        }
                    }
                }

                var FleetExpDate = DateTime.MinValue;

                //Dates

                var CViewClientNDate = new[]
                {
                    cViewXMLT0028Dto.ClientStatus,
                    StringUtil.DateTimeToString(cViewXMLT0028Dto.ClientLastUpdts)
                };
                // Same status pairs as the T0022 builder: client by last update, account and fleet
                // by their status effective dates.
                var CViewIRPNDate = new[]
                {
                    cViewXMLT0028Dto.IrpAccountStatus,
                    StringUtil.DateTimeToString(cViewXMLT0028Dto.AccountStatusEffDt)
                };
                var CViewFleetNDate = new[]
                {
                    cViewXMLT0028Dto.FleetStatus,
                    StringUtil.DateTimeToString(cViewXMLT0028Dto.FleetStatusEffDt)
                };

                var RegStatus = cViewXMLT0028Dto.RegStatusCode;

                var VehicleStatus = cViewXMLT0028Dto.FleetVehicleStatus;
                var VehDeletedDate = string.Empty;
                var RegistrationDate = cViewXMLT0028Dto.RegistrationDate;
                var RegWindowDate = new DateTime(Convert.ToInt32(cViewXMLT0028Dto.FleetExpCCYY),
                    Convert.ToInt32(cViewXMLT0028Dto.FleetExpMM), Convert.ToInt32(cViewXMLT0028Dto.FleetExpDay));

                // The same derivation as in T0022. The derived status reaches the chain only as
                // the vehicle pair, so an expired registration window can change the code only
                // through the vehicle-deleted rule.
                if (RegStatus.Trim() == RegistrantDto.RegistrationStatus.SUSPENDED)
                {
                    VehicleStatus = "OOS";
                    RegWindowDate = RegistrationDate;
                }
                else if (RegWindowDate < DateTime.Now.Date && VehicleStatus != "D")
                {
                    VehicleStatus = "D";
                    VehDeletedDate = StringUtil.DateToString(RegWindowDate);
                }

                var CViewSupplementStatus =
                    new[] {VehicleStatus, StringUtil.DateToString(RegistrationDate)};

                // Running as T0028 skips the expiry rule in getStatusCodeNDate; the registration
                // expiry is passed but not compared there.
                var CViewStatusAndDate = getStatusCodeNDate(CViewClientNDate, CViewIRPNDate, CViewFleetNDate,
                    CViewSupplementStatus, "T0028", mcsCviewDriver28Dto.RegistrationExpireDate);

                var CViewStatusCode = CViewStatusAndDate[0];

                var statusCount = new Dictionary<int, int>() {{100, 0}, {900, 0}, {961, 0}, {950, 0}};

                updateStatusCodeCount(CViewStatusCode, statusCount);

                mcsCviewDriver28Dto.IrpStatusCode = CViewStatusCode;
                mcsCviewDriver28Dto.IrpStatusDate = StringUtil.ConvertToDateTime(CViewStatusAndDate[1]);
                mcsCviewDriver28Dto.IrpAccountNumber = cViewXMLT0028Dto.IrpAccountNumber;
                mcsCviewDriver28Dto.FleetNumber = (short) cViewXMLT0028Dto.FleetNumber;

                // As in T0022, the input status decides whether the deleted date replaces the
                // registration expiry; a missing deleted date is thrown.
                if (StringUtil.equalsIgnoreCase(cViewXMLT0028Dto.FleetVehicleStatus, "D"))
                {
                    var deletedDate = cViewXMLT0028Dto.VehDeletedDate;
                    if (cViewXMLT0028Dto.VehDeletedDate != DateTime.MinValue)
                    {
                        mcsCviewDriver28Dto.RegistrationExpireDate = cViewXMLT0028Dto.VehDeletedDate;
                    }
                    else
                    {
                        errorValues = " : Vehicle Deleted Date is null";
                        throw new Exception(" : Vehicle Deleted Date is null");
                    }
                }

                if (cViewXMLT0028Dto.LessorNm != null && cViewXMLT0028Dto.LessorNm.Length > 55)
                {
                    mcsCviewDriver28Dto.OperatorName =
                        cViewXMLT0028Dto.LessorNm.Substring(startIndex: 0, length: 55);
                }
                else
                {
                    mcsCviewDriver28Dto.OperatorName = cViewXMLT0028Dto.LessorNm;
                }

                // SafetyCarrier is copied for every record, but the T0028 validator does not read
                // it.
                mcsCviewDriver28Dto.SafetyCarrier = cViewXMLT0028Dto.SafetyCarrier;

                if (cViewXMLT0028Dto.Usdot > 0 && cViewXMLT0028Dto.Usdot < 1000000000)
                {
                    mcsCviewDriver28Dto.IrpCarrierIdNumber = cViewXMLT0028Dto.Usdot;
                }

                // The same IFTA license rules as the T0022 builder; a missing account throws and
                // is wrapped.
                var accountDto =
                    _iAccountQueryService.getAccount(Convert.ToInt32(mcsCviewDriver28Dto.IrpAccountNumber));

                mcsCviewDriver28Dto.IftaLicenseNumber =
                    StringUtil.equalsIgnoreCase(accountDto.IFTAAccountNo, "0")
                        ? string.Empty
                        : accountDto.IFTAAccountNo;


                if (StringUtil.ConvertToInt(accountDto.IFTAAccountNo) > 0)
                {
                    if (UtilSettings.CallIFTAService)
                    {
                        var ifClientDto =
                            _iCustomerQueryService.getCANAccount(mcsCviewDriver28Dto.IrpAccountNumber);

                        if (ifClientDto != null)
                        {
                            mcsCviewDriver28Dto.IftaLicenseNumber = ifClientDto.getEntClientDto().tin.ToString();
                        }
                    }
                    else
                    {
                        mcsCviewDriver28Dto.IftaLicenseNumber = string.Empty;
                    }
                }
                else
                {
                    mcsCviewDriver28Dto.IftaLicenseNumber = string.Empty;
                }

                mcsCviewDriver28Dto.WgtGroupNbr = cViewXMLT0028Dto.WgtGrpNo;
                mcsCviewDriver28Dto.Gvw = cViewXMLT0028Dto.GrossWgtQ;
                mcsCviewDriver28Dto.GvwExpireDate = expDate;
                mcsCviewDriver28Dto.VehSrvcType = cViewXMLT0028Dto.ServiceTypeI;
                mcsCviewDriver28Dto.SupNbr = (short) cViewXMLT0028Dto.SuppNbr;
                mcsCviewDriver28Dto.SupCreateTs = cViewXMLT0028Dto.SupCreateTs;
                mcsCviewDriver28Dto.SupType = cViewXMLT0028Dto.SuppTypeI;
                mcsCviewDriver28Dto.InvoiceDate = cViewXMLT0028Dto.Invoicedate;
                mcsCviewDriver28Dto.PaymentDate = cViewXMLT0028Dto.PaymentDate;
                mcsCviewDriver28Dto.CreateTs = DateTime.Now;

                // The T0028 validator checks the plate first, and applies the three registration
                // date checks to every record.
                errorValues = validateMandatoryFields(mcsCviewDriver28Dto);
                if (!string.IsNullOrEmpty(errorValues))
                {
                    throw new Exception(errorValues);
                }

                var strModelYear = mcsCviewDriver28Dto.ModelYear;
                if (StringUtil.isBlank(strModelYear) &&
                    StringUtil.ConvertToInt(strModelYear) <= 0)
                {
                    errorValues = " : MODEL YEAR is blank";
                    throw new Exception(" : MODEL YEAR is blank");
                }

                var strMake = mcsCviewDriver28Dto.Make;
                if (StringUtil.isBlank(strMake))
                {
                    errorValues = " : MAKE is blank";
                    throw new Exception(" : MAKE is blank");
                }


                var dtGVW = StringUtil.ConvertToDateTime(mcsCviewDriver28Dto.GvwExpireDate);
                if (dtGVW == DateTime.MinValue)
                {
                    errorValues = " : WEIGHT EXPIRE DATE is blank";
                    throw new Exception(" : WEIGHT EXPIRE DATE is blank");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewXMLBaseLineServiceImpl.getCViewDriverT0028Dto()", e);
                var strExpiryDate = cViewXMLT0028Dto.FleetExpCCYY + "-" + cViewXMLT0028Dto.FleetExpMM + "-" +
                                    cViewXMLT0028Dto.FleetExpDay;

                logString.AppendLine("\t" + cViewXMLT0028Dto.IrpAccountNumber.ToString() + "\t\t" +
                                     cViewXMLT0028Dto.FleetNumber.ToString() + "\t\t :" + strExpiryDate + "\t\t" +
                                     cViewXMLT0028Dto.SuppNbr + "\t\t" + cViewXMLT0028Dto.VehId + "\t" + errorValues);

                throw new Exception("Exception in CViewDriverBaseLineQueryService.getCViewDriverT0028Dto()", e);
            }

            return mcsCviewDriver28Dto;
        }

        public McsCviewDriver28CarrierDto getCViewDriverT0028CarrierDto(CViewXMLBaseLineDto cViewXMLT0028Dto,
            StringBuilder logString)
        {
            // Builds the T0028 carrier record by copying account and fleet identity, names and raw
            // statuses from the baseline row, then filling the fleet address. No status chain
            // runs, so the client, account and fleet statuses are stored exactly as read.
            var mcsCviewDriver28CarrierDto = new McsCviewDriver28CarrierDto();
            string errorValues = null;
            try
            {
                // An impossible expiry year, month or day throws here, inside the try, so it is
                // logged and wrapped.
                var expDate = new DateTime((int) cViewXMLT0028Dto.FleetExpCCYY,
                    (int) cViewXMLT0028Dto.FleetExpMM, (int) cViewXMLT0028Dto.FleetExpDay);

                mcsCviewDriver28CarrierDto.FleetExpireDate = expDate;
                // The carrier keeps the account's legal name and the DBA name from the row, with
                // no length cut.
                mcsCviewDriver28CarrierDto.LegalName = cViewXMLT0028Dto.AccountName;
                mcsCviewDriver28CarrierDto.DbaName = cViewXMLT0028Dto.DBAName;
                mcsCviewDriver28CarrierDto.AccountStatus = cViewXMLT0028Dto.IrpAccountStatus;
                mcsCviewDriver28CarrierDto.FleetStatus = cViewXMLT0028Dto.FleetStatus;
                mcsCviewDriver28CarrierDto.ClientStatus = cViewXMLT0028Dto.ClientStatus;
                mcsCviewDriver28CarrierDto.IrpAccountNumber = cViewXMLT0028Dto.IrpAccountNumber;
                mcsCviewDriver28CarrierDto.FleetNumber = (short) cViewXMLT0028Dto.FleetNumber;
                // The carrier ID and TIN are stored as strings on the row and converted with
                // StringUtil.ConvertToInt.
                mcsCviewDriver28CarrierDto.IrpCarrierIdNumber =
                    StringUtil.ConvertToInt(cViewXMLT0028Dto.IrpCarrierIDNumber);
                mcsCviewDriver28CarrierDto.Tin = StringUtil.ConvertToInt(cViewXMLT0028Dto.TIN);

                // The month and day are converted with Convert.ToInt16, which throws
                // OverflowException outside the short range. Address problems are only logged by
                // popuplateFleetAddress and never reject the carrier record.
                popuplateFleetAddress(mcsCviewDriver28CarrierDto, cViewXMLT0028Dto.FleetExpCCYY,
                    Convert.ToInt16(cViewXMLT0028Dto.FleetExpMM), Convert.ToInt16(cViewXMLT0028Dto.FleetExpDay),
                    logString);

                mcsCviewDriver28CarrierDto.CreateTs = DateTime.Now;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewXMLBaseLineServiceImpl.getCViewDriverT0028CarrierDto()", e);
                var strExpiryDate = cViewXMLT0028Dto.FleetExpCCYY + "-" + cViewXMLT0028Dto.FleetExpMM + "-" +
                                    cViewXMLT0028Dto.FleetExpDay;

                logString.AppendLine("\t" + cViewXMLT0028Dto.IrpAccountNumber.ToString() + "\t\t" +
                                     cViewXMLT0028Dto.FleetNumber.ToString() + "\t\t :" + strExpiryDate + "\t\t" +
                                     cViewXMLT0028Dto.SuppNbr + "\t\t" + cViewXMLT0028Dto.VehId + "\t" + errorValues);

                throw new Exception("Exception in CViewDriverBaseLineQueryService.getCViewDriverT0028CarrierDto()", e);
            }

            return mcsCviewDriver28CarrierDto;
        }


        /// <summary>
        /// Returns the first failing rule as " : ..." text, or an empty string when all pass. The
        /// order is model year, make, weight expiry date, then, only when SafetyCarrier is from 1
        /// to 999,999,999, the IRP status date, registration expiry and registration start. Because
        /// both model-year conditions must hold, only a blank model year fails.
        /// </summary>
        public string validateMandatoryFields(McsCviewDriver22Dto cViewDriverT0022Dto)
        {
            string toReturn = "";

            var strLicenePlateNumber = cViewDriverT0022Dto.LicensePlateNumber;
            var strModelYear = cViewDriverT0022Dto.ModelYear;
            var strMake = cViewDriverT0022Dto.Make;
            // GvwExpireDate goes through StringUtil.ConvertToDateTime, and a MinValue result
            // counts as missing.
            var dtGVW = StringUtil.ConvertToDateTime(cViewDriverT0022Dto.GvwExpireDate);

            //General Mandatory fields

            if (StringUtil.isBlank(strModelYear) &&
                StringUtil.ConvertToInt(strModelYear) <= 0)
            {
                toReturn = " : MODEL YEAR is blank";
            }
            else if (StringUtil.isBlank(strMake))
            {
                toReturn = " : MAKE is blank";
            }

            else if (dtGVW == DateTime.MinValue)
            {
                toReturn = " : WEIGHT EXPIRE DATE is null";
            }
            else
            {
                //usdot 0-999999999 -- safer validations
                if (cViewDriverT0022Dto.SafetyCarrier > 0 && cViewDriverT0022Dto.SafetyCarrier < 1000000000)
                {
                    if (cViewDriverT0022Dto.IrpStatusDate == DateTime.MinValue)
                    {
                        toReturn = " : IRP STATUS DATE is null";
                    }
                    else if (cViewDriverT0022Dto.RegistrationExpireDate == DateTime.MinValue)
                    {
                        toReturn = " : REGISTRATION_EXPIRE_DATE is null";
                    }
                    else if (cViewDriverT0022Dto.RegistrationStartDate == DateTime.MinValue)
                    {
                        toReturn = " : REGISTRATION_START_DATE is null";
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Uses the same message format as the T0022 validator. It checks for a non-blank license
        /// plate first, and applies the three date checks to every record whatever its
        /// SafetyCarrier.
        /// </summary>
        public string validateMandatoryFields(McsCviewDriver28Dto cViewDriverT0028Dto)
        {
            string toReturn = "";

            var strLicenePlateNumber = cViewDriverT0028Dto.LicensePlateNumber;
            var strModelYear = cViewDriverT0028Dto.ModelYear;
            var strMake = cViewDriverT0028Dto.Make;
            var dtGVW = StringUtil.ConvertToDateTime(cViewDriverT0028Dto.GvwExpireDate);

            //General Mandatory fields
            if (StringUtil.isBlank(strLicenePlateNumber))
            {
                toReturn = " : LICENSE PLATE NUMBER is blank";
            }
            else if (StringUtil.isBlank(strModelYear) &&
                     StringUtil.ConvertToInt(strModelYear) <= 0)
            {
                toReturn = " : MODEL YEAR is blank";
            }
            else if (StringUtil.isBlank(strMake))
            {
                toReturn = " : MAKE is blank";
            }
            else if (dtGVW == DateTime.MinValue)
            {
                toReturn = " : WEIGHT EXPIRE DATE is null";
            }
            else
            {
                if (cViewDriverT0028Dto.IrpStatusDate == DateTime.MinValue)
                {
                    toReturn = " : IRP STATUS DATE is null";
                }
                else if (cViewDriverT0028Dto.RegistrationExpireDate == DateTime.MinValue)
                {
                    toReturn = " : REGISTRATION_EXPIRE_DATE is null";
                }
                else if (cViewDriverT0028Dto.RegistrationStartDate == DateTime.MinValue)
                {
                    toReturn = " : REGISTRATION_START_DATE is null";
                }
            }

            return toReturn;
        }

        public McsCviewDriver22Dto getCViewDriverT0022Dto(FleetVehicleDto fleetVehDto, RegistrantDto regDto,
            VehicleSupplementDto vehSupDto, SupplementDto supDto, VehicleDto vehDto, StringBuilder logString)
        {
            // Builds the T0022 vehicle record from separate fleet-vehicle, registrant,
            // vehicle-supplement, supplement and vehicle objects instead of a view row. The fleet
            // comes from the fleet service, and the client and account statuses from the daily
            // DAO. vehSupDto may be null and is checked before each use; the other objects are
            // used without checks.
            var mcsCviewDriver22Dto = new McsCviewDriver22Dto();
            string errorValues = string.Empty;
            var expDate = DateTime.MinValue;
            try
            {
                // The expiry is the last day of the fleet expiry month: DaysInMonth gives 29 for
                // month 2 in a leap year and 28 otherwise, and 30 or 31 for the other months. If
                // this throws, expDate stays MinValue and the catch logs that value.
                expDate =
                    new DateTime(fleetVehDto.FltExpCcYy, fleetVehDto.FltExpMm,
                        DateTime.DaysInMonth(fleetVehDto.FltExpCcYy, fleetVehDto.FltExpMm));

                // The fleet fetched here supplies the fleet type, status and status date; if
                // getFleet returns null, its first use throws.
                var entFleet = _iFleetQueryService.getFleet(fleetVehDto.AccountNo, fleetVehDto.FltNbr,
                    fleetVehDto.FltExpCcYy, fleetVehDto.FltExpMm);

                mcsCviewDriver22Dto.FleetExpireDate = expDate;
                mcsCviewDriver22Dto.Vin = vehDto.VIN;

                if (StringUtil.isNotBlank(regDto.TitleNo) && regDto.TitleNo.Length > 17)
                {
                    mcsCviewDriver22Dto.TitleNumber = regDto.TitleNo.Substring(startIndex: 0, length: 17);
                }
                else
                {
                    mcsCviewDriver22Dto.TitleNumber = regDto.TitleNo;
                }


                if (StringUtil.isBlank(regDto.TitleJur))
                {
                    mcsCviewDriver22Dto.TitleJurisdiction = string.Empty;
                }
                else
                {
                    mcsCviewDriver22Dto.TitleJurisdiction =
                        getTitleJurisdictionforT0022(regDto.TitleJur);
                }

                mcsCviewDriver22Dto.OwnerName = regDto.OwnerName;
                // The model year, make and body style come from the vehicle object, and the title
                // and owner from the registrant.
                mcsCviewDriver22Dto.ModelYear = vehDto.ModelCCYY;
                mcsCviewDriver22Dto.Make = vehDto.getModelMakeInd();

                var strBodyStyle = vehDto.BodyStyleInd;

                mcsCviewDriver22Dto.Type = strBodyStyle;
                mcsCviewDriver22Dto.Model = vehDto.ModelModelInd;
                mcsCviewDriver22Dto.Fuel = getSaferCodesForFuelType(vehDto.FuelTypeInd);
                mcsCviewDriver22Dto.UnladenWeight = vehDto.getUnladenWgt();
                mcsCviewDriver22Dto.NumberOfAxles = vehDto.getAxles();
                // The fleet type comes from the fetched fleet, not from fleetVehDto.
                mcsCviewDriver22Dto.FleetType = entFleet.getFltType();

                // BU and BS swap the seat count into NumberOfAxles, the same rule as the baseline
                // T0022 builder.
                if (StringUtil.equalsIgnoreCaseOr(strBodyStyle, "BU", "BS"))
                {
                    var strSeat = getSeatsWithTwoDigits(vehDto.getSeats());

                    mcsCviewDriver22Dto.NumberOfAxles = StringUtil.ConvertToShort(strSeat);
                }

                mcsCviewDriver22Dto.CombinedAxles = vehDto.CombinedAxles;
                mcsCviewDriver22Dto.UnitNumber = regDto.UnitNo;
                mcsCviewDriver22Dto.LastUpdateDate = DateTime.Now.Date;
                mcsCviewDriver22Dto.InterstateFlag = "1";
                // The supplement effective date is the default registration start and the
                // supplement effective date.
                mcsCviewDriver22Dto.SupEffectiveDate = supDto.SuppEffDate;
                mcsCviewDriver22Dto.RegistrationStartDate = supDto.SuppEffDate;
                mcsCviewDriver22Dto.RegistrationExpireDate = expDate;
                mcsCviewDriver22Dto.LicensePlateNumber = regDto.PlateNbr;

                // The temporary-authority test here has no RST clause. A blank plate is replaced
                // with the temporary authority number in LicensePlateNumber, not in TempRegID.
                if (regDto.getTmpAuthIssDt() != DateTime.MinValue && regDto.getCabCardIssDt() == DateTime.MinValue)
                {
                    mcsCviewDriver22Dto.RegistrationStartDate = regDto.getTmpAuthEffDt();
                    mcsCviewDriver22Dto.RegistrationExpireDate = regDto.getTmpAuthExpDt();

                    if (StringUtil.isBlank(regDto.getPlateNbr()))
                    {
                        mcsCviewDriver22Dto.LicensePlateNumber = regDto.getTmpAuthNbr();
                    }
                }
                else if (vehSupDto != null && !StringUtil.equalsIgnoreCaseOr(vehSupDto.getSrvcTypeInd(), "AVE", "AXT", "RWC", "AFT", "AAC", "AFL", "VCT"))
                {
                    //get latest full year registration   
                    var latestFullYearRegStartDate = _vehicleSupplementDao.getRegistrationStartDate(
                            fleetVehDto.getAccountNo(), fleetVehDto.getFltNbr(), fleetVehDto.getFltExpCcYy(),
                            fleetVehDto.getFltExpMm(),
                            supDto.getSuppNbr(), vehDto.getVin()
                        );

                    // Unlike the baseline builder, the DAO result is stored even when it is
                    // MinValue. For records whose SafetyCarrier is in range,
                    // validateMandatoryFields then reports REGISTRATION_START_DATE as null.
                    mcsCviewDriver22Dto.RegistrationStartDate = latestFullYearRegStartDate;
                }

                //Dates
                var entClientAccountStatus =
                    _cviewDailyDao.getClientAccountStatus(fleetVehDto.AccountNo);
                // The status inputs come from row 0 of the client account status query. The dates
                // are parsed and reformatted with StringUtil, so every pair reaches getMaxDate in
                // one format. An empty result throws IndexOutOfRangeException, which is wrapped.
                var CViewIRPDateNNdate = new[]
                {
                    entClientAccountStatus.Tables[0].Rows[0]["AC_STAT_IND"].ToString(),
                    StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(entClientAccountStatus.Tables[0].Rows[0]["IrpAccStatusDate"]))
                };
                var Entclientlastupdatedetails = new[]
                {
                    entClientAccountStatus.Tables[0].Rows[0]["CLIENT_STATUS"].ToString(),
                    StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(entClientAccountStatus.Tables[0].Rows[0]["CLIENT_LAST_UPD_TS"]))
                };


                // The vehicle pair uses the stored VehStsInd as is, without the derived OOS or D
                // status of the baseline builder, and is dated by the supplement effective date.
                var CViewSupplementStatus =
                    new[] {fleetVehDto.VehStsInd, StringUtil.DateTimeToString(supDto.SuppEffDate)};
                var CViewFleetNDate = new[]
                {
                    entFleet.FltStatus, StringUtil.DateTimeToString(entFleet.FltStatusEffDate)
                };
                // The fleet expiry, expDate, drives the T0022 expiry rule even when
                // temporary-authority dates replaced RegistrationExpireDate above.
                var CViewStatusAndDate = getStatusCodeNDate(Entclientlastupdatedetails, CViewIRPDateNNdate, CViewFleetNDate,
                    CViewSupplementStatus, "T0022", expDate);

                mcsCviewDriver22Dto.IrpStatusCode = CViewStatusAndDate[0];
                mcsCviewDriver22Dto.IrpStatusDate = StringUtil.ConvertToDateTime(CViewStatusAndDate[1]);
                // The account and fleet numbers come from fleetVehDto and the supplement number
                // from supDto, all through getters.
                mcsCviewDriver22Dto.IrpAccountNumber = fleetVehDto.getAccountNo();
                mcsCviewDriver22Dto.FleetNumber = fleetVehDto.getFltNbr();

                mcsCviewDriver22Dto.SupNbr = supDto.getSuppNbr();

                // OperatorName is the registrant's owner name cut to 55 characters; OwnerName
                // keeps the full name.
                if (regDto.OwnerName != null && regDto.OwnerName.Length > 55)
                {
                    mcsCviewDriver22Dto.OperatorName =
                        regDto.OwnerName.Substring(startIndex: 0, length: 55);
                }
                else
                {
                    mcsCviewDriver22Dto.OperatorName = regDto.OwnerName;
                }

                // SafetyCarrier always gets the registrant's USDOT, so its range decides whether
                // the date checks in validateMandatoryFields run.
                mcsCviewDriver22Dto.SafetyCarrier = regDto.getUsdotNo();

                if (regDto.getUsdotNo() > 0 && regDto.getUsdotNo() < 1000000000)
                {
                    mcsCviewDriver22Dto.IrpCarrierIdNumber = regDto.getUsdotNo();
                }

                // The same IFTA license rules as the baseline builders: "0" or a non-positive
                // number gives empty, and a positive number gives the TIN when the service is on
                // and the client is found.
                var accountDto =
                    _iAccountQueryService.getAccount(Convert.ToInt32(mcsCviewDriver22Dto.IrpAccountNumber));

                mcsCviewDriver22Dto.IftaLicenseNumber =
                    StringUtil.equalsIgnoreCase(accountDto.IFTAAccountNo, "0")
                        ? string.Empty
                        : accountDto.IFTAAccountNo;

                if (StringUtil.ConvertToInt(accountDto.IFTAAccountNo) > 0)
                {
                    if (UtilSettings.CallIFTAService)
                    {
                        var ifClientDto =
                            _iCustomerQueryService.getCANAccount(mcsCviewDriver22Dto.IrpAccountNumber);

                        if (ifClientDto != null)
                        {
                            mcsCviewDriver22Dto.IftaLicenseNumber = ifClientDto.getEntClientDto().tin.ToString();
                        }
                    }
                    else
                    {
                        mcsCviewDriver22Dto.IftaLicenseNumber = string.Empty;
                    }
                }
                else
                {
                    mcsCviewDriver22Dto.IftaLicenseNumber = string.Empty;
                }

                mcsCviewDriver22Dto.WgtGroupNbr = (short) regDto.getWgtGrpNo();
                mcsCviewDriver22Dto.Gvw = regDto.getGrossWgtQ();
                mcsCviewDriver22Dto.GvwExpireDate = expDate;
                // VehSrvcType is null when no vehicle supplement was given.
                mcsCviewDriver22Dto.VehSrvcType = vehSupDto != null ? vehSupDto.getSrvcTypeInd() : null;
                mcsCviewDriver22Dto.SupCreateTs = supDto.getCreateTS();
                mcsCviewDriver22Dto.SupType = supDto.getSuppTypeInd();
                mcsCviewDriver22Dto.InvoiceDate = supDto.getInvoiceD();
                mcsCviewDriver22Dto.PaymentDate = supDto.getPaymentD();
                mcsCviewDriver22Dto.CreateTs = DateTime.Now;

                // Only validateMandatoryFields guards this overload; there are no separate
                // model-year, make or weight-date throws as in the baseline builder.
                errorValues = validateMandatoryFields(mcsCviewDriver22Dto);
                if (!string.IsNullOrEmpty(errorValues))
                {
                    throw new Exception(errorValues);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewXMLBaseLineServiceImpl.getCViewDriverT0022Dto()", e);

                // expDate is MinValue if the failure came before it was built, and is logged in
                // that form.
                var strExpiryDate = StringUtil.DateToString(expDate);

                logString.AppendLine("\t" + fleetVehDto.getAccountNo().ToString() + "\t\t" + fleetVehDto.getFltNbr() +
                                     "\t\t :" + strExpiryDate + "\t\t" + supDto.getSuppNbr() + "\t\t" +
                                     fleetVehDto.getVehId() + "\t\t Eror" + errorValues);

                // The cause's message is appended to the wrapper's message, unlike the baseline
                // builders, so callers see the cause text directly.
                throw new Exception("Exception in CViewDriverBaseLineQueryService.getCViewDriverT0022Dto():" + e.Message, e);
            }

            return mcsCviewDriver22Dto;
        }

        public McsCviewDriver28Dto getCViewDriverT0028Dto(FleetVehicleDto fleetVehDto, RegistrantDto regDto,
            VehicleSupplementDto vehSupDto, SupplementDto supDto, VehicleDto vehDto, StringBuilder logString)
        {
            // Object-based T0028 vehicle builder mirroring the T0022 overload above. It differs in
            // mapping the title jurisdiction unconditionally, translating the body style through
            // BodyStyle, using the seat count only for BU, setting the interstate flag to "0", and
            // running the status chain as T0028, which has no expiry rule.
            var mcsCviewDriver28Dto = new McsCviewDriver28Dto();
            string errorValues = string.Empty;
            var expDate = DateTime.MinValue;
            try
            {
                expDate =
                    new DateTime(fleetVehDto.FltExpCcYy, fleetVehDto.FltExpMm,
                        DateTime.DaysInMonth(fleetVehDto.FltExpCcYy, fleetVehDto.FltExpMm));

                var entFleet = _iFleetQueryService.getFleet(fleetVehDto.AccountNo, fleetVehDto.FltNbr,
                    fleetVehDto.FltExpCcYy, fleetVehDto.FltExpMm);

                mcsCviewDriver28Dto.FleetExpireDate = expDate;
                mcsCviewDriver28Dto.Vin = vehDto.VIN;

                if (StringUtil.isNotBlank(regDto.TitleNo) && regDto.TitleNo.Length > 17)
                {
                    mcsCviewDriver28Dto.TitleNumber = regDto.TitleNo.Substring(startIndex: 0, length: 17);
                }
                else
                {
                    mcsCviewDriver28Dto.TitleNumber = regDto.TitleNo;
                }


                // Mapped even when blank, so a blank jurisdiction becomes "USAL".
                mcsCviewDriver28Dto.TitleJurisdiction = getTitleJurisdictionforT0022(regDto.TitleJur);

                mcsCviewDriver28Dto.OwnerName = regDto.OwnerName;
                mcsCviewDriver28Dto.ModelYear = vehDto.ModelCCYY;
                mcsCviewDriver28Dto.Make = vehDto.getModelMakeInd();

                // The translated body style is stored and tested for BU below, matching the
                // baseline T0028 builder.
                var strBodyStyle = BodyStyle[vehDto.BodyStyleInd];

                mcsCviewDriver28Dto.Type = strBodyStyle;
                mcsCviewDriver28Dto.Model = vehDto.ModelModelInd;
                mcsCviewDriver28Dto.Fuel = getSaferCodesForFuelType(vehDto.FuelTypeInd);
                mcsCviewDriver28Dto.UnladenWeight = vehDto.getUnladenWgt();
                mcsCviewDriver28Dto.NumberOfAxles = vehDto.getAxles();
                mcsCviewDriver28Dto.FleetType = entFleet.getFltType();

                if (StringUtil.equalsIgnoreCase(strBodyStyle, "BU"))
                {
                    var strSeat = getSeatsWithTwoDigits(vehDto.getSeats());

                    mcsCviewDriver28Dto.NumberOfAxles = StringUtil.ConvertToShort(strSeat);
                }

                mcsCviewDriver28Dto.CombinedAxles = vehDto.CombinedAxles;
                mcsCviewDriver28Dto.UnitNumber = regDto.UnitNo;
                mcsCviewDriver28Dto.LastUpdateDate = DateTime.Now.Date;
                mcsCviewDriver28Dto.InterstateFlag = "0";
                mcsCviewDriver28Dto.SupEffectiveDate = supDto.SuppEffDate;
                mcsCviewDriver28Dto.RegistrationStartDate = supDto.SuppEffDate;
                mcsCviewDriver28Dto.RegistrationExpireDate = expDate;
                mcsCviewDriver28Dto.LicensePlateNumber = regDto.PlateNbr;

                // As in the T0022 overload, a blank plate takes the temporary authority number,
                // which lets the T0028 validator's plate check pass.
                if (regDto.getTmpAuthIssDt() != DateTime.MinValue && regDto.getCabCardIssDt() == DateTime.MinValue)
                {
                    mcsCviewDriver28Dto.RegistrationStartDate = regDto.getTmpAuthEffDt();
                    mcsCviewDriver28Dto.RegistrationExpireDate = regDto.getTmpAuthExpDt();

                    if (StringUtil.isBlank(regDto.getPlateNbr()))
                    {
                        mcsCviewDriver28Dto.LicensePlateNumber = regDto.getTmpAuthNbr();
                    }
                }
                else if (vehSupDto != null && !StringUtil.equalsIgnoreCaseOr(vehSupDto.getSrvcTypeInd(), "AVE", "AXT", "RWC", "AFT", "AAC", "AFL", "VCT"))
                {
                    //get latest full year registration   
                    var latestFullYearRegStartDate = _vehicleSupplementDao.getRegistrationStartDate(
                            fleetVehDto.getAccountNo(), fleetVehDto.getFltNbr(), fleetVehDto.getFltExpCcYy(),
                            fleetVehDto.getFltExpMm(),
                            supDto.getSuppNbr(), vehDto.getVin()
                        );

                    // As in the T0022 overload, a MinValue result from the DAO is stored. The
                    // T0028 validator checks the start date for every record, so it then rejects
                    // this record, reporting the first rule that fails.
                    mcsCviewDriver28Dto.RegistrationStartDate = latestFullYearRegStartDate;
                }

                //Dates
                var entClientAccountStatus =
                    _cviewDailyDao.getClientAccountStatus(fleetVehDto.AccountNo);
                // The same row 0 read and StringUtil normalization as the T0022 overload; an empty
                // status result throws and is wrapped.
                var CViewIRPDateNNdate = new[]
                {
                    entClientAccountStatus.Tables[0].Rows[0]["AC_STAT_IND"].ToString(),
                    StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(entClientAccountStatus.Tables[0].Rows[0]["IrpAccStatusDate"]))
                };
                var Entclientlastupdatedetails = new[]
                {
                    entClientAccountStatus.Tables[0].Rows[0]["CLIENT_STATUS"].ToString(),
                    StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(entClientAccountStatus.Tables[0].Rows[0]["CLIENT_LAST_UPD_TS"]))
                };


                var CViewSupplementStatus =
                    new[] {fleetVehDto.VehStsInd, StringUtil.DateTimeToString(supDto.SuppEffDate)};
                var CViewFleetNDate = new[]
                {
                    entFleet.FltStatus, StringUtil.DateTimeToString(entFleet.FltStatusEffDate)
                };
                // Running as T0028 skips the expiry rule, so expDate plays no part in the status
                // code here.
                var CViewStatusAndDate = getStatusCodeNDate(Entclientlastupdatedetails, CViewIRPDateNNdate, CViewFleetNDate,
                    CViewSupplementStatus, "T0028", expDate);

                mcsCviewDriver28Dto.IrpStatusCode = CViewStatusAndDate[0];
                mcsCviewDriver28Dto.IrpStatusDate = StringUtil.ConvertToDateTime(CViewStatusAndDate[1]);
                mcsCviewDriver28Dto.IrpAccountNumber = fleetVehDto.getAccountNo();
                mcsCviewDriver28Dto.FleetNumber = fleetVehDto.getFltNbr();

                mcsCviewDriver28Dto.SupNbr = supDto.getSuppNbr();

                if (regDto.OwnerName != null && regDto.OwnerName.Length > 55)
                {
                    mcsCviewDriver28Dto.OperatorName =
                        regDto.OwnerName.Substring(startIndex: 0, length: 55);
                }
                else
                {
                    mcsCviewDriver28Dto.OperatorName = regDto.OwnerName;
                }

                // SafetyCarrier is set for completeness, but the T0028 validator ignores it.
                mcsCviewDriver28Dto.SafetyCarrier = regDto.getUsdotNo();

                if (regDto.getUsdotNo() > 0 && regDto.getUsdotNo() < 1000000000)
                {
                    mcsCviewDriver28Dto.IrpCarrierIdNumber = regDto.getUsdotNo();
                }

                var accountDto =
                    _iAccountQueryService.getAccount(Convert.ToInt32(mcsCviewDriver28Dto.IrpAccountNumber));

                mcsCviewDriver28Dto.IftaLicenseNumber =
                    StringUtil.equalsIgnoreCase(accountDto.IFTAAccountNo, "0")
                        ? string.Empty
                        : accountDto.IFTAAccountNo;


                if (StringUtil.ConvertToInt(accountDto.IFTAAccountNo) > 0)
                {
                    if (UtilSettings.CallIFTAService)
                    {
                        var ifClientDto =
                            _iCustomerQueryService.getCANAccount(mcsCviewDriver28Dto.IrpAccountNumber);

                        if (ifClientDto != null)
                        {
                            mcsCviewDriver28Dto.IftaLicenseNumber = ifClientDto.getEntClientDto().tin.ToString();
                        }
                    }
                    else
                    {
                        mcsCviewDriver28Dto.IftaLicenseNumber = string.Empty;
                    }
                }
                else
                {
                    mcsCviewDriver28Dto.IftaLicenseNumber = string.Empty;
                }

                mcsCviewDriver28Dto.WgtGroupNbr = (short) regDto.getWgtGrpNo();
                mcsCviewDriver28Dto.Gvw = regDto.getGrossWgtQ();
                mcsCviewDriver28Dto.GvwExpireDate = expDate;
                mcsCviewDriver28Dto.VehSrvcType = vehSupDto != null ? vehSupDto.getSrvcTypeInd() : null;
                mcsCviewDriver28Dto.SupCreateTs = supDto.getCreateTS();
                mcsCviewDriver28Dto.SupType = supDto.getSuppTypeInd();
                mcsCviewDriver28Dto.InvoiceDate = supDto.getInvoiceD();
                mcsCviewDriver28Dto.PaymentDate = supDto.getPaymentD();
                mcsCviewDriver28Dto.CreateTs = DateTime.Now;

                // The plate, model year, make, weight date and all three registration dates must
                // pass for the record to be returned.
                errorValues = validateMandatoryFields(mcsCviewDriver28Dto);
                if (!string.IsNullOrEmpty(errorValues))
                {
                    throw new Exception(errorValues);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewXMLBaseLineServiceImpl.getCViewDriverT0028Dto()", e);

                var strExpiryDate = StringUtil.DateToString(expDate);

                logString.AppendLine("\t" + fleetVehDto.getAccountNo().ToString() + "\t\t" + fleetVehDto.getFltNbr() +
                                     "\t\t :" + strExpiryDate + "\t\t" + supDto.getSuppNbr() + "\t\t" +
                                     fleetVehDto.getVehId() + "\t\t Eror" + errorValues);

                // As in the T0022 overload, the wrapper's message carries the cause's message.
                throw new Exception("Exception in CViewDriverBaseLineQueryService.getCViewDriverT0028Dto():" + e.Message, e);
            }

            return mcsCviewDriver28Dto;
        }


        public McsCviewDriver28CarrierDto getCViewDriverT0028CarrierDto(FleetVehicleDto fleetVehDto,
            RegistrantDto regDto, VehicleSupplementDto vehSupDto, SupplementDto supDto, VehicleDto vehDto,
            StringBuilder logString)
        {
            // Builds the carrier record from the fleet service and the daily client account status
            // row. Names, USDOT and TIN come from the fleet, statuses come unchanged from both
            // sources, and addresses come from popuplateFleetAddress using the fleet's own expiry
            // parts.
            var mcsCviewDriver28CarrierDto = new McsCviewDriver28CarrierDto();
            string errorValues = string.Empty;
            var expDate = DateTime.MinValue;
            try
            {
                // Built from fleetVehDto and used only for the record's FleetExpireDate and the
                // catch's log line.
                expDate =
                    new DateTime(fleetVehDto.FltExpCcYy, fleetVehDto.FltExpMm,
                        DateTime.DaysInMonth(fleetVehDto.FltExpCcYy, fleetVehDto.FltExpMm));

                var entFleet = _iFleetQueryService.getFleet(fleetVehDto.AccountNo, fleetVehDto.FltNbr,
                    fleetVehDto.FltExpCcYy, fleetVehDto.FltExpMm);

                mcsCviewDriver28CarrierDto.FleetExpireDate = expDate;
                // The legal and DBA names come from the fleet's registrant fields, not from the
                // account.
                mcsCviewDriver28CarrierDto.LegalName = entFleet.RegistrantName;
                mcsCviewDriver28CarrierDto.DbaName = entFleet.DBA;

                var entClientAccountStatus =
                    _cviewDailyDao.getClientAccountStatus(fleetVehDto.AccountNo);

                // The account and client statuses come from row 0 of the daily status query, and
                // the fleet status from the fetched fleet; none is passed through a status chain.
                mcsCviewDriver28CarrierDto.AccountStatus =
                    entClientAccountStatus.Tables[0].Rows[0]["AC_STAT_IND"].ToString();
                mcsCviewDriver28CarrierDto.FleetStatus = entFleet.FltStatus;
                mcsCviewDriver28CarrierDto.ClientStatus =
                    entClientAccountStatus.Tables[0].Rows[0]["CLIENT_STATUS"].ToString();
                mcsCviewDriver28CarrierDto.IrpAccountNumber = fleetVehDto.getAccountNo();
                mcsCviewDriver28CarrierDto.FleetNumber = fleetVehDto.getFltNbr();
                mcsCviewDriver28CarrierDto.IrpCarrierIdNumber = entFleet.UsdotNbr;
                mcsCviewDriver28CarrierDto.Tin = entFleet.TinNbr;

                // The fleet's FltExpYear and FltExpMonth drive the address query, not the
                // fleetVehDto values used for expDate above.
                popuplateFleetAddress(mcsCviewDriver28CarrierDto, entFleet.FltExpYear,
                    entFleet.FltExpMonth, entFleet.FltExpDay, logString);

                mcsCviewDriver28CarrierDto.CreateTs = DateTime.Now;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewXMLBaseLineServiceImpl.getCViewDriverT0028CarrierDto()", e);

                var strExpiryDate = StringUtil.DateToString(expDate);

                logString.AppendLine("\t" + fleetVehDto.getAccountNo().ToString() + "\t\t" + fleetVehDto.getFltNbr() +
                                     "\t\t :" + strExpiryDate + "\t\t" + supDto.getSuppNbr() + "\t\t" +
                                     fleetVehDto.getVehId() + "\t\t Eror" + errorValues);

                throw new Exception("Exception in CViewDriverBaseLineQueryService.getCViewDriverT0028CarrierDto():" + e.Message, e);
            }

            return mcsCviewDriver28CarrierDto;
        }

        /// <summary>
        /// Keeps the first two characters of the decimal text, not the last two, and does not
        /// clamp. 9 stays "9", 45 stays "45", 120 becomes "12", and -12 becomes "-1".
        /// </summary>
        public string getSeatsWithTwoDigits(short seats)
        {
            var strSeat = seats.ToString();

            if (strSeat.Length > 2)
                strSeat = strSeat.Substring(startIndex: 0, length: 2);

            return strSeat;
        }

        /// <summary>
        /// Turns a jurisdiction code into a country-prefixed code by list membership. NL becomes
        /// "CANF", codes in the next list get "CA", codes in the list after that get "MX", "--" or
        /// blank give "USAL", and anything else gets "US". Matching ignores case but the input's
        /// case is kept, so "on" gives "CAon".
        /// </summary>
        private string getTitleJurisdictionforT0022(string titleJur)
        {
            if (StringUtil.equalsIgnoreCase(titleJur, "NL"))
            {
                return "CANF";
            }
            else if (StringUtil.equalsIgnoreCaseOr(titleJur, "AB", "BC", "MB", "NB", "NT", "NS", "NU", "ON", "PE", "QC",
                "PQ", "SN", "SK", "YT"))
            {
                return "CA" + titleJur.Trim();
            }
            else if (StringUtil.equalsIgnoreCaseOr(titleJur, "AG", "BN", "BS", "CH", "CI", "CL", "CP", "CS", "DF", "DG", "GE", "GJ", "HD", "JA", "MC", "MR", "MX", "NA", "OA", "PU", "QE", "QI", "SI", "SL", "SO", "TA", "TB", "TL", "VC", "YU", "ZA"))
            {
                // BS is in this list, so a title jurisdiction of BS becomes "MXBS".
                return "MX" + titleJur.Trim();
            }
            else if (StringUtil.equalsIgnoreCase(titleJur, "--") || StringUtil.equalsIgnoreCase((titleJur ?? "").Trim(), ""))
            {
                // Both the placeholder "--" and a blank or whitespace-only value map to "USAL".
                return "USAL";
            }
            else
            {
                return "US" + titleJur.Trim();
            }
        }


        public McsCviewDriver20Dto getCViewDriverT0020Dto(CViewXMLDailyDto cvViewXMLDto, DateTime fromDate,
            DateTime toDate, StringBuilder logString)
        {
            // Daily-feed version of the IRP account record. The vehicle check is limited to the
            // fromDate–toDate window and has no USDOT range guard. An invalid client physical
            // address throws instead of returning null, and the status date is not checked for
            // null here.
            var mcsCviewDriver20Dto = new McsCviewDriver20Dto();
            string errorValues = null;

            try
            {
                // The account number is parsed from CarrierAccountNumber, while the USDOT number
                // is assigned directly from the daily row.
                mcsCviewDriver20Dto.IrpAccountNumber =
                    StringUtil.ConvertToInt(cvViewXMLDto.CarrierAccountNumber);
                mcsCviewDriver20Dto.IrpCarrierIdNumber = cvViewXMLDto.AccountUsDotNumber;
                mcsCviewDriver20Dto.IrpAccountType = GlobalIRPAccountTypeValues.IRPAccount;
                mcsCviewDriver20Dto.LegalName = cvViewXMLDto.AccountName;
                mcsCviewDriver20Dto.IrpUpdateDate = cvViewXMLDto.IrpAccLastUpdatdDate;
                mcsCviewDriver20Dto.IrpBaseState = UtilSettings.BaseJuris;

                mcsCviewDriver20Dto.DBAName = cvViewXMLDto.DBAName;

                // The date window passes straight to the DAO; this builder does not check that
                // fromDate comes before toDate.
                var checkVehicle = _cviewDailyDao.checkVehicleStatus(cvViewXMLDto.AccountUsDotNumber.ToString(),
                    fromDate, toDate);


                // Passed as T0020 with MinValue, the expiry rule is skipped, and the default date
                // is the later of the client and account update dates.
                var strClientAndAccountStusAndDate = getStatusCodeNDate(
                    new[]
                    {
                        cvViewXMLDto.ClientStatus,
                        StringUtil.DateTimeToString(cvViewXMLDto.ClientLastUpdts)
                    },
                    new[]
                    {
                        cvViewXMLDto.IrpAccountStatus,
                        StringUtil.DateTimeToString(cvViewXMLDto.IrpAccLastUpdatdDate)
                    },
                    null, checkVehicle, "T0020", DateTime.MinValue
                );
                var status = strClientAndAccountStusAndDate[0];

                mcsCviewDriver20Dto.IrpStatusCode = status;

                mcsCviewDriver20Dto.IrpStatusDate =
                    StringUtil.ConvertToDateTime(strClientAndAccountStusAndDate[1]);

                // The client address rows come from the daily DAO by the parsed account number.
                var ds = _cviewDailyDao.getClientAddress(mcsCviewDriver20Dto.IrpAccountNumber);

                for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                        AddressTypeDbValues.PhysicalAdd)
                    {
                        if (ds.Tables[0].Rows[i]["Juris"] == null ||
                            ds.Tables[0].Rows[i]["Juris"].ToString().Trim() == "" ||
                            ds.Tables[0].Rows[i]["City"] == null || ds.Tables[0].Rows[i]["City"].ToString().Trim() == ""
                        )
                        {
                            // The failure is both appended and thrown, and the catch then appends
                            // the account number again, so the caller's buffer gets two lines for
                            // one bad address.
                            logString.AppendLine("Client Physical Address cannot have Blank State or City for Account#" +
                                                 mcsCviewDriver20Dto.IrpAccountNumber.ToString());
                            throw new Exception(" : Client Physical Address can not be Blank for the Account#" +
                                                mcsCviewDriver20Dto.IrpAccountNumber.ToString());
                        }
                    }
                }


                // Physical rows were checked above. Mailing rows missing state, zip or city are
                // logged as FAILED and left out, and the record is still returned.
                for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                        AddressTypeDbValues.PhysicalAdd)
                    {
                        mcsCviewDriver20Dto.AddrTypePhyCd = GlobalAddressTypeValues.PhysicalAdd;
                        mcsCviewDriver20Dto.PhyStreetLine1 = ds.Tables[0].Rows[i]["Address1"].ToString().Trim();
                        mcsCviewDriver20Dto.PhyStreetLine2 = ds.Tables[0].Rows[i]["Address2"].ToString().Trim();
                        mcsCviewDriver20Dto.PhyCity = ds.Tables[0].Rows[i]["City"].ToString().Trim();
                        mcsCviewDriver20Dto.PhyState = ds.Tables[0].Rows[i]["Juris"].ToString().Trim();
                        mcsCviewDriver20Dto.PhyZipCode = ds.Tables[0].Rows[i]["Zip"].ToString().Trim();
                        mcsCviewDriver20Dto.PhyCountry = ds.Tables[0].Rows[i]["COUNTRY"].ToString().Trim();
                        var countyCode = ds.Tables[0].Rows[i]["CountyCode"].ToString().Trim();
                        if (countyCode != "")
                        {
                            mcsCviewDriver20Dto.PhyCounty = countyCode;
                        }
                        else
                        {
                            mcsCviewDriver20Dto.PhyCounty = string.Empty;
                        }
                    }
                    else if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                             AddressTypeDbValues.MailingAdd)
                    {
                        if (ds.Tables[0].Rows[i]["Juris"] == null ||
                            ds.Tables[0].Rows[i]["Juris"].ToString().Trim() == "" || ds.Tables[0].Rows[i]["Zip"] == null ||
                            ds.Tables[0].Rows[i]["Zip"].ToString().Trim() == "" ||
                            ds.Tables[0].Rows[i]["City"] == null || ds.Tables[0].Rows[i]["City"].ToString().Trim() == ""
                        )
                        {
                            logString.AppendLine("[" + DateTime.Now.ToString() +
                                                 "]FAILED  :Client Mailing Address can not have Blank State, Zip or City for the Account#" +
                                                 mcsCviewDriver20Dto.IrpAccountNumber.ToString());
                        }
                        else
                        {
                            mcsCviewDriver20Dto.AddrTypeMailCd = GlobalAddressTypeValues.MailingAdd;
                            mcsCviewDriver20Dto.MailStreetLine1 = ds.Tables[0].Rows[i]["Address1"].ToString().Trim();
                            mcsCviewDriver20Dto.MailStreetLine2 = ds.Tables[0].Rows[i]["Address2"].ToString().Trim();
                            mcsCviewDriver20Dto.MailCity = ds.Tables[0].Rows[i]["City"].ToString().Trim();
                            mcsCviewDriver20Dto.MailState = ds.Tables[0].Rows[i]["Juris"].ToString().Trim();
                            mcsCviewDriver20Dto.MailZipCode = ds.Tables[0].Rows[i]["Zip"].ToString().Trim();
                            mcsCviewDriver20Dto.MailCountry = ds.Tables[0].Rows[i]["COUNTRY"].ToString().Trim();
                            var countyCode = ds.Tables[0].Rows[i]["CountyCode"].ToString().Trim();
                            if (countyCode != "")
                            {
                                mcsCviewDriver20Dto.MailCounty = countyCode;
                            }
                            else
                            {
                                mcsCviewDriver20Dto.MailCounty = string.Empty;
                            }
                        }
                    }
                }

                mcsCviewDriver20Dto.CreateTs = DateTime.Now;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewDriverServiceImpl.getCViewDriverT0020Dto()" + e.Message, e);
                // The appended line is the carrier account number followed by errorValues, which
                // stays null here and so prints as nothing.
                var strErrData = cvViewXMLDto.CarrierAccountNumber + errorValues;
                logString.AppendLine(strErrData);

                throw new Exception("Exception in CViewDriverServiceImpl.getCViewDriverT0020Dto()" + e.Message, e);
            }

            return mcsCviewDriver20Dto;
        }

        public McsCviewDriver21Dto getCViewDriverT0021Dto(CViewXMLDailyDto cViewXMLDto, DateTime fromDate,
            DateTime toDate, StringBuilder logString)
        {
            // Daily-feed fleet record. Identity and expiry come from the daily row before the try.
            // The status inputs mix the daily client account status row with the row's own fleet
            // status. Addresses come from popuplateFleetAddress, which logs incomplete physical
            // addresses but never rejects the record.
            var mcsCviewDriver21Dto = new McsCviewDriver21Dto();

            mcsCviewDriver21Dto.IrpAccountNumber = StringUtil.ConvertToInt(cViewXMLDto.CarrierAccountNumber);
            mcsCviewDriver21Dto.IrpAccountType = "I";
            // The USDOT number is converted with StringUtil.ConvertToInt, whereas the fleet number
            // is copied directly.
            mcsCviewDriver21Dto.IrpCarrierIdNumber =
                StringUtil.ConvertToInt(cViewXMLDto.AccountUsDotNumber);
            mcsCviewDriver21Dto.FleetNumber = cViewXMLDto.FleetNumber;
            // As in the baseline builder, an impossible year, month or day throws here, outside
            // the try, so it is neither logged nor wrapped.
            var expDate = new DateTime((int) cViewXMLDto.FleetExpireYear, (int) cViewXMLDto.FleetExpireMonth,
                (int) cViewXMLDto.FleetExpireDay);
            mcsCviewDriver21Dto.FleetEffDate = cViewXMLDto.FleetEffDate;
            mcsCviewDriver21Dto.FleetExpireDate = expDate;
            mcsCviewDriver21Dto.FleetUpdateDate = cViewXMLDto.FleetUpdateDate;
            mcsCviewDriver21Dto.LegalName = cViewXMLDto.AccountName;
            mcsCviewDriver21Dto.DBAName = cViewXMLDto.FleetDBAName;
            mcsCviewDriver21Dto.FleetType = cViewXMLDto.FleetType;

            try
            {
                // The vehicle status is limited to the fromDate–toDate window; the T0021 default
                // branch does not read the vehicle date, but the vehicle-deleted rule can still
                // fire.
                var checkVehicle = _cviewDailyDao.checkVehicleStatus(cViewXMLDto.AccountUsDotNumber.ToString(),
                    fromDate,
                    toDate);

                var entClientAccountStatus =
                    _cviewDailyDao.getClientAccountStatus(mcsCviewDriver21Dto.IrpAccountNumber);

                // These dates are passed as the DataRow values' own ToString text, not normalized
                // through StringUtil as in the object-based builders, so getMaxDate and the chosen
                // branch receive that text as it is.
                var CViewIRPDateNNdate = new[]
                {
                    entClientAccountStatus.Tables[0].Rows[0]["AC_STAT_IND"].ToString(),
                    entClientAccountStatus.Tables[0].Rows[0]["IrpAccStatusDate"].ToString()
                };
                var Entclientlastupdatedetails = new[]
                {
                    entClientAccountStatus.Tables[0].Rows[0]["CLIENT_STATUS"].ToString(),
                    entClientAccountStatus.Tables[0].Rows[0]["CLIENT_LAST_UPD_TS"].ToString()
                };
                // The fleet pair comes from the daily row itself, not from the status query.
                var CViewFleetNDate = new[]
                {
                    cViewXMLDto.FleetStatus, StringUtil.DateTimeToString(cViewXMLDto.FleetStatusDate)
                };

                // Runs as T0021, so a fleet past expDate plus the IRP grace period becomes "900"
                // when no earlier rule matched.
                var CViewStatusAndDate = getStatusCodeNDate(Entclientlastupdatedetails, CViewIRPDateNNdate, CViewFleetNDate,
                    checkVehicle, "T0021", expDate);

                mcsCviewDriver21Dto.FleetStatusCode = CViewStatusAndDate[0];

                mcsCviewDriver21Dto.FleetStatusDate =
                    StringUtil.ConvertToDateTime(CViewStatusAndDate[1]);

                // The row's expiry year, month and day choose the fleet address rows; the record
                // is filled in place.
                popuplateFleetAddress(mcsCviewDriver21Dto, cViewXMLDto.FleetExpireYear,
                    cViewXMLDto.FleetExpireMonth, cViewXMLDto.FleetExpireDay, logString);

                mcsCviewDriver21Dto.CreateTs = DateTime.Now;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewDriverServiceImpl.getCViewDriverT0021Dto():" + e.Message, e);
                var strErrData = cViewXMLDto.CarrierAccountNumber + " " + cViewXMLDto.FleetNumber.ToString() + " " +
                                 cViewXMLDto.FleetExpireYear.ToString() + e.Message;
                logString.AppendLine(strErrData);
                throw new Exception("Exception in CViewDriverServiceImpl.getCViewDriverT0021Dto():" + e.Message, e);
            }

            return mcsCviewDriver21Dto;
        }


        /// <summary>
        /// Fills the fleet physical and mailing address fields from the daily DAO's fleet address
        /// rows. The first loop only logs the first physical row lacking state or city, then stops
        /// scanning. It does not stop the copy loop, so an incomplete physical address is still
        /// copied. Mailing rows missing state, zip or city are logged and skipped.
        /// </summary>
        private void popuplateFleetAddress(McsCviewDriver21Dto cViewDriverT0021Dto, short fltExpCcYy, short flExpMm,
            short flExpDay, StringBuilder logString)
        {
            // A null dataset or a missing table throws NullReferenceException or
            // IndexOutOfRangeException here, which the calling builder's catch handles.
            var ds = _cviewDailyDao.getFleetAddress(
                cViewDriverT0021Dto.IrpAccountNumber,
                (int) cViewDriverT0021Dto.FleetNumber,
                (int) fltExpCcYy,
                (int) flExpMm);

            for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                    AddressTypeDbValues.PhysicalAdd)
                {
                    if (ds.Tables[0].Rows[i]["Juris"] == null ||
                        ds.Tables[0].Rows[i]["Juris"].ToString().Trim() == "" ||
                        ds.Tables[0].Rows[i]["City"] == null || ds.Tables[0].Rows[i]["City"].ToString().Trim() == ""
                    )
                    {
                        logString.AppendLine(
                            "Fleet Physical Address cannot have Blank State,Zip or City for Account Number,Fleet Number,Year is:" +
                            cViewDriverT0021Dto.IrpAccountNumber.ToString() + "," +
                            cViewDriverT0021Dto.FleetNumber.ToString() + "," +
                            fltExpCcYy.ToString());
                        // break ends the scan at the first bad row, so at most one line is logged
                        // per call for physical addresses.
                        break;
                    }
                }
            }

            // As in the other copy loops, the last row of each type wins; the address-type codes
            // are set along with the fields.
            for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                    AddressTypeDbValues.PhysicalAdd)
                {
                    cViewDriverT0021Dto.AddrTypePhyCd = GlobalAddressTypeValues.PhysicalAdd;
                    cViewDriverT0021Dto.PhyStreetLine1 = ds.Tables[0].Rows[i]["Address1"].ToString().Trim();
                    cViewDriverT0021Dto.PhyStreetLine2 = ds.Tables[0].Rows[i]["Address2"].ToString().Trim();
                    cViewDriverT0021Dto.PhyCity = ds.Tables[0].Rows[i]["City"].ToString().Trim();
                    cViewDriverT0021Dto.PhyState = ds.Tables[0].Rows[i]["Juris"].ToString().Trim();
                    cViewDriverT0021Dto.PhyZipCode = ds.Tables[0].Rows[i]["Zip"].ToString().Trim();
                    cViewDriverT0021Dto.PhyCountry = ds.Tables[0].Rows[i]["COUNTRY"].ToString().Trim();
                    var countyCode = ds.Tables[0].Rows[i]["CountyCode"].ToString().Trim();
                    if (countyCode != "")
                    {
                        cViewDriverT0021Dto.PhyCounty = countyCode;
                    }
                    else
                    {
                        cViewDriverT0021Dto.PhyCounty = string.Empty;
                    }
                }
                else if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                         AddressTypeDbValues.MailingAdd)
                {
                    // Mailing rows need state, zip and city. A failing row is logged but does not
                    // end the loop, so a later valid mailing row can still be copied.
                    if (ds.Tables[0].Rows[i]["Juris"] == null ||
                        ds.Tables[0].Rows[i]["Juris"].ToString().Trim() == "" ||
                        ds.Tables[0].Rows[i]["Zip"] == null ||
                        ds.Tables[0].Rows[i]["Zip"].ToString().Trim() == "" ||
                        ds.Tables[0].Rows[i]["City"] == null || ds.Tables[0].Rows[i]["City"].ToString().Trim() == ""
                    )
                    {
                        logString.AppendLine(
                            "Fleet Mailing Address cannot have Blank State,Zip or City for Account Number,Fleet Number,Year is:" +
                            cViewDriverT0021Dto.IrpAccountNumber.ToString() + "," +
                            cViewDriverT0021Dto.FleetNumber.ToString() + "," +
                            fltExpCcYy.ToString());
                    }
                    else
                    {
                        cViewDriverT0021Dto.AddrTypeMailCd = GlobalAddressTypeValues.MailingAdd;
                        cViewDriverT0021Dto.MailStreetLine1 = ds.Tables[0].Rows[i]["Address1"].ToString().Trim();
                        cViewDriverT0021Dto.MailStreetLine2 = ds.Tables[0].Rows[i]["Address2"].ToString().Trim();
                        cViewDriverT0021Dto.MailCity = ds.Tables[0].Rows[i]["City"].ToString().Trim();
                        cViewDriverT0021Dto.MailState = ds.Tables[0].Rows[i]["Juris"].ToString().Trim();
                        cViewDriverT0021Dto.MailZipCode = ds.Tables[0].Rows[i]["Zip"].ToString().Trim();
                        cViewDriverT0021Dto.MailCountry = ds.Tables[0].Rows[i]["COUNTRY"].ToString().Trim();
                        var countyCode = ds.Tables[0].Rows[i]["CountyCode"].ToString().Trim();
                        if (countyCode != "")
                        {
                            cViewDriverT0021Dto.MailCounty = countyCode;
                        }
                        else
                        {
                            cViewDriverT0021Dto.MailCounty = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Carrier variant. The physical check also requires zip, no address-type codes are set on
        /// the carrier record, and incomplete mailing rows are skipped without a log line. As in
        /// the fleet variant, the check only logs, and the physical row is copied regardless.
        /// </summary>
        private void popuplateFleetAddress(McsCviewDriver28CarrierDto cViewDriverT0028CarrierDto, short fltExpCcYy,
            short flExpMm, short flExpDay, StringBuilder logString)
        {
            var ds = _cviewDailyDao.getFleetAddress(
                cViewDriverT0028CarrierDto.IrpAccountNumber,
                (int) cViewDriverT0028CarrierDto.FleetNumber,
                (int) fltExpCcYy,
                (int) flExpMm);

            for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                    AddressTypeDbValues.PhysicalAdd)
                {
                    if (ds.Tables[0].Rows[i]["Juris"] == null ||
                        ds.Tables[0].Rows[i]["Juris"].ToString().Trim() == "" ||
                        ds.Tables[0].Rows[i]["Zip"] == null ||
                        ds.Tables[0].Rows[i]["Zip"].ToString().Trim() == "" ||
                        ds.Tables[0].Rows[i]["City"] == null || ds.Tables[0].Rows[i]["City"].ToString().Trim() == ""
                    )
                    {
                        logString.AppendLine(
                            "Fleet Physical Address cannot have Blank State,Zip or City for Account Number,Fleet Number,Year is:" +
                            cViewDriverT0028CarrierDto.IrpAccountNumber.ToString() + "," +
                            cViewDriverT0028CarrierDto.FleetNumber.ToString() + "," +
                            fltExpCcYy.ToString());
                        // One logged line per call at most, and the record keeps whatever the copy
                        // loop below stores.
                        break;
                    }
                }
            }

            for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                    AddressTypeDbValues.PhysicalAdd)
                {
                    cViewDriverT0028CarrierDto.PhyStreetLine1 = ds.Tables[0].Rows[i]["Address1"].ToString().Trim();
                    cViewDriverT0028CarrierDto.PhyStreetLine2 = ds.Tables[0].Rows[i]["Address2"].ToString().Trim();
                    cViewDriverT0028CarrierDto.PhyCity = ds.Tables[0].Rows[i]["City"].ToString().Trim();
                    cViewDriverT0028CarrierDto.PhyState = ds.Tables[0].Rows[i]["Juris"].ToString().Trim();
                    cViewDriverT0028CarrierDto.PhyZipCode = ds.Tables[0].Rows[i]["Zip"].ToString().Trim();
                    cViewDriverT0028CarrierDto.PhyCountry = ds.Tables[0].Rows[i]["COUNTRY"].ToString().Trim();
                    var countyCode = ds.Tables[0].Rows[i]["CountyCode"].ToString().Trim();
                    if (countyCode != "")
                    {
                        cViewDriverT0028CarrierDto.PhyCounty = countyCode;
                    }
                    else
                    {
                        cViewDriverT0028CarrierDto.PhyCounty = string.Empty;
                    }
                }
                else if (ds.Tables[0].Rows[i]["AddressType"].ToString().Trim() ==
                         AddressTypeDbValues.MailingAdd)
                {
                    if (ds.Tables[0].Rows[i]["Juris"] == null ||
                        ds.Tables[0].Rows[i]["Juris"].ToString().Trim() == "" ||
                        ds.Tables[0].Rows[i]["Zip"] == null ||
                        ds.Tables[0].Rows[i]["Zip"].ToString().Trim() == "" ||
                        ds.Tables[0].Rows[i]["City"] == null || ds.Tables[0].Rows[i]["City"].ToString().Trim() == ""
                    )
                    {                       
                        // An incomplete mailing row is skipped silently, so a later complete
                        // mailing row can still fill the fields.
                        continue;
                    }

                    cViewDriverT0028CarrierDto.MailStreetLine1 = ds.Tables[0].Rows[i]["Address1"].ToString().Trim();
                    cViewDriverT0028CarrierDto.MailStreetLine2 = ds.Tables[0].Rows[i]["Address2"].ToString().Trim();
                    cViewDriverT0028CarrierDto.MailCity = ds.Tables[0].Rows[i]["City"].ToString().Trim();
                    cViewDriverT0028CarrierDto.MailState = ds.Tables[0].Rows[i]["Juris"].ToString().Trim();
                    cViewDriverT0028CarrierDto.MailZipCode = ds.Tables[0].Rows[i]["Zip"].ToString().Trim();
                    cViewDriverT0028CarrierDto.MailCountry = ds.Tables[0].Rows[i]["COUNTRY"].ToString().Trim();
                    var countyCode = ds.Tables[0].Rows[i]["CountyCode"].ToString().Trim();
                    if (countyCode != "")
                    {
                        cViewDriverT0028CarrierDto.MailCounty = countyCode;
                    }
                    else
                    {
                        cViewDriverT0028CarrierDto.MailCounty = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Increments the counter for the code "100", "900", "961" or "950". Any other string,
        /// including the one-character IFTA codes and null, changes nothing. The dictionary must
        /// already hold the matching key, because ++ on a missing key throws KeyNotFoundException.
        /// </summary>
        public void updateStatusCodeCount(string status, Dictionary<int, int> statusCount)
        {
            switch (status)
            {
                case "100":
                    statusCount[100]++;
                    break;
                case "900":
                    statusCount[900]++;
                    break;
                case "961":
                    statusCount[961]++;
                    break;
                case "950":
                    statusCount[950]++;
                    break;
            }
        }

        /// <summary>
        /// IFTA counterpart of getStatusCodeNDate, returning one-character codes. Suspension rules
        /// give "6", fleet status "R" gives "C", closed rules give "4", and inactive rules and an
        /// expired fleet give "9". The default is "1" with the latest of the client, account and
        /// fleet dates. Client suspension is checked before account suspension, and a closed client
        /// outranks an inactive client.
        /// </summary>
        private string[] getStatusCodeNDateIFTA(string[] client, string[] account, string[] fleet, string transaction,
            DateTime expireDate)
        {
            var strSatusCodewithDate = new string[2];
            var clientStatus = string.Empty;
            var accountStatus = string.Empty;
            var fleetStatus = string.Empty;
            var vehicleStatus = string.Empty;

            if (client != null)
            {
                clientStatus = client[0];
            }

            if (account != null)
            {
                accountStatus = account[0];
            }

            if (fleet != null)
            {
                fleetStatus = fleet[0];
            }

            // Each suspension rule maps to "6"; they differ only in which pair supplies the date.
            if (clientStatus == EntClientStatusCodes.SUSPENDEDPAYMENT)
            {
                strSatusCodewithDate[0] = "6";
                strSatusCodewithDate[1] = client[1];
            }
            else if (clientStatus == EntClientStatusCodes.SUSPENDEDOTHERS)
            {
                strSatusCodewithDate[0] = "6";
                strSatusCodewithDate[1] = client[1];
            }
            else if (accountStatus == AccountStatus.AccountSuspendedNonPayment)
            {
                strSatusCodewithDate[0] = "6";
                strSatusCodewithDate[1] = account[1];
            }
            else if (accountStatus == AccountStatus.AccountSuspendedOther)
            {
                strSatusCodewithDate[0] = "6";
                strSatusCodewithDate[1] = account[1];
            }
            else if (fleetStatus == FleetStatusCodes.SUSPENDED)
            {
                strSatusCodewithDate[0] = "6";
                strSatusCodewithDate[1] = fleet[1];
            }
            else if (fleetStatus == "R")
            {
                // Fleet status "R" is checked before any closed or inactive rule, so it outranks a
                // closed client or account.
                strSatusCodewithDate[0] = "C";
                strSatusCodewithDate[1] = fleet[1];
            }

            else if (clientStatus == EntClientStatusCodes.CLOSED)
            {
                strSatusCodewithDate[0] = "4";
                strSatusCodewithDate[1] = client[1];
            }
            else if (clientStatus == EntClientStatusCodes.INACTIVE)
            {
                strSatusCodewithDate[0] = "9";
                strSatusCodewithDate[1] = client[1];
            }
            else if (accountStatus == AccountStatus.AccountClosed)
            {
                strSatusCodewithDate[0] = "4";
                strSatusCodewithDate[1] = account[1];
            }
            else if (accountStatus == AccountStatus.AccountInActive)
            {
                strSatusCodewithDate[0] = "9";
                strSatusCodewithDate[1] = account[1];
            }
            else if (fleetStatus == FleetStatusCodes.CLOSED)
            {
                strSatusCodewithDate[0] = "4";
                strSatusCodewithDate[1] = fleet[1];
            }
            else if (fleetStatus == "I")
            {
                // A fleet status of "I" gives "9" with the fleet date; it is compared as a
                // literal, whereas closure uses FleetStatusCodes.CLOSED.
                strSatusCodewithDate[0] = "9";
                strSatusCodewithDate[1] = fleet[1];
            }
            else if (checkExpiredFleet(expireDate, false, "IFTA"))
            {
                // Expiry uses the IFTA grace period. With the December 31 date from the T0019
                // builder, the code becomes "9" once that date plus GracePeriodMonthIFTA months is
                // before today. The date is formatted with ToShortDateString, which follows the
                // current culture.
                strSatusCodewithDate[0] = "9";
                strSatusCodewithDate[1] = expireDate.ToShortDateString();
            }

            else
            {
                // The default reads [1] from all three arrays, so client, account and fleet must
                // all be non-null to reach it.
                strSatusCodewithDate[0] = "1";
                var allStausDateStrings = new List<string>();
                allStausDateStrings.Add(client[1]);
                allStausDateStrings.Add(account[1]);
                allStausDateStrings.Add(fleet[1]);

                strSatusCodewithDate[1] = getMaxDate(allStausDateStrings);
            }

            return strSatusCodewithDate;
        }

        /// <summary>
        /// Maps an IRP fuel type to a one-letter code. D, E, G and P pass through unchanged. N, L
        /// and C all map to N. F, H, I, any other value and null map to O. The switch compares
        /// exactly, so lower-case "d" also gives O.
        /// </summary>
        private string getSaferCodesForFuelType(string IRPFuelType)
        {
            var strSaferCodes = string.Empty;
            switch (IRPFuelType)
            {
                case "D":
                    strSaferCodes = "D";
                    break;
                case "E":
                    strSaferCodes = "E";
                    break;
                case "G":
                    strSaferCodes = "G";
                    break;
                case "N":
                case "L":
                case "C":
                    strSaferCodes = "N";
                    break;
                case "P":
                    strSaferCodes = "P";
                    break;
                case "F":
                    strSaferCodes = "O";
                    break;
                case "H":
                    strSaferCodes = "O";
                    break;
                case "I":
                    strSaferCodes = "O";
                    break;
                default:
                    strSaferCodes = "O";
                    break;
            }

            return strSaferCodes;
        }
    }
}
