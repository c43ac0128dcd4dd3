/*
 * Runs the checks that decide whether a supplement may be processed, plus a few supplement lookups
 * for the service. validateForSupplementProcessing loads the supplement, the fleet vehicles, the
 * account and the fleet through the DAOs. It then runs a chain of independent checks that each
 * append a message to one AppErrors collection instead of stopping early. It ends with a remote
 * registrant lookup, compared field by field in checkingwithLcssystemForBusinessName.
 * validateElectronicsCredentialMatrix and validateDuplicatePlate take their keys from the
 * SessionContext, getInvoiceNosByServiceProvider maps invoices to ownership flags, and the rest
 * pass straight to a DAO; each public method logs any exception and rethrows it wrapped with the
 * method name.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;

using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;

using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;

using Microsoft.AspNetCore.Hosting;
using Unity;


namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class SupplementQueryService : ISupplementQueryService
    {
        /// <param name="context">
        ///  context
        /// </param> 
        /// 
        /// <param name="accountNbr">
        /// accountNbr
        /// </param>
        /// <param name="fltNbr">
        /// fltNbr
        /// </param> 
        /// 
        /// <param name="fltExpYear">
        /// fltExpYear
        /// </param> 
        /// 
        /// <param name="fltExpMonth">
        /// fltExpMonth
        /// </param> 
        /// 
        /// <param name="supNbr">
        /// supNbr
        /// </param> 
        /// 
        /// <returns>
        /// <AppErrors>
        /// </returns>
        public AppErrors validateForSupplementProcessing(SessionContext context, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr)
        {
            logger.debug("Entering SupplementQueryService.validateForSupplementProcessing()");
            // Errors pile up in this one collection, and no check returns early, so a caller can
            // get several messages from a single call and must read the whole list.
            AppErrors appErrors = new AppErrors();
            try
            {
                //Supplement
                SupplementDto supplementDto = _supplementDao.getSupplement(accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr);
                //Fleetvehicle
                List<FleetVehicleDto> fleetVehicleDto = _fleetVehicleDao.fetchFleetVehicleDetails(accountNbr, fltNbr, fltExpYear, fltExpMonth);
                //Account
                AccountDto accountDto = _accountDao.fetchAccount(accountNbr);
                //Fleet
                FleetDto fleetDto = _fleetDao.fetchFleet(accountNbr, fltNbr, fltExpYear, fltExpMonth);

                /* to check fleet for previous year record */
                if (fleetDto == null && StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC", "REI"))
                {
                    // With no fleet at the given expiry and a function of RWC or REI, the previous
                    // year's fleet row is used instead. This lets the fleet-status check, the
                    // paid-supplement fallback and the registrant-name comparison below still see
                    // a fleet.
                    fleetDto = _fleetDao.fetchFleetDtoPreviousYear(accountNbr, fltNbr, fltExpYear, fltExpMonth);
                }

                if (appErrors.IrpError == null)
                {

                    /*
                     * If a user had entered past late payment effective date on the supplement summary, lock the supplement for processing.
                     */
                    if (accountDto != null && StringUtil.equalsIgnoreCase(accountDto.ContactSupervisorF, "Y"))
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1179));
                    }

                    /*
                     * Account status should be active to process supplement....
                     */

                    if (accountDto != null && accountDto.AcStatusInd != Constants.ACTIVE_CD && !StringUtil.equalsIgnoreCase(context.getIrpFunction(), "DEV"))
                    {
                        // Any account status other than ACTIVE_CD blocks processing unless the
                        // function is DEV. The message carries the status description looked up in
                        // the IACCSTS code table in the user's preferred language.
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1269, _iCodeTableQueryService.getCodeTableDesc("IACCSTS", accountDto.AcStatusInd, context.UserLanguagePref)));
                    }
                   
                    /*
                     * audit LockF
                     */
                    if (accountDto != null && accountDto.AuditLockF == "Y")
                    {
                        // An audit lock adds GEN1390 unless a supplement exists in state I. A
                        // missing supplement counts as not being in that state, so the error is
                        // still raised when supplementDto is null.
                        if(supplementDto == null || !StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd,"I"))
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1390, AppResources.lblLockForAudit));
                    }

                    /*
                     * AcLockF
                     */
                    if (accountDto != null && accountDto.AcLockF == "Y")
                    {
                        // The account lock follows the same rule as the audit lock: it is waived
                        // only for a supplement in state I, and the label tells the two messages
                        // apart.
                        if(supplementDto == null || !StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd,"I"))
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1390, AppResources.lblAccLock));
                    }

                    //As Web queue Delete option only present external so this validation only for EXTERNAL USER
                    if (!context.IsInternal)
                    {
                        // Only external users reach this block. The supplement's vehicle rows
                        // decide whether the web processing record has to be read at all.
                        List<VehicleSupplementDto> vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr).ToList();
                        if (vehicleSupplementDto.Count > 0 && vehicleSupplementDto != null)
                        {

                            McsIrWebProcessDto webProcessRec = _webProcessingDao.fetchRecordForUpdate(accountNbr, fltNbr, fltExpYear, supNbr, new string[] { "I", "R" });

                            // IRPWEBP41 is raised only when all of these hold: the supplement
                            // state is O, a web record exists, its StatusInd is neither INP nor
                            // ACR, and the function is none of CFN, RTG, RCC, RST, DEV or CFF.
                            // Example: state O, StatusInd C and function AJU adds the error; the
                            // same case with StatusInd INP does not.
                            if (supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, "O")
                                && webProcessRec != null && !StringUtil.equalsIgnoreCaseOr(webProcessRec.StatusInd, "INP", "ACR")
                                && !StringUtil.equalsIgnoreCaseOr(context.IrpFunction,new string[] {"CFN", "RTG", "RCC", "RST", "DEV", "CFF" }))
                            {
                                appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP41));
                            }



                        }
                    }
                }

                /*
                 * IRPCVO95-start   
                 */
                if (accountDto != null && accountDto.AccountLockLatePF == "Y")
                {
                    // The late-payment lock uses the same state-I exemption as the other account
                    // locks. It sits outside the IrpError guard above, so it does not depend on
                    // that guard.
                    if (supplementDto == null || !StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd,"I"))
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1390, AppResources.lblLockForLatePayment));
                    }
                }
                /*
                 * IRPCVO95-end   
                 */

                /**
               * Restricting users who have no access to process supplement for Fleet with status "LockF"
               */
                if (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.FltStatus, "L"))
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN315));

                /*
                * ADIUS_US_FLAG_NONADIUS_US_CASE-begin
                */
                if (accountDto != null && StringUtil.equalsIgnoreCase(accountDto.NsfUsFlag, "Y"))
                {
                    // NsfUsFlag set to Y adds IRPACC34. For internal users the [E] marker in the
                    // text becomes [W], and the last AppError argument is !IsInternal, so it is
                    // true only for external users.
                    String strNSFUS = Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC34);
                    if (context.IsInternal)
                    {
                        strNSFUS = strNSFUS.Replace("[E]", "[W]");
                    }
                    AppError appErrorNsfUs = new AppError("", "global.error.msg", strNSFUS, "IRP:00010", !context.IsInternal);
                    appErrors.addAppError(appErrorNsfUs);
                }
                /*
                * ADIUS_US_FLAG_NONADIUS_US_CASE-end
                */

                if (fleetDto == null && StringUtil.equalsIgnoreCase(context.IrpFunction, "RWC"))
                {
                    // For RWC only, a fleet that is still missing is looked up again with the old
                    // expiry year and month held in the session. REI gets no second lookup, and a
                    // fleet already found at the previous year stays in place.
                    fleetDto = _fleetDao.fetchFleet(accountNbr, fltNbr, context.getOldFleetExpCcYy(), context.getOldFleetExpMm());
                }
                /*
                 * Check the Registrant name in LCS system to add suplplement..
                 */
                EntClientDto entClientDto = accountDto != null ? _iCustomerQueryService.getEntClientDtoByCan(accountDto.Can) : null;
                // The enterprise client is fetched by the account's Can; with no account the
                // client is null and this whole block is skipped.
                if (entClientDto != null)
                {
                    if (StringUtil.equalsIgnoreCase(entClientDto.NSFFlag, "Y"))
                    {
                        appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1233));
                    }
                    // Only physical addresses (type P) with a non-blank first line are kept, and
                    // the first of them alone decides the jurisdiction check.
                    List<EntClientAddressDto> addrPhysical = entClientDto.address.Where(a => a.addrType == "P" && a.addrlineOne.Trim() != "").ToList();
                    if (addrPhysical != null && addrPhysical.Count > 0)
                    {
                        // ENTCLT219 is added only when that jurisdiction is not in
                        // AllowedPhyscialJur and NonBaseJurAllwedForIRPFleetTypes has no entries.
                        // Any entry in that list suppresses the error.
                        if (!StringUtil.equalsIgnoreCaseOr(addrPhysical[0].juris, Constants.AllowedPhyscialJur))
                        {
                            if (Constants.NonBaseJurAllwedForIRPFleetTypes.Count() == 0)
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT219"));
                            }
                        }
                    }

                }
                /*
                * Check the Registrant name in LCS system to add suplplement end
                */

                if (!StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "AAC", "AFL", "RWC", "REI", "WIP"))
                {
                    /*
                    * if new supplement is added... we should check whether there is any paid supplement for the renewal
                    */

                    if (supplementDto != null)
                    {
                        // Outside AAC, AFL, RWC, REI and WIP, supplement number 0 of the same
                        // account, fleet and expiry is read. If its state is O, IRPSUPP47 is
                        // added.
                        SupplementDto paidSupplement = _supplementDao.getSupplement(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, (short)0);
                        if (StringUtil.equalsIgnoreCaseOr(paidSupplement.SuppStateInd, "O"))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP47));
                        }
                    }
                }
                // Outside XFF and WIP, a supplement of type AAC or AFL in state C whose fleet has
                // no vehicles adds GEN08.
                if (!StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "XFF", "WIP"))
                {
                    // The current supplement is tested against the fleet vehicles loaded at the
                    // start. Without a supplement or a vehicle list, the else branch applies the
                    // same test to supplement 0 of the fleet chosen earlier.
                    if (supplementDto != null && fleetVehicleDto != null)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "AAC", "AFL") && StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, "C") && !(fleetVehicleDto.Count > 0))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages("GEN08"));
                        }
                    }
                    else if (fleetDto != null)
                    {
                        // The keys come from fleetDto, which may be the previous-year or
                        // old-expiry fleet chosen above. The test can therefore run against a
                        // different expiry than the one passed in, with that fleet's own vehicle
                        // list.
                        SupplementDto paidSupplement = _supplementDao.getSupplement(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, (short)0);
                        List<FleetVehicleDto> fleetDVehicleDto = _fleetVehicleDao.fetchFleetVehicleDetails(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth);
                        if (paidSupplement != null && fleetDVehicleDto != null)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(paidSupplement.SuppTypeInd, "AAC", "AFL") && StringUtil.equalsIgnoreCase(paidSupplement.SuppStateInd, "C") && !(fleetDVehicleDto.Count > 0))
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN08"));
                            }
                        }

                    }
                }
                /*
                * verify whether registrant name in prism matches that of adius.. if not there is problem with data sync ups since all data syncup
                * must come from prism.
                */

                EntClientDto clientDto = accountDto != null ? _iCustomerQueryService.getEntClientDtoByCan(accountDto.Can) : null;
                // Only clients with a positive ParentRin are checked against the remote registrant
                // record. The client is fetched again here with the same Can as above.
                if (clientDto != null && clientDto.ParentRin > 0)
                {
                    UICInput uicInp = null;
                    UICOutput uicInpOut = null;
                    // The request carries the parent RIN, an empty dl value and the session
                    // context, marked as a request message.
                    LcsGetRegistrantInfoRequest lcsRegInfo = new LcsGetRegistrantInfoRequest
                    {
                        rin = clientDto.ParentRin,
                        dl = Constants.EmptyString,
                        Context = context,
                        messageType = MessageType.Request
                    };

                    uicInp = new UICInput
                    {

                        ParameterDto = lcsRegInfo,
                        InterfaceName = "VELLENOService",
                        UNAME = context.UserId,
                        OperationName = "GetRegistrantInfo"
                    };
                    // The UIC connector runs the GetRegistrantInfo operation on the named
                    // interface for the session user; a null output skips every remote check.
                    uicInpOut = _iUICConnectorQueryService.execute(uicInp, context);
                    if (uicInpOut != null)
                    {

                        /*
                        * validate here.
                        */
                        if (uicInpOut.ResponseDto != null)
                        {
                            // ResponseDto is cast directly, so any other response type throws
                            // InvalidCastException, which the catch below logs and wraps.
                            LcsRegDto lcsRegDto = (LcsRegDto)uicInpOut.ResponseDto;
                            if (lcsRegDto != null)
                            {
                                // Name and address mismatches against the remote record are merged
                                // in. Address checking is turned on, and the fleet chosen above is
                                // passed for the registrant-name check.
                                appErrors.addAppErrors(checkingwithLcssystemForBusinessName(clientDto, lcsRegDto, true, fleetDto));
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPCVOR02))));
                                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPACC36))));
                            }
                        }
                        if (Constants.AppUtil.extractErrors(uicInpOut.AppErrors) != null || uicInpOut.AppErrors != null)
                        {
                            // Errors reported by the connector itself are merged into the result
                            // as well, so remote failures show up alongside the local checks.
                            appErrors.addAppErrors(uicInpOut.AppErrors, true);
                        }
                    }

                }

                //// to get user details from Prism using UIC
                appErrors.addAppErrors(_iMvUserQueryService.validateUserInfo(context));
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in SupplementQueryService.validateForSupplementProcessing():" + ex.Message, ex);
                // Any failure, including a DAO error, is logged and rethrown with the original as
                // inner exception. No partial error list is returned to the caller.
                throw new Exception("Exception in SupplementQueryService.validateForSupplementProcessing():" + ex.Message, ex);

            }

            logger.debug("Exiting from SupplementQueryService.validateForSupplementProcessing()");
            return appErrors;
        }
        /// <param name="entclientDto">
        /// entclientDto
        /// </param>
        /// <param name="lcsRegDto">
        /// lcsRegDto
        /// </param>
        /// <param name="isAddressCheck">
        /// isAddressCheck
        /// </param>
        /// <param name="fleetDto">
        /// fleetDto
        /// </param>
        /// <returns>
        /// <AppErrors>
        /// </returns>
        private AppErrors checkingwithLcssystemForBusinessName(EntClientDto entclientDto, LcsRegDto lcsRegDto, bool isAddressCheck, FleetDto fleetDto)
        {
            // Returns a new collection of mismatches between the local client record and the
            // remote registrant record; the caller merges it into its own list.
            AppErrors errors = new AppErrors();

            /* 
            * 1. check the registrant name in Prism must match with the adius..
            * 2. check the Address in prism mtach with the adius 
            * 3. check the PostalCode in prism match with the adius..
            */
            if (lcsRegDto != null)
            {
                // Every name and address comparison runs only when the ValidateAccountInfoFromLCS
                // setting is Y. Otherwise only the fleet registrant-name check at the end can add
                // an error.
                if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.ValidateAccountInfoFromLCS, "Y"))
                {
                    // Names are compared after trimming but case-sensitively. The message shows
                    // the local business name first and the remote name second.
                    if (lcsRegDto.Name.Trim() != entclientDto.bussClient.BussName.Trim())
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT85, entclientDto.bussClient.BussName, lcsRegDto.Name));
                    }

                    /* 
                    * Check the Physical Address line&postal code with the PRISM system..
                    */
                    List<EntClientAddressDto> address = entclientDto.address;
                    // Every address of type P or M is checked. A client with two physical
                    // addresses is therefore compared twice against the same remote values and can
                    // get duplicate messages.
                    if (address.Count > 0)
                    {
                        foreach (EntClientAddressDto entclientAddressDto in address)
                        {
                            if (entclientAddressDto.getAddrType().Trim() == "P")
                            {

                                // Address line and postal code are checked separately. Each
                                // mismatch adds IRPACC27 with labels naming the address kind and
                                // field, plus the remote value.
                                if (!StringUtil.equalsIgnoreCaseOr(lcsRegDto.AddrLine1, entclientAddressDto.addrlineOne))
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblPhysicalAddress, AppResources.lblAddressLine1, lcsRegDto.AddrLine1));
                                }
                                if (!StringUtil.equalsIgnoreCaseOr(lcsRegDto.PostalCode, entclientAddressDto.zip))
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblPhysicalAddress, AppResources.lblPostalZipCode, lcsRegDto.PostalCode));

                                }
                            }
                            /* 
                            * Check the Mailing Address line&postal code with the PRISM system..
                            */
                            else if (entclientAddressDto.getAddrType().Trim() == "M")
                            {
                                // Mailing checks run only when the remote record has all four
                                // mailing fields non-null. City and jurisdiction must be present
                                // but are not compared.
                                if (lcsRegDto.MailAddrLine1 != null && lcsRegDto.MailCity != null && lcsRegDto.MailJur != null && lcsRegDto.MailPostalCode != null)
                                {
                                    if (!StringUtil.equalsIgnoreCaseOr(lcsRegDto.MailAddrLine1, entclientAddressDto.addrlineOne))
                                    {
                                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblMailingAddress, AppResources.lblAddressLine1, lcsRegDto.MailAddrLine1));
                                    }
                                    if (!StringUtil.equalsIgnoreCaseOr(lcsRegDto.MailPostalCode, entclientAddressDto.zip))
                                    {
                                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, AppResources.lblMailingAddress, AppResources.lblPostalZipCode, lcsRegDto.MailPostalCode));

                                    }
                                }

                            }
                        }
                    }
                }
            }
            else
            {
                // Reached only with a null remote record, in which case IRPACC36 replaces all
                // comparisons; the caller in this file passes a record only after its own null
                // check.
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC36));
            }
            // Runs whatever the setting above says. It is an exact, untrimmed, case-sensitive
            // comparison of the client's business name with the fleet's registrant name, and a
            // mismatch adds IRPACC37.
            if (fleetDto != null)
            {
                if (entclientDto.bussClient.BussName != fleetDto.RegistrantName)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC37));
                }
            }
            return errors;
        }
        /// <param name="irpSessionContext">
        /// irpSessionContext
        /// </param>
        /// <returns>
        /// <AppErrors>
        /// </returns>
        public AppErrors validateElectronicsCredentialMatrix(SessionContext irpSessionContext)
        {
            AppErrors appErrors = new AppErrors();
            int accountNbr = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short fltNbr = irpSessionContext.getFleetNumber();

            short fltExpCcYy = irpSessionContext.getFleetExpCcYy();
            short fltExpMm = irpSessionContext.getFleetExpMm();
            short supNbr = irpSessionContext.getSupplementNbr();
            short oldFltExpCcYy = irpSessionContext.getOldFleetExpCcYy();
            String irpFunction = irpSessionContext.getIrpFunction();

            // Every check below applies to web users only, so internal users always get an empty
            // collection back.
            logger.debug("Entering SupplementQueryService.validateElectronicsCredentialMatrix()");
            try
            {
                /* if website user */
                if (!irpSessionContext.IsInternal)
                {

                    AccountDto accDto = _accountDao.fetchAccount(accountNbr);
                    /* gets the entire '_fleet' row */
                    FleetDto fltDtoDb = _fleetDao.fetchFleet(accountNbr, fltNbr, fltExpCcYy, fltExpMm);
                    if (fltDtoDb == null)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(irpFunction, "RWC", "RNC") || StringUtil.equalsIgnoreCase(irpFunction, "REI"))
                        {
                            fltDtoDb = _fleetDao.fetchFleet(accountNbr, fltNbr, oldFltExpCcYy, fltExpMm);
                        }
                    }
                    /* gets all the in-progress supplement records of all years */
                    List<SupplementDto> supplDtoList = _supplementDao.fetchSupplementsBySuppByStatusForAllYears(accountNbr, fltNbr, new string[0], new string[] { "I" });

                    List<SupplementDto> prevYrPaidSupplList = _supplementDao.getPreviousYearPaidLevelSupplmentsForWebUser(accountNbr, fltNbr, fltExpCcYy);

                    // The invoice and out-of-state checks apply only when the function is RCC,
                    // AJU, CVN, RTG or RWC.
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "RCC", "AJU", "CVN", "RTG", "RWC"))
                    {
                        foreach (SupplementDto suppDto in supplDtoList)
                        {
                            EntInvoiceDto invoice = _entInvoiceDao.fetchInvDtls(suppDto.getInvoiceNbrInd(), Constants.EmptyString);
                            //Check whether the invoice amount is outstanding or not
                            if (invoice != null && invoice.OriginalInvoiceAmtCad > 0)
                            {
                                string desc = "";
                                // The message gets the SUPPTYPE code description in the user's
                                // language, or an empty string when the lookup returns null.
                                string codeDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", suppDto.getSuppTypeInd(), irpSessionContext.UserLanguagePref);
                                if (codeDesc != null)
                                {
                                    desc = codeDesc;
                                }

                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1264), desc));
                                break;
                            }
                        }

                        // PrismOos set to Y on the account adds GEN1268, independent of whether
                        // the invoice scan found anything.
                        if (accDto != null && StringUtil.equalsIgnoreCase(accDto.PrismOos, "Y"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1268));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SupplementQueryService.validateElectronicsCredentialMatrix():" + ex.Message, ex);
                throw new Exception("Exception in SupplementQueryService.validateElectronicsCredentialMatrix():" + ex.Message, ex);
            }
            logger.debug("Exiting SupplementQueryService.validateElectronicsCredentialMatrix()");
            return appErrors;
        }


        /// <param name="account_nbr">
       /// account_nbr
       /// </param>
        /// <param name="fleet_no">
        /// fleet_no
        /// </param>
        /// <param name="fleet_exp_ccyy">
        /// fleet_exp_ccyy
        /// </param>
        /// <param name="fleet_exp_ccmm">
        /// fleet_exp_ccmm
        /// </param>
        /// <param name="supp_no">
        /// supp_no
        /// </param>
        /// <param name="invoiceno">
        /// invoiceno
        /// </param>
        /// <param name="tin">
        /// tin
        /// </param>
        /// <param name="usdotno">
        /// usdotno
        /// </param>
        /// <param name="currentindex">
        /// currentindex
        /// </param>
        /// <param name="sortExpression">
        /// sortExpression
        /// </param>
        /// <param name="sortDirection">
        /// sortDirection
        /// </param>
        /// <param name="count">
        /// count
        /// </param>
        /// <param name="totalCount">
        /// totalCount
        /// </param>
        /// <returns>
        /// <DataSet>
        /// </returns>
        public DataSet getSupplementDSForUnitStatusReport(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_ccmm, short supp_no, int invoiceno, int tin, int usdotno, int currentindex, String sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering SupplementQueryService.getSupplementDSForUnitStatusReport()");
            // This empty DataSet is replaced by the DAO result; on failure the method throws
            // instead of returning it.
            DataSet dataSet = new DataSet();
            try
            {
                // Filters, paging index, sort expression, direction and page size pass unchanged
                // to the DAO, which also sets the caller's totalCount through the ref parameter.
                dataSet = _supplementDao.getSupplementDSForUnitStatusReport(account_nbr, fleet_no, fleet_exp_ccyy, fleet_exp_ccmm, supp_no, invoiceno, tin, usdotno, currentindex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SupplementQueryService.getSupplementDSForUnitStatusReport()" + ex.Message, ex);
                throw new Exception("Exception in SupplementQueryService.getSupplementDSForUnitStatusReport()" + ex.Message, ex);
            }
            return dataSet;
        }

        /// <param name="irpSessionContext">
        /// irpSessionContext
        /// </param>
        /// <param name="vehId">
        /// vehId
        /// </param>
        /// <returns>
        /// <AppErrors>
        /// </returns>
        public AppErrors validateDuplicatePlate(SessionContext irpSessionContext, int vehId)
        {
            logger.debug("Entering SupplementQueryService.validateDuplicatePlate()");
            AppErrors appErrors = new AppErrors();
            VehicleDto vehDto = null;
            FleetVehicleDto fltvehDto = null;
            int accountNbr = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short fltNbr = irpSessionContext.getFleetNumber();
            short fltExpCcYy = irpSessionContext.getFleetExpCcYy();
            short fltExpMm = irpSessionContext.getFleetExpMm();
            short suppNo = irpSessionContext.getSupplementNbr();

            try
            {
                // Each row returned for this vehicle marks a conflicting supplement. Only the
                // first row's supplement number is named in IRPVEH160, however many rows come
                // back.
                List<VehicleSupplementDto> vehSuppList = _vehicleSupplementDao.vehicleExistsInFutureSupplement(accountNbr, fltNbr, fltExpCcYy, fltExpMm, suppNo, vehId);
                if (vehSuppList.Count > 0)
                {
                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH160), vehSuppList[0].getSupNo())));
                }

                // The fleet vehicle row supplies the vehicle id and sequence number for the
                // detailed vehicle read. Without that row no status check runs.
                fltvehDto = _fleetVehicleDao.get(accountNbr, fltNbr, fltExpCcYy, fltExpMm, vehId);
                if (fltvehDto != null)
                {
                    vehDto = _vehicleDao.fetchVehicleDetails(fltvehDto.getVehId(), fltvehDto.getSeqNo());
                }
                if (vehDto != null)
                {
                    // A vehicle status of WRK or SUS adds IRPVEH254, carrying the hyphenated
                    // VEHSTAT description and the VIN.
                    if (StringUtil.equalsIgnoreCaseOr(vehDto.LcsVehicleStatus, "WRK", "SUS"))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH254, _iCodeTableQueryService.getCodeTableDescWithHyphen("VEHSTAT", vehDto.LcsVehicleStatus, irpSessionContext.UserLanguagePref), vehDto.VIN));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SupplementServicImpl.validateDuplicatePlate()" + ex.Message, ex);
                throw new Exception("Exception in SupplementQueryService.validateDuplicatePlate()" + ex.Message, ex);
            }
            return appErrors;
        }


        /// <param name="accountNbr">
        /// accountNbr
        /// </param>
        /// <param name="fltNbr">
        /// fltNbr
        /// </param>
        /// <param name="fltExpYear">
        /// fltExpYear
        /// </param>
        /// <param name="fltExpMonth">
        /// fltExpMonth
        /// </param>
        /// <param name="suppNbr">
        /// suppNbr
        /// </param>
        /// <returns>
        /// <bool>
        /// </returns>
        public bool isAXVinConvertedData(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short suppNbr)
        {
            logger.debug("Entering SupplementQueryService.isAXVinConvertedData()");
            bool isAXConverted = false;
            try
            {
                // The value is passed through unchanged. A DAO failure is rethrown rather than
                // turned into false, so false always comes from the DAO.
                isAXConverted = _supplementDao.isAXVinConvertedData(accountNbr, fltNbr, fltExpYear, fltExpMonth, suppNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SupplementQueryService.isAXVinConvertedData():" + ex.Message, ex);
                throw new Exception("Exception in SupplementQueryService.isAXVinConvertedData():" + ex.Message, ex);
            }
            logger.debug("Exiting from SupplementQueryService.isAXVinConvertedData()");
            return isAXConverted;
        }

       
        /// <param name="invoiceNbr">
        /// invoiceNbr
        /// </param>
        /// <returns>
        /// <SupplementDto>
        /// </returns>
        public SupplementDto getSupplement(int invoiceNbr)
        {
            logger.debug("Entering SupplementQueryService.getSupplement()");
            SupplementDto newSuppDto = null;
            try
            {
                // The lookup is by invoice number alone, and the DAO result is returned as is.
                newSuppDto = _supplementDao.getSupplement(invoiceNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SupplementQueryService.getSupplement():" + ex.Message, ex);
                throw new Exception("Exception in SupplementQueryService.getSupplement():" + ex.Message, ex);
            }
            logger.debug("Exiting SupplementQueryService.getSupplement()");
            return newSuppDto;
        }
        /// <param name="invoiceNos">
        /// invoiceNos
        /// </param>
        /// <param name="srvcProviderCan">
        /// srvcProviderCan
        /// </param>
        /// <returns>
        /// <Dictionary<int, bool>>
        /// </returns>
        public Dictionary<int, bool> getInvoiceNosByServiceProvider(List<int> invoiceNos, int srvcProviderCan)
        {
            logger.debug("Entering IRPService.getInvoiceNosofExternalUser()");
            // Maps each requested invoice number to whether it belongs to the service provider
            // account srvcProviderCan.
            Dictionary<int, bool> InvoiceNosofExternalUser = new Dictionary<int, bool>();
            try
            {
                // One DAO call fetches the supplements for the whole list. Each invoice is then
                // matched in memory with Find, which takes the first supplement with that invoice
                // number.
                List<SupplementDto> supplements = _iSupplementDao.getSupplementsbyInvIdsOfExternlaUser(invoiceNos);
                foreach (int inv in invoiceNos)
                {
                    SupplementDto sup = supplements.Find(a => a.InvoiceNbrInd == inv);
                    if (sup == null)
                    {
                        // No supplement for the invoice gives false. A duplicate number in
                        // invoiceNos makes Dictionary.Add throw ArgumentException, which is
                        // wrapped and rethrown like any other failure.
                        InvoiceNosofExternalUser.Add(inv, false);
                        continue;
                    }
                    else
                    {
                        // A WebUserId equal to the provider number as text, ignoring case, gives
                        // true with no role lookup. Example: srvcProviderCan 1234 and WebUserId
                        // "1234" gives true at once.
                        if (StringUtil.equalsIgnoreCase(sup.WebUserId, srvcProviderCan.ToString()))
                        {
                            InvoiceNosofExternalUser.Add(inv, true);
                            continue;
                        }
                        // Otherwise the web user's role decides. Only a role whose name appears in
                        // the comma-separated ServiceProviderRole setting can qualify, and then
                        // only through the user's account.
                        MvUserRoleDto mvUserRole = _mvUserRoleDao.getUserRoleByUserId(sup.WebUserId);
                        if (mvUserRole != null)
                        {
                            MvRoleDto mvRoledto = _iMvRoleQueryService.getMvRoleDto(mvUserRole.RoleId);
                            if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(mvRoledto.RoleName))
                            {
                                MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(sup.WebUserId);
                                // Example: listed role, user AccountNo 1234 and provider 1234
                                // gives true; a user that is not found, or one on another account,
                                // gives false.
                                if (mvUserDto != null && mvUserDto.AccountNo == srvcProviderCan)
                                    InvoiceNosofExternalUser.Add(inv, true);
                                else
                                    InvoiceNosofExternalUser.Add(inv, false);

                                continue;
                            }
                            else
                            {
                                // A role that is not in the service-provider list gives false,
                                // even if the user's account would match.
                                InvoiceNosofExternalUser.Add(inv, false);
                                continue;
                            }
                        }
                        else
                        {
                            // A web user with no role record gives false.
                            InvoiceNosofExternalUser.Add(inv, false);
                            continue;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPService.getInvoiceNosofExternalUser():" + ex);
                throw new Exception("Exception in IRPService.getInvoiceNosofExternalUser():" + ex.Message, ex);
            }
            logger.debug("Exiting IRPService.getInvoiceNosofExternalUser()");
            return InvoiceNosofExternalUser;
        }

        /// <param name="sessionId">
        /// sessionId
        /// </param>
        /// <returns>
        /// <SupplementDto>
        /// </returns>
        public SupplementDto getSupplementBySessionNbr(int sessionId)
        {
            logger.debug("Entering SupplementQueryService.getSupplementBySessionNbr()");
            SupplementDto newSuppDto = null;
            try
            {
                // The lookup is by session number, and the DAO result is returned unchanged.
                newSuppDto = _supplementDao.getSupplementBySessionNbr(sessionId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SupplementQueryService.getSupplementBySessionNbr():" + ex);
                throw new Exception("Exception in SupplementQueryService.getSupplementBySessionNbr():" + ex.Message, ex);
            }
            logger.debug("Exiting SupplementQueryService.getSupplementBySessionNbr()");
            return newSuppDto;
        }

        /// <param name="date">
        /// date
        /// </param>
        /// <returns>
        /// <List<StaleDatedVo>>
        /// </returns>
        public List<StaleDatedVo> getInfoForStaleDate(DateTime date)
        {
            logger.debug("Entering SupplementQueryService.getInfoForStaleDate()");
            List<StaleDatedVo> result = null;
            try
            {
                // The date passes unchanged to the DAO, and its list replaces the initial null.
                result = _supplementDao.getInfoforStaledDate(date);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SupplementQueryService.getInfoForStaleDate():" + ex);
                throw new Exception("Exception in SupplementQueryService.getInfoForStaleDate():" + ex.Message, ex);
            }
            logger.debug("Exiting SupplementQueryService.getInfoForStaleDate()");
            return result;
        }
    }
}
