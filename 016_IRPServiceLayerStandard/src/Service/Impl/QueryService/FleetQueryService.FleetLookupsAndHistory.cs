/*
 * Provides fleet, fleet-history, supplement and address lookups for the service layer, and builds
 * alert and history objects from a fleet record. Most methods follow one pattern: log entry, call
 * one method on the class's DAO fields (_fleetDao, _fleetHistDao, _supplementDao or _addressDao),
 * log exit, and return the DAO's result unchanged. On any exception they log it and throw a new
 * Exception that keeps the original as InnerException and appends its message. Only the paged
 * searchFleetForMaxYear overload and getFleetHistryforInquiry change data on the way through.
 * fillAlertDto and convertToFleetHistDto touch no database and only build objects for callers to
 * save.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class FleetQueryService : IFleetQueryService
    {
        /// <summary>
        /// Returns a DataSet page of fleets for the given account, fleet and expiry. The DAO's
        /// paged overload does the sorting and paging and sets totalCount through the ref argument,
        /// so this method only adds logging and exception wrapping.
        /// </summary>
        public DataSet getFleetDtoForMaxYear(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, string sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount)
        {
            Applogger.debug("Entering at FleetQueryService.getFleetDtoForMaxYear()");
            DataSet dsfleetDto = null;
            try
            {
                dsfleetDto = _fleetDao.getFleetDtoForMaxYear(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, sortExpression, sortDirection, currentIndex, count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.getFleetDtoForMaxYear() from database.", ex);
                // The wrapped message is the fixed text followed directly by the inner message,
                // with no space after the period. The original exception stays reachable through
                // InnerException, which callers should read for the real cause.
                throw new Exception("Exception while fetching FleetQueryService.getFleetDtoForMaxYear() from database." + ex.Message, ex);
            }
            Applogger.debug("Exiting FleetQueryService.getFleetDtoForMaxYear()");
            return dsfleetDto;
        }

        /// <summary>
        /// Unpaged overload that returns the whole array the DAO's non-paged getFleetDtoForMaxYear
        /// produces, in the requested sort order. Whatever the DAO returns, including null, reaches
        /// the caller, while the paged overload below checks for null before paging.
        /// </summary>
        public FleetDto[] searchFleetForMaxYear(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, string sortExpression, SortDirection sortDirection)
        {
            Applogger.debug("Entering at FleetQueryService.searchFleetForMaxYear()");
            FleetDto[] fltDto = null;
            try
            {
                fltDto = _fleetDao.getFleetDtoForMaxYear(accountNo, fleetNo, fleetExpCcYy, fleetExpMm, sortExpression, sortDirection);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.searchFleetForMaxYear() from database.", ex);
                throw new Exception("Exception while fetching FleetQueryService.searchFleetForMaxYear() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.searchFleetForMaxYear()");
            return fltDto;
        }

        /// <summary>
        /// This overload calls the same DAO method as the unpaged one, then returns page currentindex
        /// (the first page is 1, as in the DAO's paged queries) of count rows; totalCount gets every row.
        /// </summary>
        public FleetDto[] searchFleetForMaxYear(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, string sortExpression, SortDirection sortDirection, int currentindex, int count, ref int totalCount)
        {
            Applogger.debug("Entering at FleetQueryService.searchFleetForMaxYear()");
            FleetDto[] fltDto = null;
            try
            {
                fltDto = _fleetDao.getFleetDtoForMaxYear(accountNo, fleetNo, fleetExpCcYy, fleetExpMm, sortExpression, sortDirection);
                // If the DAO returns null, totalCount keeps the value the caller passed in and
                // null is returned, so callers can't tell "no rows" apart from an unchanged count.
                if (fltDto != null)
                {
                    // The total is taken before slicing, so it counts every matching row, not just
                    // the rows on the returned page.
                    totalCount = fltDto.Length;
                    // Paging happens in memory after all rows are loaded. For example,
                    // currentindex 3 and count 10 skip 20 rows and return rows 21 to 30, or fewer
                    // on the last page. A currentindex of 0 or less gives a negative Skip, which
                    // LINQ treats as zero, so the first page comes back.
                    fltDto = fltDto.Skip((currentindex - 1) * count).Take(count).ToArray();
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.searchFleetForMaxYear() from database.", ex);
                throw new Exception("Exception while fetching FleetQueryService.searchFleetForMaxYear() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.searchFleetForMaxYear()");
            return fltDto;
        }

        /// <summary>
        /// Fetches Fleet Recod based on  Account Number, Fleet Number and Expiry Dates
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpCcYy"></param>
        /// <param name="fleetExpMm"></param>
        /// <returns></returns>
        public FleetDto[] getFleetDtoFor(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, string sortExpression, SortDirection sortDirection)
        {
            Applogger.debug("Entering at FleetQueryService.getFleetDtoFor()");
            FleetDto[] fleetDto = null;
            try
            {
                // The DAO's extra filter arguments are fixed at -1, -1, two empty strings and
                // false, so this method can only filter by account, fleet, expiry year and month.
                // The sort expression and direction are passed through.
                fleetDto = _fleetDao.getFleetDtoFor(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, -1, -1, "", "", false, sortExpression, sortDirection);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.getFleetDtoFor() from database.", ex);
                throw new Exception("Exception while fetching FleetQueryService.getFleetDtoFor() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.getFleetDtoFor()");
            return fleetDto;
        }

        /// <summary>
        /// Method used to Validate New Account
        /// </summary>
        /// <returns></returns>
        public AppError validateNewAccount(int acountNo)
        {
            // Null means the account passed the check; callers should treat any non-null AppError
            // as a validation failure.
            AppError appError = null;
            try
            {
                // Loads the supplement for the account number and decides from it alone; no fleet
                // data is read here.
                SupplementDto suppDto = _supplementDao.getSupplementDetailsOfNewAccount(acountNo);
                // The error is raised in two cases: no supplement is found, or its state indicator
                // equals "O", "I" or "F" as compared by StringUtil.equalsIgnoreCaseOr. The null
                // check comes first, so getSuppStateInd is never called on a missing supplement.
                if (suppDto == null || StringUtil.equalsIgnoreCaseOr(suppDto.getSuppStateInd(), "O", "I", "F"))
                {
                    // The error is keyed to "fleetDto", and its text is the configured IRPFLT25
                    // message.
                    appError = new AppError("fleetDto", UtilSettings.ErrorMessages(ErrorMessages.IRPFLT25), "");
                }
            }
            catch (Exception ex)
            {
                // Unlike most methods here, this one logs ex.ToString() inside the message text
                // instead of passing the exception object to the logger.
                Applogger.fatal("Exception at FleetQueryService.validateNewAccount() while fetching Supplement : " + ex.ToString());
                throw new Exception("Exception at FleetQueryService.validateNewAccount() while fetching Supplement : " + ex.Message, ex);
            }
            return appError;
        }

        /// <summary>
        /// Fetches Fleet Record based on  Account Number, Fleet Number and Expiry Dates
        /// </summary>
        /// <param name="accountNbr"> Account Number</param>
        /// <param name="fleetNbr"> Fleet Number</param>
        /// <param name="flExpYr"> Expiry Year </param>
        /// <param name="flExpMM"> Expiry Month</param>
        /// <returns></returns>
        public FleetDto getFleet(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth)
        {
            Applogger.debug("Entering FleetQueryService.getFleet()");
            FleetDto fleetDto = null;
            try
            {
                // Looks up one fleet by the full key of account, fleet number, expiry year and
                // expiry month. What comes back when no row matches is decided by fetchFleet.
                fleetDto = _fleetDao.fetchFleet(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.getFleet() from database.", ex);
                throw new Exception("Exception while fetching FleetQueryService.getFleet() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.getFleet()");
            return fleetDto;
        }

        /// <summary>
        /// Returns the history rows for one fleet term.
        /// </summary>
        public FleetHistDto[] getHistFleets(int acctNbr, int fltYy, int fltMm, int fltNbr)
        {
            Applogger.debug("Entering FleetQueryService.getHistFleets()");
            FleetHistDto[] fhd = null;
            try
            {
                // The DAO takes expiry year and month before the fleet number, unlike most other
                // lookups here, where the fleet number comes first. Keep this order when changing
                // the call.
                fhd = _fleetHistDao.getHistFleets(acctNbr, fltYy, fltMm, fltNbr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while Fetching FleetQueryService.getHistFleets() from database.", ex);
                throw new Exception("Exception while Fetching FleetQueryService.getHistFleets() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.getHistFleets()");
            return fhd;
        }

        /// <summary>
        /// Returns the fleets on one account, exactly as the DAO's searchFleetAcc produces them.
        /// </summary>
        public FleetDto[] searchFleetAcc(int accountNbr)
        {
            Applogger.debug("Entering FleetQueryService.searchFleetAcc()");
            FleetDto[] fleetDto = null;
            try
            {
                fleetDto = _fleetDao.searchFleetAcc(accountNbr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while Fetching FleetQueryService.searchFleetAcc() from database.", ex);
                throw new Exception("Exception while Fetching FleetQueryService.searchFleetAcc() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.searchFleetAcc()");
            return fleetDto;
        }

        public FleetDto[] searchFleetAccSrvcPrvdr(int accountNbr, int serviceProvider)
        {
            Applogger.debug("Entering FleetQueryService.searchFleetAccSrvcPrvdr()");
            FleetDto[] fleetDto = null;
            try
            {
                // Same as searchFleetAcc, with the service provider id passed to the DAO as an
                // extra filter.
                fleetDto = _fleetDao.searchFleetAccSrvcPrvdr(accountNbr, serviceProvider);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while Fetching FleetQueryService.searchFleetAccSrvcPrvdr() from database.", ex);
                throw new Exception("Exception while Fetching FleetQueryService.searchFleetAccSrvcPrvdr() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.searchFleetAccSrvcPrvdr()");
            return fleetDto;
        }

        public short fetchFleetExpmmFTF(int accountNbr, short fleetNo, short fleetYY)
        {
            Applogger.debug("Entering FleetQueryService.fetchFleetExpmmFTF()");
            // The initial 0 is replaced by the DAO's value. It can't leak out on failure, because
            // every exception is rethrown.
            short retValue = 0;

            try
            {
                // Gets the expiry month for a fleet when only the account, fleet number and expiry
                // year are known.
                retValue = _fleetDao.fetchFleetExpMM(accountNbr, fleetNo, fleetYY);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.fetchFleetExpmmFTF() from database.", ex);
                throw new Exception("Exception while fetching FleetQueryService.fetchFleetExpmmFTF() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.fetchFleetExpmmFTF()");
            return retValue;
        }

        /// <summary>
        /// Builds, but does not save, a warning alert about a fleet's status for the mobile
        /// channel. fleetDto and irpSessionContext must be non-null, because both are read without
        /// checks.
        /// </summary>
        public AlertDto fillAlertDto(FleetDto fleetDto, SessionContext irpSessionContext)
        {
            AlertDto alertDto = new AlertDto();

            alertDto.AlertType = "FL_STATUS";
            alertDto.AlertLevel = "WAR";
            // All three delivery channels start as "PEND", and their failure messages are set to
            // empty strings further down.
            alertDto.EmailStatus = "PEND";
            alertDto.TextStatus = "PEND";
            alertDto.MobileStatus = "PEND";

            // Formats message IRPALT002 with two values: the fleet number padded to three digits
            // (7 becomes "007") and the display text of the fleet status. The status text is found
            // in Constants.FleetStatusList by a case-insensitive key match. If no key matches,
            // FirstOrDefault yields null, which string.Format renders as an empty string.
            alertDto.Content = string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPALT002, false, true),
                fleetDto.getFleetNbr().ToString("000"), Constants.FleetStatusList.Where(x => StringUtil.equalsIgnoreCase(x.Key, fleetDto.getFltStatus())).Select(y => y.Value).FirstOrDefault());

            // Builds one message per configured language from the same IRPALT002 entry, with the
            // same two format arguments as Content. This way every language shows the same fleet
            // number and status text.
            alertDto.ContentMultiLang = UtilSettings.GetMultiLanguageErrorMessages(ErrorMessages.IRPALT002, false, true).Select(x => new MAlertMessageDto
            {
                LANGUAGE_PREFERENCE = x.LANGUAGE_PREFERENCE,
                MESSAGE = string.Format(x.MESSAGE, fleetDto.getFleetNbr().ToString("000"),
                    Constants.FleetStatusList.Where(z => StringUtil.equalsIgnoreCase(z.Key, fleetDto.getFltStatus())).Select(y => y.Value).FirstOrDefault())
            }).ToList();

            alertDto.CommunicationType = "MBL";
            alertDto.AccountNbr = fleetDto.AccountNbr;
            alertDto.AppType = "IRP";
            // The alert date is the fleet's expiry date. The DateTime constructor throws if the
            // expiry year, month and day don't form a valid date, such as a day of 0.
            DateTime dt = new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay);
            // The transaction area is built from the app type, alert type, account, fleet number
            // and expiry date. The three numeric arguments are fixed at -1 and the last one is an
            // empty string.
            alertDto.ProgrameTxnArea = AppUtil.GetProgramTxnArea(alertDto.AppType, alertDto.AlertType, alertDto.AccountNbr, fleetDto.getFleetNbr(),
                dt, -1, -1, -1, string.Empty);
            alertDto.ModuleId = "ACC";
            alertDto.EmailFailureMessage = string.Empty;
            alertDto.TextFailureMessage = string.Empty;
            alertDto.MobileFailureMessage = string.Empty;
            // CreateTs and LastUpdTs come from two separate DateTime.Now calls, so they can differ
            // by a few ticks.
            alertDto.CreateTs = DateTime.Now;
            // The creator, the last updater, the office and the workstation all come from the
            // session, not from the fleet record.
            alertDto.CreateUserid = irpSessionContext.getUserId();
            alertDto.LastUpdTs = DateTime.Now;
            alertDto.LastUpdUserid = irpSessionContext.getUserId();
            alertDto.WorkstationId = irpSessionContext.WorkstationId;
            alertDto.OfficeId = irpSessionContext.getOfficeId();
            return alertDto;
        }

        /// <summary>
        /// convert to fleet dto
        /// </summary>
        /// <param name="fleetDto"></param>
        /// <param name="timeStamp"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public FleetHistDto convertToFleetHistDto(FleetDto fleetDto, DateTime timeStamp, SessionContext context)
        {
            // Copies a FleetDto into a new FleetHistDto field by field, to serve as a history
            // snapshot. fleetDto must be non-null. Most fields are copied as they are, including
            // nulls. Bond holder, IFTA mileage, extension and email are normalised, and the status
            // effective date loses its time part.
            Applogger.debug("Entering FleetQueryService.convertToFleetHistDto()");
            FleetHistDto fltHstDto = new FleetHistDto();
            fltHstDto.setAccountNumber(fleetDto.getAccountNbr());
            fltHstDto.setFleetNumber(fleetDto.getFleetNbr());
            fltHstDto.setFltExpYear(fleetDto.getFltExpYear());
            fltHstDto.setFltExpMonth(fleetDto.getFltExpMonth());
            fltHstDto.setFleetEffectiveDate(fleetDto.getFltEffDate());
            fltHstDto.setFltExpDay(fleetDto.getFltExpDay());
            fltHstDto.setFleetType(fleetDto.getFltType());
            fltHstDto.setCommodityClass(fleetDto.getCommodityClass());
            fltHstDto.Dba = fleetDto.DBA;
            fltHstDto.setFleetStatus(fleetDto.getFltStatus());
            // .Date drops the time of day, so the history keeps only the calendar date the status
            // took effect.
            fltHstDto.setStatusEffectiveDate(fleetDto.getFltStEffDate().Date);
            // Only a value that is exactly "Y" after trimming counts as a bond holder, and the
            // check is case-sensitive. For example, " Y " gives "Y", while "y", null or any other
            // value gives "N".
            if (fleetDto.getBondHolder() != null && fleetDto.getBondHolder().Trim().Equals("Y"))
            {
                fltHstDto.setBondHolder("Y");
            }
            else
            {
                fltHstDto.setBondHolder("N");
            }
            fltHstDto.setNextYearBondF(fleetDto.getNextYearBondF());
            fltHstDto.setWyIntraStF(fleetDto.getWyIntraStF());
            // Uses the same exact "Y" rule as the bond holder flag, so the history row always
            // holds either "Y" or "N" here.
            if (fleetDto.getIftaMileage() != null && fleetDto.getIftaMileage().Trim().Equals("Y"))
            {
                fltHstDto.setIftaMileage("Y");
            }
            else
            {
                fltHstDto.setIftaMileage("N");
            }
            fltHstDto.setAllocatedFltF(fleetDto.getAllocatedFltF());
            fltHstDto.setContactPerson(fleetDto.getContactPerson());
            fltHstDto.setPhoneNumber(fleetDto.getPhNbr());
            // A null extension is stored as an empty string, so the history never holds null for
            // this field.
            if (null != fleetDto.getExtension())
                fltHstDto.setExtension(fleetDto.getExtension());
            else
                fltHstDto.setExtension("");
            fltHstDto.setFaxNumber(fleetDto.getFaxNbr());
            fltHstDto.setDbaAcronym(fleetDto.getDbaAcronym());
            fltHstDto.setComment(fleetDto.getComment());
            fltHstDto.setUsdotNumber(fleetDto.getUsdotNbr());
            fltHstDto.setTinNumber(fleetDto.getTinNbr());
            fltHstDto.setTinType(fleetDto.getTinType());
            // The registration name is trimmed without a null check, so a FleetDto with no
            // registration name throws a NullReferenceException here.
            fltHstDto.setRegistrationName(fleetDto.getRegistrationName().Trim());
            fltHstDto.setRegAcronym(fleetDto.getRegAcronym());
            fltHstDto.setRenewalRecvD(fleetDto.getRenewalRecvDate());
            fltHstDto.setEFillerF(fleetDto.getEFillerF());
            // The history grace date is taken from the fleet's no-quarter-payment date.
            fltHstDto.setGraceD(fleetDto.getNoQuartPaymentDt());
            fltHstDto.setFirstOperationDate(fleetDto.getFirstOperationDate());
            // The email is stored trimmed. A null, empty or whitespace-only email is stored as an
            // empty string.
            if (fleetDto.getEmailId() != null && !fleetDto.getEmailId().Trim().Equals(""))
            {
                fltHstDto.setEmailAddress(fleetDto.getEmailId().Trim());
            }
            else
            {
                fltHstDto.setEmailAddress("");
            }
            // The service timestamp comes from the caller's timeStamp. The last-update timestamp
            // and user id on the next lines are copied from the fleet record, so the two
            // timestamps can differ.
            fltHstDto.setFleetServiseTs(timeStamp);
            fltHstDto.setLastUpdTs(fleetDto.getLastUpTs());
            fltHstDto.setUserId(fleetDto.getUserId());
            fltHstDto.setAbrInd(fleetDto.getAbrInd());
            fltHstDto.setTrailerf(fleetDto.getTrailerFlag());
            fltHstDto.setPwrOfAttorney(fleetDto.getPowerOfAttorney());
            fltHstDto.setSrvcProviderId(fleetDto.getSrvcProviderId());
            fltHstDto.setInsuranceComName(fleetDto.getInsuranceComName());
            fltHstDto.setInsurancePolicyNo(fleetDto.getInsurancePolicyNo());
            fltHstDto.setOldAccountNbr(fleetDto.getOldAccountNbr());
            fltHstDto.setOldFltNbr(fleetDto.getOldFltNbr());
            fltHstDto.setFirstOperationDate(fleetDto.getFirstOperationDate());
            fltHstDto.setLastAuditDate(fleetDto.getLastAuditDate());
            fltHstDto.setAuditFlag(fleetDto.getAuditFlag());
            fltHstDto.setNaicNbr(fleetDto.getNaicNbr());
            fltHstDto.FlCvor = fleetDto.FlCvor;
            fltHstDto.FlCellNbr = fleetDto.FlCellNbr;
            fltHstDto.FlGratisDbaCustId = fleetDto.FlGratisDbaCustId;
            // The history field FlRin is filled from the fleet's FlFleetRin property.
            fltHstDto.FlRin = fleetDto.FlFleetRin;
            fltHstDto.CourierAcctNbr = fleetDto.CourierAcctNbr;
            fltHstDto.CourierN = fleetDto.CourierN;
            fltHstDto.IftaAcctNbr = fleetDto.IftaAcctNbr;
            fltHstDto.IftaNoAcctF = fleetDto.IftaNoAcctF;
            fltHstDto.InsExpDt = fleetDto.InsExpDt;
            fltHstDto.SrvcLocation = fleetDto.SrvcLocation;
            fltHstDto.OfficeId = fleetDto.OfficeId;
            fltHstDto.CredLangPref = fleetDto.CredLangPref;
            fltHstDto.CustomHarvestF = fleetDto.CustomHarvestF;
            fltHstDto.SalesTaxExemptF = fleetDto.SalesTaxExemptF;
            fltHstDto.VehicleCount = fleetDto.VehicleCount;
            fltHstDto.AuditPotentialF = fleetDto.AuditPotentialF;
            fltHstDto.CMVFleetType = fleetDto.CMVFleetType;
            fltHstDto.WorkstationId = fleetDto.WorkstationId;
            fltHstDto.InsuranceEffDt = fleetDto.InsuranceEffDt;
            fltHstDto.CashOnlyF = fleetDto.CashOnlyF;
            fltHstDto.PoaEffDt = fleetDto.PoaEffDt;
            fltHstDto.PoaExpDt = fleetDto.PoaExpDt;
            fltHstDto.FirstName = fleetDto.FirstName;
            fltHstDto.MiddleName = fleetDto.MiddleName;
            fltHstDto.LastName = fleetDto.LastName;
            fltHstDto.NameSuffix = fleetDto.NameSuffix;
            fltHstDto.MobileIND = fleetDto.MobileIND;
            fltHstDto.ActualDistanceVerified = fleetDto.ActualDistanceVerified;
            Applogger.debug("Exiting FleetQueryService.convertToFleetHistDto()");
            return fltHstDto;
        }
        /// <summary>
        /// Method used to fetch FltExpyyyy and FleetExpmm for the highest year.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMonth"></param>
        /// <returns></returns>
        public FleetDto[] fetchFleetDtos(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth)
        {
            // Returns the fleets that the DAO's fetchFleetOptional finds for the key values given,
            // as an array.
            Applogger.debug("Entering FleetQueryService.fetchFleetDtos():");
            FleetDto[] fleetDto = null;
            try
            {
                fleetDto = _fleetDao.fetchFleetOptional(accountNo, fleetNo, fltExpYear, fltExpMonth);
            }
            catch (Exception e)
            {
                // Only e.Message goes to the fatal log here, so the stack trace is kept only in
                // the thrown exception's InnerException.
                Applogger.fatal("Exception in FleetQueryService.fetchFleetDtos():" + e.Message);
                throw new Exception("Exception in FleetQueryService.fetchFleetDtos():" + e.Message, e);
            }

            Applogger.debug("Exiting FleetQueryService.fetchFleetDtos()");
            return fleetDto;
        }

        /// <summary>
        /// Returns the single fleet that the DAO's fetchFleetDto finds for the full key. Unlike
        /// most methods here, it logs no exit message.
        /// </summary>
        public FleetDto fetchFleetDto(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth)
        {
            Applogger.debug("Entering FleetQueryService.fetchFleetDto()");
            FleetDto fleetDto = null;
            try
            {
                fleetDto = _fleetDao.fetchFleetDto(accountNo, fleetNo, fltExpYear, fltExpMonth);

            }
            catch (Exception e)
            {
                // Failures in this method are logged at debug level, not fatal, before they are
                // wrapped and rethrown.
                Applogger.debug("Exception in FleetQueryService.fetchFleetDto():" + e.Message);
                throw new Exception("Exception in FleetQueryService.fetchFleetDto():" + e.Message, e);
            }
            return fleetDto;
        }

        public List<string> getInsuranceCompanyName(string insuranceCompanyPrefix, int count)
        {
            Applogger.debug("Entering FleetQueryService.getInsuranceCompanyName()");
            // The empty list is replaced by whatever the DAO returns. It is returned only if the
            // DAO call is skipped, and that can't happen here.
            List<string> retValue = new List<string>();
            try
            {
                // Passes the prefix and the count straight to the DAO, which does the matching and
                // limits the result size.
                retValue = _fleetDao.getInsuranceCompanyName(insuranceCompanyPrefix, count);

            }
            catch (Exception e)
            {
                Applogger.debug("Exception in FleetQueryService.getInsuranceCompanyName():" + e.Message);
                throw new Exception("Exception in FleetQueryService.getInsuranceCompanyName():" + e.Message, e);
            }
            return retValue;
        }



        /// <summary>
        ///  Fetches Address Record based on  Account Number and Fleet Number
        /// </summary>
        /// <param name="accountNbr"> Account Number</param>
        /// <param name="fleetNbr"> Fleet Number</param>
        /// <param name="flExpYr"> Expiry Year </param>
        /// <param name="flExpMM"> Expiry Month</param>
        /// <param name="addType"> Address Type</param>
        /// <returns></returns>
        public AddressDto fetchAddressDetails(int accountNbr, short fleetNbr, short flExpYr, short flExpMM, char addType)
        {
            Applogger.debug("Entering FleetQueryService.fetchAddressDetails()");
            // This new AddressDto is overwritten by the DAO result, so callers get exactly what
            // getAddressDetail returns.
            AddressDto fltAdd = new AddressDto();
            try
            {
                // The one-character address type is turned into a one-character string, and the
                // lookup is limited to the IRP application through EntClientDto.APP_IRP.
                fltAdd = _addressDao.getAddressDetail(accountNbr, fleetNbr, flExpYr, flExpMM, Convert.ToString(addType), EntClientDto.APP_IRP);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.fetchAddressDetails() from database.", ex);
                throw new Exception("Exception while fetching FleetQueryService.fetchAddressDetails() from database." + ex.Message, ex);
            }
            Applogger.debug("Exiting FleetQueryService.fetchAddressDetails()");
            return fltAdd;
        }

        /// <summary>
        /// Method used to fetch passed number of Reocords based Fleet DTO.
        /// </summary>
        /// <param name="dto"> Fleet Dto DTO reference to be used for fetching Recods </param>
        /// <param name="currentindex"> Current Index</param>
        /// <param name="sortExpression"> Sorting Expression </param>
        /// <param name="SortDirection"> Sorting Direction</param>        
        /// <param name="count"> Count of Records to be fetched</param>
        /// <param name="totalCount">Out Parameter for TotalCount</param>
        /// <returns></returns>
        public DataSet getDsFleetDtoFor(int can, int tin, int parentRin, short Fleetno, short FleetExpYear, string dba, string FirstName, string LastName, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string legalName, bool excludeIntrastate)
        {
            Applogger.debug("Entering in FleetQueryService.getDsFleetDtoFor()");
            DataSet dsFleetDto = null;
            try
            {
                // Passes false for the DAO flag just before excludeIntrastate.
                // getDsFleetDtoForWeight calls the same DAO method with true, so this flag is the
                // only difference between the two searches apart from the name filters. The DAO
                // fills totalCount.
                dsFleetDto = _fleetDao.getDsFleetDtoFor(can, tin, parentRin, Fleetno, FleetExpYear, dba, FirstName, LastName, currentindex, sortExpression, SortDirection, count, ref totalCount, legalName, false, excludeIntrastate);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in fetching FleetQueryService().getDsFleetDtoFor() from database." + ex.Message, ex);
                throw new Exception("Exception while Fetching FleetQueryService.getDsFleetDtoFor() from database." + ex.Message, ex);
            }
            Applogger.debug("Ending FleetQueryService.getDsFleetDtoFor()");
            return dsFleetDto;
        }

        /// <summary>
        /// Method used to fetch passed number of Reocords based Fleet DTO.
        /// </summary>
        /// <param name="dto"> Fleet Dto DTO reference to be used for fetching Recods </param>
        /// <param name="currentindex"> Current Index</param>
        /// <param name="sortExpression"> Sorting Expression </param>
        /// <param name="SortDirection"> Sorting Direction</param>        
        /// <param name="count"> Count of Records to be fetched</param>
        /// <param name="totalCount">Out Parameter for TotalCount</param>
        /// <returns></returns>
        public DataSet getDsFleetDtoForInquiry(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth, int TinNo, int UsdotNo, string legalName, string DbaName, bool isIRPOnly, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            Applogger.debug("Entering in FleetQueryService.getDsFleetDtoForInquiry()");
            DataSet dsFleetDto = null;
            try
            {
                // Passes every filter, the paging values and the sorting straight to the DAO's
                // inquiry query, which also sets totalCount.
                dsFleetDto = _fleetDao.getDsFleetDtoForInquiry(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, TinNo, UsdotNo, legalName, DbaName, isIRPOnly, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in fetching FleetQueryService().getDsFleetDtoForInquiry() from database." + ex.Message, ex);
                throw new Exception("Exception while Fetching FleetQueryService.getDsFleetDtoForInquiry() from database." + ex.Message, ex);
            }
            Applogger.debug("Ending FleetQueryService.getDsFleetDtoForInquiry()");
            return dsFleetDto;
        }

        /// <summary>
        /// Method used to fetch passed number of Reocords based Fleet DTO.
        /// </summary>
        /// <param name="dto"> Fleet Dto DTO reference to be used for fetching Recods </param>
        /// <param name="currentindex"> Current Index</param>
        /// <param name="sortExpression"> Sorting Expression </param>
        /// <param name="SortDirection"> Sorting Direction</param>        
        /// <param name="count"> Count of Records to be fetched</param>
        /// <param name="totalCount">Out Parameter for TotalCount</param>
        /// <returns></returns>
        public DataSet getDsFleetDtoForWeight(int can, int tin, int parentRin, short Fleetno, short FleetExpYear, string dba, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string legalName, bool excludeintrastate)
        {
            Applogger.debug("Entering in FleetQueryService.getDsFleetDtoForWeight()");
            DataSet dsFleetDto = null;
            try
            {
                // Shares getDsFleetDtoFor with the plain search, but always passes empty first and
                // last names and sets the DAO flag to true.
                dsFleetDto = _fleetDao.getDsFleetDtoFor(can, tin, parentRin, Fleetno, FleetExpYear, dba, string.Empty, string.Empty, currentindex, sortExpression, SortDirection, count, ref totalCount, legalName, true, excludeintrastate);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in fetching FleetQueryService().getDsFleetDtoForWeight() from database." + ex.Message, ex);
                throw new Exception("Exception while Fetching FleetQueryService.getDsFleetDtoForWeight() from database." + ex.Message, ex);
            }
            Applogger.debug("Ending FleetQueryService.getDsFleetDtoForWeight()");
            return dsFleetDto;
        }
        /// <summary>
        /// This function takes accountnumber,fleetnumber,expirationyear,expirationmonth,
        /// and service date as input parameters and returns a FleetHistDto
        /// retrieved from database 
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpCcYy"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="fleetSerTs"></param>
        /// <returns></returns>
        public FleetHistDto getFleetHistry(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm, DateTime fleetSerTs)
        {
            Applogger.debug("Entering FleetQueryService.getFleetHistry()");
            FleetHistDto fltHstDto = null;
            try
            {
                // Finds the history row whose service timestamp matches fleetSerTs. The rest of
                // the key is account, fleet number, expiry year and expiry month.
                fltHstDto = _fleetHistDao.getFleetHistry(accountNumber, fleetNumber,
                                   fleetExpCcYy, fleetExpMm, fleetSerTs);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.getFleetHistry() from database.", ex);
                throw new Exception("Exception while fetching FleetQueryService.getFleetHistry() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.getFleetHistry()");
            return fltHstDto;
        }

        /// <summary>
        /// getFleetHistryforInquiry
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpCcYy"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="fleetSerTs"></param>
        /// <returns></returns>
        public FleetHistDto getFleetHistryforInquiry(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm, string fleetSerTs)
        {
            Applogger.debug("Entering FleetQueryService.getFleetHistryforInquiry()");
            FleetHistDto fltHstDto = null;
            try
            {
                // The incoming timestamp string is parsed and rewritten as "yyyy-MM-dd
                // HH:mm:ss.ffffff", a four-digit year and six fractional-second digits, so the DAO
                // always gets one fixed text format. A string that StringUtil.ConvertToDateTime
                // can't parse fails inside the try block and reaches the caller as the wrapped
                // exception.
                fleetSerTs =  StringUtil.ConvertToDateTime(fleetSerTs).ToString("yyyy-MM-dd HH:mm:ss.ffffff");
                fltHstDto = _fleetHistDao.getFleetHistryforInquiry(accountNumber, fleetNumber,
                                   fleetExpCcYy, fleetExpMm, fleetSerTs);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.getFleetHistryforInquiry() from database.", ex);
                throw new Exception("Exception while fetching FleetQueryService.getFleetHistryforInquiry() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.getFleetHistryforInquiry()");
            return fltHstDto;
        }
        public FleetHistDto getFleetHistryforInquiryByFlSrvcTs(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm, DateTime? fleetSerTs)
        {
            Applogger.debug("Entering FleetQueryService.getFleetHistryforInquiryByFlSrvcTs()");
            FleetHistDto fltHstDto = null;
            try
            {
                // The nullable timestamp is passed through as it is. What a null value matches is
                // decided by the DAO.
                fltHstDto = _fleetHistDao.getFleetHistryforInquiryByFlSrvcTs(accountNumber, fleetNumber,
                                   fleetExpCcYy, fleetExpMm, fleetSerTs);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.getFleetHistryforInquiryByFlSrvcTs() from database.", ex);
                throw new Exception("Exception while fetching FleetQueryService.getFleetHistryforInquiryByFlSrvcTs() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.getFleetHistryforInquiryByFlSrvcTs()");
            return fltHstDto;
        }
        /// <summary>
        /// Method used to fetch passed number of Reocords based Fleet DTO.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <returns></returns>
        public FleetDto[] searchFleetForAcc(int accountNbr)
        {
            Applogger.debug("Entering FleetQueryService.searchFleetForAcc()");
            FleetDto[] fltDto = null;
            try
            {
                // Calls the DAO's searchFleetForAcc, a different DAO method from the one
                // searchFleetAcc above uses, and returns its array unchanged.
                fltDto = _fleetDao.searchFleetForAcc(accountNbr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while Fetching FleetQueryService.searchFleetForAcc() from database.", ex);
                throw new Exception("Exception while Fetching FleetQueryService.searchFleetForAcc() from database." + ex.Message, ex);
            }

            Applogger.debug("Exiting FleetQueryService.searchFleetForAcc()");
            return fltDto;
        }
    }
}
