/*
 * Adds the search and generate steps of the vehicle permit reprint page to the reprint controller.
 * Search resolves the account, fleet, expiry and supplement keys from the form, checks service
 * provider access for external users, stores those keys in webContext and loads the vehicle rows
 * for the grid. Generate re-reads the same rows from the keys stored in webContext, keeps the ones
 * the user ticked and validates the new permit number. For each kept vehicle it checks plate data
 * through the VELLENOService interface, saves the permit number on the registrant, builds a permit
 * report, records a credential assignment and sends a permit reissue update. Errors at most steps
 * send control back to Search, which is the path by which both actions show messages again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using IRPServiceLayer.Standard.Util;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Hosting;


using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using S = Utility.Standard.Util.StringUtil;
using System.Linq.Expressions;
using static Utility.Standard.Util.ControllerConstants;
using Serilog;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Util;

using Utility.Standard.Interface;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models.ReprintIrp;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.UIC;
using GenDataLayer.Standard.Dao;
using Unity;

namespace IRPMvc.Core.Controllers
{
    public partial class ReprintController : BaseController
    {
        /// <summary>
        /// Sets which fields the view treats as required and which buttons it disables. The
        /// required list is passed twice: first with the three fleet keys, and again with PermitNo
        /// added when the vehicle grid is showing.
        /// </summary>
        private void setPropertiesForReprintVehiclePermit(ReprintVehiclePermitVM model)
        {
            List<string> requiredProperties = new List<string>();
            requiredProperties.Add("AccountNo");
            requiredProperties.Add("FleetNbr");
            requiredProperties.Add("FltExpYear");
            model.setRequiredProps(requiredProperties);
            if (model.isDisplayVehiclePermitGrid)
            {
                requiredProperties.Add("PermitNo");
                model.setRequiredProps(requiredProperties);
            }
            // When disableCCGenerate is false, the Generate button name (buttonPrefix plus
            // btnGenerate) is put on the disabled list. Search sets the flag to true when rows are
            // found and to false when none are.
            List<string> disabledProperties = new List<string>();
            if (false == disableCCGenerate)
                disabledProperties.Add(buttonPrefix + Buttons.btnGenerate);
            model.setDisableProp(disabledProperties);
        }


        #region  Supporting methods
        /// <summary>
        /// Runs the vehicle search and is also the fallback target for every error return in
        /// ReprintVehiclePermit_Generate. If the model state is already invalid when it is called,
        /// it skips the whole query and goes straight to returnReprintVehiclePermit.
        /// </summary>
        [NonAction]
        private ActionResult ReprintVehiclePermit_Search(ReprintVehiclePermitVM model)
        {
            IList<VehicleSelectionDto> vehicles;
            FleetDto fleetDto = null;

            if (ModelState.IsValid)
            {
                AppErrors errorMessages1 = new AppErrors();
                SessionContext sc = webContext.ToSessionContext();
                // Only non-internal users go through the service provider check. Missing account,
                // fleet or year values are sent as 0. For example, an account with no fleet number
                // is checked as fleet 0.
                if (!webContext.IsInternal)

                {
                    errorMessages1 = _webUserUtilityIRP.checkForServiceProvider(model.AccountNo.HasValue ? Convert.ToInt32(model.AccountNo) : 0, model.FleetNbr.HasValue ? Convert.ToInt16(model.FleetNbr) : (short)0, model.FltExpYear.HasValue ? Convert.ToInt16(model.FltExpYear) : (short)0, sc);

                    // A failed check hides the grid, copies the errors into ModelState and returns
                    // before any vehicle query runs.
                    if (Constants.AppUtil.extractErrors(errorMessages1) != null)
                    {
                        model.isDisplayVehiclePermitGrid = false;
                        _CoreUtil.setModelErrors(errorMessages1, ModelState);

                        return returnReprintVehiclePermit(model);
                    }
                    else
                        model.isDisplayVehiclePermitGrid = true;
                }


                // ModelState is cleared and the grid rows are dropped so that stale posted rows
                // and field errors do not carry into the new result. Errors held in the shared
                // appErrors field are then copied back in, so messages set by Generate still
                // appear after the clear.
                ModelState.Clear();
                model.reprintvehiclepermitVM = null;

                if (Constants.AppUtil.extractString(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                if (ModelState.IsValid)
                {

                    // Each key defaults to -1 when its form field is null. For example, a null
                    // SupNbr is passed to the vehicle query as supplement -1.
                    int accountNumber = -1;
                    short fleetNumber = -1;
                    short fleetExpCcYy = -1;
                    short supplementNumber = -1;
                    short fleetExpMm = -1;
                    string vin = null;
                    string plateNbr = null;
                    string unitNbr = null;

                    model.isDisplayVehiclePermitGrid = true;

                    accountNumber = model.AccountNo == null ? -1 : Convert.ToInt32(model.AccountNo);
                    fleetNumber = ((model.FleetNbr == null) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr));
                    fleetExpCcYy = ((model.FltExpYear == null) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear));
                    supplementNumber = ((model.SupNbr == null) ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNbr));
                    fleetExpMm = ((model.FltExpMM == null) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMM));
                    // VIN and plate are trimmed, and a blank value becomes an empty string. Unit
                    // number is trimmed too, so a value of only spaces also ends up as "".
                    vin = (model.VIN != null && model.VIN.Trim().Length > 0) ? Convert.ToString(model.VIN.Trim()) : "";
                    plateNbr = (model.PlateNbr != null && model.PlateNbr.Trim().Length > 0) ? Convert.ToString(model.PlateNbr.Trim()) : "";
                    unitNbr = (model.UnitNbr != null && model.UnitNbr.Length > 0) ? Convert.ToString(model.UnitNbr.Trim()) : "";
                    // When the fleet is found, its stored expiry month replaces the month from the
                    // form. The query below and webContext then use the fleet's month even if
                    // FltExpMM was left empty (-1).
                    fleetDto = _iFleetQueryService.getFleet(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm);
                    if (fleetDto != null)
                        fleetExpMm = fleetDto.getFltExpMonth();

                    // These webContext values are what ReprintVehiclePermit_Generate later reads
                    // to run the same vehicle query again and match the ticked rows.
                    webContext.AccountNumber = accountNumber;
                    webContext.FleetNumber = fleetNumber;
                    webContext.FleetExpCcYy = fleetExpCcYy;
                    webContext.FleetExpMm = fleetExpMm;
                    webContext.SupplementNbr = supplementNumber;
                    vehicles = _iVehicleQueryService.fetchVehicleforReprintVehiclePermit(supplementNumber, accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, plateNbr, vin, unitNbr);
                    // When rows are found, Generate becomes enabled (disableCCGenerate = true) and
                    // PermitNo becomes required. When no rows are found, the grid still shows,
                    // Generate stays disabled and GEN1100 is reported.
                    if (vehicles.Count != 0)
                    {
                        model.isDisplayVehiclePermitGrid = true;
                        disableCCGenerate = true;
                        List<string> requiredProperties = new List<string>();
                        requiredProperties.Add("PermitNo");

                        model.setRequiredProps(requiredProperties);
                    }
                    else
                    {
                        model.isDisplayVehiclePermitGrid = true;
                        disableCCGenerate = false;
                        errorMessages1.addAppError(ApplicationMessages(ErrorMessages.GEN1100).getMessage());

                        _CoreUtil.setModelErrors(errorMessages1, ModelState);
                    }

                }
            }
            return returnReprintVehiclePermit(model);
        }

        /// <summary>
        /// Builds permit reprints for the ticked grid rows. Every validation or interface error
        /// returns through ReprintVehiclePermit_Search, except a badly formed permit number, which
        /// returns through returnReprintVehiclePermit.
        /// </summary>
        [NonAction]
        private ActionResult ReprintVehiclePermit_Generate(ReprintVehiclePermitVM model)
        {
            if (ModelState.IsValid)
            {

                // The posted model is turned into a value object, validated by the reprint query
                // service, and then rebuilt from that object. From here on, model is the rebuilt
                // instance, and the result of the validation is written to the shared appErrors
                // field.
                ReprintVehiclePermitVo reprintVehiclePermitVo = model.toReprintVehiclePermitVo();
                appErrors = _iReprintQueryService.validateReprintVehiclePermitGenerateBtn(reprintVehiclePermitVo);
                model = new ReprintVehiclePermitVM(reprintVehiclePermitVo);
                model.isDisplayVehiclePermitGrid = true;

                int selectedCount = 0;
                if (model.reprintvehiclepermitVM != null)
                    selectedCount = model.reprintvehiclepermitVM.Where(a => a.isSelected).Count();
                // If no row is ticked, GEN1298 is added to the service errors. Any error then
                // sends control back to Search with the errors already in ModelState.
                if (selectedCount == 0)
                    appErrors.addAppError(ApplicationMessages(ErrorMessages.GEN1298).getMessage());

                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    return ReprintVehiclePermit_Search(model);
                }


                if (ModelState.IsValid)
                {


                    AppErrors errors = new AppErrors();
                    int accountNumber = -1;
                    short fleetNumber = -1;
                    short fleetExpCcYy = -1;
                    short fleetExpMm = -1;
                    short supplementNumber = -1;
                    string vin = "";
                    string plateNbr = "";
                    string unitNbr = "";
                    string printOption;
                    string selectedSide;

                    // The keys are defaulted the same way as in Search: -1 for missing numbers and
                    // an empty string for blank text fields.
                    accountNumber = (model.AccountNo == null) ? -1 : Convert.ToInt32(model.AccountNo);
                    fleetNumber = ((model.FleetNbr == null) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr));
                    fleetExpCcYy = ((model.FltExpYear == null) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear));
                    fleetExpMm = ((model.FltExpMM == null) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMM));
                    supplementNumber = ((model.SupNbr == null) ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNbr));
                    vin = (model.VIN != null && model.VIN.Trim().Length > 0) ? Convert.ToString(model.VIN.Trim()) : "";
                    plateNbr = (model.PlateNbr != null && model.PlateNbr.Trim().Length > 0) ? Convert.ToString(model.PlateNbr.Trim()) : "";
                    unitNbr = (model.UnitNbr != null && model.UnitNbr.Length > 0) ? Convert.ToString(model.UnitNbr.Trim()) : "";
                    printOption = "";
                    selectedSide = model.SelectedPrintSide;
                    // The permit number must be present, otherwise IRPGEN317 is reported. The
                    // value "00000000" is accepted as it is. Any other value must be one letter
                    // followed by seven digits: "A1234567" passes, while "12345678" fails with
                    // GEN1231.
                    if (StringUtil.isBlank(model.PermitNo))
                    {
                        errors.addAppError(ApplicationMessages(ErrorMessages.IRPGEN317).getMessage());
                        _CoreUtil.setModelErrors(errors, ModelState);
                        model.isDisplayVehiclePermitGrid = true;
                        return ReprintVehiclePermit_Search(model);
                    }
                    else
                    {
                        if (!model.PermitNo.Equals(StringUtil.repeat("0", 8)))
                        {
                            if (!Regex.IsMatch(model.PermitNo, "^[A-Za-z][0-9]{7}$"))
                            {
                                errors.addAppError(ApplicationMessages(ErrorMessages.GEN1231, new string[] { AppResources.lblPermitNo }).getMessage());
                                _CoreUtil.setModelErrors(errors, ModelState);
                                return returnReprintVehiclePermit(model);
                            }
                        }
                    }

                    AppErrors extractSubReportErrors = new AppErrors();
                    // As in Search, the fleet's stored expiry month replaces the form month when
                    // the fleet exists.
                    FleetDto fleetDto = _iFleetQueryService.getFleet(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm);
                    if (fleetDto != null)
                        fleetExpMm = fleetDto.getFltExpMonth();

                    // A single GenerateReport instance is resolved for the whole request. Every
                    // vehicle's report uses it, and after the loop its Message is read for print
                    // delivery.
                    GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();

                    List<string> fileList = new List<string>();
                    // The search-level keys and the module name are written to webContext before
                    // sc and ses are taken. The supplement lookup and the report call below read
                    // their month and supplement from sc.
                    webContext.AccountNumber = accountNumber;
                    webContext.FleetNumber = fleetNumber;
                    webContext.FleetExpCcYy = fleetExpCcYy;
                    webContext.FleetExpMm = fleetExpMm;
                    webContext.SupplementNbr = supplementNumber;
                    webContext.ModuleName = "ReprintVehiclePermit";
                    SessionContext sc = webContext.ToSessionContext();

                    SessionContext ses = webContext.ToSessionContext();

                    LcsVehicleDto lcsVehicleDto = null;
                    var selectedRowCount = 0;
                    if (model.reprintvehiclepermitVM != null)
                        selectedRowCount = model.reprintvehiclepermitVM.Where(a => a.isSelected).Count();
                    bool isListSelected = selectedRowCount > 0 ? true : false;
                    List<VehicleSelectionDto> selectedVehicles = new List<VehicleSelectionDto>();
                    // The vehicle list is fetched again from the keys in webContext, and posted
                    // rows are matched to it by VIN and supplement number. Only rows ticked on the
                    // form are kept, so the data comes from the query service rather than from the
                    // posted grid.
                    if (isListSelected)
                    {
                        selectedVehicles = new List<VehicleSelectionDto>();
                        var vehicleSearchResults =_iVehicleQueryService.fetchVehicleforReprintVehiclePermit(webContext.SupplementNbr,Convert.ToInt32(webContext.AccountNumber),webContext.FleetNumber,webContext.FleetExpCcYy,webContext.FleetExpMm,plateNbr,vin,unitNbr);
                        bool hasIssueDecal = false;
                        foreach (var vehicleDto in vehicleSearchResults)
                        {

                            var selectedVehicleDto =  model.reprintvehiclepermitVM.Find(a => a.VIN == vehicleDto.Vin && a.SupNbr == vehicleDto.SuppNo);
                            if (selectedVehicleDto != null && selectedVehicleDto.isSelected)
                            {
                                if (!hasIssueDecal && vehicleDto.StickerAssignF == "N" && model.IssueNewDecal)
                                    hasIssueDecal = true;
                                    
                                selectedVehicles.Add(vehicleDto);
                            }
                        }
                    }
                    for (var i = 0; i < selectedVehicles.Count; i++)
                    {
                        // Rows with a VehicleId of zero or less are skipped. For each remaining
                        // vehicle, webContext is pointed at that vehicle's account, fleet, expiry
                        // and supplement, and the vehicle id is stored as a string.
                        if (selectedVehicles[i].VehicleId > 0)
                        {


                            webContext.Can = selectedVehicles[i].AccountNo;
                            webContext.FleetNumber = selectedVehicles[i].FleetNo;
                            webContext.FleetExpCcYy = selectedVehicles[i].FltExpYear;
                            webContext.FleetExpMm = selectedVehicles[i].FltExpMonth;
                            webContext.SupplementNbr = selectedVehicles[i].SuppNo;
                            webContext.OldVehId = selectedVehicles[i].VehicleId.ToString();

                            // A null SupNbr turns into an empty string through ToString, so the
                            // lookup only runs when a supplement number was entered. For an SHP
                            // supplement whose cross reference equals sc's supplement, sc is
                            // switched to that supplement's own number, and the report call later
                            // reads it from sc.
                            if (model.SupNbr.ToString().Trim() != "")
                            {
                                SupplementDto supp = _iSupplementQueryService.getSupplement(Convert.ToInt32(sc.getAccountNumber()), sc.getFleetNumber(), sc.getFleetExpCcYy(), sc.getFleetExpMm(), Convert.ToInt16(model.SupNbr.ToString().Trim()));
                                if (supp != null && StringUtil.equalsIgnoreCase(supp.getSuppTypeInd(), "SHP"))
                                {
                                    if (supp.getSuppNbrXref() == sc.getSupplementNbr())
                                    {
                                        sc.setSupplementNbr(supp.getSuppNbr());
                                    }
                                }
                            }

                            webContext.UserId = ses.getUserId();
                            webContext.UserLanguagePref = ses.getUserLanguagePref();

                            // Delivery type "P" switches the shared report generator to print
                            // output for this and all later vehicles.
                            if (model.SelectedElectronicDelieveryType == "P")
                            {
                                generateReport.OutPutMode = GenerateReport.OUTPUT_PRINT;
                            }

                            short suppNbr = 0;
                            List<McsIrCredAssignDto> mcsIrCredAssignDtos = new List<McsIrCredAssignDto>();
                            VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(selectedVehicles[i].VehicleId);
                            // suppNbr ends up as the selected row's supplement number.
                            // vehicleSupplementDtoMax is then loaded for that supplement and
                            // supplies the registrant id and the service type.
                            VehicleSupplementDto vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(selectedVehicles[i].AccountNo, selectedVehicles[i].FleetNo, selectedVehicles[i].FltExpYear, selectedVehicles[i].FltExpMonth, selectedVehicles[i].VehicleId);
                            if (vehicleSupplementDto.SuppNo == selectedVehicles[i].SuppNo)
                            {
                                suppNbr = vehicleSupplementDto.SuppNo;
                            }
                            else
                            {
                                suppNbr = selectedVehicles[i].SuppNo;
                            }
                                
                           VehicleSupplementDto vehicleSupplementDtoMax = _iVehicleQueryService.fetchVehicleSupplementDetails(selectedVehicles[i].AccountNo, selectedVehicles[i].FleetNo, selectedVehicles[i].FltExpYear, selectedVehicles[i].FltExpMonth, suppNbr, selectedVehicles[i].VehicleId);
                            RegistrantDto registrantDto = new RegistrantDto();
                            bool isRenew = true;
                            VehicleSupplementDto vehicleSupplementDto1 = new VehicleSupplementDto();
                            // For the DEV service type, isRenew is cleared and the row's own
                            // supplement details are loaded. That supplement, rather than
                            // vehicleSupplementDtoMax, is later used for the credential
                            // assignment. In both cases the registrant comes from
                            // vehicleSupplementDtoMax.RegId.
                            if (vehicleSupplementDtoMax.SrvcTypeInd == "DEV")
                            {
                                isRenew = false;
                                vehicleSupplementDto1 = _iVehicleQueryService.fetchVehicleSupplementDetails(selectedVehicles[i].AccountNo, selectedVehicles[i].FleetNo, selectedVehicles[i].FltExpYear, selectedVehicles[i].FltExpMonth, selectedVehicles[i].SuppNo, selectedVehicles[i].VehicleId);
                                
                                registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDtoMax.RegId);
                            }
                            else
                            {
                                registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDtoMax.RegId);
                            }
                            
                            SupplementDto supplementDto= _iSupplementQueryService.getSupplement(selectedVehicles[i].AccountNo, selectedVehicles[i].FleetNo, selectedVehicles[i].FltExpYear, selectedVehicles[i].FltExpMonth, selectedVehicles[i].SuppNo);
                            string oldTitleNbr = registrantDto.TitleNo;

                            // Print sides "V" and "B" look the vehicle up with
                            // LCSGetVehicleRegInfo. If no plate data comes back, only "V" is
                            // allowed (IRPSUPP50). If plate data exists, only "B" is allowed
                            // (IRPSUPP51). Errors or messages from the lookup abort before any
                            // check on the plate data.
                            if (StringUtil.equalsIgnoreCaseOr(selectedSide, new string[] { "V", "B" }))
                            {
                                UICOutput output = LCSGetVehicleRegInfo(vehicleDto);
                                if (output != null)
                                {
                                    if (Constants.AppUtil.extractErrors(output.AppErrors) != null || Constants.AppUtil.extractMessages(output.AppErrors) != null)
                                    {
                                        errors.addAppErrors(output.AppErrors);
                                        _CoreUtil.setModelErrors(errors, ModelState);
                                        return ReprintVehiclePermit_Search(model);
                                    }
                                    else if (output.ResponseDto != null)
                                    {
                                        LcsVehicleDto lcsVehicle = (LcsVehicleDto)output.ResponseDto;
                                        lcsVehicleDto = lcsVehicle;
                                        if (lcsVehicle.LcsPlateInfo == null)
                                        {

                                            if (model.SelectedPrintSide != "V")
                                            {
                                                errors.addAppError(ApplicationMessages(ErrorMessages.IRPSUPP50).getMessage());
                                                _CoreUtil.setModelErrors(errors, ModelState);
                                                return ReprintVehiclePermit_Search(model);
                                            }
                                        }
                                        else
                                        {
                                            if (model.SelectedPrintSide != "B")
                                            {
                                                errors.addAppError(ApplicationMessages(ErrorMessages.IRPSUPP51).getMessage());
                                                _CoreUtil.setModelErrors(errors, ModelState);
                                                return ReprintVehiclePermit_Search(model);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Any other print side needs a plate number on the registrant,
                                // otherwise IRPSUPP50 is reported. The plate is looked up through
                                // GetVehicleRegInfo, and a result with plate data and a SystemVin
                                // other than 0 is rejected with IRPSUPP51. Errors from this lookup
                                // are only checked when a response object came back.
                                LcsVehicleDto lcsVehicle = null;
                                if (StringUtil.isBlank(registrantDto.PlateNbr))
                                {
                                    errors.addAppError(ApplicationMessages(ErrorMessages.IRPSUPP50).getMessage());
                                    _CoreUtil.setModelErrors(errors, ModelState);
                                    return ReprintVehiclePermit_Search(model);
                                }
                                else
                                {
                                    UICInput uICInput = null;
                                    UICOutput uICOutput = null;
                                    LcsGetVehicleRegInfoRequest lcsGetVehicleRegInfoRequest = new LcsGetVehicleRegInfoRequest
                                    {
                                        plate = registrantDto.PlateNbr,
                                        systemVin = 0,
                                        vin = "",
                                        searchCriteria = "PlateNbr"
                                    };
                                    uICInput = new UICInput
                                    {
                                        ParameterDto = lcsGetVehicleRegInfoRequest,
                                        InterfaceName = "VELLENOService",
                                        UNAME = webContext.UserId,
                                        OperationName = "GetVehicleRegInfo"
                                    };
                                    uICOutput = _iUICConnectorQueryService.execute(uICInput, webContext.ToSessionContext());
                                    if (uICOutput != null)
                                    {
                                        if (uICOutput.ResponseDto != null)
                                        {
                                            lcsVehicle = (LcsVehicleDto)uICOutput.ResponseDto;
                                            lcsVehicleDto = lcsVehicle;
                                            if (lcsVehicle.LcsPlateInfo != null && lcsVehicle.SystemVin.ToString() != "0")
                                            {
                                                errors.addAppError(ApplicationMessages(ErrorMessages.IRPSUPP51).getMessage());
                                                _CoreUtil.setModelErrors(errors, ModelState);
                                                return ReprintVehiclePermit_Search(model);
                                            }
                                            if (Constants.AppUtil.extractErrors(uICOutput.AppErrors) != null || Constants.AppUtil.extractMessages(uICOutput.AppErrors) != null)
                                            {
                                                errors.addAppErrors(uICOutput.AppErrors);
                                                _CoreUtil.setModelErrors(errors, ModelState);
                                                return ReprintVehiclePermit_Search(model);
                                            }
                                        }
                                    }
                                }
                            }

                            // The new permit number is stored as the registrant's title number and
                            // saved before the report and the reissue call run. The PermitNbr sent
                            // to the interface later is read from this field.
                            registrantDto.TitleNo = model.PermitNo;
                            registrantDto.LastUpdTs = DateTime.Now;
                            registrantDto.LastUpdUserId = sc.UserId;
                            registrantDto.OfficeId = sc.OfficeId;

                            _registrantDao.updateRegistrant(registrantDto);

                            // Print side "B" maps to mode 0, "V" to mode 1 and "P" to mode 2. Any
                            // other value keeps mode 0.
                            int printMode = 0;
                            if (model.SelectedPrintSide == "B")
                                printMode = 0;
                            else if (model.SelectedPrintSide == "V")
                                printMode = 1;
                            else if (model.SelectedPrintSide == "P")
                                printMode = 2;

                            // The report uses the search-level account, fleet and year, but takes
                            // the month and supplement from sc and the vehicle id from
                            // webContext.OldVehId. The string it returns is both the file that
                            // gets merged later and the document reference on the credential
                            // assignment.
                            var output1 = generateReport.generateVehiclePermitReport(accountNumber, fleetNumber, fleetExpCcYy, sc.getFleetExpMm(), sc.getSupplementNbr(), StringUtil.ConvertToInt(webContext.OldVehId), printMode, webContext.ToSessionContext(), lcsVehicleDto, true);

                            fileList.Add(output1);
                            webContext.FromSessionContextVO(sc);
                            McsIrCredAssignDto assignDto = new McsIrCredAssignDto();
                            // The credential assignment is built from vehicleSupplementDtoMax for
                            // renewals and from the row's own supplement for DEV. The chosen
                            // supplement number is also stored as webContext.OldSupplementNbr.
                            // Each vehicle inserts its own list with a single entry.
                            if (isRenew)
                            {
                                assignDto = setCommonProperties(vehicleSupplementDtoMax, vehicleDto);
                                webContext.OldSupplementNbr = vehicleSupplementDtoMax.SuppNo;
                            }
                            else
                            {
                                assignDto = setCommonProperties(vehicleSupplementDto1, vehicleDto);
                                webContext.OldSupplementNbr = vehicleSupplementDto1.SuppNo;
                            }


                            assignDto.DocRefNbr = output1;
                            assignDto.DocType = CredentialDocumentTypes.VEHICLE_PERMIT;
                            mcsIrCredAssignDtos.Add(assignDto);
                            _iMcsIrCredAssignCommandService.insertMcsIrCredAssignDtoList(mcsIrCredAssignDtos,webContext.ToSessionContext());

                            var isReprint = model.ReprintAllVehicle;
                            // The reissue update only runs when an interface lookup produced
                            // lcsVehicleDto. This variable is declared outside the loop, so it
                            // still holds the last value set. Empty plate data is created when
                            // none exists so that the permit number can be set on it.
                            if(lcsVehicleDto != null)
                            {
                                int versionNum = 0;
                                if (lcsVehicleDto.LcsPlateInfo != null)
                                {
                                    versionNum = Convert.ToInt32(lcsVehicleDto.LcsPlateInfo.VersionNum);
                                }
                                else
                                {
                                    lcsVehicleDto.LcsPlateInfo = new LcsPlateDto();
                                    versionNum = 0;
                                }

                                lcsVehicleDto.LcsPlateInfo.Permit = model.PermitNo;
                                lcsVehicleDto.PermitNbr = registrantDto.TitleNo;
                                PhxRegFailDto phxRegFailDto = new PhxRegFailDto();
                                AppErrors appErrorsPhx = new AppErrors();

                                UICInput uICInput = null;
                                UICOutput uICOutput = null;
                                // The request carries appErrorsPhx, and that object, rather than
                                // uICOutput, is checked afterwards. Any message found in it sends
                                // control back to Search after the registrant and the credential
                                // assignment have already been saved.
                                PermitReissueUpdateRequest permitReissueUpdateRequest = new PermitReissueUpdateRequest
                                {
                                    vehicleDto =lcsVehicleDto,
                                    appErrors =appErrorsPhx,
                                    phxRegFailDto= phxRegFailDto,
                                    printOption= model.SelectedPrintSide,
                                    isReprint = isReprint
                                };
                                uICInput = new UICInput
                                {
                                    ParameterDto = permitReissueUpdateRequest,
                                    InterfaceName = "VELLENOService",
                                    UNAME = webContext.UserId,
                                    OperationName = "PermitReissueUpdate"
                                };
                                uICOutput = _iUICConnectorQueryService.execute(uICInput, webContext.ToSessionContext());
                                if (Constants.AppUtil.extractMessages(appErrorsPhx) != null)
                                {
                                    errors.addAppErrors(appErrorsPhx);
                                    _CoreUtil.setModelErrors(errors, ModelState);
                                    return ReprintVehiclePermit_Search(model);
                                }
                            }
                            
                            if (_AppUtil.extractErrors(errors) != null || _AppUtil.extractMessages(errors) != null)
                            {
                                _CoreUtil.setModelErrors(errors, ModelState);
                            }
                        }
                    }
                    // Merging, the enquiry fill and the delivery message only happen when at least
                    // one report was produced. fillE10VehicleEnquiry receives the lcsVehicleDto
                    // left over from the last vehicle processed.
                    List<string> reportTypeList = new List<string>();
                    reportTypeList.AddRange(fileList);
                    if (reportTypeList.Count > 0)
                    {
                        fillE10VehicleEnquiry(lcsVehicleDto,ref model);
                        string downloadFileName;
                        string printFileName;
                  
                        MergeFilesForReprintVehiclePermit(accountNumber, fleetNumber, fleetExpCcYy, supplementNumber, fleetExpMm, reportTypeList, out downloadFileName, out printFileName);
                        // For print delivery, printOption is reused to hold the generator's
                        // message. That message is added to appErrors with false as the second
                        // argument to AppError.
                        if (model.SelectedElectronicDelieveryType == "P")
                        {
                            printOption = generateReport.Message;
                            appErrors.addAppError(new AppError(printOption, false));
                        }
                        if (Constants.AppUtil.extractMessages(extractSubReportErrors) != null || Constants.AppUtil.extractErrors(extractSubReportErrors) != null)
                        {
                            _CoreUtil.setModelErrors(extractSubReportErrors, ModelState);
                        }

                        if (Constants.AppUtil.extractMessages(errors) != null || Constants.AppUtil.extractErrors(errors) != null)
                        {
                            _CoreUtil.setModelErrors(errors, ModelState);
                        }

                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                        }
                    }
                    else
                    {
                        if (Constants.AppUtil.extractMessages(errors) != null || Constants.AppUtil.extractErrors(errors) != null)
                        {
                            _CoreUtil.setModelErrors(errors, ModelState);
                        }
                    }
                    // The activity is logged once for each request that passes validation, whether
                    // or not any vehicle was processed. The log uses the form's account, fleet and
                    // year, plus the month and supplement currently held in webContext.
                    _activityLog.addActivityToLog(Convert.ToChar(AppType.IRP), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "RPRNT VEH PERMIT", StringUtil.ConvertToInt(model.AccountNo), StringUtil.ConvertToInt(model.FleetNbr), StringUtil.ConvertToInt(model.FltExpYear), StringUtil.ConvertToInt(webContext.FleetExpMm), webContext.SupplementNbr, "", 0, "Permit No :" + model.PermitNo,sc);
                }
            }

            // This view is reached when the model state is invalid on entry and after a completed
            // generate run. The grid flag is cleared after the view result is created from the
            // model.
            var viewResult = View(DisplayPage.RPRINT_VEHICLE_PERMIT.ToString(), model);
            model.isDisplayVehiclePermitGrid = false;
            return viewResult;
        }



        #endregion

      
    }
}
