/*
 * Turns daily input DTOs into outbound carrier, fleet and vehicle records for the T0019, T0020,
 * T0021, T0022 and T0028 record types, filling identity, status and address fields on each record
 * DTO. Most builders pack client, account, fleet and vehicle states as [code, date-string] pairs
 * and pass them to one of two ordered resolvers. A resolver returns the first matching status code
 * and its date, or the latest supplied date through getMaxDate. Addresses come from DataSets read
 * through the daily DAO, checked in one pass and copied in a second. When a builder throws, it
 * logs to the shared logger and to the caller's StringBuilder, then rethrows a wrapped exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.IFTA;
using IRPDataLayer.Standard.Dao;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using IRPServiceLayer.Standard.Util;



namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Every instance field is readonly and set only in the constructor, and the builders keep
    /// their working data in locals, so calls share no mutable state of this class. Results still
    /// depend on database contents and on UtilSettings values read at call time.
    /// </summary>
    public class CviewDriverDailyQueryService : ICviewDriverDailyQueryService

    {
        /// <summary>
        /// Static, so every instance writes to the same logger. Each builder's catch block sends a
        /// fatal entry here before appending its own line to the caller's StringBuilder.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CviewDriverDailyQueryService));
        /// <summary>
        /// Main data source. It supplies the IFTA and IRP account status rows, the client and fleet
        /// address DataSets, and the vehicle status pair that the IRP resolver checks for a deleted
        /// vehicle.
        /// </summary>
        private readonly CviewDailyDao _cviewDailyDao;
        /// <summary>
        /// Read only by the T0022 and T0028 builders, to fetch a registration start date for a
        /// supplement and VIN when the tear branch does not apply.
        /// </summary>
        private readonly VehicleSupplementDao _vehicleSupplementDao; 
        /// <summary>
        /// Used by the T0022 and T0028 builders to load the account whose IFTA account number
        /// decides the IFTA license field.
        /// </summary>
        private readonly IAccountQueryService _iAccountQueryService;
        /// <summary>
        /// Helper service. It provides checkExpiredFleet for the expiry branches of both resolvers,
        /// getSeatsWithTwoDigits for bus seat counts, and validateMandatoryFields as the last gate
        /// of the vehicle builders.
        /// </summary>
        private readonly ICviewDriverBaseLineQueryService _iCviewDriverBaseLineQueryService;
        /// <summary>
        /// Consulted only when an account has a positive IFTA number and
        /// UtilSettings.CallIFTAService is on. Its getCANAccount result supplies the TIN that
        /// becomes the IFTA license number.
        /// </summary>
        private readonly ICustomerQueryService _iCustomerQueryService;

        private readonly IOnlineBatchProcessQueryService _iOnlineBatchProcessQueryService = null;

        private readonly McsCviewDriver19Dao _mcsCviewDriver19Dao = null;
        private readonly McsCviewDriver20Dao _mcsCviewDriver20Dao = null;
        private readonly McsCviewDriver21Dao _mcsCviewDriver21Dao = null;
        private readonly McsCviewDriver22Dao _mcsCviewDriver22Dao = null;
        private readonly McsCviewDriver28Dao _mcsCviewDriver28Dao = null;
        private readonly McsCviewDriver28CarrierDao _mcsCviewDriver28CarrierDao = null;
        /// <summary>
        /// Read only by getFromDateforCviewDaily, which asks it for the previous successful run of
        /// a batch code.
        /// </summary>
        private readonly GenDataLayer.Standard.Dao.OnlineBatchProcessDao _onlineBatchProcessDao = null;


        /// <summary>
        /// constructor.
        /// </summary>
        public CviewDriverDailyQueryService(CviewDailyDao cviewDailyDao, CVIEWDriverHistDao cVIEWDriverHistDao, McsCviewDriver19Dao mcsCviewDriver19Dao
            , McsCviewDriver20Dao mcsCviewDriver20Dao
            , McsCviewDriver21Dao mcsCviewDriver21Dao
            , McsCviewDriver22Dao mcsCviewDriver22Dao
            , McsCviewDriver28Dao mcsCviewDriver28Dao
            , McsCviewDriver28CarrierDao mcsCviewDriver28CarrierDao
            , VehicleSupplementDao vehicleSupplementDao
            , IAccountQueryService iAccountQueryService
            , ICviewDriverBaseLineQueryService iCviewDriverBaseLineQueryService

            , IOnlineBatchProcessQueryService iOnlineBatchProcessQueryService
            , ICustomerQueryService iCustomerQueryService

            , GenDataLayer.Standard.Dao.OnlineBatchProcessDao onlineBatchProcessDao
            )
        {
            this._onlineBatchProcessDao = onlineBatchProcessDao;

            this._iCustomerQueryService = iCustomerQueryService;
            this._iCviewDriverBaseLineQueryService = iCviewDriverBaseLineQueryService;
            this._iAccountQueryService = iAccountQueryService;
            
            this._cviewDailyDao = cviewDailyDao;
            this._iOnlineBatchProcessQueryService = iOnlineBatchProcessQueryService;
            this._mcsCviewDriver19Dao = mcsCviewDriver19Dao;
            this._mcsCviewDriver20Dao = mcsCviewDriver20Dao;
            this._mcsCviewDriver21Dao = mcsCviewDriver21Dao;
            this._mcsCviewDriver22Dao = mcsCviewDriver22Dao;
            this._mcsCviewDriver28Dao = mcsCviewDriver28Dao;
            this._mcsCviewDriver28CarrierDao = mcsCviewDriver28CarrierDao;
            this._vehicleSupplementDao = vehicleSupplementDao;
         

        }


        /// <summary>
        /// Builds the IFTA carrier record: identity from the input, status from
        /// getStatusCodeNDateIFTA over client, account and fleet states, expiry on 31 December of
        /// the fleet expiry year, then client addresses. It returns null, without throwing, when
        /// the supplement status is not C or P or when a physical address lacks a state or city, so
        /// callers must treat null as a skipped record. Exceptions, including a missing status
        /// date, are logged and rethrown wrapped.
        /// </summary>
        public McsCviewDriver19Dto getCViewDriverT0019Dto(CViewXMLDailyDto cvViewXMLDto, DateTime fromDate, DateTime toDate, StringBuilder logString)
        {
            

            McsCviewDriver19Dto cViewDriverT0019Dto = new McsCviewDriver19Dto();
            // Carries a reason into the catch block's log line. It stays null unless the status
            // date is missing, and concatenating null adds nothing to the line.
            string msg = null;

            try
            {
                cViewDriverT0019Dto.IftaAccountNumber = StringUtil.ConvertToInt(cvViewXMLDto.CarrierAccountNumber);
                cViewDriverT0019Dto.CarrierIdNumber = cvViewXMLDto.USDOTNo;
                cViewDriverT0019Dto.IftaLicenseNumber = StringUtil.ConvertToInt(cvViewXMLDto.TIN);
                // Base country comes from a constant, while base state and sending state both come
                // from the configured base jurisdiction, so those two state fields always match.
                cViewDriverT0019Dto.IftaBaseCountry = BaseConstants.BaseCountry;
                cViewDriverT0019Dto.IftaBaseState = UtilSettings.BaseJuris;
                cViewDriverT0019Dto.SendingState = UtilSettings.BaseJuris;
                cViewDriverT0019Dto.IftaName = cvViewXMLDto.AccountName;
                // Type LG is used for NameType like we did for IRP.
                cViewDriverT0019Dto.NameType = FleetNameType.LG;
                cViewDriverT0019Dto.DBAName = cvViewXMLDto.FleetDBAName;

                // Only the year of the input is used: a fleet expiring in any month of year Y gets
                // an expiry of 31 December of Y. A year outside DateTime's range throws here and
                // is wrapped by the catch.
                DateTime expiryDateTime = new DateTime((int)cvViewXMLDto.FleetExpireYear, 12, 31);


                // Status pairs are [status code, date string]. The resolver reads index 0 to
                // choose a branch and index 1 for the date it reports.
                string[] client = { cvViewXMLDto.ClientStatus, StringUtil.DateTimeToString(cvViewXMLDto.ClientLastUpdts) };
                string[] fleet = { cvViewXMLDto.FleetStatus, StringUtil.DateTimeToString(cvViewXMLDto.FleetStatusDate) };

                // The account status and its date come from the database, not from the input DTO.
                // Row 0 of table 0 is read directly, so an account with no row throws here and the
                // record fails through the catch.
                DataSet dataSetAcc = this._cviewDailyDao.getClientIFTAAccountStatus(StringUtil.ConvertToInt(cvViewXMLDto.CarrierAccountNumber));
                string[] account = { dataSetAcc.Tables[0].Rows[0]["AC_STAT_IND"].ToString(), dataSetAcc.Tables[0].Rows[0]["IFTAAccStatusDate"].ToString() };

                string[] statusNdate = new string[2];

                // Replaces the empty array made above with the resolver's two-element result.
                statusNdate = getStatusCodeNDateIFTA(client, account, fleet, "T0019", expiryDateTime);

                string status = statusNdate[0];
                // The chosen date string is parsed back. A value that comes back as
                // DateTime.MinValue is treated as missing by the next check.
                DateTime statusDate = StringUtil.ConvertToDateTime(statusNdate[1]);

                // A missing status date fails the whole record. msg is set first so that the catch
                // can append the reason after the account number.
                if (statusDate == DateTime.MinValue)
                {
                    msg = " : IFTA STATUS DATE is null for Ifta Account No.:" + cViewDriverT0019Dto.IftaAccountNumber.ToString();
                    throw new Exception(" :IFTA STATUS DATE is null for Ifta Account No.:" + cViewDriverT0019Dto.IftaAccountNumber.ToString());
                }

                cViewDriverT0019Dto.IftaStatusCode = status;
                cViewDriverT0019Dto.IftaStatusDate = statusDate;
                cViewDriverT0019Dto.IftaUpdateDate = cvViewXMLDto.FleetUpdateDate;
                cViewDriverT0019Dto.IftaIssueDt = cvViewXMLDto.FleetEffDate;
                cViewDriverT0019Dto.IftaExpireDt = expiryDateTime;


                // Addresses are fetched before the supplement check, so the query also runs for
                // records that are then dropped.
                DataSet dataSet1 = this._cviewDailyDao.getClientAddress(cViewDriverT0019Dto.IftaAccountNumber);

                // Only supplement statuses C and P, compared without regard to case, let the
                // record through. Any other value writes a FAILED line and returns null, which
                // bypasses the catch, so nothing is logged at fatal level.
                if (!StringUtil.equalsIgnoreCaseOr(cvViewXMLDto.SupStatusInd, new string[] { "C", "P" }))
                {
                    logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED  :Fleet base supplement status is not paid for account#" + cvViewXMLDto.CarrierAccountNumber);
                    return null;
                }

                // First pass: every physical address row is validated before any field is copied,
                // so one bad physical row drops the record even when a good physical row also
                // exists.
                for (int i1 = 0; i1 < dataSet1.Tables[0].Rows.Count; i1++)
                {
                    if (dataSet1.Tables[0].Rows[i1]["AddressType"].ToString().Trim() == AddressTypeDbValues.PhysicalAdd)
                    {
                        // The DataRow indexer returns a database null as DBNull, whose ToString is
                        // empty, so the blank-string test is what catches missing values. The ==
                        // null test covers only a true null.
                        if (dataSet1.Tables[0].Rows[i1]["Juris"] == null || dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim() == ""
                            || dataSet1.Tables[0].Rows[i1]["City"] == null || dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim() == "")
                        {
                            logString.AppendLine("Client Physical Address cannot have Blank State or City for Account#" + cViewDriverT0019Dto.IftaAccountNumber.ToString());
                            return null;
                        }
                    }


                }
                
               
                // Second pass: copies fields. If several rows share a type, the last one processed
                // wins, because each overwrites the fields set by the previous one.
                for (int i1 = 0; i1 < dataSet1.Tables[0].Rows.Count; i1++)
                {
                    if (dataSet1.Tables[0].Rows[i1]["AddressType"].ToString().Trim() == AddressTypeDbValues.PhysicalAdd)
                    {

                        // The database address-type code is replaced by the global code used on
                        // the record.
                        cViewDriverT0019Dto.AddrTypePhyCd = GlobalAddressTypeValues.PhysicalAdd;
                        cViewDriverT0019Dto.PhyStreetLine1 = dataSet1.Tables[0].Rows[i1]["Address1"].ToString().Trim();
                        cViewDriverT0019Dto.PhyStreetLine2 = dataSet1.Tables[0].Rows[i1]["Address2"].ToString().Trim();
                        cViewDriverT0019Dto.PhyCity = dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim();
                        cViewDriverT0019Dto.PhyState = dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim();
                        cViewDriverT0019Dto.PhyZipCode = dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim();
                        cViewDriverT0019Dto.PhyCountry = dataSet1.Tables[0].Rows[i1]["COUNTRY"].ToString().Trim();
                        // A county that is blank after Trim is stored as string.Empty.
                        string phyCountyCode = dataSet1.Tables[0].Rows[i1]["CountyCode"].ToString().Trim();
                        if (phyCountyCode != "")
                        {
                            cViewDriverT0019Dto.PhyCounty = phyCountyCode;
                        }
                        else
                        {
                            cViewDriverT0019Dto.PhyCounty = string.Empty;
                        }

                    }
                    else if (dataSet1.Tables[0].Rows[i1]["AddressType"].ToString().Trim() == AddressTypeDbValues.MailingAdd)
                    {
                        // Mailing rows need a state, zip and city. A row missing any of them is
                        // logged and skipped, so the record keeps whatever mailing fields an
                        // earlier good row set, or none.
                        if (dataSet1.Tables[0].Rows[i1]["Juris"] == null || dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim() == ""
                            || dataSet1.Tables[0].Rows[i1]["Zip"] == null || dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim() == ""
                             || dataSet1.Tables[0].Rows[i1]["City"] == null || dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim() == "")
                        {
                            logString.AppendLine("Client Mailing Address cannot have Blank State,Zip or City for Account#" + cViewDriverT0019Dto.IftaAccountNumber.ToString());
                            continue;
                        }

                        cViewDriverT0019Dto.AddrTypeMailCd = GlobalAddressTypeValues.MailingAdd;
                        cViewDriverT0019Dto.MailStreetLine1 = dataSet1.Tables[0].Rows[i1]["Address1"].ToString().Trim();
                        cViewDriverT0019Dto.MailStreetLine2 = dataSet1.Tables[0].Rows[i1]["Address2"].ToString().Trim();
                        cViewDriverT0019Dto.MailCity = dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim();
                        cViewDriverT0019Dto.MailState = dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim();
                        cViewDriverT0019Dto.MailZipCode = dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim();
                        cViewDriverT0019Dto.MailCountry = dataSet1.Tables[0].Rows[i1]["COUNTRY"].ToString().Trim();
                        string mailCountyCode = dataSet1.Tables[0].Rows[i1]["CountyCode"].ToString().Trim();
                        if (mailCountyCode != "")
                        {
                            cViewDriverT0019Dto.MailCounty = mailCountyCode;
                        }
                        else
                        {
                            cViewDriverT0019Dto.MailCounty = string.Empty;
                        }
                    }
                }

                // Stamped only when the build completes. The null returns above produce no record
                // at all.
                cViewDriverT0019Dto.CreateTs = DateTime.Now;

            }
            catch (Exception e)
            {
                // Logs the full exception and appends the account number plus msg to the caller's
                // log. It then rethrows a new Exception that keeps the original as its
                // InnerException.
                logger.fatal("Exception in CViewDriverServiceImpl.getCViewDriverT0019Dto()" + e.Message, e);
                string line = cvViewXMLDto.CarrierAccountNumber + msg;
                logString.AppendLine(line);
                throw new Exception("Exception in CViewDriverServiceImpl.getCViewDriverT0019Dto()" + e.Message, e);
            }
            return cViewDriverT0019Dto;
        }

        /// <summary>
        /// IFTA counterpart of getStatusCodeNDate with its own codes. The first match wins in this
        /// order: client, account or fleet suspension ("6"); fleet "R" ("C"); client closed ("4");
        /// client inactive ("9"); account closed ("4"); account inactive ("9"); fleet closed ("4");
        /// fleet "I" ("9"); expiry ("9"); otherwise "1". The null checks only guard index 0. Any
        /// branch that is taken reads index 1 of its own array, and the final branch reads index 1
        /// of all three, so all three arrays must be non-null there.
        /// </summary>
        private string[] getStatusCodeNDateIFTA(string[] client, string[] account, string[] fleet, string transaction, DateTime expireDate)
        {

            string[] statusNdate = new string[2];


            string clientSt = string.Empty;
            string accountSt = string.Empty;
            string fleetSt = string.Empty;
            string vehicleSt = string.Empty;

            if (client != null)
            {
                clientSt = client[0];
            }
            if (account != null)
            {
                accountSt = account[0];
            }
            if (fleet != null)
            {
                fleetSt = fleet[0];
            }

            if (clientSt == EntClientStatusCodes.SUSPENDEDPAYMENT)
            {
                statusNdate[0] = "6";
                statusNdate[1] = client[1];
            }
            else if (clientSt == EntClientStatusCodes.SUSPENDEDOTHERS)
            {
                statusNdate[0] = "6";
                statusNdate[1] = client[1];
            }
            else if (accountSt == AccountStatus.AccountSuspendedNonPayment)
            {
                statusNdate[0] = "6";
                statusNdate[1] = account[1];
            }
            else if (accountSt == AccountStatus.AccountSuspendedOther)
            {
                statusNdate[0] = "6";
                statusNdate[1] = account[1];
            }
            else if (fleetSt == FleetStatusCodes.SUSPENDED)
            {
                statusNdate[0] = "6";
                statusNdate[1] = fleet[1];
            }
            else if (fleetSt == "R")
            {
                statusNdate[0] = "C";
                statusNdate[1] = fleet[1];
            }

            else if (clientSt == EntClientStatusCodes.CLOSED)
            {
                statusNdate[0] = "4";
                statusNdate[1] = client[1];
            }
            else if (clientSt == EntClientStatusCodes.INACTIVE)
            {
                statusNdate[0] = "9";
                statusNdate[1] = client[1];
            }
            else if (accountSt == AccountStatus.AccountClosed)
            {
                statusNdate[0] = "4";
                statusNdate[1] = account[1];
            }
            else if (accountSt == AccountStatus.AccountInActive)
            {
                statusNdate[0] = "9";
                statusNdate[1] = account[1];
            }

            else if (fleetSt == FleetStatusCodes.CLOSED)
            {
                statusNdate[0] = "4";
                statusNdate[1] = fleet[1];
            }

            else if (fleetSt == "I")
            {
                statusNdate[0] = "9";
                statusNdate[1] = fleet[1];
            }


            else if (_iCviewDriverBaseLineQueryService.checkExpiredFleet(expireDate, false, "IFTA"))
            {
                statusNdate[0] = "9";
                statusNdate[1] = expireDate.ToShortDateString();
            }
            else
            {

                statusNdate[0] = "1";

                // The date is the latest of the three, and getMaxDate drops blank entries. For
                // example, with a blank client date and a fleet date later than the account date,
                // the fleet date is returned.
                List<String> allStatus = new List<String>();
                allStatus.Add(client[1]);
                allStatus.Add(account[1]);
                allStatus.Add(fleet[1]);
                statusNdate[1] = getMaxDate(allStatus);

            }

            return statusNdate;
        }
        /// <summary>
        /// Builds the IRP account record. Client and account states come from the input DTO, the
        /// vehicle state comes from the daily DAO for the USDOT number and date window, and no
        /// fleet is passed. The status date is not checked for MinValue here. A physical address
        /// without a state or city throws, whereas the T0019 builder returns null in that case.
        /// </summary>
        public McsCviewDriver20Dto getCViewDriverT0020Dto(CViewXMLDailyDto cvViewXMLDto, DateTime fromDate, DateTime toDate, StringBuilder logString)
        {

            McsCviewDriver20Dto cViewDriverT0020Dto = new McsCviewDriver20Dto();
            string msg = null;
            try
            {

                cViewDriverT0020Dto.IrpAccountNumber = StringUtil.ConvertToInt(cvViewXMLDto.CarrierAccountNumber);

                // The carrier id is taken from AccountUsDotNumber, the same value used for the
                // vehicle status query below.
                cViewDriverT0020Dto.IrpCarrierIdNumber = cvViewXMLDto.AccountUsDotNumber;
                cViewDriverT0020Dto.IrpAccountType = GlobalIRPAccountTypeValues.IRPAccount;
                cViewDriverT0020Dto.LegalName = cvViewXMLDto.AccountName;
                cViewDriverT0020Dto.IrpUpdateDate = cvViewXMLDto.IrpAccLastUpdatdDate;
                cViewDriverT0020Dto.IrpBaseState = UtilSettings.BaseJuris;
                cViewDriverT0020Dto.DBAName = cvViewXMLDto.DBAName;

                // The returned pair is [status, date]. The resolver inspects index 0 only for the
                // deleted-vehicle code and then uses index 1 as the status date.
                string[] vehicleStatus = this._cviewDailyDao.checkVehicleStatus(cvViewXMLDto.AccountUsDotNumber.ToString(), fromDate, toDate);


                string[] client = { cvViewXMLDto.ClientStatus, StringUtil.DateTimeToString(cvViewXMLDto.ClientLastUpdts) };
                string[] account = { cvViewXMLDto.IrpAccountStatus, StringUtil.DateTimeToString(cvViewXMLDto.IrpAccLastUpdatdDate) };

                string[] statusNdate = new string[2];

                // Fleet is null and the expiry is DateTime.MinValue. Neither matters for T0020,
                // because the expiry branches test only T0021, T0022 and T0028, and the T0020 date
                // case reads only the client and account dates.
                statusNdate = getStatusCodeNDate(client, account, null, vehicleStatus, "T0020", DateTime.MinValue);


                string status = statusNdate[0];
                // No MinValue check follows, so an unparsed date is stored exactly as
                // ConvertToDateTime returns it.
                DateTime statusDate = StringUtil.ConvertToDateTime(statusNdate[1]);

                cViewDriverT0020Dto.IrpStatusCode = status;
                cViewDriverT0020Dto.IrpStatusDate = statusDate;


                DataSet dataSet1 = this._cviewDailyDao.getClientAddress(cViewDriverT0020Dto.IrpAccountNumber);

                // Physical rows are validated first, as in T0019, but a failure throws. The
                // message goes to the caller's log here, and the catch then appends the account
                // number again before rethrowing.
                for (int i1 = 0; i1 < dataSet1.Tables[0].Rows.Count; i1++)
                {
                    if (dataSet1.Tables[0].Rows[i1]["AddressType"].ToString().Trim() == AddressTypeDbValues.PhysicalAdd)
                    {
                        if (dataSet1.Tables[0].Rows[i1]["Juris"] == null || dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim() == ""
                            || dataSet1.Tables[0].Rows[i1]["City"] == null || dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim() == "")
                        {
                            logString.AppendLine("Client Physical Address cannot have Blank State or City for Account#" + cViewDriverT0020Dto.IrpAccountNumber.ToString());
                            throw new Exception(" : Client Physical Address can not be Blank for the Account#" + cViewDriverT0020Dto.IrpAccountNumber.ToString());
                        }

                    }

                }

                for (int i1 = 0; i1 < dataSet1.Tables[0].Rows.Count; i1++)
                {
                    if (dataSet1.Tables[0].Rows[i1]["AddressType"].ToString().Trim() == AddressTypeDbValues.PhysicalAdd)
                    {

                        cViewDriverT0020Dto.AddrTypePhyCd = GlobalAddressTypeValues.PhysicalAdd;
                        cViewDriverT0020Dto.PhyStreetLine1 = dataSet1.Tables[0].Rows[i1]["Address1"].ToString().Trim();
                        cViewDriverT0020Dto.PhyStreetLine2 = dataSet1.Tables[0].Rows[i1]["Address2"].ToString().Trim();
                        cViewDriverT0020Dto.PhyCity = dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim();
                        cViewDriverT0020Dto.PhyState = dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim();
                        cViewDriverT0020Dto.PhyZipCode = dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim();
                        cViewDriverT0020Dto.PhyCountry = dataSet1.Tables[0].Rows[i1]["COUNTRY"].ToString().Trim();
                        string phyCountyCode = dataSet1.Tables[0].Rows[i1]["CountyCode"].ToString().Trim();
                        if (phyCountyCode != "")
                        {
                            cViewDriverT0020Dto.PhyCounty = phyCountyCode;
                        }
                        else
                        {
                            cViewDriverT0020Dto.PhyCounty = string.Empty;
                        }

                    }
                    else if (dataSet1.Tables[0].Rows[i1]["AddressType"].ToString().Trim() == AddressTypeDbValues.MailingAdd)
                    {
                        // Same mailing rule as T0019: a row lacking a state, zip or city is logged
                        // and skipped without failing the record.
                        if (dataSet1.Tables[0].Rows[i1]["Juris"] == null || dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim() == ""
                            || dataSet1.Tables[0].Rows[i1]["Zip"] == null || dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim() == ""
                             || dataSet1.Tables[0].Rows[i1]["City"] == null || dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim() == "")
                        {
                            logString.AppendLine("Client Mailing Address cannot have Blank State, Zip or City for Account#" + cViewDriverT0020Dto.IrpAccountNumber.ToString());
                            continue;
                        }

                        cViewDriverT0020Dto.AddrTypeMailCd = GlobalAddressTypeValues.MailingAdd;
                        cViewDriverT0020Dto.MailStreetLine1 = dataSet1.Tables[0].Rows[i1]["Address1"].ToString().Trim();
                        cViewDriverT0020Dto.MailStreetLine2 = dataSet1.Tables[0].Rows[i1]["Address2"].ToString().Trim();
                        cViewDriverT0020Dto.MailCity = dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim();
                        cViewDriverT0020Dto.MailState = dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim();
                        cViewDriverT0020Dto.MailZipCode = dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim();
                        cViewDriverT0020Dto.MailCountry = dataSet1.Tables[0].Rows[i1]["COUNTRY"].ToString().Trim();
                        string mailCountyCode = dataSet1.Tables[0].Rows[i1]["CountyCode"].ToString().Trim();
                        if (mailCountyCode != "")
                        {
                            cViewDriverT0020Dto.MailCounty = mailCountyCode;
                        }
                        else
                        {
                            cViewDriverT0020Dto.MailCounty = string.Empty;
                        }
                    }
                }

                cViewDriverT0020Dto.CreateTs = DateTime.Now;

            }
            catch (Exception e)
            {
                // msg is never assigned in this method, so the catch's log line holds only the
                // account number.
                logger.fatal("Exception in CViewDriverServiceImpl.getCViewDriverT0020Dto()" + e.Message, e);
                string line = cvViewXMLDto.CarrierAccountNumber + msg;
                logString.AppendLine(line);
                throw new Exception("Exception in CViewDriverServiceImpl.getCViewDriverT0020Dto()" + e.Message, e);

            }
            return cViewDriverT0020Dto;

        }
        #region Recovering....
        /// <summary>
        /// Produces a short key for log lines from the five record DTOs. T0019 and T0020 give the
        /// account number alone. T0021 gives account, fleet, expiry year and two-digit month joined
        /// by hyphens, and T0022 and T0028 append the VIN. Account 1234, fleet 5, month 3 of year Y
        /// gives 1234-5-Y-03. Null or any other type, including the T0028 carrier DTO, gives an
        /// empty string.
        /// </summary>
        public string getRecordDetailForLog(Object dto, StringBuilder logString)
        {
            string detail = string.Empty;
            // Each branch builds its whole string before assigning it. If a property access
            // throws, the method logs the error and returns an empty string rather than part of a
            // key.
            try
            {
                if (dto != null)
                {
                    if (dto is McsCviewDriver19Dto)
                    {
                        McsCviewDriver19Dto ifDto = (McsCviewDriver19Dto)dto;
                        detail += ifDto.IftaAccountNumber.ToString();

                    }
                    else if (dto is McsCviewDriver20Dto)
                    {
                        McsCviewDriver20Dto irpDto = (McsCviewDriver20Dto)dto;
                        detail += irpDto.IrpAccountNumber.ToString();
                    }
                    else if (dto is McsCviewDriver21Dto)
                    {
                        McsCviewDriver21Dto irpDto = (McsCviewDriver21Dto)dto;
                        detail = detail + irpDto.IrpAccountNumber.ToString() + "-" + irpDto.FleetNumber.ToString() + "-" + irpDto.FleetExpireDate.Year.ToString() + "-" + irpDto.FleetExpireDate.Month.ToString("00");
                    }
                    else if (dto is McsCviewDriver22Dto)
                    {
                        McsCviewDriver22Dto irpDto = (McsCviewDriver22Dto)dto;
                        detail = detail + irpDto.IrpAccountNumber.ToString() + "-" + irpDto.FleetNumber.ToString() + "-" + irpDto.FleetExpireDate.Year.ToString() + "-" + irpDto.FleetExpireDate.Month.ToString("00") + "-" + irpDto.Vin;
                    }

                    else if (dto is McsCviewDriver28Dto)
                    {
                        McsCviewDriver28Dto irpDto = (McsCviewDriver28Dto)dto;
                        detail = detail + irpDto.IrpAccountNumber.ToString() + "-" + irpDto.FleetNumber.ToString() + "-" + irpDto.FleetExpireDate.Year.ToString() + "-" + irpDto.FleetExpireDate.Month.ToString("00") + "-" + irpDto.Vin;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CviewDailyService.getRecordDetailForLog(). Exception e: " + e?.ToString(), e);
                logString.AppendLine("Exception in CviewDailyService.getRecordDetailForLog(). Exception e: " + e?.ToString());
            }
            return detail;

        }
        /// <summary>
        /// Builds a fleet record from the daily input. Identity and the expiry date are set before
        /// the try block, so an invalid year, month or day throws straight to the caller without
        /// the log line the catch writes. Account and client states are read from the database and
        /// the fleet state from the input. The status comes from getStatusCodeNDate with T0021,
        /// which lets an expired fleet resolve to 900.
        /// </summary>
        public McsCviewDriver21Dto getCViewDriverT0021Dto(CViewXMLDailyDto cViewXMLDto, DateTime fromDate, DateTime toDate, StringBuilder logString)
        {

            McsCviewDriver21Dto cViewDriverT0021Dto = new McsCviewDriver21Dto();

            cViewDriverT0021Dto.IrpAccountNumber = StringUtil.ConvertToInt(cViewXMLDto.CarrierAccountNumber);
            cViewDriverT0021Dto.IrpAccountType = "I";
            cViewDriverT0021Dto.IrpCarrierIdNumber = StringUtil.ConvertToInt(cViewXMLDto.AccountUsDotNumber);
            cViewDriverT0021Dto.FleetNumber = cViewXMLDto.FleetNumber;


            // Month and day are used here, whereas the T0019 builder keeps only the year.
            DateTime expiryDateTime = new DateTime((int)cViewXMLDto.FleetExpireYear, (int)cViewXMLDto.FleetExpireMonth, (int)cViewXMLDto.FleetExpireDay);


            cViewDriverT0021Dto.FleetEffDate = cViewXMLDto.FleetEffDate;
            cViewDriverT0021Dto.FleetExpireDate = expiryDateTime;
            cViewDriverT0021Dto.FleetUpdateDate = cViewXMLDto.FleetUpdateDate;
            cViewDriverT0021Dto.LegalName = cViewXMLDto.AccountName;
            cViewDriverT0021Dto.DBAName = cViewXMLDto.FleetDBAName;
            cViewDriverT0021Dto.FleetType = cViewXMLDto.FleetType;
            try
            {

                string[] vehicleStatus = this._cviewDailyDao.checkVehicleStatus(cViewXMLDto.AccountUsDotNumber.ToString(), fromDate, toDate);

                // Unlike T0020, both the account and client states come from row 0 of this query
                // rather than from the input DTO. If there is no row, this throws and the record
                // fails.
                DataSet dataSetAcc = this._cviewDailyDao.getClientAccountStatus(cViewDriverT0021Dto.IrpAccountNumber);
                string[] account = { dataSetAcc.Tables[0].Rows[0]["AC_STAT_IND"].ToString(), dataSetAcc.Tables[0].Rows[0]["IrpAccStatusDate"].ToString() };
                string[] client = { dataSetAcc.Tables[0].Rows[0]["CLIENT_STATUS"].ToString(), dataSetAcc.Tables[0].Rows[0]["CLIENT_LAST_UPD_TS"].ToString() };


                string[] fleet = { cViewXMLDto.FleetStatus, StringUtil.DateTimeToString(cViewXMLDto.FleetStatusDate) };

                string[] statusNdate = new string[2];

                // If nothing is suspended, closed or deleted, an expired fleet gives 900 dated at
                // its expiry. Otherwise the fleet gets 100, dated at the latest of the client,
                // account and fleet dates.
                statusNdate = getStatusCodeNDate(client, account, fleet, vehicleStatus, "T0021", expiryDateTime);


                cViewDriverT0021Dto.FleetStatusCode = statusNdate[0];
                cViewDriverT0021Dto.FleetStatusDate = StringUtil.ConvertToDateTime(statusNdate[1]);

                // The address lookup is keyed by account, fleet number, expiry year and expiry
                // month.
                popuplateFleetAddress(cViewDriverT0021Dto, cViewXMLDto.FleetExpireYear, cViewXMLDto.FleetExpireMonth, cViewXMLDto.FleetExpireDay, logString);

                cViewDriverT0021Dto.CreateTs = DateTime.Now;

            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewDriverServiceImpl.getCViewDriverT0021Dto():" + e.Message, e);
                // The log line identifies the fleet by account, fleet number and expiry year,
                // followed directly by the exception message.
                string line = cViewXMLDto.CarrierAccountNumber + " " + cViewXMLDto.FleetNumber.ToString() + " " + cViewXMLDto.FleetExpireYear.ToString() + e.Message;
                logString.AppendLine(line);
                throw new Exception("Exception in CViewDriverServiceImpl.getCViewDriverT0021Dto():" + e.Message, e);
            }
            return cViewDriverT0021Dto;

        }






        /// <summary>
        /// Fills the physical and mailing address fields on a T0021 record from the fleet address
        /// DataSet. The first pass only logs: it writes one line at the first physical row lacking
        /// a state or city and stops checking, and the second pass still copies every physical row.
        /// Mailing rows lacking a state, zip or city are logged and left out.
        /// </summary>
        private void popuplateFleetAddress(McsCviewDriver21Dto cViewDriverT0021Dto, Int16 fltExpCcYy, Int16 flExpMm, Int16 flExpDay, StringBuilder logString)
        {
            DataSet dataSet1 = this._cviewDailyDao.getFleetAddress(cViewDriverT0021Dto.IrpAccountNumber, cViewDriverT0021Dto.FleetNumber, fltExpCcYy, flExpMm);

            for (int i1 = 0; i1 < dataSet1.Tables[0].Rows.Count; i1++)
            {
                if (dataSet1.Tables[0].Rows[i1]["AddressType"].ToString().Trim() == AddressTypeDbValues.PhysicalAdd)
                {
                    if (dataSet1.Tables[0].Rows[i1]["Juris"] == null || dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim() == ""
                        || dataSet1.Tables[0].Rows[i1]["City"] == null || dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim() == "")
                    {
                        logString.AppendLine("Fleet Physical Address cannot have Blank State or City for Account Number,Fleet Number,Year is:" + cViewDriverT0021Dto.IrpAccountNumber.ToString() +
                            "," + cViewDriverT0021Dto.FleetNumber.ToString() + "," + fltExpCcYy.ToString());
                        // break ends the check after the first bad row, so each call writes at
                        // most one such line.
                        break;
                    }

                }
            }
            // Copy pass. When several rows share a type, the last one processed decides the
            // fields.
            for (int i1 = 0; i1 < dataSet1.Tables[0].Rows.Count; i1++)
            {
                if (dataSet1.Tables[0].Rows[i1]["AddressType"].ToString().Trim() == AddressTypeDbValues.PhysicalAdd)
                {
                    cViewDriverT0021Dto.AddrTypePhyCd = GlobalAddressTypeValues.PhysicalAdd;
                    cViewDriverT0021Dto.PhyStreetLine1 = dataSet1.Tables[0].Rows[i1]["Address1"].ToString().Trim();
                    cViewDriverT0021Dto.PhyStreetLine2 = dataSet1.Tables[0].Rows[i1]["Address2"].ToString().Trim();
                    cViewDriverT0021Dto.PhyCity = dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim();
                    cViewDriverT0021Dto.PhyState = dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim();
                    cViewDriverT0021Dto.PhyZipCode = dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim();
                    cViewDriverT0021Dto.PhyCountry = dataSet1.Tables[0].Rows[i1]["COUNTRY"].ToString().Trim();

                    string phyCountyCode = dataSet1.Tables[0].Rows[i1]["CountyCode"].ToString().Trim();
                    if (phyCountyCode != "")
                    {
                        cViewDriverT0021Dto.PhyCounty = phyCountyCode;
                    }
                    else
                    {
                        cViewDriverT0021Dto.PhyCounty = string.Empty;
                    }

                }
                else if (dataSet1.Tables[0].Rows[i1]["AddressType"].ToString().Trim() == AddressTypeDbValues.MailingAdd)
                {
                    if (dataSet1.Tables[0].Rows[i1]["Juris"] == null || dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim() == ""
                     || dataSet1.Tables[0].Rows[i1]["Zip"] == null || dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim() == ""
                      || dataSet1.Tables[0].Rows[i1]["City"] == null || dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim() == "")
                    {
                        // Logged and skipped through else, which leaves the mail fields as an
                        // earlier row set them.
                        logString.AppendLine("Fleet Mailing Address cannot have Blank State, Zip or City for Account Number,Fleet Number,Year is:" + cViewDriverT0021Dto.IrpAccountNumber.ToString() +
                             "," + cViewDriverT0021Dto.FleetNumber.ToString() + "," + fltExpCcYy.ToString());
                    }
                    else
                    {
                        cViewDriverT0021Dto.AddrTypeMailCd = GlobalAddressTypeValues.MailingAdd;
                        cViewDriverT0021Dto.MailStreetLine1 = dataSet1.Tables[0].Rows[i1]["Address1"].ToString().Trim();
                        cViewDriverT0021Dto.MailStreetLine2 = dataSet1.Tables[0].Rows[i1]["Address2"].ToString().Trim();
                        cViewDriverT0021Dto.MailCity = dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim();
                        cViewDriverT0021Dto.MailState = dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim();
                        cViewDriverT0021Dto.MailZipCode = dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim();
                        cViewDriverT0021Dto.MailCountry = dataSet1.Tables[0].Rows[i1]["COUNTRY"].ToString().Trim();

                        string mailCountyCode = dataSet1.Tables[0].Rows[i1]["CountyCode"].ToString().Trim();
                        if (mailCountyCode != "")
                        {
                            cViewDriverT0021Dto.MailCounty = mailCountyCode;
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
        /// Carrier-record counterpart of the T0021 routine. Its physical check also requires a zip,
        /// it sets no address type codes, and it skips mailing rows that lack a state, zip or city
        /// without writing a log line. As in the T0021 version, a bad physical row is logged but
        /// still copied.
        /// </summary>
        private void popuplateFleetAddress(McsCviewDriver28CarrierDto cViewDriverT0028CarrierDto, Int16 fltExpCcYy, Int16 flExpMm, Int16 flExpDay, StringBuilder logString)
        {
            DataSet dataSet1 = this._cviewDailyDao.getFleetAddress(cViewDriverT0028CarrierDto.IrpAccountNumber, cViewDriverT0028CarrierDto.FleetNumber, fltExpCcYy, flExpMm);

            for (int i1 = 0; i1 < dataSet1.Tables[0].Rows.Count; i1++)
            {
                if (dataSet1.Tables[0].Rows[i1]["AddressType"].ToString().Trim() == AddressTypeDbValues.PhysicalAdd)
                {
                    if (dataSet1.Tables[0].Rows[i1]["Juris"] == null || dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim() == ""
                        || dataSet1.Tables[0].Rows[i1]["Zip"] == null || dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim() == ""
                        || dataSet1.Tables[0].Rows[i1]["City"] == null || dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim() == "")
                    {
                        logString.AppendLine("Fleet Physical Address cannot have Blank State,Zip or City for Account Number,Fleet Number,Year is:" + cViewDriverT0028CarrierDto.IrpAccountNumber.ToString() +
                            "," + cViewDriverT0028CarrierDto.FleetNumber.ToString() + "," + fltExpCcYy.ToString());
                        break;
                    }

                }
            }
            for (int i1 = 0; i1 < dataSet1.Tables[0].Rows.Count; i1++)
            {
                if (dataSet1.Tables[0].Rows[i1]["AddressType"].ToString().Trim() == AddressTypeDbValues.PhysicalAdd)
                {

                    cViewDriverT0028CarrierDto.PhyStreetLine1 = dataSet1.Tables[0].Rows[i1]["Address1"].ToString().Trim();
                    cViewDriverT0028CarrierDto.PhyStreetLine2 = dataSet1.Tables[0].Rows[i1]["Address2"].ToString().Trim();
                    cViewDriverT0028CarrierDto.PhyCity = dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim();
                    cViewDriverT0028CarrierDto.PhyState = dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim();
                    cViewDriverT0028CarrierDto.PhyZipCode = dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim();
                    cViewDriverT0028CarrierDto.PhyCountry = dataSet1.Tables[0].Rows[i1]["COUNTRY"].ToString().Trim();

                    string phyCountyCode = dataSet1.Tables[0].Rows[i1]["CountyCode"].ToString().Trim();
                    if (phyCountyCode != "")
                    {
                        cViewDriverT0028CarrierDto.PhyCounty = phyCountyCode;
                    }
                    else
                    {
                        cViewDriverT0028CarrierDto.PhyCounty = string.Empty;
                    }

                }
                else if (dataSet1.Tables[0].Rows[i1]["AddressType"].ToString().Trim() == AddressTypeDbValues.MailingAdd)
                {
                    if (dataSet1.Tables[0].Rows[i1]["Juris"] == null || dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim() == ""
                     || dataSet1.Tables[0].Rows[i1]["Zip"] == null || dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim() == ""
                      || dataSet1.Tables[0].Rows[i1]["City"] == null || dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim() == "")
                    {
                        // Skips this mailing row silently; this routine writes nothing to
                        // logString for it.
                        continue;
                    }

                    cViewDriverT0028CarrierDto.MailStreetLine1 = dataSet1.Tables[0].Rows[i1]["Address1"].ToString().Trim();
                    cViewDriverT0028CarrierDto.MailStreetLine2 = dataSet1.Tables[0].Rows[i1]["Address2"].ToString().Trim();
                    cViewDriverT0028CarrierDto.MailCity = dataSet1.Tables[0].Rows[i1]["City"].ToString().Trim();
                    cViewDriverT0028CarrierDto.MailState = dataSet1.Tables[0].Rows[i1]["Juris"].ToString().Trim();
                    cViewDriverT0028CarrierDto.MailZipCode = dataSet1.Tables[0].Rows[i1]["Zip"].ToString().Trim();
                    cViewDriverT0028CarrierDto.MailCountry = dataSet1.Tables[0].Rows[i1]["COUNTRY"].ToString().Trim();

                    string mailCountyCode = dataSet1.Tables[0].Rows[i1]["CountyCode"].ToString().Trim();
                    if (mailCountyCode != "")
                    {
                        cViewDriverT0028CarrierDto.MailCounty = mailCountyCode;
                    }
                    else
                    {
                        cViewDriverT0028CarrierDto.MailCounty = string.Empty;
                    }
                }

            }


        }

        /// <summary>
        /// Builds a fleet record directly from a FleetDto without consulting any status source. The
        /// status is fixed at 900 and dated at the fleet's expiry, and the address is loaded by the
        /// same routine the daily builder uses.
        /// </summary>
        public McsCviewDriver21Dto getCViewDriverT0021Dto(FleetDto fleetDto, StringBuilder logString)
        {

            McsCviewDriver21Dto cViewDriverT0021Dto = new McsCviewDriver21Dto();
            CViewXMLDailyDto cViewXMLDto = new CViewXMLDailyDto();

            try
            {
                cViewDriverT0021Dto.IrpAccountNumber = fleetDto.AccountNbr;
                cViewDriverT0021Dto.IrpAccountType = "I";
                cViewDriverT0021Dto.IrpCarrierIdNumber = fleetDto.UsdotNbr;
                cViewDriverT0021Dto.FleetNumber = fleetDto.FleetNbr;

                DateTime expiryDateTime = new DateTime((int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth, (int)fleetDto.FltExpDay);

                cViewDriverT0021Dto.FleetEffDate = fleetDto.FltStatusEffDate;
                cViewDriverT0021Dto.FleetExpireDate = expiryDateTime;
                cViewDriverT0021Dto.FleetUpdateDate = fleetDto.LastUpdTs;
                cViewDriverT0021Dto.LegalName = fleetDto.RegistrationName;
                // 900 is also the code getStatusCodeNDate gives to closed, inactive, deleted or
                // expired entities. Here it is set for every fleet passed in.
                cViewDriverT0021Dto.FleetStatusCode = "900";
                cViewDriverT0021Dto.FleetStatusDate = expiryDateTime;
                cViewDriverT0021Dto.DBAName = fleetDto.DBA;
                cViewDriverT0021Dto.FleetType = fleetDto.FltType;

                // Year, month and day are passed through getter methods here, while the expiry
                // date above reads the properties.
                popuplateFleetAddress(cViewDriverT0021Dto, fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), fleetDto.getFltExpDay(), logString);

                cViewDriverT0021Dto.CreateTs = DateTime.Now;

            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewDriverServiceImpl.getCViewDriverT0021Dto():" + e.Message, e);
                // Null-conditional access keeps this line from throwing when fleetDto itself is
                // null, the case that makes the first assignment above fail. A null piece
                // concatenates as empty text.
                string line = fleetDto?.AccountNbr.ToString() + " " + fleetDto?.FleetNbr.ToString() + " " + fleetDto?.FltExpYear.ToString();
                logString.AppendLine(line);
                throw new Exception("Exception in CViewDriverServiceImpl.getCViewDriverT0021Dto():" + e.Message, e);

            }
            return cViewDriverT0021Dto;

        }

        /// <summary>
        /// Resolves an IRP status code and date from client, account, fleet and vehicle pairs, and
        /// the first matching branch wins. An account suspended for other reasons gives 950, and a
        /// deleted vehicle gives 900. A client suspended for payment or other reasons, an account
        /// suspended for non-payment or a suspended fleet gives 961. A closed or inactive client,
        /// account or fleet gives 900, as does an expired fleet for T0021, T0022 and T0028.
        /// Anything else gives 100, dated at the latest date among the pairs listed for the
        /// transaction.
        /// </summary>
        private string[] getStatusCodeNDate(string[] client, string[] account, string[] fleet, string[] vehicle, string transaction, DateTime expireDate)
        {

            string[] statusNdate = new string[2];


            string clientSt = string.Empty;
            string accountSt = string.Empty;
            string fleetSt = string.Empty;
            string vehicleSt = string.Empty;

            if (client != null)
            {
                clientSt = client[0];
            }
            if (account != null)
            {
                accountSt = account[0];
            }
            if (fleet != null)
            {
                fleetSt = fleet[0];
            }

            // The vehicle pair can decide 900 ahead of the suspension codes, because its check
            // comes second, right after the 950 case.
            if (vehicle != null)
            {
                vehicleSt = vehicle[0];
            }



            if (accountSt == AccountStatus.AccountSuspendedOther)
            {
                statusNdate[0] = "950";
                // The only branch that checks its array for null before reading index 1.
                statusNdate[1] = account != null ? account[1] : string.Empty;
            }

            else if (vehicleSt == CviewVehicleStatus.VehicleDeleted)
            {
                statusNdate[0] = "900";
                statusNdate[1] = vehicle[1];
            }



            else if (clientSt == EntClientStatusCodes.SUSPENDEDPAYMENT)
            {
                statusNdate[0] = "961";
                statusNdate[1] = client[1];
            }
            else if (clientSt == EntClientStatusCodes.SUSPENDEDOTHERS)
            {
                statusNdate[0] = "961";
                statusNdate[1] = client[1];
            }
            else if (accountSt == AccountStatus.AccountSuspendedNonPayment)
            {
                statusNdate[0] = "961";
                statusNdate[1] = account[1];
            }
            else if (fleetSt == FleetStatusCodes.SUSPENDED)
            {
                statusNdate[0] = "961";
                statusNdate[1] = fleet[1];
            }
            else if (clientSt == EntClientStatusCodes.CLOSED || clientSt == EntClientStatusCodes.INACTIVE)
            {
                statusNdate[0] = "900";
                statusNdate[1] = client[1];
            }
            else if (accountSt == AccountStatus.AccountClosed || accountSt == AccountStatus.AccountInActive)
            {
                statusNdate[0] = "900";
                statusNdate[1] = account[1];
            }
            else if (fleetSt == FleetStatusCodes.CLOSED || fleetSt == FleetStatusCodes.INACTIVE)
            {
                statusNdate[0] = "900";
                statusNdate[1] = fleet[1];
            }
            else if (transaction == "T0021" && _iCviewDriverBaseLineQueryService.checkExpiredFleet(expireDate, false, "IRP"))
            {
                statusNdate[0] = "900";
                statusNdate[1] = StringUtil.DateToString(expireDate);
            }

            else if ((transaction == "T0022"
                || transaction == "T0028") && _iCviewDriverBaseLineQueryService.checkExpiredFleet(expireDate, false, "IRP"))
            {
                statusNdate[0] = "900";
                statusNdate[1] = StringUtil.DateToString(expireDate);
            }
            else
            {

                // Default active code. The date depends on the transaction.
                statusNdate[0] = "100";

                List<String> allStatus = new List<String>();
                // Each case lists the pairs whose index 1 is read. T0020 omits fleet because its
                // builder passes a null fleet, and T0022 and T0028 add the vehicle date. A
                // transaction that is not listed leaves the date null. For example, a T0021 fleet
                // with nothing suspended and not expired, whose client date is earlier than its
                // account date and whose account date is earlier than its fleet date, gets the
                // fleet date.
                switch (transaction)
                {
                    case "T0019":
                        allStatus.Add(client[1]);
                        allStatus.Add(account[1]);
                        allStatus.Add(fleet[1]);
                        statusNdate[1] = getMaxDate(allStatus);
                        break;
                    case "T0020":
                        allStatus.Add(client[1]);
                        allStatus.Add(account[1]);
                        statusNdate[1] = getMaxDate(allStatus);
                        break;
                    case "T0021":
                        allStatus.Add(client[1]);
                        allStatus.Add(account[1]);
                        allStatus.Add(fleet[1]);
                        statusNdate[1] = getMaxDate(allStatus);
                        break;
                    case "T0022":
                        allStatus.Add(client[1]);
                        allStatus.Add(account[1]);
                        allStatus.Add(fleet[1]);
                        allStatus.Add(vehicle[1]);
                        statusNdate[1] = getMaxDate(allStatus);
                        break;
                    case "T0028":
                        allStatus.Add(client[1]);
                        allStatus.Add(account[1]);
                        allStatus.Add(fleet[1]);
                        allStatus.Add(vehicle[1]);
                        statusNdate[1] = getMaxDate(allStatus);
                        break;
                }
            }

            return statusNdate;
        }


        /// <summary>
        /// Gets the max date from given status dates.
        /// </summary>
        /// <param name="allStausDateStrings"></param>
        /// <returns>string - Max date</returns>
        private string getMaxDate(List<String> allStausDateStrings)
        {
            // Blank strings are dropped before parsing. Each remaining string is parsed with
            // StringUtil.ConvertToDateTime.
            List<DateTime> allStausDates = new List<DateTime>();
            foreach (string s in allStausDateStrings)
            {
                if (StringUtil.isNotBlank(s))
                {
                    DateTime dt = StringUtil.ConvertToDateTime(s);
                    allStausDates.Add(dt);
                }

            }
            // Enumerable.Max throws InvalidOperationException on an empty list, so at least one
            // input must be non-blank. The builders' catch blocks turn that exception into a
            // failed record. The latest date is reformatted with StringUtil.DateToString.
            return StringUtil.DateToString(allStausDates.Max());

        }


        /// <summary>
        /// Prefixes the title jurisdiction with its country. "NL" gives "CANF". Codes in the first
        /// list get "CA", e.g. "ON" gives "CAON". Codes in the second list get "MX". "--" or blank
        /// gives "USAL". Anything else gets "US". Matching ignores case, but the appended code
        /// keeps its original case, so "on" gives "CAon". A null code gives "USAL", as a blank one.
        /// </summary>
        private String getTitleJurisdictionforT0022(String titleJur)
        {

            if (StringUtil.equalsIgnoreCase(titleJur, "NL"))
                return "CANF";

            else if (StringUtil.equalsIgnoreCaseOr(titleJur, new string[] { "AB", "BC", "MB", "NB", "NT", "NS", "NU", "ON", "PE", "QC", "PQ", "SN", "SK", "YT" }))
                return "CA" + titleJur.Trim();

            else if (StringUtil.equalsIgnoreCaseOr(titleJur, new string[] { "AG", "BN", "BS", "CH", "CI", "CL", "CP", "CS", "DF", "DG", "GE", "GJ", "HD", "JA", "MC", "MR", "MX", "NA", "OA", "PU", "QE", "QI", "SI", "SL", "SO", "TA", "TB", "TL", "VC", "YU", "ZA" }))
                return "MX" + titleJur.Trim();

            else if (StringUtil.equalsIgnoreCase(titleJur, "--") || StringUtil.equalsIgnoreCase((titleJur ?? "").Trim(), ""))
                return "USAL";

            else
                return "US" + titleJur.Trim();
        }


        /// <summary>
        /// Builds the vehicle record for T0022. It sets vehicle details, then picks registration
        /// dates from the tear fields, the input or the supplement DAO. It resolves the IRP status
        /// with a vehicle state derived from the registration status and replaces the expiry with
        /// the delete date for deleted vehicles. It then sets the IFTA license number and runs the
        /// mandatory-field check. Any exception writes a tab-separated FAIL line and is rethrown
        /// wrapped.
        /// </summary>
        public McsCviewDriver22Dto getCViewDriverT0022Dto(CViewXMLDailyDto cViewXMLT0022Dto, StringBuilder logString)
        {
            McsCviewDriver22Dto cViewDriverT0022Dto = new McsCviewDriver22Dto();


            string msg = null;
            try
            {


                DateTime expiryDateTime = new DateTime((int)cViewXMLT0022Dto.FleetExpireYear, (int)cViewXMLT0022Dto.FleetExpireMonth, (int)cViewXMLT0022Dto.FleetExpireDay);

                cViewDriverT0022Dto.FleetExpireDate = expiryDateTime;
                cViewDriverT0022Dto.Vin = cViewXMLT0022Dto.VIN;

                // Title numbers longer than 17 characters are cut to their first 17. Shorter or
                // blank values, null included, pass through unchanged.
                if (StringUtil.isNotBlank(cViewXMLT0022Dto.TitleNo) && cViewXMLT0022Dto.TitleNo.Length > 17)
                {
                    cViewDriverT0022Dto.TitleNumber = cViewXMLT0022Dto.TitleNo.Substring(0, 17);
                }
                else
                {
                    cViewDriverT0022Dto.TitleNumber = cViewXMLT0022Dto.TitleNo;
                }


                cViewDriverT0022Dto.TitleJurisdiction = getTitleJurisdictionforT0022(cViewXMLT0022Dto.TitleJur);

                cViewDriverT0022Dto.OwnerName = cViewXMLT0022Dto.LessorNm;
                cViewDriverT0022Dto.ModelYear = cViewXMLT0022Dto.ModelYear;
                cViewDriverT0022Dto.Make = cViewXMLT0022Dto.ModelMakeInd;
                String ind = cViewXMLT0022Dto.BodyStyleInd;
                cViewDriverT0022Dto.Type = ind;
                cViewDriverT0022Dto.Model = cViewXMLT0022Dto.VehModel;
                // Fuel codes pass through getSaferCodesForFuelType, which keeps D, E, G, N and P
                // and maps any other value to O.
                cViewDriverT0022Dto.Fuel = getSaferCodesForFuelType(cViewXMLT0022Dto.ModelFuelTypeInd);
                cViewDriverT0022Dto.UnladenWeight = cViewXMLT0022Dto.UnladenWgt;

                cViewDriverT0022Dto.NumberOfAxles = cViewXMLT0022Dto.Axles;
                cViewDriverT0022Dto.FleetType = cViewXMLT0022Dto.FleetType;

                // For body styles BU and BS, the axle count is overwritten with the two-digit seat
                // count from the baseline service, so NumberOfAxles carries seats for these
                // vehicles.
                if (StringUtil.equalsIgnoreCaseOr(ind, new string[] { "BU", "BS" }))
                {
                    String var = this._iCviewDriverBaseLineQueryService.getSeatsWithTwoDigits(cViewXMLT0022Dto.Seats);
                    cViewDriverT0022Dto.NumberOfAxles = StringUtil.ConvertToShort(var);
                }

                cViewDriverT0022Dto.CombinedAxles = cViewXMLT0022Dto.CombinedAxles;
                cViewDriverT0022Dto.UnitNumber = cViewXMLT0022Dto.UnitNbr;
                // LastUpdateDate is the build time, not a value from the input.
                cViewDriverT0022Dto.LastUpdateDate = DateTime.Now;
                // The interstate flag is 1 here; the T0028 builder sets it to 0.
                cViewDriverT0022Dto.InterstateFlag = "1";
                // Defaults: the registration start comes from the input, and the registration
                // expiry equals the fleet expiry. The tear and supplement logic below may replace
                // both.
                cViewDriverT0022Dto.SupEffectiveDate = cViewXMLT0022Dto.RegistrationStartDate;
                cViewDriverT0022Dto.RegistrationStartDate = cViewXMLT0022Dto.RegistrationStartDate;
                cViewDriverT0022Dto.RegistrationExpireDate = expiryDateTime;
                cViewDriverT0022Dto.LicensePlateNumber = cViewXMLT0022Dto.PlateNbr;
                cViewDriverT0022Dto.TransactionID = cViewXMLT0022Dto.TransactionID;
                // Tear dates apply when a tear was issued and either no cab card was issued or the
                // supplement type is RST with a supplement status other than C. For example, with
                // both issue dates set, SuppTypeInd RST and SupStatusInd P, the tear dates are
                // used. The same input with SupStatusInd C falls to the else branch.
                if (cViewXMLT0022Dto.TearIssueDt != DateTime.MinValue
                    && (cViewXMLT0022Dto.CabCardIssueDt == DateTime.MinValue
                        || (StringUtil.equalsIgnoreCase(cViewXMLT0022Dto.SuppTypeInd, "RST")
                         && !StringUtil.equalsIgnoreCase(cViewXMLT0022Dto.SupStatusInd, "C"))))
                {
                    cViewDriverT0022Dto.RegistrationStartDate = cViewXMLT0022Dto.TearEffectiveDt;
                    cViewDriverT0022Dto.RegistrationExpireDate = cViewXMLT0022Dto.TearExpiryDt;
                    // With no plate number, the tear number is stored as the temporary
                    // registration id, and the plate field keeps the blank input.
                    if (StringUtil.isBlank(cViewXMLT0022Dto.PlateNbr))
                    {
                        cViewDriverT0022Dto.TempRegID = cViewXMLT0022Dto.TearNbr;
                    }


                }

                else
                {
                    //Defect - #126564: Registration start date should not be updated in case of Extra Vehicle/Trans. Request/Weight Change Request
                    if (!StringUtil.equalsIgnoreCaseOr(cViewXMLT0022Dto.ServiceTypeInd,
                                new string[] { "AVE",
                                                "AXT",
                                                "RWC",
                                                "AFT",
                                                "AAC",
                                                "AFL",
                                                "VCT"}))
                    {
                        // For other service types, the start date is looked up by account, fleet,
                        // expiry year and month, supplement number and VIN. A MinValue result
                        // leaves the input's start date in place.
                        DateTime registrationStartDate = this._vehicleSupplementDao.getRegistrationStartDate(cViewXMLT0022Dto.IrpAccountNumber,
                           cViewXMLT0022Dto.FleetNumber, cViewXMLT0022Dto.FleetExpireYear, cViewXMLT0022Dto.FleetExpireMonth,
                           (short)cViewXMLT0022Dto.SuppNbr, cViewXMLT0022Dto.VIN);

                        if (registrationStartDate != DateTime.MinValue)
                        {
                            cViewDriverT0022Dto.RegistrationStartDate = registrationStartDate;
                        }
                    }
                }



                // The account date here is AccountStatusEffDate, whereas the T0020 builder pairs
                // the account status with the account's last update date.
                string[] client = { cViewXMLT0022Dto.ClientStatus, StringUtil.DateTimeToString(cViewXMLT0022Dto.ClientLastUpdts) };
                string[] account = { cViewXMLT0022Dto.IrpAccountStatus, StringUtil.DateTimeToString(cViewXMLT0022Dto.AccountStatusEffDate) };
                string[] fleet = { cViewXMLT0022Dto.FleetStatus, StringUtil.DateTimeToString(cViewXMLT0022Dto.FleetStatusDate) };

                // The vehicle state for the resolver is derived in order. A suspended registration
                // overrides everything with OOS, dated at the registration status date. A D status
                // with a delete date is dated at the registration start date. Any other status
                // uses the registration status date, or the start date when that date is MinValue.
                // D without a delete date keeps MinValue, and the delete check below then throws.
                string vehSt = cViewXMLT0022Dto.FlvehStatus; ;
                DateTime vehStDt = cViewXMLT0022Dto.VehDeleteDate;
                // RegStautsCd is trimmed before the comparison, so it must not be null.
                if (cViewXMLT0022Dto.RegStautsCd.Trim() == RegistrantDto.RegistrationStatus.SUSPENDED)
                {
                    vehSt = "OOS"; //defect 135042
                    vehStDt = cViewXMLT0022Dto.RegSttusDt;

                }
                else if (vehSt == "D" && vehStDt != DateTime.MinValue)
                {
                    vehStDt = cViewXMLT0022Dto.RegistrationStartDate;
                }
                else if (vehSt != "D")
                {
                    vehStDt = cViewXMLT0022Dto.RegSttusDt != DateTime.MinValue ? cViewXMLT0022Dto.RegSttusDt : cViewXMLT0022Dto.RegistrationStartDate;
                }
                string[] vehicle = { vehSt, StringUtil.DateTimeToString(vehStDt) };
                string[] statusNdate = new string[2];

                // The expiry passed is the registration expiry chosen above, either the fleet
                // expiry or the tear expiry, and that is the date checkExpiredFleet tests.
                statusNdate = getStatusCodeNDate(client, account, fleet, vehicle, "T0022", cViewDriverT0022Dto.RegistrationExpireDate);


                string status = statusNdate[0];
                string statusDate = statusNdate[1];


                cViewDriverT0022Dto.IrpStatusCode = status;

                DateTime newDt = StringUtil.ConvertToDateTime(statusDate);

                cViewDriverT0022Dto.IrpStatusDate = newDt;
                cViewDriverT0022Dto.IrpAccountNumber = cViewXMLT0022Dto.IrpAccountNumber;
                cViewDriverT0022Dto.FleetNumber = cViewXMLT0022Dto.FleetNumber;
                // The carrier id starts from IrpCarrierIDNumber and is replaced below by USDOTNo
                // when that value lies between 1 and 999,999,999.
                cViewDriverT0022Dto.IrpCarrierIdNumber = StringUtil.ConvertToInt(cViewXMLT0022Dto.IrpCarrierIDNumber);

                // For a deleted vehicle, the registration expiry becomes the delete date after
                // status resolution has already used the earlier expiry. A missing delete date
                // fails the record, with msg set for the log line.
                if (StringUtil.equalsIgnoreCase(cViewXMLT0022Dto.FlvehStatus, "D"))
                {
                    if (cViewXMLT0022Dto.VehDeleteDate != DateTime.MinValue)
                    {
                        cViewDriverT0022Dto.RegistrationExpireDate = cViewXMLT0022Dto.VehDeleteDate;
                    }
                    else
                    {
                        msg = " : Vehicle Deleted Date is null";
                        throw new Exception(" : Vehicle Deleted Date is null");
                    }


                }

                // The operator name is the lessor name cut to 55 characters, while OwnerName above
                // keeps it uncut.
                if (cViewXMLT0022Dto.LessorNm != null && cViewXMLT0022Dto.LessorNm.Length > 55)
                {
                    cViewDriverT0022Dto.OperatorName = cViewXMLT0022Dto.LessorNm.Substring(0, 55);
                }
                else
                {
                    cViewDriverT0022Dto.OperatorName = cViewXMLT0022Dto.LessorNm;
                }



                cViewDriverT0022Dto.SafetyCarrier = cViewXMLT0022Dto.SafetyCarrier;

                if (cViewXMLT0022Dto.USDOTNo > 0 && cViewXMLT0022Dto.USDOTNo < 1000000000)
                {
                    cViewDriverT0022Dto.IrpCarrierIdNumber = cViewXMLT0022Dto.USDOTNo;
                }


                // The result is dereferenced directly on the next line, so if getAccount returns
                // null the record fails through the catch.
                AccountDto accountDto = this._iAccountQueryService.getAccount(Convert.ToInt32(cViewDriverT0022Dto.IrpAccountNumber));

                // Outcome of the IFTA license steps: if ConvertToInt does not give a positive IFTA
                // account number, the field is empty. A positive number gives empty when
                // CallIFTAService is off. Otherwise the field holds the TIN from getCANAccount, or
                // the account's own IFTA number when that call returns null.
                cViewDriverT0022Dto.IftaLicenseNumber = StringUtil.equalsIgnoreCase(accountDto.IFTAAccountNo, "0") ? string.Empty : accountDto.IFTAAccountNo;

                if (StringUtil.ConvertToInt(accountDto.IFTAAccountNo) > 0)
                {
                    if (UtilSettings.CallIFTAService)
                    {
                        // getCANAccount is called with the IRP account number, not the IFTA
                        // number.
                        IfClientDto ifClientDto = this._iCustomerQueryService.getCANAccount(cViewDriverT0022Dto.IrpAccountNumber);
                        if (ifClientDto != null)
                        {
                            cViewDriverT0022Dto.IftaLicenseNumber = ifClientDto.getEntClientDto().tin.ToString();
                        }

                    }
                    else
                    {
                        cViewDriverT0022Dto.IftaLicenseNumber = string.Empty;
                    }
                }
                else
                {
                    cViewDriverT0022Dto.IftaLicenseNumber = string.Empty;//Defect 109799, Issue: Account not Exists being updated in database,b'coz no exception raised from IRPUtility
                }
                cViewDriverT0022Dto.WgtGroupNbr = (short)cViewXMLT0022Dto.WgtgroupNo;
                cViewDriverT0022Dto.Gvw = cViewXMLT0022Dto.GrossWgtQ;
                // The GVW expiry stays on the fleet expiry even when the registration expiry was
                // replaced by tear or delete dates.
                cViewDriverT0022Dto.GvwExpireDate = expiryDateTime;
                cViewDriverT0022Dto.VehSrvcType = cViewXMLT0022Dto.ServiceTypeInd;
                cViewDriverT0022Dto.SupNbr = (short)cViewXMLT0022Dto.SuppNbr;
                cViewDriverT0022Dto.SupCreateTs = cViewXMLT0022Dto.SupCreateTs;
                cViewDriverT0022Dto.SupType = cViewXMLT0022Dto.ServiceTypeInd;
                cViewDriverT0022Dto.InvoiceDate = cViewXMLT0022Dto.InvoiceDate;
                cViewDriverT0022Dto.PaymentDate = cViewXMLT0022Dto.PaymentDate;
                cViewDriverT0022Dto.CreateTs = DateTime.Now;

                // Last gate: a non-empty message from the baseline validator aborts the record.
                // Because msg holds that message, the catch appends the same text to the FAIL
                // line.
                msg = this._iCviewDriverBaseLineQueryService.validateMandatoryFields(cViewDriverT0022Dto);
                if (!string.IsNullOrEmpty(msg))
                {
                    throw new Exception(msg);
                }
            }
            catch (Exception e)
            {
                // The FAIL line shows the expiry as year-month-day without padding, then the
                // supplement number and the vehicle id, followed by msg when one was set.
                logger.fatal("Exception in CViewXMLBaseLineServiceImpl.getCViewDriverT0022Dto():" + e.Message, e);
                string fleet = cViewXMLT0022Dto.FleetExpireYear.ToString() + "-" + cViewXMLT0022Dto.FleetExpireMonth.ToString() + "-" + cViewXMLT0022Dto.FleetExpireDay.ToString();

                logString.AppendLine("FAIL: \t" + cViewXMLT0022Dto.IrpAccountNumber.ToString() + "\t\t" + cViewXMLT0022Dto.FleetNumber.ToString() + "\t\t :" + fleet + "\t\t" + cViewXMLT0022Dto.SuppNbr.ToString() + "\t\t" + cViewXMLT0022Dto.VehId.ToString() + "\t" + msg);
                throw new Exception("Exception in CViewDriverServiceImpl.getCViewDriverT0022Dto():" + e.Message, e);

            }
            return cViewDriverT0022Dto;

        }

        /// <summary>
        /// Same flow as the T0022 builder, with these differences. The body style is mapped through
        /// Constants.BodyStyle, and only the mapped value BU triggers the seat count. The
        /// interstate flag is 0, the tear test has no RST case, and a blank plate takes the tear
        /// number as the plate itself. No transaction id is copied, and status resolution uses
        /// T0028.
        /// </summary>
        public McsCviewDriver28Dto getCViewDriverT0028Dto(CViewXMLDailyDto cViewXMLT0028Dto, StringBuilder logString)
        {
            McsCviewDriver28Dto cViewDriverT0028Dto = new McsCviewDriver28Dto();


            string msg = null;
            try
            {

                DateTime expiryDateTime = new DateTime((int)cViewXMLT0028Dto.FleetExpireYear, (int)cViewXMLT0028Dto.FleetExpireMonth, (int)cViewXMLT0028Dto.FleetExpireDay);

                cViewDriverT0028Dto.FleetExpireDate = expiryDateTime;
                cViewDriverT0028Dto.Vin = cViewXMLT0028Dto.VIN;

                if (StringUtil.isNotBlank(cViewXMLT0028Dto.TitleNo) && cViewXMLT0028Dto.TitleNo.Length > 17)
                {
                    cViewDriverT0028Dto.TitleNumber = cViewXMLT0028Dto.TitleNo.Substring(0, 17);
                }
                else
                {
                    cViewDriverT0028Dto.TitleNumber = cViewXMLT0028Dto.TitleNo;
                }


                cViewDriverT0028Dto.TitleJurisdiction = getTitleJurisdictionforT0022(cViewXMLT0028Dto.TitleJur);
                cViewDriverT0028Dto.OwnerName = cViewXMLT0028Dto.LessorNm;
                cViewDriverT0028Dto.ModelYear = cViewXMLT0028Dto.ModelYear;
                cViewDriverT0028Dto.Make = cViewXMLT0028Dto.ModelMakeInd;

                // The record's Type is the mapped body style, not the raw indicator, and the seat
                // check below also uses the mapped value.
                string bodyStyle = Utility.Standard.Util.Constants.BodyStyle[cViewXMLT0028Dto.BodyStyleInd];

                string ind = bodyStyle;

                cViewDriverT0028Dto.Type = ind;
                cViewDriverT0028Dto.Model = cViewXMLT0028Dto.VehModel;
                cViewDriverT0028Dto.Fuel = getSaferCodesForFuelType(cViewXMLT0028Dto.ModelFuelTypeInd);
                cViewDriverT0028Dto.UnladenWeight = cViewXMLT0028Dto.UnladenWgt;
                cViewDriverT0028Dto.NumberOfAxles = cViewXMLT0028Dto.Axles;
                cViewDriverT0028Dto.FleetType = cViewXMLT0028Dto.FleetType;

                if (StringUtil.equalsIgnoreCase(bodyStyle, "BU"))
                {
                    String var = this._iCviewDriverBaseLineQueryService.getSeatsWithTwoDigits(cViewXMLT0028Dto.Seats);
                    cViewDriverT0028Dto.NumberOfAxles = StringUtil.ConvertToShort(var);
                }


                cViewDriverT0028Dto.CombinedAxles = cViewXMLT0028Dto.CombinedAxles;
                cViewDriverT0028Dto.UnitNumber = cViewXMLT0028Dto.UnitNbr;
                cViewDriverT0028Dto.LastUpdateDate = DateTime.Now;
                cViewDriverT0028Dto.InterstateFlag = "0";
                cViewDriverT0028Dto.SupEffectiveDate = cViewXMLT0028Dto.RegistrationStartDate;
                cViewDriverT0028Dto.RegistrationStartDate = cViewXMLT0028Dto.RegistrationStartDate;
                cViewDriverT0028Dto.RegistrationExpireDate = expiryDateTime;
                cViewDriverT0028Dto.LicensePlateNumber = cViewXMLT0028Dto.PlateNbr;

                // Tear dates apply only when a tear was issued and no cab card was issued.
                if (cViewXMLT0028Dto.TearIssueDt != DateTime.MinValue && cViewXMLT0028Dto.CabCardIssueDt == DateTime.MinValue)
                {
                    cViewDriverT0028Dto.RegistrationStartDate = cViewXMLT0028Dto.TearEffectiveDt;
                    cViewDriverT0028Dto.RegistrationExpireDate = cViewXMLT0028Dto.TearExpiryDt;
                    if (StringUtil.isBlank(cViewXMLT0028Dto.PlateNbr))
                    {
                        // Here the tear number fills the license plate field itself, not a
                        // temporary id.
                        cViewDriverT0028Dto.LicensePlateNumber = cViewXMLT0028Dto.TearNbr;
                    }


                }

                else
                {
                    //Defect - #126564: Registration start date should not be updated in case of Extra Vehicle/Trans. Request/Weight Change Request
                    if (!StringUtil.equalsIgnoreCaseOr(cViewXMLT0028Dto.ServiceTypeInd,
                        new string[] { "AVE",
                                        "AXT",
                                        "RWC",
                                        "AFT",
                                        "AAC",
                                        "AFL",
                                        "VCT"}))
                    {
                        DateTime registrationStartDate = this._vehicleSupplementDao.getRegistrationStartDate(cViewXMLT0028Dto.IrpAccountNumber,
                            cViewXMLT0028Dto.FleetNumber, cViewXMLT0028Dto.FleetExpireYear, cViewXMLT0028Dto.FleetExpireMonth,
                            (short)cViewXMLT0028Dto.SuppNbr, cViewXMLT0028Dto.VIN);

                        if (registrationStartDate != DateTime.MinValue)
                        {
                            cViewDriverT0028Dto.RegistrationStartDate = registrationStartDate;
                        }
                    }
                }



                string[] client = { cViewXMLT0028Dto.ClientStatus, StringUtil.DateTimeToString(cViewXMLT0028Dto.ClientLastUpdts) };
                string[] account = { cViewXMLT0028Dto.IrpAccountStatus, StringUtil.DateTimeToString(cViewXMLT0028Dto.AccountStatusEffDate) };
                string[] fleet = { cViewXMLT0028Dto.FleetStatus, StringUtil.DateTimeToString(cViewXMLT0028Dto.FleetStatusDate) };

                // Same derivation as T0022. A suspended registration gives OOS at the registration
                // status date, and D with a delete date uses the start date. Other statuses use
                // the registration status date, or the start date when that date is MinValue.
                string vehSt = cViewXMLT0028Dto.FlvehStatus; ;
                DateTime vehStDt = cViewXMLT0028Dto.VehDeleteDate;
                if (cViewXMLT0028Dto.RegStautsCd.Trim() == RegistrantDto.RegistrationStatus.SUSPENDED)
                {
                    vehSt = "OOS";//defect 135042
                    vehStDt = cViewXMLT0028Dto.RegSttusDt;

                }
                else if (vehSt == "D" && vehStDt != DateTime.MinValue)
                {
                    vehStDt = cViewXMLT0028Dto.RegistrationStartDate;
                }
                else if (vehSt != "D")
                {
                    vehStDt = cViewXMLT0028Dto.RegSttusDt != DateTime.MinValue ? cViewXMLT0028Dto.RegSttusDt : cViewXMLT0028Dto.RegistrationStartDate;
                }
                string[] vehicle = { vehSt, StringUtil.DateTimeToString(vehStDt) };
                string[] statusNdate = new string[2];

                statusNdate = getStatusCodeNDate(client, account, fleet, vehicle, "T0028", cViewDriverT0028Dto.RegistrationExpireDate);

                string status = statusNdate[0];
                string statusDate = statusNdate[1];


                cViewDriverT0028Dto.IrpStatusCode = status;

                DateTime newDt = StringUtil.ConvertToDateTime(statusDate);

                cViewDriverT0028Dto.IrpStatusDate = newDt;
                cViewDriverT0028Dto.IrpAccountNumber = cViewXMLT0028Dto.IrpAccountNumber;
                cViewDriverT0028Dto.FleetNumber = cViewXMLT0028Dto.FleetNumber;
                cViewDriverT0028Dto.IrpCarrierIdNumber = StringUtil.ConvertToInt(cViewXMLT0028Dto.IrpCarrierIDNumber);

                // A deleted vehicle takes the delete date as its registration expiry after status
                // resolution; without a delete date the record fails.
                if (StringUtil.equalsIgnoreCase(cViewXMLT0028Dto.FlvehStatus, "D"))
                {
                    if (cViewXMLT0028Dto.VehDeleteDate != DateTime.MinValue)
                    {
                        cViewDriverT0028Dto.RegistrationExpireDate = cViewXMLT0028Dto.VehDeleteDate;
                    }
                    else
                    {
                        msg = " : Vehicle Deleted Date is null";
                        throw new Exception(" : Vehicle Deleted Date is null");
                    }

                }


                if (cViewXMLT0028Dto.LessorNm != null && cViewXMLT0028Dto.LessorNm.Length > 55)
                {
                    cViewDriverT0028Dto.OperatorName = cViewXMLT0028Dto.LessorNm.Substring(0, 55);
                }
                else
                {
                    cViewDriverT0028Dto.OperatorName = cViewXMLT0028Dto.LessorNm;
                }


                cViewDriverT0028Dto.SafetyCarrier = cViewXMLT0028Dto.SafetyCarrier;

                if (cViewXMLT0028Dto.USDOTNo > 0 && cViewXMLT0028Dto.USDOTNo < 1000000000)
                {
                    cViewDriverT0028Dto.IrpCarrierIdNumber = cViewXMLT0028Dto.USDOTNo;
                }


                // The IFTA license rules match T0022. The field is empty unless the account's IFTA
                // number is positive. With a positive number, it holds the TIN from getCANAccount
                // when CallIFTAService is on, keeps the IFTA number when no client is found, and
                // is empty when the service is off.
                AccountDto accountDto = this._iAccountQueryService.getAccount(Convert.ToInt32(cViewDriverT0028Dto.IrpAccountNumber));
                cViewDriverT0028Dto.IftaLicenseNumber = StringUtil.equalsIgnoreCase(accountDto.IFTAAccountNo, "0") ? string.Empty : accountDto.IFTAAccountNo;

                if (StringUtil.ConvertToInt(accountDto.IFTAAccountNo) > 0)
                {
                    if (UtilSettings.CallIFTAService)
                    {
                        IfClientDto ifClientDto = this._iCustomerQueryService.getCANAccount(cViewDriverT0028Dto.IrpAccountNumber);
                        if (ifClientDto != null)
                        {
                            cViewDriverT0028Dto.IftaLicenseNumber = ifClientDto.getEntClientDto().tin.ToString();
                        }

                    }
                    else
                    {
                        cViewDriverT0028Dto.IftaLicenseNumber = string.Empty;
                    }
                }
                else
                {
                    cViewDriverT0028Dto.IftaLicenseNumber = string.Empty;//Defect 109799, Issue: Account not Exists being updated in database,b'coz no exception raised from IRPUtility
                }

                cViewDriverT0028Dto.WgtGroupNbr = (short)cViewXMLT0028Dto.WgtgroupNo;
                cViewDriverT0028Dto.Gvw = cViewXMLT0028Dto.GrossWgtQ;
                cViewDriverT0028Dto.GvwExpireDate = expiryDateTime;
                cViewDriverT0028Dto.VehSrvcType = cViewXMLT0028Dto.ServiceTypeInd;
                cViewDriverT0028Dto.SupNbr = (short)cViewXMLT0028Dto.SuppNbr;
                cViewDriverT0028Dto.SupCreateTs = cViewXMLT0028Dto.SupCreateTs;
                cViewDriverT0028Dto.SupType = cViewXMLT0028Dto.ServiceTypeInd;
                cViewDriverT0028Dto.InvoiceDate = cViewXMLT0028Dto.InvoiceDate;
                cViewDriverT0028Dto.PaymentDate = cViewXMLT0028Dto.PaymentDate;
                cViewDriverT0028Dto.CreateTs = DateTime.Now;

                msg = this._iCviewDriverBaseLineQueryService.validateMandatoryFields(cViewDriverT0028Dto);
                if (!string.IsNullOrEmpty(msg))
                {
                    throw new Exception(msg);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewXMLBaseLineServiceImpl.getCViewDriverT0028Dto():" + e.Message, e);
                string fleet = cViewXMLT0028Dto.FleetExpireYear.ToString() + "-" + cViewXMLT0028Dto.FleetExpireMonth.ToString() + "-" + cViewXMLT0028Dto.FleetExpireDay.ToString();

                logString.AppendLine("FAIL: \t" + cViewXMLT0028Dto.IrpAccountNumber.ToString() + "\t\t" + cViewXMLT0028Dto.FleetNumber.ToString() + "\t\t :" + fleet + "\t\t" + cViewXMLT0028Dto.SuppNbr.ToString() + "\t\t" + cViewXMLT0028Dto.VehId.ToString() + "\t" + msg);
                throw new Exception("Exception in CViewDriverServiceImpl.getCViewDriverT0028Dto():" + e.Message, e);

            }
            return cViewDriverT0028Dto;

        }

        /// <summary>
        /// Builds the T0028 carrier record by copying names, raw client, account and fleet status
        /// codes and identifiers from the input, with no status resolution. It then loads fleet
        /// addresses through the carrier overload. msg is never set, so the FAIL line ends with the
        /// vehicle id.
        /// </summary>
        public McsCviewDriver28CarrierDto getCViewDriverT0028CarrierDto(CViewXMLDailyDto cViewXMLT0028Dto, StringBuilder logString)
        {
            McsCviewDriver28CarrierDto cViewDriverT0028CarrierDto = new McsCviewDriver28CarrierDto();


            string msg = null;
            try
            {

                // The expiry date is built only to be stored; the address lookup uses the raw year
                // and month.
                DateTime expiryDateTime = new DateTime((int)cViewXMLT0028Dto.FleetExpireYear, (int)cViewXMLT0028Dto.FleetExpireMonth, (int)cViewXMLT0028Dto.FleetExpireDay);

                cViewDriverT0028CarrierDto.FleetExpireDate = expiryDateTime;
                cViewDriverT0028CarrierDto.LegalName = cViewXMLT0028Dto.AccountName;
                cViewDriverT0028CarrierDto.DbaName = cViewXMLT0028Dto.FleetDBAName;
                cViewDriverT0028CarrierDto.AccountStatus = cViewXMLT0028Dto.IrpAccountStatus; ;
                cViewDriverT0028CarrierDto.FleetStatus = cViewXMLT0028Dto.FleetStatus;
                cViewDriverT0028CarrierDto.ClientStatus = cViewXMLT0028Dto.ClientStatus;
                cViewDriverT0028CarrierDto.IrpAccountNumber = cViewXMLT0028Dto.IrpAccountNumber;
                cViewDriverT0028CarrierDto.FleetNumber = cViewXMLT0028Dto.FleetNumber;
                cViewDriverT0028CarrierDto.IrpCarrierIdNumber = StringUtil.ConvertToInt(cViewXMLT0028Dto.IrpCarrierIDNumber);
                // The TIN is converted to int here, the same conversion the T0019 builder stores
                // as the IFTA license number.
                cViewDriverT0028CarrierDto.Tin = StringUtil.ConvertToInt(cViewXMLT0028Dto.TIN);

                popuplateFleetAddress(cViewDriverT0028CarrierDto, cViewXMLT0028Dto.FleetExpireYear, cViewXMLT0028Dto.FleetExpireMonth, cViewXMLT0028Dto.FleetExpireDay, logString);

                cViewDriverT0028CarrierDto.CreateTs = DateTime.Now;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CViewXMLBaseLineServiceImpl.getCViewDriverT0028CarrierDto():" + e.Message, e);
                string fleet = cViewXMLT0028Dto.FleetExpireYear.ToString() + "-" + cViewXMLT0028Dto.FleetExpireMonth.ToString() + "-" + cViewXMLT0028Dto.FleetExpireDay.ToString();

                logString.AppendLine("FAIL: \t" + cViewXMLT0028Dto.IrpAccountNumber.ToString() + "\t\t" + cViewXMLT0028Dto.FleetNumber.ToString() + "\t\t :" + fleet + "\t\t" + cViewXMLT0028Dto.SuppNbr.ToString() + "\t\t" + cViewXMLT0028Dto.VehId.ToString() + "\t" + msg);
                throw new Exception("Exception in CViewDriverServiceImpl.getCViewDriverT0028CarrierDto():" + e.Message, e);

            }
            return cViewDriverT0028CarrierDto;

        }

        /// <summary>
        /// This method calculate year & month , covers the scenario of previous year ..
        /// </summary>
        public void setYearMonth(ref Int16 year, ref Int16 month)
        {
            // A month of 0 or less is raised by 12 and the year lowered by one, repeating until
            // the month is positive. Month 0 of year Y gives 12 of Y-1, and month -14 gives -2 and
            // then 10, ending in year Y-2. Months above 12 are left as they are.
            if (month <= 0)
            {
                month = (Int16)(month + 12);
                year = (Int16)(year - 1);
                setYearMonth(ref year, ref month);
            }
        }



        /// <summary>
        /// Returns the start time of the last successful run of BatchCode, or the start of
        /// yesterday when the code is blank or no earlier success is found. The DAO is queried
        /// before the blank test, so it is called even for a blank code.
        /// </summary>
        public DateTime getFromDateforCviewDaily(string BatchCode)
        {
            // Today.AddDays(-1) is midnight at the start of yesterday, in local time.
            DateTime dt = System.DateTime.Today.AddDays(-1);

            //Find old successful start time.
            OnlineBatchProcessDto dto = _onlineBatchProcessDao.getPreviousSuccessbatchDetail(BatchCode);
            if (StringUtil.isNotBlank(BatchCode) && dto != null)
            {
                dt = dto.StartTs;
            }

            return dt;
        }

        private string getSaferCodesForFuelType(string IRPFuelType)
        {
            string fuelVal = string.Empty;
            switch (IRPFuelType)
            {
                case "D":
                    fuelVal = "D";
                    break;

                case "E":
                    fuelVal = "E";
                    break;

                case "G":
                    fuelVal = "G";
                    break;

                case "N":
                    fuelVal = "N";
                    break;

                case "P":
                    fuelVal = "P";
                    break;

                case "F":
                    fuelVal = "O";
                    break;

                case "H":
                    fuelVal = "O";
                    break;

                case "I":
                    fuelVal = "O";
                    break;

                default:
                    fuelVal = "O";
                    break;
            }

            return fuelVal;
        }




        #endregion
    }


}
