/*
 * Builds document-requirement records and a USDOT address-change record from a FleetModel and the
 * shared webContext, then saves the fleet through the command service chosen by
 * webContext.IrpFunction. FleetView_Proceed is the entry point. For external users it first
 * refreshes document statuses on the model from stored document relations. It then gathers the
 * document lists, the fleet DTO and the address list, and calls updateFleet, insertFleet or
 * insertFleet4Renewal. webContext is read and written throughout, holding the account, fleet
 * number, expiry year and month, session and transaction numbers, FRP flag and messages. If the
 * service reports errors, the method returns the FLEETVIEWMASTER view; otherwise it redirects or
 * follows the ProgramPredictor's forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using System.Net;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using IRPMvc.Core.Models;

using Utility.Core.MVC;
using Utility.Core.Interface;
using Utility.Core.Models.Fleet;
using DTO = Utility.Standard.Dto;
using ENTDto = Utility.Standard.Dto.Enterprise;
using IRPDto = Utility.Standard.Dto.IRP;
using PDV = Utility.Standard.Util.ControllerConstants.DisplayPage;
using IRPQService = IRPServiceLayer.Standard.Service.IQuery;
using IRPCService = IRPServiceLayer.Standard.Service.ICommand;
using ENTQService = IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using ENTCService = IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using GENQService = GenServiceLayer.Standard.Service.IQuery;
using Util = Utility.Standard.Util;
using DRAVONIX = Utility.Standard.Util.Constants;
using MvcModels = Utility.Core.Models;
using Microsoft.Extensions.Options;

namespace IRPMvc.Core.Controllers
{
    using Util = Utility.Standard.Util;
    public partial class FleetController : BaseController
    {

        /// <summary>
        /// Walks webContext.DocumentNameArray, whose keys are document type codes. For each known
        /// key it copies the value into the matching DocNumber property and sets that document's
        /// status to SATISFIED. Keys not in the switch are ignored. If a key appears twice, the
        /// later entry overwrites the earlier one.
        /// </summary>
        private void showDocument(FleetModel model)
        {
            foreach (KeyValuePair<string, string> docType in webContext.DocumentNameArray)
            {
                switch (docType.Key)
                {
                    case "POA":
                        model.POADocNumber = docType.Value;
                        model.PowerOfAttorney = DRAVONIX.DocumentStatus.SATISFIED;
                        break;
                    case "SGN":
                        model.SGNDocNumber = docType.Value;
                        model.SignaturePage = DRAVONIX.DocumentStatus.SATISFIED;
                        break;
                    case "CWR":
                        model.CertificationofPellavelDocNumber = docType.Value;
                        model.CertificationofPellavel = DRAVONIX.DocumentStatus.SATISFIED;
                        break;
                    case "DAU":
                        model.DesignatedAuthorityDocNumber = docType.Value;
                        model.DesignatedAuthority = DRAVONIX.DocumentStatus.SATISFIED;
                        break;
                    case "AMR":
                        model.AgreementMaintainRecordDocNumber = docType.Value;
                        model.AgreementMaintainRecord = DRAVONIX.DocumentStatus.SATISFIED;
                        break;
                    case "S15":
                        model.IRPScheduleDocNumber = docType.Value;
                        model.IRPSchedule = DRAVONIX.DocumentStatus.SATISFIED;
                        break;
                    case "POS":
                        model.PropertyTaxDocNumber = docType.Value;
                        model.PropertyTax = DRAVONIX.DocumentStatus.SATISFIED;
                        break;
                    case "IRF":
                        model.IRPRequirementsFormDocNumber = docType.Value;
                        model.IRPRequirementsForm = DRAVONIX.DocumentStatus.SATISFIED;
                        break;
                    case "SOU":
                        model.StatementOfUnderstandingDocNumber = docType.Value;
                        model.StatementOfUnderstanding = DRAVONIX.DocumentStatus.SATISFIED;
                        break;
                    case "ITA":
                        model.InstallmentAgreementDocNumber = docType.Value;
                        model.InstallmentAgreement = DRAVONIX.DocumentStatus.SATISFIED;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds an enterprise document record stamped with the current account, office, user,
        /// workstation and local time. ApplicationType is fixed to "IRP", and DocRefNbr is parsed
        /// from hfValue through ConvertToLongInt.
        /// </summary>
        private DTO.Enterprise.McsDocumentDto getMcsDocumentDto(string docRefNbr, string hfValue, string docStatusInd, string docNbr, string DocType)
        {
            DTO.Enterprise.McsDocumentDto mcsDocumentDto = new DTO.Enterprise.McsDocumentDto();
            mcsDocumentDto.AccountNbr = webContext.AccountNumber;
            mcsDocumentDto.ApplicationType = "IRP";
            mcsDocumentDto.DocRefNbr = Util.StringUtil.ConvertToLongInt(hfValue);
            mcsDocumentDto.DocStatInd = docStatusInd;
            mcsDocumentDto.OfficeId = webContext.OfficeId;
            mcsDocumentDto.LastUpdTs = System.DateTime.Now;
            mcsDocumentDto.LastUpdUserid = webContext.UserId;
            // A blank docNbr becomes 0 instead of being parsed; for example, "" gives 0 and "42"
            // gives 42.
            mcsDocumentDto.DocNbr = Util.StringUtil.isNotBlank(docNbr) ? Util.StringUtil.ConvertToInt(docNbr) : 0;
            mcsDocumentDto.WorkStationId = webContext.WorkstationId;
            mcsDocumentDto.DocType = DocType;
            return mcsDocumentDto;
        }

        /// <summary>
        /// Chooses which fleet-level ("FLT") document types are required for the BaseJuris setting,
        /// with one record per type built by GetDocumentDtoFromMainPnl. The first if/else chain
        /// always adds exactly one block, the WV/WY chain may add more, and the MO check may add
        /// more again. Example: BaseJuris "MO" with IrpFunction "RWC" gives IRF, SOU and ITA from
        /// the first block, nothing from WV/WY, then POA and POS, so five entries.
        /// </summary>
        private List<DTO.IRP.McsDocumentRelIrpDto> FillDocumentDtoRelIrpDtosFromMainPnl(FleetModel model)
        {
            List<DTO.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = new List<DTO.IRP.McsDocumentRelIrpDto>();
            // IsDemo takes this block whatever BaseJuris is, so a demo run still reaches the WV/WY
            // and MO checks below using the real BaseJuris.
            if (DRAVONIX.IsDemo || (Util.StringUtil.equalsIgnoreCaseOr(DRAVONIX.UtilSettings.BaseJuris, "ID", "AB", "BC", "MO")))
            {
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "IRF", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "SOU", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "ITA", "FLT"));
            }
            else if (Util.StringUtil.equalsIgnoreCaseOr(DRAVONIX.UtilSettings.BaseJuris, "DC"))
            {
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "POA", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "SOU", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "DIC", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "ELD", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "INSF", "FLT"));
            }
            else if (Util.StringUtil.equalsIgnoreCaseOr(DRAVONIX.UtilSettings.BaseJuris, "ON"))
            {
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "PBQUE", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "BSREG", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "LAUTH", "FLT"));
            }
            else if (Util.StringUtil.equalsIgnoreCaseOr(DRAVONIX.UtilSettings.BaseJuris, "CT"))
            {
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "POA", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "IRP31", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "VDOT", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "VOSOS", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "PPUCR", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "IDOCP", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "INSF", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "S15", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "POS", "FLT"));
            } 
            else
            {
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "SGN", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "POA", "FLT"));
            }

            // This chain is separate from the one above, so its types are added to the list the
            // first chain already built. For example, WY gets SGN and POA from the else branch,
            // then S15, POS, CWR and AMR.
            if (Util.StringUtil.equalsIgnoreCase(DRAVONIX.UtilSettings.BaseJuris, "WV"))
            {
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "DAU", "FLT"));
            }
            else if (Util.StringUtil.equalsIgnoreCase(DRAVONIX.UtilSettings.BaseJuris, "WY"))
            {
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "S15", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "POS", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "CWR", "FLT"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "AMR", "FLT"));
            }
            // MO also matched the first block, so MO fleets get IRF, SOU and ITA first, then POA
            // here. POS is added only for the RWC function.
            if (Util.StringUtil.equalsIgnoreCase(DRAVONIX.UtilSettings.BaseJuris, "MO"))
            {
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "POA", "FLT"));
                if (Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                {
                    mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "POS", "FLT"));
                }
            }
            return mcsDocumentRelIrpDtoList;
        }

        /// <summary>
        /// Vehicle-level ("VEH") document types apply only in demo mode or for ID, AB and BC. Every
        /// other jurisdiction, MO included, gets an empty list rather than null.
        /// </summary>
        private List<DTO.IRP.McsDocumentRelIrpDto> FillVehicleDocumentDtoRelIrpDtosFromMainPnl(FleetModel model)
        {
            List<DTO.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = new List<DTO.IRP.McsDocumentRelIrpDto>();
            if (DRAVONIX.IsDemo || (Util.StringUtil.equalsIgnoreCaseOr(DRAVONIX.UtilSettings.BaseJuris, "ID", "AB", "BC")))
            {
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "HVUT", "VEH"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "SRF", "VEH"));
                mcsDocumentRelIrpDtoList.Add(GetDocumentDtoFromMainPnl(model, "OPR", "VEH"));
            }
            return mcsDocumentRelIrpDtoList;
        }

        /// <summary>
        /// Fills one document-relation record. The account, office, fleet number, user and
        /// workstation come from a session context built from webContext, and the expiry month and
        /// year come from parsing model.FltExpDate. DocType and modulename are taken as given, so
        /// the same helper serves both fleet ("FLT") and vehicle ("VEH") lists.
        /// </summary>
        private DTO.IRP.McsDocumentRelIrpDto GetDocumentDtoFromMainPnl(FleetModel model, string DocType, string modulename)
        {
            DTO.IRP.McsDocumentRelIrpDto mcsDocumentRelIrpDto = new DTO.IRP.McsDocumentRelIrpDto();
            Util.SessionContext sessionContext = webContext.ToSessionContext();
            mcsDocumentRelIrpDto.AccountNbr = sessionContext.AccountNumber;
            mcsDocumentRelIrpDto.DocType = DocType;
            mcsDocumentRelIrpDto.ModuleName = modulename;
            mcsDocumentRelIrpDto.OfficeId = sessionContext.OfficeId;
            mcsDocumentRelIrpDto.FlNbr = sessionContext.getFleetNumber();
            // FltExpDate is parsed twice, once for the month and once for the year. Each part is
            // cast to short to fit the DTO fields.
            mcsDocumentRelIrpDto.FlExpMm = (short)Util.StringUtil.ConvertToDateTime(model.FltExpDate).Month;
            mcsDocumentRelIrpDto.FlExpCcyy = (short)Util.StringUtil.ConvertToDateTime(model.FltExpDate).Year;
            mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
            mcsDocumentRelIrpDto.LastUpdUserid = sessionContext.getUserId();
            mcsDocumentRelIrpDto.WorkStationId = sessionContext.WorkstationId;
            return mcsDocumentRelIrpDto;
        }

        /// <summary>
        /// Returns null when changeAddrOnUsdot is false, and that null is passed straight to the
        /// save services. When it is true, model.UsDotChangeAddress must hold at least one entry;
        /// only the first entry is read.
        /// </summary>
        private DTO.IRP.UsdotAddrChangeDto FillUsDotChangeAddrDtoFromMainPnl(FleetModel model)
        {
            DTO.IRP.UsdotAddrChangeDto usdotAddrChangeDto = null;
            if (model.changeAddrOnUsdot)
            {
                usdotAddrChangeDto = new DTO.IRP.UsdotAddrChangeDto();
                usdotAddrChangeDto.AccountNbr = Util.StringUtil.ConvertToInt(model.AccountNo);
                usdotAddrChangeDto.FlNbr = Util.StringUtil.ConvertToShort(model.FleetNbr);
                DateTime nextFltExp = Util.StringUtil.ConvertToDateTime(model.FltExpDate);
                usdotAddrChangeDto.FlExpCcyy = (short)Util.StringUtil.ConvertToDateTime(model.FltExpDate).Year;
                usdotAddrChangeDto.FlExpMm = (short)Util.StringUtil.ConvertToDateTime(model.FltExpDate).Month;
                usdotAddrChangeDto.AddrLine1 = model.UsDotChangeAddress[0].AddrLine1;
                // Only the first address line, jurisdiction, city, zip and county are carried
                // over. AddrLine2, CityCd and CntyCd are set to empty strings.
                usdotAddrChangeDto.AddrLine2 = string.Empty;
                usdotAddrChangeDto.CityCd = string.Empty;
                // The number is padded to nine characters with leading zeros and then parsed back
                // to int, so the numeric value does not change. For example, 12345 becomes
                // "000012345" and then 12345 again.
                usdotAddrChangeDto.UsdotNbr = Util.StringUtil.ConvertToInt(model.UsdotNbr.ToString().PadLeft(9, '0'));
                string usDotJur = model.UsDotChangeAddress[0].Jur;
                usdotAddrChangeDto.Jur = model.UsDotChangeAddress[0].Jur;
                usdotAddrChangeDto.City = model.UsDotChangeAddress[0].City;
                usdotAddrChangeDto.Zip = model.UsDotChangeAddress[0].Zip;
                usdotAddrChangeDto.Cnty = Util.StringUtil.trimToEmpty(model.UsDotChangeAddress[0].County);
                usdotAddrChangeDto.CntyCd = string.Empty;
                // The country code is derived from the jurisdiction just assigned, so Jur must be
                // set before this line.
                usdotAddrChangeDto.Country = Util.Constants.AppUtil.getCountryCode(usdotAddrChangeDto.Jur);
                usdotAddrChangeDto.SupNbr = this.webContext.SupplementNbr;
            }
            return usdotAddrChangeDto;
        }
        /// <summary>
        /// NonAction keeps ASP.NET Core from routing to this method, so it runs only when other
        /// controller code calls it with a bound model.
        /// </summary>
        [NonAction]
        public ActionResult FleetView_Proceed(FleetModel model, Microsoft.AspNetCore.Http.IFormCollection incomingFormCollection)
        {
            // Copies the current function code onto the model so that the VO built from it later
            // carries the same function.
            model.IrpFunction = webContext.IrpFunction.ToString();
            DTO.IRP.FleetDto fleetDTO = new DTO.IRP.FleetDto();
            List<DTO.IRP.PwrOfAttorneyDto> pwrOfAttorneyDtoList = new List<DTO.IRP.PwrOfAttorneyDto>();
            // If the model has no AuthorizedRepresentatives, the power-of-attorney list passed to
            // the save services is null, not empty.
            pwrOfAttorneyDtoList = (model.AuthorizedRepresentatives != null) ? model.AuthorizedRepresentatives.getPwrOfAttorneyDtoList() : null;
            List<Utility.Standard.Vo.Enterprise.CommentDtoVO> commentDtoVOList = new List<Utility.Standard.Vo.Enterprise.CommentDtoVO>();
            // Stays null for the whole method and is passed as-is to each save call.
            DTO.Enterprise.McsEventLogDto mcsEventLogDtoParam = null;
            Util.SessionContext sessionContextParam = webContext.ToSessionContext();            
            List<DTO.Enterprise.McsDocumentDto> mcsDocumentDtoList;
            List<DTO.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList;
            List<DTO.Enterprise.McsDocumentDto> mcsDocumentDtoListForVeh = new List<DTO.Enterprise.McsDocumentDto>();
            List<DTO.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpDtoListForVeh = new List<DTO.IRP.McsDocumentRelIrpDto>();
            DTO.IRP.UsdotAddrChangeDto usDotAddrChangeDtoParam;
            ActionResult iResult = null;
            List<DTO.IRP.AddressDto> addressDtoList;
            // Only for external users: refreshes the model's document statuses from records
            // already stored for this fleet and expiry. This happens before the document lists are
            // built from the model further down.
            if (!webContext.IsInternal)
            {
                List<DTO.IRP.McsDocumentRelIrpDto> extMcsDocumentRelIrpDtoExists = _iDocumentQueryService.getMcsDocumentRelIrpDtoListForFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, "FLT");
                if (extMcsDocumentRelIrpDtoExists.Count > 0)
                {
                    foreach (DTO.IRP.McsDocumentRelIrpDto mcsDocumentRelStagingIrpDto in extMcsDocumentRelIrpDtoExists)
                    {
                        // Loads each related document by DocNbr and copies its DocStatInd into the
                        // model status field for its type. Types without a branch below are
                        // ignored.
                        DTO.Enterprise.McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelStagingIrpDto.DocNbr);
                        if (Util.StringUtil.equalsIgnoreCase(mcsDocumentRelStagingIrpDto.DocType, "PBQUE"))
                        {
                            model.PlaceofBusQuesDoc = mcsDocumentDto.DocStatInd;
                        }
                        if (Util.StringUtil.equalsIgnoreCase(mcsDocumentRelStagingIrpDto.DocType, "BSREG"))
                        {
                            model.BusRegDoc = mcsDocumentDto.DocStatInd;
                        }
                        if (Util.StringUtil.equalsIgnoreCase(mcsDocumentRelStagingIrpDto.DocType, "LAUTH"))
                        {
                            model.LetterofAuthDoc = mcsDocumentDto.DocStatInd;
                        }
                        if (Util.StringUtil.equalsIgnoreCase(mcsDocumentRelStagingIrpDto.DocType, "SGN"))
                        {
                            model.SignaturePage = mcsDocumentDto.DocStatInd;
                        }
                        if (Util.StringUtil.equalsIgnoreCase(mcsDocumentRelStagingIrpDto.DocType, "POA"))
                        {
                            model.PowerOfAttorney = mcsDocumentDto.DocStatInd;
                            // The reference number is copied only when it is nonzero, so a 0 keeps
                            // whatever document number the model already had.
                            if (mcsDocumentDto.DocRefNbr != 0)
                            {
                                model.POADocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            }

                        }
                        if (Util.StringUtil.equalsIgnoreCase(mcsDocumentRelStagingIrpDto.DocType, "ELD"))
                        {
                            model.ELDCertification = mcsDocumentDto.DocStatInd;
                            if (mcsDocumentDto.DocRefNbr != 0)
                            {
                                model.ELDCertificationDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            }
                        }
                        if (Util.StringUtil.equalsIgnoreCase(mcsDocumentRelStagingIrpDto.DocType, "DIC"))
                        {
                            model.DistanceCertification = mcsDocumentDto.DocStatInd;
                            if (mcsDocumentDto.DocRefNbr != 0)
                            {
                                model.DistanceCertificationDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            }
                        }
                        if (Util.StringUtil.equalsIgnoreCase(mcsDocumentRelStagingIrpDto.DocType, "INSF"))
                        {
                            model.InsuranceDocumentForFlt = mcsDocumentDto.DocStatInd;
                            if (mcsDocumentDto.DocRefNbr != 0)
                            {
                                model.InsuranceDocumentForFltDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            }
                        }
                        if (Util.StringUtil.equalsIgnoreCase(mcsDocumentRelStagingIrpDto.DocType, "SOU"))
                        {
                            model.StatementOfUnderstanding = mcsDocumentDto.DocStatInd;
                            if (mcsDocumentDto.DocRefNbr != 0)
                            {
                                model.StatementOfUnderstandingDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            }
                        }
                    }
                }
                // For RWC the IRP31 status comes from the prior expiration year (OldFleetExpCcYy)
                // paired with the prior OldFleetExpMm.
                if(Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                {
                    // Queries with 0 as the third argument and module "FLT". Only IRP31 relations
                    // affect the model; if several exist, the last one read sets the status.
                    List<DTO.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpDtoExistList = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber, webContext.FleetNumber, 0, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm, "FLT");
                    foreach (DTO.IRP.McsDocumentRelIrpDto mcsDocumentRelIrpDtoExist in mcsDocumentRelIrpDtoExistList)
                    {
                        if (Util.StringUtil.equalsIgnoreCase(mcsDocumentRelIrpDtoExist.DocType, "IRP31"))
                        {
                            DTO.Enterprise.McsDocumentDto mcsDocumentDtoTemp = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDtoExist.DocNbr);
                            model.IRP31 = mcsDocumentDtoTemp.DocStatInd;
                        }
                    }
                }
            }
            // Both lists are built after the status refresh above, so they reflect any values it
            // changed on the model.
            mcsDocumentDtoList = FillDocumentDtosFromMainPnl(model);
            mcsDocumentRelIrpDtoList = FillDocumentDtoRelIrpDtosFromMainPnl(model);
            // Vehicle document lists are built only for async processing or the STRAIGHT_RENEWAL
            // and RWC functions. Otherwise the empty lists created above are passed to the
            // services.
            if (webContext.IsAync || Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "STRAIGHT_RENEWAL", "RWC"))
            {
                mcsDocumentDtoListForVeh = FillVehicleDocumentDtosFromMainPnl(model);
                mcsDocumentRelIrpDtoListForVeh = FillVehicleDocumentDtoRelIrpDtosFromMainPnl(model);
            }
            usDotAddrChangeDtoParam = this.FillUsDotChangeAddrDtoFromMainPnl(model);
            iResult = null;
            // The fleet DTO and the address list are both derived from a VO converted from the
            // model. The save branches below index the address list at 0, 1 and 2, so it needs at
            // least three entries, or List<T> throws ArgumentOutOfRangeException.
            fleetDTO = _iFleetQueryService.FillFromMainPnl(model.TofleetModelVo(), webContext.ToSessionContext());
            addressDtoList = _iFleetQueryService.FillAddressFrmMainPnl(model.TofleetModelVo(), webContext.OfficeId);
            // Only for ID: a physical address (TypeInd "P") whose first line equals the literal
            // no-address marker gets ValidAddressInd "N". Null entries are skipped.
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Util.Constants.UtilSettings.BaseJuris, "ID") && addressDtoList != null && addressDtoList.Count > 0)
            {
                for (int i = 0; i < addressDtoList.Count; i++)
                {
                    if (addressDtoList[i] != null && Utility.Standard.Util.StringUtil.equalsIgnoreCase(addressDtoList[i].TypeInd, "P"))
                    {
                        if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(addressDtoList[i].Line1, "**NO PHYSICAL ADDRESS**"))
                        {
                            addressDtoList[i].ValidAddressInd = "N";
                        }
                    }
                }
            }
            // webContext's expiry is updated from the DTO before the FRP check, so isFRPFleet is
            // asked about the new expiry, not the previous one.
            webContext.FleetExpCcYy = fleetDTO.FltExpYear;
            webContext.FleetExpMm = fleetDTO.FltExpMonth;
            webContext.DbaName = fleetDTO.DBA != null ? fleetDTO.DBA : string.Empty;
            bool isFrpFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            webContext.IsFRPFleet = isFrpFleet;
            // For customer type "I", the individual name parts from the model replace those on the
            // DTO. The == comparison is ordinal and case-sensitive.
            if (model.CustomerType == "I")
            {
                fleetDTO.FirstName = model.FirstName;
                fleetDTO.MiddleName = model.MiddleName;
                fleetDTO.LastName = model.LastName;
                fleetDTO.NameSuffix = model.NameSuffix;
            }
            // A missing comments view model or list becomes an empty list, so the save services
            // never receive a null comment list.
            if (model.commentsVM1 == null || model.commentsVM1.CommentList == null)
            {
                commentDtoVOList = new List<Utility.Standard.Vo.Enterprise.CommentDtoVO>();
            }
            else
            {
                commentDtoVOList = getCommentList(model.commentsVM1.CommentList);
            }
            // Async processing goes to updateFleet whatever the function code is, ahead of the
            // insert and renewal branches. Function codes here use == and must match exactly. A
            // code that matches none of the three branches saves nothing and continues to the
            // forward logic below.
            if (webContext.IsAync || webContext.IrpFunction == "CFF" || webContext.IrpFunction == "CFN" || webContext.IrpFunction == "update_fleet" || webContext.IrpFunction == "SFN")
            {
                Util.AppErrors grp = _iFleetCommandService.updateFleet(
                    sessionContextParam, fleetDTO, webContext.IPAddress, pwrOfAttorneyDtoList, addressDtoList[0], addressDtoList[1], null, addressDtoList[2],
                    commentDtoVOList, mcsDocumentDtoList, mcsDocumentRelIrpDtoList, mcsDocumentDtoListForVeh, mcsDocumentRelIrpDtoListForVeh, usDotAddrChangeDtoParam,
                    mcsEventLogDtoParam, model.scanDocumentNowOrLater, model.scanVehicleNowOrLater);
                // sessionContextParam is the same object passed into the service. Reading it back
                // afterwards copies its session number, transaction id and DMS URL into
                // webContext.
                webContext.SessionNbr = sessionContextParam.SessionNbr;
                webContext.TransectionId = sessionContextParam.TransectionId;
                webContext.OpenDMSUrl = sessionContextParam.OpenDMSUrl;
                // Any message or error in the result sends the user back to the master view with
                // ModelState errors. Only a clean result adds the IRPFLT38 message.
                if (Util.Constants.AppUtil.extractMessages(grp) != null || Util.Constants.AppUtil.extractErrors(grp) != null)
                {
                    webContext.AppErrors.AddAppErrors(grp);
                    _CoreUtil.setModelErrors(grp, this.ModelState);
                    return View(PDV.FLEETVIEWMASTER.ToString(), model);
                }
                else
                {
                    webContext.AppErrors.AddAppError(new Util.AppError(DRAVONIX.UtilSettings.ErrorMessages(DRAVONIX.ErrorMessages.IRPFLT38), false));
                }
            }
            else if (webContext.IrpFunction == "AAC" || webContext.IrpFunction == "AFL")
            {
                Utility.Standard.Vo.IRP.SessionDocumentVo session = new Utility.Standard.Vo.IRP.SessionDocumentVo();
                // errors is a controller member: it is passed into insertFleet and then replaced
                // by the value the call returns.
                errors = _iFleetCommandService.insertFleet(sessionContextParam, fleetDTO, webContext.IPAddress, pwrOfAttorneyDtoList, addressDtoList[0], addressDtoList[1], addressDtoList[2], null,
                     commentDtoVOList, mcsDocumentDtoList, mcsDocumentRelIrpDtoList, mcsDocumentDtoListForVeh, mcsDocumentRelIrpDtoListForVeh, usDotAddrChangeDtoParam, errors, mcsEventLogDtoParam, model.scanDocumentNowOrLater, model.scanVehicleNowOrLater, session);
                webContext.SessionNbr = sessionContextParam.SessionNbr;
                webContext.TransectionId = sessionContextParam.TransectionId;
                webContext.OpenDMSUrl = sessionContextParam.OpenDMSUrl;
                // A message string is kept in IrpMessage. If the result also holds errors, that
                // message is cleared and the master view is returned.
                if (Util.Constants.AppUtil.extractString(errors) != null)
                {
                    webContext.IrpMessage = Util.Constants.AppUtil.extractString(errors);
                }
                if (Util.Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    webContext.IrpMessage = null;
                    return View(PDV.FLEETVIEWMASTER.ToString(), model);
                }
                // After a successful insert, the client's app-type list is made to include the IRP
                // type. An empty value becomes the IRP constant, and a value without it gets a
                // comma plus the constant appended; for example, "X" becomes "X," followed by the
                // constant. Contains is a substring check, and the client is written back only
                // when the value changed.
                int can = _iAccountQueryService.getCan(webContext.AccountNumber);
                DTO.Enterprise.EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                bool isCmvAppTypeUdp = false;
                string irpStr = string.Empty;
                irpStr = Util.Constants.CMV_FLEET_TYPES.IRP;
                if (entClientDto.getClientAppType().Trim().Length == 0)
                {
                    entClientDto.setClientAppType(irpStr);
                    isCmvAppTypeUdp = true;
                }
                else if (!(entClientDto.getClientAppType().Trim()).Contains(Util.Constants.CMV_FLEET_TYPES.IRP))
                {
                    entClientDto.setClientAppType(entClientDto.getClientAppType().Trim() + "," + Util.Constants.CMV_FLEET_TYPES.IRP);
                    isCmvAppTypeUdp = true;
                }
                if (isCmvAppTypeUdp)
                {
                    entClientDto.lastUpdTs = System.DateTime.Now;
                    entClientDto.lastUpdUserId = webContext.UserId;
                    entClientDto.WorkstationId = webContext.WorkstationId;
                    _iCustomerCommandService.UpdateClient(entClientDto);

                }
            }
            else if (webContext.IrpFunction == "RWC" || webContext.IrpFunction == "RNC" || webContext.IrpFunction == "REI")
            {

                // Renewal functions reset webContext's fleet identity, names and expiry from the
                // DTO and recompute the FRP flag for that new fleet and expiry.
                webContext.FleetNumber = fleetDTO.getFleetNbr();
                webContext.RegistrantName = fleetDTO.getRegistrationName();
                webContext.DbaName = fleetDTO.DBA;
                webContext.FleetExpCcYy = fleetDTO.getFltExpYear();
                webContext.FleetExpMm = fleetDTO.getFltExpMonth();
                isFrpFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                webContext.IsFRPFleet = isFrpFleet;
                bool isMonthChanged = false;
                if (Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                {
                    // For RWC, the fleet at the previous expiry supplies the old account and fleet
                    // numbers, last audit date, AbrInd and NaicNbr. A null AbrInd becomes an empty
                    // string.
                    DTO.IRP.FleetDto tempFleetDto = _iFleetQueryService.fetchFleetDto(fleetDTO.AccountNbr, fleetDTO.FleetNbr, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm);
                    if (tempFleetDto != null)
                    {
                        fleetDTO.OldAccountNbr = tempFleetDto.AccountNbr;
                        fleetDTO.OldFltNbr = tempFleetDto.FleetNbr;
                        fleetDTO.LastAuditDate = tempFleetDto.LastAuditDate;
                        fleetDTO.AbrInd = tempFleetDto.AbrInd;
                        fleetDTO.NaicNbr = tempFleetDto.NaicNbr;
                        if (fleetDTO.AbrInd == null)
                        {
                            fleetDTO.AbrInd = string.Empty;
                        }
                        // isMonthChanged becomes true only when both the year and the month differ
                        // from the model's expiry. A change in only the year, or only the month,
                        // leaves it false.
                        if ((tempFleetDto.FltExpYear != Util.StringUtil.ConvertToDateTime(model.FltExpDate).Year) && (tempFleetDto.FltExpMonth != Util.StringUtil.ConvertToDateTime(model.FltExpDate).Month))
                        {
                            isMonthChanged = true;
                        }
                    }
                }
                Utility.Standard.Vo.IRP.SessionDocumentVo sessionDocumentVo = null;
                sessionDocumentVo = new Utility.Standard.Vo.IRP.SessionDocumentVo();
                // The return value is not assigned; the error check below reads the errors member
                // that was passed in.
                _iFleetCommandService.insertFleet4Renewal(sessionContextParam, fleetDTO, webContext.IPAddress, pwrOfAttorneyDtoList, addressDtoList[0], addressDtoList[1], addressDtoList[2], null,
                     commentDtoVOList, mcsDocumentDtoList, mcsDocumentRelIrpDtoList, mcsDocumentDtoListForVeh, mcsDocumentRelIrpDtoListForVeh, usDotAddrChangeDtoParam, errors, mcsEventLogDtoParam, isMonthChanged, model.scanDocumentNowOrLater, model.scanVehicleNowOrLater, sessionDocumentVo);
                webContext.SessionNbr = sessionContextParam.SessionNbr;
                webContext.TransectionId = sessionContextParam.TransectionId;
                // Errors return the master view; otherwise the IRPFLT01 message is queued.
                if (Util.Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    return View(PDV.FLEETVIEWMASTER.ToString(), model);
                }
                else
                {
                    webContext.AppErrors.AddAppError(new Util.AppError(DRAVONIX.UtilSettings.ErrorMessages(DRAVONIX.ErrorMessages.IRPFLT01), false));
                }
            }
            // Runs after the save whatever branch was taken. With common customers enabled, a
            // non-async CFN compares the enterprise client with the common customer. It updates
            // the client and queues ENTCLT67 with the client's can only when
            // CompareAndSetEntCustomerWithCommonCustomer reports a change.
            if (DRAVONIX.IsCommonCustomerAllowed)
            {
                if (Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CFN") && !webContext.IsAync)
                {
                    int can = _iAccountQueryService.getCan(webContext.AccountNumber);
                    DTO.Enterprise.EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                    bool entClNeedUpdate = CompareAndSetEntCustomerWithCommonCustomer(entClientDto);
                    if (entClNeedUpdate)
                    {
                        _iAccountCommandService.updateEntClientAccount(entClientDto, webContext.ToSessionContext());
                        webContext.AppErrors.AddAppError(DRAVONIX.UtilSettings.ApplicationMessages("ENTCLT67", new string[] { Convert.ToString(entClientDto.can) }));
                    }
                }
            }
            // Recomputed because the renewal branch may have changed webContext.FleetNumber and
            // the expiry after the earlier check.
            isFrpFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            webContext.IsFRPFleet = isFrpFleet;
            // External service providers on RWC get their ExtFleetExp fields mirrored from the
            // expiry now in webContext.
            if (!webContext.IsInternal && Util.StringUtil.equalsIgnoreCase(webContext.Role, Util.Constants.Rooll.SRVC_PRVDR) && Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
            {
                webContext.ExtFleetExpCcYy = webContext.FleetExpCcYy;
                webContext.ExtFleetExpMm = webContext.FleetExpMm;
            }
            GENQService.ICodeTableQueryService iCodeTableQueryService = _iCodeTableQueryService;
            // The supplement description is looked up in the SUPPTYPE code table by function code
            // and the user's language preference.
            webContext.SupplementDesc = iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", webContext.IrpFunction, webContext.UserLanguagePref);
            // update_fleet redirects to General/ProcessRequest with the EXECLIB_FORWARD page.
            // Every other function takes the forward that ProgramPredictor works out from
            // webContext.
            if (webContext.IrpFunction == "update_fleet")
            {
                iResult = this.RedirectToAction("ProcessRequest", "General", new { displayPage = PDV.EXECLIB_FORWARD });
            }
            else
            {
                ProgramPredictor programPredictor = _programPredictor;
                iResult = programPredictor.getEditForward(webContext);
            }
            return iResult;
        }
    }
}
