/*
 * Builds the vehicle and fleet document drop-down lists on the web submit page and handles the
 * page's document actions. bindDocumentList reads the supplement key and service type from the
 * grid's '#'-separated hidden value. It then shapes two code lists from the required-document
 * tables, jurisdiction settings and per-vehicle weight and document checks. It also stores the
 * intrastate flag on webContext for external users. CustomSubmit routes a posted action by its
 * drop-down name. add_document_types inserts the chosen document types against the supplement,
 * then rebinds the page through bindAllDropDowns and bindDocumentList. isVINPresent reports an
 * error into the caller's AppErrors when no vehicle in the supplement matches a VIN.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPMvc.Core.Models;
using Utility.Standard.Util; 
using Utility.Standard.Resources;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;
using Unity;
using Microsoft.AspNetCore.Mvc;
using System.Web; 

using Microsoft.AspNetCore.Http.Features;
using Utility.Core.Util;
using Utility.Core.Models.WebProcessing;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IRPMvc.Core.Controllers
{
	public partial class WebSubmitController : BaseController
	{
        // This is used to bind the list for Document Drop Down List 
        public SubmitVM bindDocumentList(SubmitVM mdlSubmit)
        {
            // The session context is only passed to the document check in the vehicle loop and to
            // the Ontario code-table descriptions.
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            mdlSubmit.documentNamelist = new List<SelectListItem>();
            List<SelectListItem> documenTnamelist=new List<SelectListItem>();
            List<SelectListItem> fleetdocumenTnamelist = new List<SelectListItem>();
            // These defaults (zero key, empty service type) stay in place when the hidden value is
            // missing or has fewer than six fields, so the later lookups run with a zero key and
            // an empty service type.
            int accountno = 0; short fleetno = 0; short fleetyear = 0; short fleetmonth = 0;
            short supplementno = 0;
            string SRVCTYPE = string.Empty; string FleetType = string.Empty; string VehicleSRVCTYPE=string.Empty;;
            string Plate = string.Empty;string Plateyear=string.Empty;
            string Platemonth = string.Empty;
            if (mdlSubmit.gridHiddenValues != null)
            {
                var myStringArray = mdlSubmit.gridHiddenValues; 
                // Field order is account, fleet, expiry year, expiry month, supplement, service
                // type, then an optional seventh field. For example, six fields ending in RWC fill
                // the key and give service type RWC. A seventh field is read only for external
                // users.
                var values = myStringArray.Split('#');
                if (values.Count() > 5)
                {
                    accountno = values[0].ConvertToInt();
                    fleetno = values[1].ConvertToShort();
                    fleetyear = values[2].ConvertToShort();
                    fleetmonth = values[3].ConvertToShort();
                    supplementno = values[4].ConvertToShort();
                    VehicleSRVCTYPE = values[5].ToString();
                    // For external users the seventh field is held in Plateyear and compared
                    // against the CMV fleet types below.
                    if (!webContext.IsInternal && values.Count() > 6)
                    {
                        Plateyear = values[6].ToString();
                    }
                    mdlSubmit.AccountNo = accountno;
                    mdlSubmit.FleetNbr = fleetno.ToString();
                    mdlSubmit.FltExpYear = fleetyear;
                    mdlSubmit.FltExpMm = fleetmonth.ToString();
                    mdlSubmit.SupplementNo = supplementno;
                }
            }
            // Only external users get IsIntrastateFleet recomputed here. Internal users keep
            // whatever value webContext already holds, and that value drives the filtering further
            // down.
            if (!webContext.IsInternal)
            {
                if (Plateyear.equalsIgnoreCaseOr(CMVFleetTypes.Full_Fee_Fleet, CMVFleetTypes.Full_Fee_Power, CMVFleetTypes.Foreign_Power_Fleet
                          , CMVFleetTypes.Logo_Fleet_Type, CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Rental_Trailer_Fleet, CMVFleetTypes.Annual_Trailer_Fleet))
                {
                    webContext.IsIntrastateFleet = true;

                }
                else
                {
                    webContext.IsIntrastateFleet = false;
                }
            }
           
          
            // Both panel flags are only ever set to true here, never cleared. A value set earlier
            // on the model, as add_document_types does, survives.
            if (VehicleSRVCTYPE.equalsIgnoreCaseOr("RWC"))
            {
                mdlSubmit.isdisplayFleetDocPanel = true;
            }
            if (VehicleSRVCTYPE.isNotBlank())
            {
                mdlSubmit.isdisplayVehicleDocPanel = true;
            }
            List<string> DocumentTypeSRVCTYPE = new List<string>();
            // For CT the list starts with credential documents minus an exclusion list, then adds
            // invoice documents whose codes contain each listed text. Contains is a case-sensitive
            // substring test, so any code containing one of these texts is taken, not just an
            // exact match.
            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("CT"))
            {
                DocumentTypeSRVCTYPE = RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, VehicleSRVCTYPE)
                    .Where(a =>  !a.equalsIgnoreCaseOr("POS", "TTL", "INSF", "CWR","POA", "POR", "SGN", "DAU", "IRF", "SOU", "ITA")).ToList();
                DocumentTypeSRVCTYPE.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, VehicleSRVCTYPE).Where(a => a.Contains("HVUT")));
                DocumentTypeSRVCTYPE.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, VehicleSRVCTYPE).Where(a => a.Contains("LSA")));
                DocumentTypeSRVCTYPE.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, VehicleSRVCTYPE).Where(a => a.Contains("VI")));
                DocumentTypeSRVCTYPE.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, VehicleSRVCTYPE).Where(a => a.Contains("POW")));
                DocumentTypeSRVCTYPE.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, VehicleSRVCTYPE).Where(a => a.Contains("FADI")));
                DocumentTypeSRVCTYPE.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, VehicleSRVCTYPE).Where(a => a.Contains("INQ")));
                DocumentTypeSRVCTYPE.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, VehicleSRVCTYPE).Where(a => a.Contains("PLDT")));
                DocumentTypeSRVCTYPE.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, VehicleSRVCTYPE).Where(a => a.Contains("SLI")));
            }
            else
            {
                // In other jurisdictions all post-payment documents are added, plus invoice codes
                // containing BOSL or HVUT.
                DocumentTypeSRVCTYPE = RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, VehicleSRVCTYPE)
                    .Where(a => !a.equalsIgnoreCaseOr("CWR", "POA", "POR", "SGN", "DAU", "IRF", "SOU", "ITA")).ToList();
                DocumentTypeSRVCTYPE.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.POSTPAYMENT, VehicleSRVCTYPE));
                DocumentTypeSRVCTYPE.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, VehicleSRVCTYPE).Where(a => a.Contains("BOSL")));
                DocumentTypeSRVCTYPE.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, VehicleSRVCTYPE).Where(a => a.Contains("HVUT")));
            }
            // The repeated AddRange calls can pick up the same code more than once, and Distinct
            // collapses those duplicates using case-sensitive comparison.
            DocumentTypeSRVCTYPE = DocumentTypeSRVCTYPE.Distinct().ToList();   
            if (Constants.IsDemo || Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("ID", "CT", "AB", "BC"))
            {
                DocumentTypeSRVCTYPE = DocumentTypeSRVCTYPE.Where(a => !a.equalsIgnoreCaseOr("REG")).ToList();
            }

            // Interstate fleets always lose EDS and CBR, and in ID they also lose LSA, LSC, INS
            // and POW. Intrastate fleets lose only LSA and LSC, and only in ID.
            if (!webContext.IsIntrastateFleet)
            {
               
                    if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("ID"))
                    {
                        DocumentTypeSRVCTYPE = DocumentTypeSRVCTYPE.Where(a => !a.equalsIgnoreCaseOr("LSA", "LSC", "INS", "POW","EDS","CBR")).ToList();
                    }
                    else
                    {
                        DocumentTypeSRVCTYPE = DocumentTypeSRVCTYPE.Where(a => ! a.equalsIgnoreCaseOr("EDS", "CBR")).ToList();
                    }   
                
            }
            else
            {
                
                    if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("ID"))
                    {
                        DocumentTypeSRVCTYPE = DocumentTypeSRVCTYPE.Where(a => !a.equalsIgnoreCaseOr("LSA", "LSC")).ToList();
                    }
                
            }
            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("DC"))
            {
                DocumentTypeSRVCTYPE = DocumentTypeSRVCTYPE.Where(a => !a.equalsIgnoreCaseOr("BOSL", "INSF", "DIC","REG","ELD")).ToList();
            }
            // vehicleDocument feeds FleetDocumentNameList, the second drop-down, rather than the
            // main document list.
            List<string> vehicleDocument = new List<string>();
            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("CT"))
            {
                vehicleDocument = RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, VehicleSRVCTYPE).Where(a => a.equalsIgnoreCaseOr("POA", "IRP31", "VDOT", "VOSOS","PPUCR", "IDOCP", "INSF", "TTL", "S15","POS")).ToList();

                vehicleDocument.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, VehicleSRVCTYPE).Where(a => a.Contains("INSF")));
                // For CT, TTL stays in this list only when the service type is DEV or AXV.
                if (!VehicleSRVCTYPE.equalsIgnoreCase("DEV") && !VehicleSRVCTYPE.equalsIgnoreCase("AXV"))
                {
                    vehicleDocument = vehicleDocument.Where(a => !a.equalsIgnoreCaseOr("TTL")).ToList();
                }
            }
            else
            {

                vehicleDocument = vehicleDocument = RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.INVOICE, VehicleSRVCTYPE).
                     Where(a => a.equalsIgnoreCaseOr("SGN", "POA", "AMR")).ToList();
            }
            // In every jurisdiction this list gains POS, CWR, DAU, IRF, SOU and ITA from the
            // credential documents. These are codes that the exclusion lists above keep out of the
            // main list, so they appear here instead.
            vehicleDocument.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, VehicleSRVCTYPE).Where(a => a.equalsIgnoreCaseOr("POS","CWR")));
            vehicleDocument.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, VehicleSRVCTYPE).Where(a => a.equalsIgnoreCaseOr("DAU", "IRF", "SOU","ITA")));

            // POA and SGN are removed for demo runs and for ID, AB and BC. DC then also drops SGN
            // and gains DIC, INSF and ELD.
            if (Constants.IsDemo || Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("ID", "AB", "BC"))
            {
                vehicleDocument = vehicleDocument.Where(a => !a.equalsIgnoreCaseOr("POA", "SGN")).ToList();
            }  
            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("DC"))
            {
                vehicleDocument = vehicleDocument.Where(a => !a.equalsIgnoreCaseOr("SGN")).ToList();
                vehicleDocument.AddRange(RequiredDocumentList.getRequiredDocumnets(RequiredDocumentStatus.CREDENTIALS, VehicleSRVCTYPE).Where(a => a.equalsIgnoreCaseOr("DIC", "INSF","ELD")));
            }

            // Every vehicle in the supplement is fetched once here. The list is used both for the
            // plate-return test and for the per-vehicle loop.
            var plateReturnDate = _iVehicleQueryService.fetchVehicleSuppDetails(accountno, fleetno,fleetyear,fleetmonth, supplementno);
            // PLRTN survives only when the service type is RWC or at least one vehicle in the
            // supplement is DEV or AXF.
            if ((!VehicleSRVCTYPE.equalsIgnoreCase("RWC"))&&(!(plateReturnDate.Any(a => a.SrvcTypeInd.equalsIgnoreCaseOr("DEV", "AXF")))))
            {
                DocumentTypeSRVCTYPE.RemoveAll(a => a.equalsIgnoreCase("PLRTN"));
            }
            // With the plate-return-date setting on and a DEV or AXF service type, the list
            // shrinks to PLRTN alone. This runs after the removal above, so it can leave an empty
            // list only when PLRTN was already gone.
            if ((Constants.IsPlateReturnDate) && VehicleSRVCTYPE.equalsIgnoreCaseOr("DEV", "AXF"))
            {
                DocumentTypeSRVCTYPE.RemoveAll(a => (!a.equalsIgnoreCase("PLRTN")));
            }
            // result holds the latest document check outcome. checkGVW stays true until some
            // qualifying vehicle's weight exceeds the configured GVW limit.
            bool result = false;
            bool checkGVW = true;
            foreach (VehicleSupplementDto item in plateReturnDate)
            {
                // Vehicles with service type AXF, VCF or AFF are skipped entirely, so they affect
                // neither the weight test nor the VIN.
                if (!item.SrvcTypeInd.equalsIgnoreCaseOr("AXF", "VCF", "AFF"))
                {
                    RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(item.getRegId());
                    if (registrantDto != null)
                    {
                        // Weight comes from the registrant's own account, fleet, expiry,
                        // supplement and weight group, not from the hidden-value key.
                        int gvw = _iVehicleSupplementCommandSevice.getGVW(registrantDto.getAccountNo(), registrantDto.getFleetNo(), registrantDto.getFltExpCcYy(), registrantDto.getFltExpMm(), registrantDto.getSupNo(), registrantDto.getWgtGrpNo(), Constants.UtilSettings.BaseJuris);
                        if (gvw > StringUtil.ConvertToInt(Constants.UtilSettings.GVW54999))
                        {
                            checkGVW = false;
                        }
                    }
                    VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(item.VehID);
                    SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountno, fleetno, fleetyear, fleetmonth, supplementno);
                    if (supplementDto != null)
                    {
                        result = _iDocumentTrackingQueryService.checkForDocuments(accountno, fleetno,
                            supplementno, fleetyear, fleetmonth, "VEH", supplementDto.SuppTypeInd, RequiredDocumentStatus.CREDENTIALS,
                             sessionContext, ref appErrors, false,item.VehID,true);
                    }
                    // Only on the Submit button does a failed check copy that vehicle's VIN to the
                    // model. When several vehicles fail, the last one processed wins.
                    if (mdlSubmit.form_button_Name == Buttons.Submit)
                    {
                        if (!result)
                        {
                            mdlSubmit.vin = vehicleDto.VIN;
                        }
                    }
                }
            }

            // HVUT is kept when any qualifying vehicle is over the weight limit, and it is always
            // kept in CT and ID. The comparison here is exact and case-sensitive.
            if  (checkGVW)
            {
                
                if (!Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("CT", "ID"))
                {
                    DocumentTypeSRVCTYPE = DocumentTypeSRVCTYPE.Where(a => a != "HVUT").ToList();
                }
            }
            if (DocumentTypeSRVCTYPE.Count > 0)
            {
                foreach (var item in DocumentTypeSRVCTYPE)
                {
                    // Each entry shows as "CODE - full name", and the bare code is posted back as
                    // the value.
                    documenTnamelist.Add(new SelectListItem
                    {
                        Text = item.ToString() + " - " + getDocumentFullName(item.ToString(), false),
                        Value = item.ToString()
                    });

                }
            }
            // Ontario discards both computed lists. The main list is rebuilt from the VDOCTYP code
            // table with localized descriptions, and the fleet list becomes the fixed codes PBQUE,
            // LAUTH and BSREG.
            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("ON"))
            {
                documenTnamelist = new List<SelectListItem>();
                DocumentTypeSRVCTYPE = new List<string>();
                List<CodeTableDto> codeTableDtoList = _iCodeTableQueryService.getAllFromCodeTable("VDOCTYP");
                for (int i = 0; i < codeTableDtoList.Count; i++)
                {
                    DocumentTypeSRVCTYPE.Add(codeTableDtoList[i].TableCode);

                    documenTnamelist.Add(new SelectListItem
                    {
                        Text = _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", codeTableDtoList[i].TableCode, sessionContext.UserLanguagePref),
                        Value = codeTableDtoList[i].TableCode
                    });
                }
                vehicleDocument = new List<string>();
                fleetdocumenTnamelist = new List<SelectListItem>();
                vehicleDocument.Add("PBQUE");
                vehicleDocument.Add("LAUTH");
                vehicleDocument.Add("BSREG");
            }

            // The main list is assigned after the Ontario replacement, so it always reflects the
            // final choice.
            mdlSubmit.documentNamelist = documenTnamelist;
            if (vehicleDocument.Count > 0)
            {
                foreach (var item in vehicleDocument)
                {
                    // Fleet entries use getFleetDocumentDescription for their text, not
                    // getDocumentFullName as the main list does.
                    fleetdocumenTnamelist.Add(new SelectListItem
                    {
                        Text = item.ToString() + " - " + getFleetDocumentDescription(item.ToString()),
                        Value = item.ToString()
                    });

                }
            }

            mdlSubmit.FleetDocumentNameList = fleetdocumenTnamelist;
            return mdlSubmit;
        }

        /// <summary>
        /// The outcome is reported only through appErrors: a GEN1102 message is added when no
        /// vehicle matches the VIN.
        /// </summary>
        public void isVINPresent(int accountNbr,short fleetNbr,short fleetCcYy,short fleetMm,short suppNo,string VIN,AppErrors appErrors)
        {
            int maxListResults = Constants.UtilSettings.BlockSize;
            // Sort settings come from the posted form, so this needs a request with form content.
            // The sort column itself is fixed to ACCOUNT_NBR, and only the direction is taken from
            // sSortDir_0.
            int sortIndex = Convert.ToInt32(Request.Form["iSortCol_0"]);
            var sortColName = Request.Form["sSortDir_0"];
            string sortColumn = null;
            sortColumn = "ACCOUNT_NBR";
            SortDirection sortDir;
            // An empty direction or the literal "asc" gives ascending order; any other text gives
            // descending.
            if (string.IsNullOrEmpty(sortColName.ToString()) || sortColName.ToString() == "asc")
            {
                sortDir = SortDirection.Ascending;
            }
            else
            {
                sortDir = SortDirection.Descending;
            }

            int dataDisplayStartPageIndex = 1;
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors appErrorsLocal = new AppErrors();
            SupplementDto  supplementDto=_iSupplementQueryService.getSupplement(accountNbr,fleetNbr,fleetCcYy,fleetMm,suppNo);

            // Only the first page, up to BlockSize rows, is searched for the VIN.
            List<VehicleSelectionDto> vehicleSelectionVoList =
           _iVehicleQueryService.fetchWebProcessingSubmitVehicleSelectionDtos(sortColumn, sortDir, accountNbr, fleetNbr, fleetCcYy, fleetMm, suppNo, dataDisplayStartPageIndex,
               maxListResults, VIN, true);
            if (vehicleSelectionVoList.Count() > 0)
            {
                var result = false;
                foreach (VehicleSelectionDto item in vehicleSelectionVoList)
                {
                    var mcsDocumentRelIrpDtos = _iDocumentQueryService.getMcsDocumentRelIrpDtoListForDelVeh(accountNbr, fleetNbr, fleetCcYy, fleetMm, suppNo, item.VehicleId, 
                        "VEH");
                    if (mcsDocumentRelIrpDtos.Count > 0)
                    {

                        // True only when none of the vehicle's linked documents is outstanding or
                        // system-collected. Each vehicle's value replaces the previous one.
                        result = mcsDocumentRelIrpDtos.Where(a => a.DocStatus.equalsIgnoreCaseOr(Constants.DocumentStatus.OUTSTANDING, Constants.DocumentStatus.SYSTEMCOLLECTED)).ToList().Count() == 0;
                    }

                }
            }
            else
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1102));
            }
        }

        private ActionResult CustomSubmit(SubmitVM model)
        {
            ActionResult result = null;
            // An unmatched name leaves result null, which the caller receives as is.
            switch (model.Form_Dropdown_Name)
            {
               
                case "VehicleDocument":
                    result = vehicle_document_upload(model);
                    break;
                case "addDocumentTypes":
                    result = add_document_types(model);
                    break;
                case "FleetDocument":
                    result = fleet_document_upload(model);
                    break;
                case "VehicleDocumentToDMS":
                    result = UploadVehicleDocumentToDMS(model);
                    break;
                case "FleetDocumentToDMS":
                    result = UploadFleetDocumentToDMS(model);
                    break;
                case "SupportDocumentToDMS":
                    result = UploadSupportDocumentToDMS(model);
                    break;
                case "ProceedToBilling":
                    result = ProceedToBilling(model);
                    break;

            }
            // Cleared after the handler returns. The returned view renders this same model object
            // later, so the page sees an empty action name.
            model.Form_Dropdown_Name = "";
            return result;
        }

        [NonAction]
        private ActionResult add_document_types(SubmitVM mdlSubmit)
        {

            // When the account number is missing, nothing is validated or rebound, and the view is
            // returned with the model unchanged.
            if (mdlSubmit.AccountNo != null && mdlSubmit.AccountNo != null)
            {
                int accountNo = mdlSubmit.AccountNo.Value;
                short fleetNo = mdlSubmit.FleetNbr.ConvertToShort();
                short fltExpCcYy = mdlSubmit.FltExpYear.Value;
                short fltExpMm = mdlSubmit.FltExpMm.ConvertToShort();
                short supplementNo = mdlSubmit.SupplementNo.Value;
                AppErrors appErrors = new AppErrors();
                string userId = webContext.UserId;
                // Administrators look up the web process with an empty user id instead of their
                // own.
                if (webContext.Role == "ADMINISTRATOR")
                {
                    userId = string.Empty;
                }
                // The row with vehicle -1 and the all-vehicle label as its document type serves as
                // the template for new document rows. Without it, error IRPWEBP73 is raised.
                McsIrWebProcessDocDto mcsIrWebProcessDocVoDelVeh = _iMcsIrWebProcessDocQueryService
                .getMcsIrWebProcessDocDtos(accountNo, fltExpCcYy, fleetNo, supplementNo, -1, AppResources.lblForAllVehicle, fltExpMm, AppResources.lblForAllVehicle).FirstOrDefault();
                if (mcsIrWebProcessDocVoDelVeh == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP73));
                }
                // At least one document type must be selected; otherwise error IRPWEBP72 is
                // raised.
                if (mdlSubmit.vehDocumentName == null || mdlSubmit.vehDocumentName.Length == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP72));
                }
                McsIrWebProcessDto mcsIrWebProcessDto =  _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(accountNo, fltExpCcYy, fleetNo, supplementNo , userId);
                if (mcsIrWebProcessDto != null)
                {
                    // The web process must be in status INP or ACR unless a priority indicator is
                    // set. Otherwise error GENWEBP20 is raised.
                    if (mcsIrWebProcessDto != null && !mcsIrWebProcessDto.StatusInd.equalsIgnoreCaseOr("INP",
                        "ACR") && mcsIrWebProcessDto.PriorityInd.equalsIgnoreCase(""))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GENWEBP20));
                    }
                }
                // Inserts happen only when none of the three checks above failed.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    if (mcsIrWebProcessDocVoDelVeh != null)
                    {
                        if (mdlSubmit.vehDocumentName != null && mdlSubmit.vehDocumentName.Length != 0)
                        {
                            
                            for (int i = 0; i < mdlSubmit.vehDocumentName.Length; i++)
                            {
                                // A type already on file for the supplement adds a GEN4016 error
                                // and is skipped. Earlier types in the same loop are still
                                // inserted, because errors do not stop the loop.
                                McsIrWebProcessDocDto mcsIrWebProcessDocVo1 = _iMcsIrWebProcessDocQueryService
                                .getMcsIrWebProcessDocDtos(accountNo, fltExpCcYy, fleetNo, supplementNo, -1, mdlSubmit.vehDocumentName[i], fltExpMm, AppResources.lblForAllVehicle)
                               .FirstOrDefault();
                                if (mcsIrWebProcessDocVo1 != null)
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4016", (mdlSubmit.vehDocumentName[i]) + " " + AppResources.lblDocumentType));
                                }
                                else
                                {
                                    // This variable refers to the template object fetched earlier,
                                    // not a copy. Each pass overwrites its type and audit fields,
                                    // then inserts it as a new row.
                                    McsIrWebProcessDocDto mcsIrWebProcessDocVo = mcsIrWebProcessDocVoDelVeh;
                                    mcsIrWebProcessDocVo.DocType = mdlSubmit.vehDocumentName[i];
                                    mcsIrWebProcessDocVo.LastUpdTs = DateTime.Now;
                                    mcsIrWebProcessDocVo.LastUpdUserid = webContext.UserId;
                                    mcsIrWebProcessDocVo.WorkstationId = webContext.WorkstationId;
                                    _iMcsIrWebProcessDocCommandService.insertMcsIrWebProcessDocDto(mcsIrWebProcessDocVo);

                                }
                            }
                        }
                    }
                }
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    // All errors collected above surface on the page through ModelState.
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
                // The vehicle panel is forced open before rebinding, because bindDocumentList can
                // set the panel flags to true but never resets them.
                mdlSubmit.isdisplayVehicleDocPanel = true;
                bindAllDropDowns(mdlSubmit);
                bindDocumentList(mdlSubmit);
                // The selection is cleared after binding, so the re-rendered page starts with no
                // document types chosen.
                mdlSubmit.vehDocumentName = new string[0];
            }
            return View(DisplayPage.WEBSUBMIT.ToString(), mdlSubmit);
        }
    }
}
