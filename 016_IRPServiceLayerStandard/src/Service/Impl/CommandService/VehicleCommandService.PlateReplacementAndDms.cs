/*
 * Rewrites vehicle supplement rows and their document records for the RTG, RCC and RST functions,
 * and logs each change to the transaction log. For a VIN,
 * fillVehicleSuppSearchDtoListForProcessing builds a one-entry search list with defaults for each
 * function. updateSelectionEntry resets flags on the matching supplement rows and saves each one
 * with its stored copy. Other methods insert three fee rows per vehicle, send PLRTN documents to
 * the DMS web service for scanning, copy document status during renewal, and update supplements
 * and documents inside one ReadCommitted transaction. updateSelectionEntry and
 * callDMSWebServiceForDEVSupplement set SessionContext.TransectionId per vehicle before saving, so
 * anything later in that iteration that reads it sees that vehicle's service transaction.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using Unity;
using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class VehicleCommandService : IVehicleCommandService
    {

        /// <summary>
        /// Reloads the current supplement's vehicle rows from the session keys and keeps only those
        /// whose VehID appears in vehicleDetails. Each kept row is saved after its flags are reset
        /// according to context.IrpFunction, and reasonCode becomes DelReasonInd for RTG and RCC
        /// only. Entries in vehicleDetails with no supplement row are skipped. Duplicate entries do
        /// not save a row twice, because the filter runs over the fetched rows.
        /// </summary>
        private void updateSelectionEntry(SessionContext context, List<VehicleSuppSearchDto> vehicleDetails, String reasonCode)
        {
            AppErrors appErrors = new AppErrors();
            // If the session account number cannot be converted to Int32, Convert.ToInt32 throws
            // before any row is touched.
            VehicleSupplementDto[] vehSupDtos = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(context.getAccountNumber())
                , context.getFleetNumber(), context.getFleetExpCcYy()
                , context.getFleetExpMm(), context.getSupplementNbr());
            // A nested scan, so its cost grows with the product of both list sizes. An empty
            // vehicleDetails leaves nothing to save.
            vehSupDtos = vehSupDtos.Where(a => vehicleDetails.Any(b => a.VehID == b.VehId)).ToArray();
            foreach (VehicleSupplementDto vehSupDto in vehSupDtos)
            {
                // Set per vehicle, so code later in this iteration that reads
                // context.TransectionId sees this row's SrvcTransId. After the loop the context
                // keeps the last vehicle's id.
                context.TransectionId = vehSupDto.SrvcTransId;

                // oldVehSupDto is a separate copy read back from the table, so the before image
                // passed to the log keeps the stored values while the edits below are made.
                VehicleSupplementDto oldVehSupDto = _vehicleSupplementDao.getVehicleSupplementDetails(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm,
                                                context.SupplementNbr, vehSupDto.VehID);


                #region vehSave
                // TmpAuthF defaults to N for every function, and only the RTG branch turns it back
                // to Y.
                vehSupDto.TmpAuthF = "N";
                // string.Equals is an ordinal, case-sensitive match here, and a null IrpFunction
                // would throw a NullReferenceException.
                if (context.IrpFunction.Equals("RTG"))
                {
                    vehSupDto.PltFeeOvrrdF = "N";
                    vehSupDto.StickerFeeOverride = "N";
                    vehSupDto.DelReasonInd = reasonCode;
                    vehSupDto.Comments = string.Empty;
                    vehSupDto.TmpAuthF = "Y";
                    // RTG rows get 30 temporary authority days, the same count
                    // fillVehicleSuppSearchDtoListForProcessing puts on its RTG entry.
                    vehSupDto.TmpAuthDaysNbr = Convert.ToInt16(30);
                }
                else if (context.IrpFunction.Equals("RCC"))
                {
                    vehSupDto.TmpAuthF = "N";
                    vehSupDto.DelReasonInd = reasonCode;
                    vehSupDto.CabCardFeeOvrrdF = "N";
                    vehSupDto.TearFeeOvrrd = "N";

                }
                else if (context.IrpFunction.Equals("RST"))
                {
                    vehSupDto.Comments = string.Empty;
                }
                // For any function other than these three, the tear fee override is blanked. RCC
                // keeps the N set above, and RTG and RST keep whatever the stored row had.
                if (!StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RST", "RTG",
                    "RCC"))
                {
                    vehSupDto.TearFeeOvrrd = string.Empty;
                }
                    
                // Audit fields are stamped with local time and the session user just before the
                // save.
                vehSupDto.setLastUpdTs(DateTime.Now);
                vehSupDto.setLastUpdUserId(context.getUserId());
                #endregion

                #region delete doc

                List<DocumentsVo> presentDocs = new List<DocumentsVo>();

                if (presentDocs.Count > 0)
                {
                    updateVehDocwithTranslog(presentDocs, vehSupDto, context, null);
                }
                #endregion

                // No transaction is opened in this method, so vehicles saved before a failure stay
                // saved unless the caller runs this inside one.
                updateVehSuppwithTranslog(oldVehSupDto, vehSupDto, context);

            }
        }

        /// <summary>
        /// Builds a one-element list for the VIN's vehicle with defaults for RTG, RST or RCC. Any
        /// other IrpFunction returns an empty list. Only the RCC entry leaves Personalized_F unset.
        /// </summary>
        private List<VehicleSuppSearchDto> fillVehicleSuppSearchDtoListForProcessing(SessionContext context, VINInquiryDto vinInquiryDto, string reasonCode)
        {
            List<VehicleSuppSearchDto> vehicleSuppSearchDtos = new List<VehicleSuppSearchDto>();
            if (context.IrpFunction.Equals("RTG"))
            {
                // RTG is the only entry with TmpAuthF Y and 30 days. Decal is Y in all three
                // entries.
                vehicleSuppSearchDtos.Add(new VehicleSuppSearchDto { UnitNo = vinInquiryDto.Vehiclenumber, VinId = vinInquiryDto.Vin, VehId = vinInquiryDto.Vehicleid
                    , Personalized_F = "N", UseExistPlateF = "N", ExistingPlate = "", ReasonCode = reasonCode, FeeOverride = "N", CabCardFeeOverride = "N", StckrFeeOverride = "N", TearFeeOvrrd = "N"
                    , TmpAuthF = "Y", TmpAuthDaysNbr = Convert.ToInt16(30) ,Decal = "Y"});
            }
            else if (context.IrpFunction.Equals("RST"))
            {
                vehicleSuppSearchDtos.Add(new VehicleSuppSearchDto { UnitNo = vinInquiryDto.Vehiclenumber, VinId = vinInquiryDto.Vin, 
                    VehId = vinInquiryDto.Vehicleid, Personalized_F = "N", UseExistPlateF = "N", ExistingPlate = "", ReasonCode = reasonCode
                    , FeeOverride = "N", CabCardFeeOverride = "N", StckrFeeOverride = "N", TearFeeOvrrd = "N", TmpAuthF = "N", TmpAuthDaysNbr = 0 ,Decal = "Y"});
            }
            else if (context.IrpFunction.Equals("RCC"))
            {
                vehicleSuppSearchDtos.Add(new VehicleSuppSearchDto { UnitNo = vinInquiryDto.Vehiclenumber, VinId = vinInquiryDto.Vin
                    , VehId = vinInquiryDto.Vehicleid, ReasonCode = reasonCode, UseExistPlateF = "N", ExistingPlate = "", FeeOverride = "N"
                    , CabCardFeeOverride = "N",StckrFeeOverride = "N",TearFeeOvrrd = "N",TmpAuthF = "N",TmpAuthDaysNbr = 0, Decal = "Y"});
            }
            return vehicleSuppSearchDtos;
        }

        /// <summary>
        /// Inserts three fee rows for one vehicle, INSP, RINS and LINS in that order, and writes an
        /// insert log row under transId after each one. One VehicleSuppFeeDto is reused, so the key
        /// and audit fields set for INSP carry over, and only AdmFeeType and the two amounts change
        /// between inserts. A null vehicleSupplementDto inserts nothing. Rows inserted before a
        /// failure are not removed here.
        /// </summary>
        public void FillandinsertVehSuppFee(VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext, int transId)
        {
            logger.debug("Entering VehicleCommandService.FillandinsertVehSuppFee(VehicleSuppFeeDto vehSuppFeeDto)");
            try
            {
                IrpTransLog transLogDao = _irpTransLog;
                VehicleSuppFeeDto vehSuppFeeDto = new VehicleSuppFeeDto();

                if (vehicleSupplementDto != null)
                {
                    vehSuppFeeDto.LastUpdTs = DateTime.Now;
                    vehSuppFeeDto.LastUpdUserid = irpSessionContext.UserId;
                    vehSuppFeeDto.OfficeId = irpSessionContext.OfficeId;
                    vehSuppFeeDto.VehicleId = vehicleSupplementDto.VehID;
                    vehSuppFeeDto.AccountNbr = vehicleSupplementDto.AccountNo;
                    vehSuppFeeDto.FltNbr = vehicleSupplementDto.FleetNo;
                    vehSuppFeeDto.FltExpCcyy = vehicleSupplementDto.FltExpYr;
                    vehSuppFeeDto.FltExpMm = vehicleSupplementDto.FltExpM;
                    vehSuppFeeDto.SuppNbr = vehicleSupplementDto.SuppNo;
                    vehSuppFeeDto.WorkStationId = irpSessionContext.WorkstationId;

                    vehSuppFeeDto.AdmFeeType = "INSP";
                    vehSuppFeeDto.AdmFeeM = vehicleSupplementDto.InspectionFee;
                    vehSuppFeeDto.OrigAdmFeeM = vehicleSupplementDto.OriginalInspectionFee;

                    _vehSupFeeDao.insertVehicleSupplementFee(vehSuppFeeDto);
                    // getString is taken right after each insert, so each log row shows the fee
                    // type and amounts just written.
                    transLogDao.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_SUP_FEE,
                            "I", "A", TransLog.VEHICLE, vehSuppFeeDto.getString());
                }

                if (vehicleSupplementDto != null)
                {
                    vehSuppFeeDto.AdmFeeType = "RINS";
                    vehSuppFeeDto.AdmFeeM = vehicleSupplementDto.ReInspectionFee;
                    vehSuppFeeDto.OrigAdmFeeM = vehicleSupplementDto.OriginalReInspectionFee;

                    _vehSupFeeDao.insertVehicleSupplementFee(vehSuppFeeDto);
                    transLogDao.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_SUP_FEE,
                            "I", "A", TransLog.VEHICLE, vehSuppFeeDto.getString());
                   
                }

                if (vehicleSupplementDto != null)
                {
              
                    vehSuppFeeDto.AdmFeeType = "LINS";
                    vehSuppFeeDto.AdmFeeM = vehicleSupplementDto.LateInspectionFee;
                    vehSuppFeeDto.OrigAdmFeeM = vehicleSupplementDto.OriginalLateInspectionFee;

                    _vehSupFeeDao.insertVehicleSupplementFee(vehSuppFeeDto);
                    transLogDao.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_SUP_FEE,
                               "I", "A", TransLog.VEHICLE, vehSuppFeeDto.getString());
                }

            }
            catch (Exception e)
            {
                logger.fatal ("Exception at VehicleCommandService.FillandinsertVehSuppFee() while inserting Supplement Fees : ", e);
                // Rethrown as a plain Exception with the original as InnerException. Callers lose
                // the specific exception type but keep the cause and its message.
                throw new Exception("Exception at VehicleCommandService.FillandinsertVehSuppFee() while inserting Supplement Fees : " + e.Message, e);

            }
            logger.debug("Exiting VehicleCommandService.FillandinsertVehSuppFee(VehicleSuppFeeDto vehSuppFeeDto)");
        }

        /// <summary>
        /// Loads the DEV document links for the session's supplement and reduces them to the PLRTN
        /// links and their document rows. When scanDocumentNowOrLater is Y or L, it asks the DMS
        /// service for tracking data and a scan URL, then saves each deleted vehicle's documents.
        /// Only Y puts the returned URL on context.OpenDMSUrl; L still saves the documents with
        /// their queue ids. Any other value stops after the two lookups.
        /// </summary>
        public void callDMSWebServiceForDEVSupplement(SessionContext context, List<DeleteVehicleDto> deleteVehicleDtos, List<VehicleSupplementDto> vehSupDtos, string scanDocumentNowOrLater)
        {
            
            logger.debug("Entering VehicleCommandService.callDMSWebServiceForDEVSupplement()");
            // This lookup and the filtering call below run outside the try, so their exceptions
            // reach the caller unwrapped.
            List<McsDocumentRelIrpDto> docRelirpdtoLst = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(context.AccountNumber,
                                                 context.FleetNumber, context.SupplementNbr, context.FleetExpCcYy, context.FleetExpMm, "DEV");
            List<McsDocumentDto> mcsDocList = new List<McsDocumentDto>();
            // After this call, docRelirpdtoLst holds only the PLRTN links and mcsDocList holds
            // their document rows.
            getMcsDocumentDtoFromDocRelIrpDto(context, ref docRelirpdtoLst, ref mcsDocList);
            try
            {
                if (StringUtil.equalsIgnoreCaseOr(scanDocumentNowOrLater, "Y", "L"))
                {
                    string _webServiceOutput;
                    List<McsDocumentTrackingVO> mcsDocumentTrackingVOs = convertToMcsDocumentTrackingVos(docRelirpdtoLst, deleteVehicleDtos);
                    context.ModuleName = "VEHICLE";
                    // The tracking list is passed by ref. Any QueueId on its entries after the
                    // call is copied onto mcsDocList in the next step. Errors the service returns
                    // are added to context.AppErrors rather than thrown.
                    context.AppErrors.addAppErrors(this._iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(context, out _webServiceOutput, ref mcsDocumentTrackingVOs));
                    if (StringUtil.equalsIgnoreCaseOr(scanDocumentNowOrLater, "Y") && StringUtil.isNotBlank(_webServiceOutput))
                    {
                        context.OpenDMSUrl = _webServiceOutput;
                    }
                    updateQidInMcsDocumentDto(mcsDocumentTrackingVOs, ref mcsDocList);

                    foreach (DeleteVehicleDto deleteVehicleDto in deleteVehicleDtos)
                    {
                        // Each deleted vehicle gets only its own links and the document rows whose
                        // DocNbr matches one of them.
                        List<McsDocumentRelIrpDto> tempMcsDocumentRelIrpDtos = docRelirpdtoLst.Where(a => a.VehId == deleteVehicleDto.VehId).ToList();
                        List<McsDocumentDto> tempMcsDocumentDtos = mcsDocList.Where(a => tempMcsDocumentRelIrpDtos.Any(b => b.DocNbr == a.DocNbr)).ToList();

                        // When no supplement row matches the vehicle, TransectionId keeps the
                        // value from the previous vehicle or from before the call.
                        if (vehSupDtos.Any(a => a.VehID == deleteVehicleDto.VehId))
                        {
                            context.TransectionId = vehSupDtos.First(a => a.VehID == deleteVehicleDto.VehId).SrvcTransId;
                        }
                        insertUpdateDocuments(tempMcsDocumentRelIrpDtos, tempMcsDocumentDtos, context, deleteVehicleDto.VehId);
                       
                    }
                }


            }
            catch (Exception e)
            {
                logger.fatal ("Exception at VehicleCommandService.callDMSWebServiceForDEVSupplement() : " , e);
                throw new Exception("Exception at VehicleCommandService.callDMSWebServiceForDEVSupplement() : " + e.Message, e);
            }
            logger.debug("Exiting VehicleCommandService.insertUpdateDocumentForDevSupplement()");


        }
        
        /// <summary>
        /// Builds one tracking entry per link of each deleted vehicle. TIN and USDOT come from a
        /// registrant lookup on the link's keys, and the VIN comes from the deleted-vehicle entry.
        /// A vehicle listed twice in deleteVehicleDtos gets its entries twice. A null registrant
        /// result throws inside the try and is rethrown wrapped.
        /// </summary>
        private List<McsDocumentTrackingVO> convertToMcsDocumentTrackingVos(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos, List<DeleteVehicleDto> deleteVehicleDtos)
        {
            List<McsDocumentTrackingVO> mcsDocumentTrackingVOs = new List<McsDocumentTrackingVO>();
           
            logger.debug("Entering VehicleCommandService.convertToMcsDocumentTrackingVos()");
         
            try
            {
                foreach (DeleteVehicleDto deleteVehicleDto in deleteVehicleDtos)
                {
                    foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtos.Where(a => a.VehId == deleteVehicleDto.VehId))
                    {
                        McsDocumentTrackingVO vo = new McsDocumentTrackingVO(mcsDocumentRelIrpDto);
                        // The lookup runs once per link, so a vehicle with several links is looked
                        // up several times with the same keys.
                        RegistrantDto registrantDto = this._iVehicleQueryService.fetchRegistrantDetails(
                                                                Convert.ToInt32(mcsDocumentRelIrpDto.AccountNbr),
                                                                mcsDocumentRelIrpDto.FlNbr,
                                                                mcsDocumentRelIrpDto.FlExpCcyy,
                                                                mcsDocumentRelIrpDto.FlExpMm,
                                                                mcsDocumentRelIrpDto.SupNbr, vo.VehId);
                        vo.Tin = registrantDto.TIN;
                        vo.UsdotNo = registrantDto.UsdotNo;
                        vo.Vin = deleteVehicleDto.Vin;
                        mcsDocumentTrackingVOs.Add(vo);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.convertToMcsDocumentTrackingVos() : ", e);
                throw new Exception("Exception at VehicleCommandService.convertToMcsDocumentTrackingVos() : " + e.Message, e);
            }
            logger.debug("Exiting VehicleCommandService.convertToMcsDocumentTrackingVos()");
            return mcsDocumentTrackingVOs;
        }
        /// <summary>
        /// Copies QueueId from the first tracking entry with the same DocNbr onto each document
        /// row. Rows with no match keep their current QueueId. The list is changed in place and the
        /// ref is never reassigned.
        /// </summary>
        private void updateQidInMcsDocumentDto(List<McsDocumentTrackingVO> mcsDocumentTrackingVOs, ref List<McsDocumentDto> mcsDocumentDtos)
        {
            logger.debug("Entering VehicleCommandService.updateQidInMcsDocumentDto()");
            try
            {
                foreach (McsDocumentDto mcsDocumentDto in mcsDocumentDtos)
                {
                    McsDocumentTrackingVO mcsDocumentTrackingVO = mcsDocumentTrackingVOs.FirstOrDefault(a => a.DocNbr == mcsDocumentDto.DocNbr);
                    if (mcsDocumentTrackingVO != null)
                    {
                        mcsDocumentDto.QueueId = mcsDocumentTrackingVO.QueueId;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.updateQidInMcsDocumentDto() : ", e);
                throw new Exception("Exception at VehicleCommandService.updateQidInMcsDocumentDto() : " + e.Message, e);
            }
            logger.debug("Exiting VehicleCommandService.updateQidInMcsDocumentDto()");
        }
        /// <summary>
        /// Keeps only the PLRTN links, comparing DocType without regard to case, and appends each
        /// kept link's document row to mcsDocumentDtoList. Those rows are stamped with the session
        /// office, user and current time. Each kept link is stamped the same way and takes
        /// DocStatus from its document row. A document is fetched for every link, including the
        /// ones dropped. A null result for a PLRTN link throws.
        /// </summary>
        private void getMcsDocumentDtoFromDocRelIrpDto(SessionContext context, ref List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, ref List<McsDocumentDto> mcsDocumentDtoList)
        {
            List<McsDocumentRelIrpDto> newmcsDocumentRelIrpDtoList = new List<McsDocumentRelIrpDto>();
            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
            {
                McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                if (StringUtil.equalsIgnoreCase(mcsDocumentRelIrpDto.DocType, "PLRTN"))
                {
                    mcsDocumentDto.OfficeId = context.OfficeId;
                    mcsDocumentDto.LastUpdTs = DateTime.Now;
                    mcsDocumentDto.LastUpdUserid = context.getUserId();
                    mcsDocumentDto.DocNbr = mcsDocumentDto.DocNbr;
                    // DocType is written as upper-case PLRTN even when the link matched in another
                    // case.
                    mcsDocumentDto.DocType = "PLRTN";
                    mcsDocumentDtoList.Add(mcsDocumentDto);

                    mcsDocumentRelIrpDto.DocStatus = mcsDocumentDto.DocStatInd;
                    mcsDocumentRelIrpDto.OfficeId = context.OfficeId;
                    mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
                    mcsDocumentRelIrpDto.LastUpdUserid = context.getUserId();

                    newmcsDocumentRelIrpDtoList.Add(mcsDocumentRelIrpDto);
                }
            }
            // Assigning through ref is what hands the filtered list back; rows already in
            // mcsDocumentDtoList stay, since it is only appended to.
            mcsDocumentRelIrpDtoList = newmcsDocumentRelIrpDtoList;

        }


        /// <summary>
        /// Inserts or updates the vehicle documents during renewal, taking the status of the bill of sale from the previous year's document.
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="supplementDto"></param>
        /// <param name="registrantDto"></param>
        /// <param name="fltVehicleDtoOfPreYear"></param>
        /// <param name="vehicleSupplementDtoOfPreYear"></param>
        private void InsertUpdateDocumentsDuringRenewal(SessionContext irpSessionContext, SupplementDto supplementDto,
                RegistrantDto registrantDto, FleetVehicleDto fltVehicleDtoOfPreYear, VehicleSupplementDto vehicleSupplementDtoOfPreYear)
        {

           

                List<DocumentsVo> documentVos = getDocumentVos(irpSessionContext, supplementDto);
            

            // Links are read with the previous year's fleet expiry, supplement and vehicle, but
            // with the current session's account and fleet numbers, and with the VEH argument.
            List<McsDocumentRelIrpDto> docRelIrpDtoList = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(),
                                    fltVehicleDtoOfPreYear.FltExpCcYy, fltVehicleDtoOfPreYear.FltExpMm, vehicleSupplementDtoOfPreYear.SuppNo, fltVehicleDtoOfPreYear.VehId, "VEH").ToList();

            if (docRelIrpDtoList.Count > 0)
            {
                // Keeps only the documents whose DocumentDesc matches a previous-year link's
                // DocType, ignoring case. When there are no previous links at all, the whole list
                // is kept and saved unchanged.
                documentVos.RemoveAll(a => !docRelIrpDtoList.Exists(w => StringUtil.equalsIgnoreCase(w.DocType, a.DocumentDesc)));
                foreach (DocumentsVo documentsVo in documentVos)
                {
                    McsDocumentRelIrpDto mcsDocumentRelIrpDto = null;
                    // Only BOSL takes its status from the earlier document. This match is
                    // case-sensitive, and the first BOSL link wins when there are several. Other
                    // documents keep the status getDocumentVos gave them.
                    if (documentsVo.DocumentDesc == "BOSL")
                    {
                        mcsDocumentRelIrpDto = docRelIrpDtoList.Where(a => a.DocType == "BOSL").FirstOrDefault();
                        McsDocumentDto mcsDocumentDto = null;
                        if (mcsDocumentRelIrpDto != null)
                        {
                            mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                        }
                        if (mcsDocumentDto != null)
                        {
                            documentsVo.Status = mcsDocumentDto.DocStatInd;

                        }
                    }
                }
            }

                // Saved against the registrant's VehicleID, even when the filter has left the list
                // empty.
                insertUpdateDocuments(documentVos, irpSessionContext, registrantDto.VehicleID,string.Empty);
         }

        /// <summary>
        /// Updates each given supplement row and document row inside one ReadCommitted
        /// TransactionScope. Each update gets a before log row with the stored state and an after
        /// log row with the new state. Null entries, and rows with no stored counterpart, are
        /// skipped without error. All log rows use the session's TransectionId. If any step throws,
        /// Complete is never reached, so work enlisted in the scope rolls back, and the exception
        /// is rethrown wrapped.
        /// </summary>
        public void insertVehicleMileageOnIntrastateRenewalSupplement(List<VehicleSupplementDto>
           vehicleSupplementDtoList, List<McsDocumentDto> mcsDocumentDtoList, SessionContext irpSessionContext)
        {
           logger.info("Entered VehicleCommandService.insertVehicleMileageOnIntrastateRenewalSupplement()");

           TransactionOptions options = new TransactionOptions();
           options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
           // Timeout is IrpSettings.TransactionTimeout read as minutes. A scope that runs longer
           // is aborted.
           options.Timeout = new TimeSpan(0, Utility.Standard.Util.Constants.IrpSettings.TransactionTimeout, 0);
           try
           {
                using (TransactionScope tranScope = new TransactionScope(TransactionScopeOption.Required, options))
                {

                    IrpTransLog transLogDao = _irpTransLog;
                    int accountNo = StringUtil.ConvertToInt(Convert.ToString(irpSessionContext.getAccountNumber()));
                    short fleetNo = irpSessionContext.getFleetNumber();
                    short fleetExpCcyy = irpSessionContext.getFleetExpCcYy();
                    short fleetExpMm = irpSessionContext.getFleetExpMm();
                    short supplementNo = irpSessionContext.getSupplementNbr();
                    int stationId = irpSessionContext.getSessionNbr();
                    int srvcTransId = irpSessionContext.getTransectionId();
                    string userId = irpSessionContext.getUserId();


                    List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();


                    foreach (VehicleSupplementDto vehicleSupplementDto in vehicleSupplementDtoList)
                    {
                        if (vehicleSupplementDto == null)
                            continue;
                        VehicleSupplementDto vehSuppDtoBeforeUpdate = _vehicleSupplementDao.getVehicleSupplementDetails(irpSessionContext.AccountNumber, irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm,
                                                irpSessionContext.SupplementNbr, vehicleSupplementDto.VehID);
                        if (vehSuppDtoBeforeUpdate != null)
                        {
                            // The before row is written first, from the read just above, so it
                            // records the stored values rather than the caller's edited object.
                            transLogDao.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP,
                              "U", "B", TransLog.VEHICLE, vehSuppDtoBeforeUpdate.getString());
                            _vehicleSupplementDao.updateVehSupp(vehicleSupplementDto);
                            transLogDao.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP,
                                        "U", "A", TransLog.VEHICLE, vehicleSupplementDto.getString());

                        }
                    }
                    foreach (McsDocumentDto mcsDocumentDto in mcsDocumentDtoList)
                    {
                        if (mcsDocumentDto == null)
                            continue;
                        McsDocumentDto mcsDocumentDtoBeforeUpdate = _mcsDocumentDao.getMcsDocumentDto(mcsDocumentDto.DocNbr);
                        if (mcsDocumentDtoBeforeUpdate != null)
                        {
                            transLogDao.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT,
                              "U", "B", TransLog.VEHICLE, mcsDocumentDtoBeforeUpdate.getString());
                            // The update goes through the document command service, while the
                            // before image is read directly from the DAO.
                            _iDocumentCommandService.updateMcsDocumentDto(mcsDocumentDto);
                            transLogDao.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT,
                                        "U", "A", TransLog.VEHICLE, mcsDocumentDto.getString());
                            logger.info("McsDocumentDtoBefore : " + mcsDocumentDtoBeforeUpdate.getString() + " ,McsDocumentDtoAfter : " + mcsDocumentDto.getString());

                        }
                    }

                    // Marks the scope to commit when it is disposed. Reaching this line means
                    // every update and log write succeeded.
                    tranScope.Complete();
                }

           }
           catch (Exception exception)
           {
               logger.fatal("Exception while fetching VehicleCommandService.insertVehicleMileageOnIntrastateRenewalSupplement() - ", exception);
               throw new Exception("Exception in VehicleCommandService.insertVehicleMileageOnIntrastateRenewalSupplement() -" + exception.Message, exception);
           }

            logger.info("Entered VehicleCommandService.insertVehicleMileageOnIntrastateRenewalSupplement()");
        }
    }
}
