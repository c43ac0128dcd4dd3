/*
 * Moves a paid supplement's vehicles into credential assignment and prepares the data for the
 * credential pages. findSupplements walks the session's invoices in ascending order, points the
 * shared SessionContext at each invoice's session and transaction, and queues a PhxRegFail row for
 * each non-DEV vehicle that lacks one. updateRegistrationDetailsForCredentials then updates the
 * registrant, vehicle supplement and, for new plates, the PhxRegFail row inside one transaction,
 * writing a before ("B") and after ("A") transaction-log image around each change. The remaining
 * helpers filter the vehicles eligible for assignment, build cab card and sticker rows for the
 * credential table, sort mileage by jurisdiction, and send a finished credential by email or fax.
 */
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections.Generic;

namespace IRPServiceLayer.Standard.Util {
    public partial class CredencialAssignment {
        ///<summary>
        ///	<para>Update Registration Table</para>
        ///	<list type="bullet">
        ///	<item>Fetch Registration and updates provided fields.*  </item>
        ///	<item>Update Registration table</item>
        ///	<item>Update VehicleSupplement table</item>
        ///	<item>If New Plate then Update PhxRegFail table</item>
        ///  </list>
        ///  @param SupplementDto
        ///  @param RegistrantDto
		///  @param VehicleSupplementDto
        ///  @param SessionContext
        ///  @param isNewPlateNtoA
        ///	  @throws Exception
		///</summary>
        public void updateRegistrationDetailsForCredentials(SupplementDto supplementDto, RegistrantDto registrantDto,
            VehicleSupplementDto vehSuppDto, SessionContext irpSessionContext,bool isNewPlateNtoA=false) {

            // Runs every read and write below in one ReadCommitted TransactionScope, so the
            // registrant, vehicle supplement, PhxRegFail and log rows commit together or not at
            // all. The scope joins an ambient transaction if one exists (Required) and times out
            // after IrpSettings.TransactionTimeout minutes. isNewPlateNtoA defaults to false,
            // which skips the PhxRegFail update entirely.
            logger.debug("Entering CredencialAssignment.updateRegistrationDetailsForCredentials()");
            IrpTransLog irpTransLog = _irpTransLog;
            var txOpts = new System.Transactions.TransactionOptions();
            txOpts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // The TimeSpan arguments are hours, minutes and seconds, so the setting is read as a
            // number of minutes.
            txOpts.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try {
                using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, txOpts)) {
                    // The fleet is read only for its FltType, which later decides the
                    // backing-plate year and whether a Foreign Power fleet vehicle gets its
                    // supplement updated even without a plate or sticker.
                    FleetDto fleetDto = _iFleetQueryService.getFleet(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM);
                    // One timestamp is captured so the registrant and vehicle supplement rows
                    // share the same LastUpdTs.
                    DateTime currentDateTime = DateTime.Now;
                    // The transaction id must be set before any insertTransLog call, since every
                    // log entry in this method reads it back through getTransectionId().
                    irpSessionContext.TransectionId = _serviceTransDao.getMaxServiceTransId(irpSessionContext.getSessionNbr());

                    // A deleted vehicle (DEV) has no PhxRegFail row (InsertVehiclesToPhxRegFailTable queues none), though
                    // DoPlate passes it here too: a COMBINED supplement's payment ended in a 500 on it.
                    var oldVehRegFaiDto = isNewPlateNtoA ? _phxRegFailDao.getPhxRegFailDto(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo, vehSuppDto.VehID) : null;
                    // When no PhxRegFail row is found, or the flag is false, this block is skipped
                    // and processing goes on with the registrant.
                    if (oldVehRegFaiDto != null) {
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                                          DBTablesNames.MCS_IR_PHX_REG_FAIL, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS + Convert.ToString(vehSuppDto.VehID), oldVehRegFaiDto.getString());

                        // Status "P" is set on the fetched row between its "B" and "A" log
                        // entries, so the two images differ only by this change.
                        oldVehRegFaiDto.RegStatus = "P";
                        _iPaymentCommandService.updatePhxRegFailDto(oldVehRegFaiDto, irpSessionContext);

                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                                          DBTablesNames.MCS_IR_PHX_REG_FAIL, "U", "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS + Convert.ToString(vehSuppDto.VehID), oldVehRegFaiDto.getString());
                    }
                    // The before image is read from the store rather than taken from the passed
                    // registrantDto, because the passed object is about to be changed and may
                    // already carry the caller's new values.
                    var oldRegistrantDto = _registrantDao.fetchRegistrantDetails(registrantDto.RegID);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                                       DBTablesNames.MCS_IR_REG, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS + Convert.ToString(vehSuppDto.VehID), oldRegistrantDto.getString());

                    // NewStkrF is still "Y" here; further down it is overwritten with "A", so this
                    // check must come first.
                    if (vehSuppDto.NewStkrF == "Y") {
                        registrantDto.StickerIssueDt = DateTime.Today.Date;
                    }
                    // A DEV (deleted vehicle) service clears the status code and leaves the issue,
                    // effective and first-operated dates untouched.
                    if (StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, "DEV")) {
                        registrantDto.RegStsCd = string.Empty;
                    } else {
                        // The correction record is fetched only for EOD supplements; the condition
                        // below dereferences it only after SuppTypeInd has already matched "EOD",
                        // so other supplement types never touch the null value.
                        CorrectionDto correctionDto = null;
                        if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "EOD")) {
                            correctionDto = _correctionDao.getCorDetails(supplementDto.UId);
                        }
                        // FirstOperatedDt takes the supplement's effective date when the
                        // supplement adds accounts, fleets or vehicles (AAC, AFL, AVE), when the
                        // vehicle service is AXT, when a CMB or RWC supplement adds a vehicle
                        // (AVE), or when an EOD correction of type Vehicle covers an AVE or AXT
                        // service. For example, a CMB supplement with an AVE vehicle matches, but
                        // a CMB supplement with a CVF vehicle does not.
                        if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "AAC", "AFL", "AVE")
                            || StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, "AXT") || (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "CMB", "RWC") && StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, "AVE")) 
                            || (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "EOD") 
                            && StringUtil.equalsIgnoreCase(correctionDto.OperationType, Constants.ErrorCorrectionModule.Vehicle) && 
                                StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, "AVE", "AXT"))) {
                            registrantDto.FirstOperatedDt = supplementDto.SuppEffDate;
                        }
                        // Every non-DEV vehicle is made active as of today, whatever the
                        // supplement type.
                        registrantDto.RegIssueDate = DateTime.Today;
                        registrantDto.RegEffDate = DateTime.Today;
                        registrantDto.RegStsCd = "ACT";
                        registrantDto.RegStsDt = DateTime.Today.Date;

                    }

                    // An RCC supplement for a registration with no plate number has its cab card
                    // issue date reset to DateTime.MinValue.
                    if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "RCC") && StringUtil.isBlank(registrantDto.PlateNbr))
                    {
                        registrantDto.setCabCardIssDt(DateTime.MinValue);
                    }

                    // Audit fields are copied from the session so the row records who made the
                    // change and from which office and workstation.
                    registrantDto.LastUpdTs = currentDateTime;
                    registrantDto.LastUpdUserId = irpSessionContext.UserId;
                    registrantDto.WorkstationId = irpSessionContext.WorkstationId;
                    registrantDto.OfficeId = irpSessionContext.OfficeId;

                    // For Foreign Power fleets, when inventory expires per vehicle, TrlLstFeeCcYy
                    // is derived from FlExpCcYy plus one less than
                    // PlateYearIntervalForBackingPlate and stored as a string.
                    if (Constants.IsVehicleWiseInventoryExpired && StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.CMVFleetTypes.Foreign_Power_Fleet)) {
                        registrantDto.TrlLstFeeCcYy = (registrantDto.FlExpCcYy + (StringUtil.ConvertToInt(Constants.PlateYearIntervalForBackingPlate) - 1)).ToString();
                    }
                    
                    // The registrant is written before its "A" log entry, so the logged
                    // after-image is the state that was saved.
                    _registrantDao.updateRegistrant(registrantDto);

                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                                       DBTablesNames.MCS_IR_REG, "U", "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS + Convert.ToString(vehSuppDto.VehID), registrantDto.getString());

                    // The vehicle supplement is updated only for non-DEV vehicles that have a
                    // plate or a sticker number, or that belong to a Foreign Power fleet;
                    // otherwise only the registrant changes.
                    if ((StringUtil.isNotBlank(registrantDto.PlateNbr) || StringUtil.isNotBlank(registrantDto.StkrNbr) || StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.CMVFleetTypes.Foreign_Power_Fleet))
                        && !StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, "DEV")) {
                        VehicleSupplementDto oldVehSuppDto = _vehicleSupplementDao.getVehicleSupplementDetails(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo, vehSuppDto.VehID);

                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                                           DBTablesNames.MCS_IR_VEH_SUPP, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS + Convert.ToString(vehSuppDto.VehID), oldVehSuppDto.getString());

                        // Any new, existing or personalized plate marks the plate as assigned from
                        // inventory.
                        if ((vehSuppDto.NewPlateF == "Y" || vehSuppDto.ExistingPlateF == "Y") || vehSuppDto.PersonalizedF == "Y") {
                            vehSuppDto.setInvAssignf("Y");

                        }
                        // A new sticker counts as an inventory assignment only when the base
                        // jurisdiction is "ID" or the sticker-as-inventory setting is on.
                        if (vehSuppDto.NewStkrF == "Y" && ((StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") || Constants.IsStickerAsInventoryAssignment))) {
                            vehSuppDto.setStkrAssignF("Y");
                        }
                        // Setting both flags to "A" must follow the two checks above, which read
                        // their "Y" values.
                        vehSuppDto.NewStkrF = "A";
                        vehSuppDto.NewPlateF = "A";
                        vehSuppDto.LastUpdTs = currentDateTime;
                        vehSuppDto.LastUpdUserId = irpSessionContext.UserId;
                        vehSuppDto.WorkStationId = irpSessionContext.WorkstationId;
                        vehSuppDto.OfficeId = irpSessionContext.OfficeId;

                        // The after image is logged before updateVehSupp runs; both sit in the
                        // same transaction, so a failed update also rolls back this log row.
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                                          DBTablesNames.MCS_IR_VEH_SUPP, "U", "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS + Convert.ToString(vehSuppDto.VehID), vehSuppDto.getString());

                        _vehicleSupplementDao.updateVehSupp(vehSuppDto);

                    }
                    // Without Complete, disposing the scope rolls back every change above, which
                    // is what happens when any call throws.
                    scope.Complete();
                }

            } catch (Exception e) {
                // The fatal log keeps the full exception text, and the rethrown exception wraps
                // the original as its inner exception. The exit debug line is reached only on
                // success.
                logger.fatal("Exception in CredencialAssignment.updateRegistrationDetailsForCredentials():" + e);
                throw new Exception("Exception in CredencialAssignment.updateRegistrationDetailsForCredentials():" + e.Message, e);
            } finally {
            }
            logger.debug("Exiting CredencialAssignment.updateRegistrationDetailsForCredentials()");
        }

        /// <summary>
        /// Delivers one finished credential report. "E" emails it and "F" faxes it; any other
        /// delivery type does nothing. The email path replaces the shared errors field with the
        /// result of sendEmailForAllApp, while the fax path appends one message to the existing
        /// errors.
        /// </summary>
        private void sendCredentialThroughFaxEmail(string electronicDeliveryType, string electronicDeliveryDetails, string reportArrayCredential, SessionContext context) {
            if (StringUtil.equalsIgnoreCase(electronicDeliveryType, "E")) {
                EmailVo email = new EmailVo();
                email.Subject = AppResources.tbCredentials;
                String emailTemplate = Constants.EmailTemplateTxt.Template;
                email.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                // The report is passed as the only attachment item, and the last argument is
                // passed as null.
                errors = _iCorrespondenceCommandService.sendEmailForAllApp(context, "IRP", new List<string> {
                    reportArrayCredential }, email, electronicDeliveryDetails, emailTemplate, "Email", (List<string>)null);

            }else if (StringUtil.equalsIgnoreCase(electronicDeliveryType, "F")) {
                bool faxSentSuccess = false;
                // Clearing DisplayPageInCredential on the session happens for every fax attempt,
                // including one that sends nothing.
                context.DisplayPageInCredential = string.Empty;
                string faxNumber = electronicDeliveryDetails.Trim();
                PhoneFaxForm phonefaxform = new PhoneFaxForm(faxNumber);
                String formName = "Credentials";
                // A report that is empty after trimming is never faxed, so faxSentSuccess stays
                // false and the failure message GEN1262 is added.
                if (reportArrayCredential.Trim().Length > 0) {
                    faxSentSuccess = FaxSender.doFax(faxNumber, reportArrayCredential);
                }
                if (faxSentSuccess) {
                    // Both messages show the number split into three parts by PhoneFaxForm and
                    // joined with hyphens; the success message also names the form as
                    // "Credentials".
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1261, formName, phonefaxform.getFirstNum() + "-" + phonefaxform.getSecNum() + "-" + phonefaxform.getThrdNum()));
                } else {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1262, phonefaxform.getFirstNum() + "-" + phonefaxform.getSecNum() + "-" + phonefaxform.getThrdNum()));
                }
            }
        }

        /// <summary>
        /// This method is used to get tag service value based on supp type.
        /// </summary>
        /// <param name="vehicleSupplementDto"></param>
        /// <param name="suppType"></param>
        /// <returns></returns>
        private string getTagServiceForRegUpdate(VehicleSupplementDto vehicleSupplementDto, string suppType) {
            // Returns the registration service code for a supplement type, using the vehicle's
            // flags for the mixed types. An unlisted supplement type, or an unmatched service
            // within RWC, CMB, EOD or EOU, leaves the result as an empty string.
            string regSvcCode = string.Empty;

            try {
                switch (suppType) {
                    case "AAC":
                    case "AFL":
                        regSvcCode = "ISS";
                        break;
                    case "AVE":
                        // Adding a vehicle that keeps its existing plate counts as a renewal
                        // ("REN"); otherwise the plate is issued ("ISS").
                        if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.ExistingPlateF, "Y")) {
                            regSvcCode = "REN";
                        } else {
                            regSvcCode = "ISS";
                        }
                        break;
                    case "CVF":
                    case "CVN":
                        regSvcCode = "AVH";
                        break;
                    case "RTG":
                    case "RCC":
                    case "CFF":
                        regSvcCode = "REP";
                        break;
                    case "AXV":
                    case "XFF":
                        regSvcCode = "XFR";
                        break;
                    case "CWT":
                        regSvcCode = "CWT";
                        break;
                    case "DEV":
                        regSvcCode = "DVH";
                        break;
                    // For RWC, both branches give "REN", so the effect is that AVE, CVF or RWC
                    // services map to "REN" and any other service maps to the empty string.
                    case "RWC":
                        if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, "AVE")) {
                            regSvcCode = "REN";
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, "CVF", "RWC")) {
                            regSvcCode = "REN";
                        }
                        break;
                    // For a combined supplement, an added vehicle (AVE) is an issue and a CVF
                    // service maps to "AVH", the same code CVF gets as a supplement type.
                    case "CMB":
                        if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, "AVE"))
                            regSvcCode = "ISS";
                        else if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, "CVF"))
                            regSvcCode = "AVH";
                        break;
                    // An EOD correction follows the AVE rule above for added vehicles and maps AXT
                    // to a transfer ("XFR").
                    case "EOD":
                        if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, "AVE")) {
                            if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.ExistingPlateF, "Y")) {
                                regSvcCode = "REN";
                            } else {
                                regSvcCode = "ISS";
                            }
                        } else if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, "AXT")) {
                            regSvcCode = "XFR";
                        }
                        break;
                    case "EOU":
                        if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, "DEV")) {
                            regSvcCode = "DVH";
                        } else if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, "AXT")) {
                            regSvcCode = "XFR";
                        }
                        break;
                }

            }
            catch (Exception e) {
                logger.fatal("Exception in CredencialAssignment.getTagServiceForRegUpdate(). Exception: " + e);
                throw new Exception("Exception in CredencialAssignment.getTagServiceForRegUpdate(). Exception: " + e, e);
            } finally {
            }
            return regSvcCode;
        }

        #region credential assigned page Supplement List
        /// <summary>
        /// method to sort mileage list
        /// </summary>
        /// <param name="mileageDtos"></param>
        /// <returns></returns>
        public MileageDto[] sortMileageDto(MileageDto[] mileageDtos) {
            // Orders mileage rows as US jurisdictions, then Canadian, then all others, keeping
            // input order within each group. A US row for the base jurisdiction is moved to the
            // front. For example, with base jurisdiction B and input [A(US), B(US), C(Canada),
            // D(neither)] the result is [B, A, C, D]. If several rows share the base jurisdiction,
            // the last one ends up first, because each is inserted at index 0.
            List<MileageDto> usSupp = new List<MileageDto>();
            List<MileageDto> canadaSupp = new List<MileageDto>();
            List<MileageDto> oTherSupp = new List<MileageDto>();

            // The jurisdiction lists are fetched once per call and looked up for every row, so a
            // code in neither list falls into the "other" group.
            var canadaJurisCodes = _iCdJurQueryService.getJurisByCountryCode("C");
            var usJurisCodes = _iCdJurQueryService.getJurisByCountryCode("U");
            foreach (MileageDto mileageDto in mileageDtos) {
                if (usJurisCodes.Contains(mileageDto.getJur())) {
                    // A base jurisdiction that is not in the US list gets no special position and
                    // is sorted into the Canadian or other group.
                    if (Constants.UtilSettings.BaseJuris == mileageDto.getJur()) {
                        usSupp.Insert(0, mileageDto);
                    } else
                        usSupp.Add(mileageDto);
                } else if (canadaJurisCodes.Contains(mileageDto.getJur())) {
                    canadaSupp.Add(mileageDto);
                } else {
                    oTherSupp.Add(mileageDto);
                }
            }

            usSupp.AddRange(canadaSupp);
            usSupp.AddRange(oTherSupp);

            return usSupp.ToArray();
        }

        /// <summary>
        /// Fetches supplements in session for further processing
        /// </summary>
        /// <param name="context"></param>
        /// <param name="errors"></param>
        public void findSupplements(SessionContext context, AppErrors errors) {
            // Invoices are sorted in place, ascending, so the session's InvoiceNbrs stays sorted
            // after the call and supplements are processed in invoice order.
            try {
                context.InvoiceNbrs.Sort();
                foreach (int invoiceNo in context.InvoiceNbrs) {
                    SupplementDto suppDto = _supplementDao.getSupplement(invoiceNo);
                    VehicleSupplementDto[] vehicleSupplementDtoList = null;
                    vehicleSupplementDtoList = _vehicleSupplementDao.getVehicleSupplementFor(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);

                    // The context is repointed to each invoice's session and its existing service
                    // transaction before queueing, so InsertVehiclesToPhxRegFailTable and the rows
                    // it writes use that invoice's ids. After the loop the context holds the
                    // values of the last invoice.
                    context.setSessionNbr(suppDto.SessionNbr);
                    int transId = _serviceTransDao.getOldServiceTransId(suppDto.SessionNbr);
                    context.setTransectionId(transId);
                    InsertVehiclesToPhxRegFailTable(vehicleSupplementDtoList, invoiceNo, context);
                }
            } catch (Exception e) {
                logger.fatal("Exception in CredencialAssignment.findSupplements(). Exception : " + e);
                // Unlike the update method, the rethrown exception carries only the message, not
                // the original exception.
                throw new Exception("Exception in CredencialAssignment.findSupplements(). Exception : " + e.Message);
            } finally {
            }
        }

        /// <summary>
        /// Queues a PhxRegFail row for each non-DEV vehicle of one invoice, built from the vehicle,
        /// its registrant, the session and the invoice payment. The payment record is fetched once
        /// and shared by every vehicle.
        /// </summary>
        private void InsertVehiclesToPhxRegFailTable(VehicleSupplementDto[] vehicleSuppDtoList, int invoiceNo, SessionContext context) {
            try {
                MvInvPayDto invoicePayDto = _mvInvPayDao.getMvInvPayByInvoiceID(invoiceNo);

                foreach (VehicleSupplementDto vehSuppDto in vehicleSuppDtoList) {

                    if (!StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, "DEV")) {

                        PhxRegFailDto failDto = _phxRegFailDao.getPhxRegFailDto(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo, vehSuppDto.VehID);
                        // Casting to object makes this a reference null check that bypasses any ==
                        // overload on PhxRegFailDto. A vehicle that already has a row is skipped,
                        // so running this again for the same invoice adds no duplicates.
                        if ((object)failDto == null) {
                            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehSuppDto.RegId);
                            PhxRegFailDto phxRegFailDto = _iPaymentQueryService.convertToPhxRegFailDto(vehSuppDto, registrantDto, context, invoicePayDto);
                            _iPaymentQueryService.InsertInPhxRegFail(phxRegFailDto, context);
                        }
                    }

                }
            } catch (Exception e) {
                logger.fatal("Exception in CredencialAssignment.InsertVehiclesToPhxRegFailTable(). Exception : " + e);
                throw new Exception("Exception in CredencialAssignment.InsertVehiclesToPhxRegFailTable(). Exception :" + e.Message);
            } finally {
            }
        }

        /// <summary>
        /// This method will get total list of vehicle supplement
        /// </summary>
        /// <param name="suppDto"></param>
        /// <param name="vehSupDtos"></param>
        /// <param name="errors"></param>
        /// <param name="fleetDto"></param>
        public List<VehicleSupplementDto> findTotalVehicleSupplementForCredAssign(SupplementDto suppDto, VehicleSupplementDto[] vehSupDtos, AppErrors errors,FleetDto fleetDto) {
            // Picks the vehicles of a supplement that still need credentials: only those whose
            // registrant has no issue date (DateTime.MinValue). Vehicles with an issue date are
            // always left out.
            List<VehicleSupplementDto> vehSuppDtoList = new List<VehicleSupplementDto>();

            // Makes sure the IRPCRED27 error is added at most once per call, however many RWC
            // trailer vehicles lack an issue date.
            bool errorAddedForRWC = false;
            for (int i = 0; i < vehSupDtos.Length; i++) {
                RegistrantDto regToMatchIssueDate = _iVehicleQueryService.fetchRegistrantDetails(vehSupDtos[i].RegId);
                if (regToMatchIssueDate.getRegIssDt() == DateTime.MinValue) {
                    // For RWC and only for trailer fleets, we show validation message and stop programs to insert records in Phxregfail for services where regissuedate is blank.
                    if (StringUtil.equalsIgnoreCaseOr(vehSupDtos[i].SrvcTypeInd, "RWC") && StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, "RWC")
                        && StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.FleetTypes.Trailer)) {
                        if (!errorAddedForRWC) {
                            // The message shows the account number and the fleet number padded to
                            // three digits, such as fleet 7 shown as "007".
                            errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCRED27), fleetDto.AccountNbr.ToString(), fleetDto.FleetNbr.ToString("000")));
                            errorAddedForRWC = true;
                        }
                    }
                    else if (!StringUtil.equalsIgnoreCaseOr(vehSupDtos[i].SrvcTypeInd, "DEV", "AXF", "AFF", "VCF")) {
                        vehSuppDtoList.Add(vehSupDtos[i]);
                    }
                }
            }
            return vehSuppDtoList;
        }

        /// <summary>
        /// This method will convert VehicleSupplementDto to McsIrCredAssignDto
        /// </summary>
        /// <param name="vehSuppDto"></param>
        /// <param name="vehicleDto"></param>
        /// <param name="suppDto"></param>
        /// <param name="userId"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public List<McsIrCredAssignDto> convertToMcsIrCredAssignDto(VehicleSupplementDto vehSuppDto, VehicleDto vehicleDto, SupplementDto suppDto, string userId, string officeId) {
            // Builds zero, one or two credential rows for a vehicle: a cab card unless the service
            // is DEV or RST, and a sticker when NewStkrF is exactly "Y" and the service is not
            // AJU, CWT, RCC or VCT. For example, an AVE vehicle with a new sticker gets two rows,
            // and a DEV vehicle with a new sticker gets only the sticker row.
            List<McsIrCredAssignDto> mcsIrCredAssignDtos = new List<McsIrCredAssignDto>();
            if (!StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, "DEV", "RST")) {
                McsIrCredAssignDto mcsIrCredAssignDto = setCommonProperties(vehSuppDto, vehicleDto, userId, officeId);
                mcsIrCredAssignDto.DocType = Constants.CredentialDocumentTypes.CABCARD;
                mcsIrCredAssignDtos.Add(mcsIrCredAssignDto);
            }

            // The Equals check is case-sensitive, unlike the service checks, and requires NewStkrF
            // to be non-null.
            if (vehSuppDto.NewStkrF.Equals("Y")) {
                if (!StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, "AJU", "CWT", "RCC", "VCT")) {
                    McsIrCredAssignDto mcsIrStkrCredAssignDto = setCommonProperties(vehSuppDto, vehicleDto, userId, officeId);
                    mcsIrStkrCredAssignDto.DocType = Constants.CredentialDocumentTypes.STICKER;
                    mcsIrCredAssignDtos.Add(mcsIrStkrCredAssignDto);
                }
            }

            return mcsIrCredAssignDtos;
        }

        /// <summary>
        /// This method will set all common properties for McsIrCredAssignDto
        /// </summary>
        /// <param name="vehSuppDto"></param>
        /// <param name="vehicleDto"></param>
        /// <param name="userId"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public McsIrCredAssignDto setCommonProperties(VehicleSupplementDto vehSuppDto, VehicleDto vehicleDto, string userId, string officeId) {
            // Fills the fields shared by cab card and sticker rows; the caller sets DocType
            // afterwards. The registrant is fetched on every call, so a vehicle with two rows
            // reads it twice.
            McsIrCredAssignDto dto = new McsIrCredAssignDto();

            dto.AccountNbr = vehSuppDto.AccountNo;
            dto.FlNbr = vehSuppDto.FleetNo;
            dto.FlExpCcyy = vehSuppDto.FltExpYr;
            dto.FlExpMm = vehSuppDto.FltExpM;
            dto.SupNbr = vehSuppDto.SuppNo;
            // VehId and SysVin both take the vehicle's VehicleID, while Vin takes the VIN itself.
            dto.VehId = vehicleDto.VehicleID;
            dto.Vin = vehicleDto.VIN;
            dto.SysVin = vehicleDto.VehicleID;
            RegistrantDto regDto = _iVehicleQueryService.fetchRegistrantDetails(vehSuppDto.getRegId());
            dto.PermitNbr = null; /*No need to populate this col for records added in Cred table for IRP.*/
            // Plate, sticker and unit numbers come from the registrant as it is stored now, not
            // from the vehicle supplement.
            dto.PlateNbr = regDto.PlateNbr;
            dto.StkrNbr = regDto.StkrNbr;
            dto.UnitNbr = regDto.UnitNo;
            // The MV, status and document reference fields start as empty strings rather than
            // null.
            dto.Mv1 = "";
            dto.Mv2 = "";
            dto.Status = "";
            dto.DocRefNbr = "";
            dto.OfficeId = officeId;
            // CreateTs and LastUpdTs come from two separate DateTime.Now reads, so they can differ
            // slightly.
            dto.CreateTs = DateTime.Now;
            dto.CreateUserid = userId;
            dto.LastUpdTs = DateTime.Now;
            dto.LastUpdUserid = userId;
            return dto;
        }

        #endregion
    }
}
