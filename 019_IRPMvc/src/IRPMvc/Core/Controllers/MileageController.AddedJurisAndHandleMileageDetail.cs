/*
 * Builds and edits the per-jurisdiction mileage rows of a fleet supplement and drives the mileage
 * detail screen. AddedJuris binds the posted form to a MileageVM and expands a jurisdiction group
 * code into one row per jurisdiction. Depending on the code, it keeps the values of rows already
 * posted or creates fresh rows stamped with the supplement's effective month and year. It then
 * orders the rows through sortMilageDataDto and returns the model as JSON. HandleMileageDetail
 * renders the screen from session data on first load and, on postback, dispatches on the pressed
 * button to refresh, proceed, cancel or quit. MileageDetails_Cancel runs vehicle-count checks and
 * an optional override authentication, then backs out the transaction and logs the activity; all
 * of these share the session held in webContext and the controller's ModelState.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.MVC;
using Utility.Core.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections; //ArrayList
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Utility.Core.Models;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.Interface;
using Utility.Core.Models.Mileage;
using static Utility.Standard.Util.ControllerConstants;


namespace IRPMvc.Core.Controllers
{
    public partial class MileageController : BaseController
    {
        /// <summary>
        /// NonAction, so it cannot be routed to directly and is reached only through another
        /// action. The form collection argument is not read; every posted value comes through
        /// TryUpdateModelAsync.
        /// </summary>
        [NonAction]
        public ActionResult AddedJuris(IFormCollection incommingFormCollection)
        {
            MileageVM model = new MileageVM();
            // Snapshot of the session used below for the supplement key, the IRP function and the
            // supplement number written into new rows.
            SessionContext context = webContext.ToSessionContext();

            // Blocks synchronously on the async binder. Binding must finish before the dropdown
            // helpers run and before model.Jurisdiction and model.MileageDataVMList are read.
            this.TryUpdateModelAsync(model).Wait();
            FillJurisdictionList(model);
            BindDistanceTypeDdl(model);
           
            AppErrors appErrors = new AppErrors();

            SupplementDto supplementDto = null;
            // The supplement's effective date supplies the month and year stamped on every newly
            // created row.
            supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(context.AccountNumber),
                                                                                context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm,
                                                                                context.SupplementNbr);
            // Month and year are kept unpadded, so a March date gives MonthNbr "3", unlike
            // HandleMileageDetail, which pads it to "03".
            int month = Convert.ToInt32(supplementDto.getSuppEffDate().Month);
            int year = Convert.ToInt32(supplementDto.getSuppEffDate().Year);

            // Under IRP function RWC or AJU, the group codes S, AJ, SJ, US and A are rejected with
            // IRPMLG47. RA, RUS and USO are not in that list and still pass.
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC", "AJU"))
            {


                if (StringUtil.equalsIgnoreCaseOr(model.Jurisdiction, "S", "AJ", "SJ", "US", "A"))
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG47, false));
                }
            }

            // On error, only the message text is set and the posted rows are returned unchanged;
            // the expansion below is skipped entirely.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                model.ErroMessages = Constants.AppUtil.extractString(appErrors);
            }
            else
            {
                // totalDistance is set in several branches but is read only by the USO and SJ
                // paths.
                long totalDistance = 0;
                CdJurDto[] cdJurDto = null;
                List<MileageVM.MileageDataVM> mileageDataVM = new List<MileageVM.MileageDataVM>();


                // Group codes A, S and RA produce one row for each jurisdiction returned by
                // getIRPJurisdiction.
                if (StringUtil.equalsIgnoreCaseOr(model.Jurisdiction, "A", "S", "RA"))
                {
                    // Declared outside the loop. For A and S it stays false, so every row is built
                    // fresh; for RA it is recomputed for each jurisdiction.
                    bool isJurrFound = false;

                    cdJurDto = _iCdJurQueryService.getIRPJurisdiction().ToArray();

                    for (int idx = 0; idx < cdJurDto.Length; idx++)
                    {
                        MileageVM.MileageDataVM vmType = new MileageVM.MileageDataVM();


                        string jurisdiction = "";
                        string jurisdictionString = "";
                        int TypeIndex = 0;
                        if (StringUtil.equalsIgnoreCaseOr(model.Jurisdiction, "A", "S", "RA"))
                        {
                            jurisdiction = cdJurDto[idx].Jur.ToString().Trim();
                            // One name lookup per jurisdiction; JurName is shown as "code - name".
                            jurisdictionString = _iCdJurQueryService.getIrpJurName(jurisdiction);
                            totalDistance = StringUtil.ConvertToLongInt(model.Distance);
                        }
                        if (StringUtil.equalsIgnoreCase(model.Jurisdiction, "RA"))
                        {

                            // For RA, a jurisdiction already present in the posted rows keeps its
                            // posted values instead of being reset.
                            isJurrFound = IfJurisdictionFound(model.MileageDataVMList, jurisdiction);
                        }

                        if (isJurrFound)
                        {
                            vmType.JurCode = jurisdiction;
                            vmType.JurName = jurisdiction + " - " + jurisdictionString;


                            // Copies from the first posted row with a matching code. The catalog
                            // code is trimmed and upper-cased, but the posted code is only
                            // trimmed, so a posted code matches only when it is already upper
                            // case.
                            for (int j = 0; j < model.MileageDataVMList.Count; j++)
                            {
                                string typeCode = model.MileageDataVMList[j].JurCode;

                                if (jurisdiction.ToString().Trim().ToUpper() == typeCode.ToString().Trim())
                                {
                                    // TypeIndex here is the local 0, not the posted value; the US
                                    // branch below copies the posted TypeIndex instead.
                                    vmType.TypeIndex = TypeIndex.ToString();
                                    vmType.Mileage = model.MileageDataVMList[j].Mileage;
                                    vmType.SuppNbr = model.MileageDataVMList[j].SuppNbr;
                                    vmType.MonthNbr = model.MileageDataVMList[j].MonthNbr;
                                    vmType.YearNbr = model.MileageDataVMList[j].YearNbr;
                                    vmType.Percent = model.MileageDataVMList[j].Percent;
                                    vmType.VisibilityFlag = model.MileageDataVMList[j].VisibilityFlag;
                                    // The posted MileageType is trimmed, so a row posted without a
                                    // MileageType throws at this point.
                                    vmType.MileageType = model.MileageDataVMList[j].MileageType.Trim();
                                    vmType.MileageTypeString = model.MileageDataVMList[j].MileageTypeString;
                                  

                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Fresh row: its mileage is the entered distance, stamped with the
                            // supplement month and year, with percent "0.000" and the selected
                            // type id.
                            vmType.JurCode = jurisdiction;
                            vmType.JurName = jurisdiction + " - " + jurisdictionString;
                            vmType.TypeIndex = TypeIndex.ToString();
                            vmType.Mileage = StringUtil.ConvertToLongInt(model.Distance).ToString();

                            vmType.MonthNbr = month.ToString();
                            vmType.YearNbr = year.ToString();
                            vmType.Percent = "0.000";
                            // A and RA rows get visibility flag Y, while S rows get D.
                            if (StringUtil.equalsIgnoreCaseOr(model.Jurisdiction, "A", "RA"))
                            {

                                vmType.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.Y);

                            }
                            else
                            {

                                vmType.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.D);

                            }

                            vmType.MileageType = model.TypeId;
                            vmType.MileageTypeString = model.TypeId;
                            // Formats the supplement number to three digits, so 7 becomes "007".
                            vmType.SuppNbr = context.SupplementNbr.ToString("000");

                        }

                        mileageDataVM.Add(vmType);
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(model.Jurisdiction, "US", "RUS", "USO"))
                {
                    bool isJurrFound = false;
                    // The Canadian list is fetched for all three codes but is used only by RUS.
                    CdJurDto[] canJur = _iCdJurQueryService.getAllCanadianJurisdiction();
                    List<CdJurDto> l1 = new List<CdJurDto>();

                    if (StringUtil.equalsIgnoreCase(model.Jurisdiction, "RUS"))
                    {

                        // For RUS, only Canadian jurisdictions already present in the posted rows
                        // are kept, each as a bare CdJurDto carrying only Jur, so their posted
                        // values survive below.
                        for (int idx = 0; idx < canJur.Length; idx++)
                        {
                            string jur = canJur[idx].Jur.ToString().Trim();
                            isJurrFound = IfJurisdictionFound(model.MileageDataVMList, jur);
                            if (isJurrFound)
                            {

                                CdJurDto cdJurDto1 = new CdJurDto();

                                cdJurDto1.Jur = jur;
                                l1.Add(cdJurDto1);

                            }
                        }

                    }


                    // US jurisdictions are appended after any kept Canadian entries; the final
                    // order is set later by sortMilageDataDto.
                    cdJurDto = _iCdJurQueryService.getAllUsJurisdiction();

                    l1.AddRange(cdJurDto);

                    cdJurDto = l1.ToArray();

                    for (int idx = 0; idx < cdJurDto.Length; idx++)
                    {
                        string jurisdiction = cdJurDto[idx].Jur.ToString().Trim();
                        string jurisdictionString = _iCdJurQueryService.getIrpJurName(jurisdiction);

                        MileageVM.MileageDataVM vmType = new MileageVM.MileageDataVM();

                        // Only RUS recomputes the found state per jurisdiction. For US and USO,
                        // isJurrFound stays false and every row is rebuilt from the entered
                        // distance.
                        if (model.Jurisdiction == "RUS")
                        {
                            isJurrFound = IfJurisdictionFound(model.MileageDataVMList, jurisdiction);
                        }

                        if (isJurrFound)
                        {
                            vmType.JurCode = jurisdiction;
                            vmType.JurName = jurisdiction + " - " + jurisdictionString;

                            
                                for (int j = 0; j < model.MileageDataVMList.Count; j++)
                                {
                                    string typeCode = model.MileageDataVMList[j].JurCode;

                                    if (jurisdiction.ToString().Trim().ToUpper() == typeCode.ToString().Trim())
                                    {
                                        // Unlike the A/S/RA branch, the posted TypeIndex is
                                        // carried over here.
                                        vmType.TypeIndex = model.MileageDataVMList[j].TypeIndex;
                                        vmType.Mileage = model.MileageDataVMList[j].Mileage;
                                        vmType.SuppNbr = model.MileageDataVMList[j].SuppNbr;
                                        vmType.MonthNbr = model.MileageDataVMList[j].MonthNbr;
                                        vmType.YearNbr = model.MileageDataVMList[j].YearNbr;
                                        vmType.Percent = model.MileageDataVMList[j].Percent;
                                        vmType.VisibilityFlag = model.MileageDataVMList[j].VisibilityFlag;
                                        vmType.MileageType = model.MileageDataVMList[j].MileageType.Trim();
                                        vmType.MileageTypeString = model.MileageDataVMList[j].MileageTypeString;
                                        break;
                                    }
                                }
                            
                        }
                        else
                        {

                            vmType.JurCode = jurisdiction;
                            vmType.JurName = jurisdiction + " - " + jurisdictionString;
                            // New rows in this branch get an empty TypeIndex, whereas other
                            // branches use "0".
                            vmType.TypeIndex = "";
                            vmType.Mileage = StringUtil.ConvertToLongInt(model.Distance).ToString();

                            vmType.MonthNbr = month.ToString();
                            vmType.YearNbr = year.ToString();
                            vmType.Percent = "0.000";
                            vmType.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.Y);
                            vmType.MileageType = model.TypeId;
                            vmType.MileageTypeString = model.TypeId;
                            vmType.SuppNbr = context.SupplementNbr.ToString("000");

                        }

                        mileageDataVM.Add(vmType);
                    }

                    // USO adds one extra row for ON carrying the full entered distance. No JurName
                    // is set on it.
                    if (StringUtil.equalsIgnoreCase(model.Jurisdiction, "USO"))
                    {
                        MileageVM.MileageDataVM vmType = new MileageVM.MileageDataVM();
                        vmType.JurCode = "ON";
                        int TypeIndex = 0;
                        totalDistance = StringUtil.ConvertToLongInt(model.Distance);
                        vmType.TypeIndex = TypeIndex.ToString();
                        vmType.Mileage = totalDistance.ToString();

                        vmType.MonthNbr = month.ToString();
                        vmType.YearNbr = year.ToString();
                        vmType.Percent = "0.000";
                        vmType.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.Y);
                        vmType.MileageType = model.TypeId;
                        vmType.MileageTypeString = model.TypeId;
                        vmType.SuppNbr = context.SupplementNbr.ToString("000");

                        // Inserting at index 0 does not fix the row's final position, because
                        // sortMilageDataDto regroups every row afterwards.
                        mileageDataVM.Insert(0, vmType);
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(model.Jurisdiction, "SJ"))
                {
                    IfCdIfJurDto[] cdIfJurDto = null;
                    cdIfJurDto = GetContiJurisDtos();
                    for (int idx = 0; idx < cdIfJurDto.Length; idx++)
                    {
                        MileageVM.MileageDataVM vm = new MileageVM.MileageDataVM();
                        string jurisdiction = cdIfJurDto[idx].JuriCode.ToString().Trim();
                        totalDistance = StringUtil.ConvertToLongInt(model.Distance);
                        vm.JurCode = jurisdiction;
                        string jurisdictionString = _iCdJurQueryService.getIrpJurName(jurisdiction);
                        vm.JurName = jurisdiction + " - " + jurisdictionString;
                        vm.TypeIndex = "0";
                        vm.Mileage = totalDistance.ToString();
                        vm.Percent = "0.000";

                        vm.MonthNbr = month.ToString();
                        vm.YearNbr = year.ToString();
                        vm.VisibilityFlag = Convert.ToInt32(Constants.JurMileageTypeEnability.Y);
                        vm.MileageType = model.TypeId;
                        vm.MileageTypeString = model.TypeId;
                        vm.SuppNbr = context.SupplementNbr.ToString("000");

                        mileageDataVM.Add(vm);

                    }
                }
                // Rows are regrouped, then the entry fields are cleared and every distance total
                // is reset to "0" before the model is returned.
                mileageDataVM = sortMilageDataDto(mileageDataVM);
                model.MileageDataVMList = mileageDataVM;
                model.Jurisdiction = "";
                model.Distance = "";
                model.JurisdictionId = "";

                model.ActualDistance = "0";
                model.ActualDistanceGen = "0";
                model.EstimatedDistance = "0";
                model.EstimatedDistanceGen = "0";
                model.TotalFleetDistance = "0";
                model.TotalFleetDistanceGen = "0";

            }
            // Both the error path and the success path return the whole model as JSON.
            return Json(model);
        }


        /// <summary>
        /// Orders rows in groups: base jurisdiction first, then US and Canadian IRP jurisdictions
        /// (which country comes first depends on IsCanadianJurisdiction), then all others. Each
        /// group is sorted by JurCode. A code found in the non-IRP list falls into the last group
        /// even when it belongs to the US or Canada.
        /// </summary>
        public List<MileageVM.MileageDataVM> sortMilageDataDto(List<MileageVM.MileageDataVM> MileageDataVMs)
        {
            List<MileageVM.MileageDataVM> sortedList = new List<MileageVM.MileageDataVM>();
            List<MileageVM.MileageDataVM> UsList = new List<MileageVM.MileageDataVM>();
            List<MileageVM.MileageDataVM> CanadaList = new List<MileageVM.MileageDataVM>();
            List<MileageVM.MileageDataVM> otherList = new List<MileageVM.MileageDataVM>();

            // Each call makes three service lookups, for the Canadian codes, the US codes and the
            // non-IRP codes.
            List<string> lCanJuris = _iCdJurQueryService.getJurisByCountryCode("C").ToList(); //Canada juris
            List<string> lUsJuris = _iCdJurQueryService.getJurisByCountryCode("U").ToList(); //US juris

            List<string> nonirpJurs = _iCdJurQueryService.getJurisForNonIRP();

            foreach (var m in MileageDataVMs) {
                // Base-jurisdiction rows are taken out before the country tests and inserted at
                // index 0. If two rows carry the base code, the later one ends up first.
                if (Constants.UtilSettings.BaseJuris == m.JurCode) {
                    sortedList.Insert(0, m);
                } else if (lUsJuris.Contains(m.JurCode) && !nonirpJurs.Contains(m.JurCode)) {
                    UsList.Add(m);
                } else if (lCanJuris.Contains(m.JurCode) && !nonirpJurs.Contains(m.JurCode)) {
                    CanadaList.Add(m);
                } else {
                    otherList.Add(m);
                }
            }

            UsList = UsList.OrderBy(x => x.JurCode).ToList();
            CanadaList = CanadaList.OrderBy(x => x.JurCode).ToList();
            otherList = otherList.OrderBy(x => x.JurCode).ToList();

            // The setting decides only whether Canada or the US leads; the other-jurisdiction
            // group comes last in both cases.
            if (Constants.IsCanadianJurisdiction) {
                sortedList.AddRange(CanadaList);
                sortedList.AddRange(UsList);
            } else {
                sortedList.AddRange(UsList);
                sortedList.AddRange(CanadaList);
            }            
            sortedList.AddRange(otherList);
            return sortedList;

        }

        /// <summary>
        /// Entry point for the mileage detail screen, reached through another action; it binds the
        /// posted model and fills the distance type dropdown.
        /// </summary>
        [NonAction]
        public ActionResult HandleMileageDetail(IFormCollection incommingFormCollection)
        {
            AppErrors appErrors = new AppErrors();

            MileageVM model = new MileageVM();
            ActionResult result = null;

            this.TryUpdateModelAsync(model).Wait();

            BindDistanceTypeDdl(model);

            // On postback the pressed button decides the outcome. Buttons whose case only breaks
            // leave result null, and that null is what is returned.
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.SVM: break;

                    case Buttons.RAU: break;

                    // CXL and BAN share one handler; MileageDetails_Cancel tells them apart
                    // through form_button_Name.
                    case Buttons.CXL:
                    case Buttons.BAN:
                        result = MileageDetails_Cancel(model, incommingFormCollection);
                        break;

                    case Buttons.RDP: break;
                    case Buttons.PRO: break;
                    case Buttons.DAU: break;
                    case Buttons.DAL: break;
                    case Buttons.AGR:
                        result = MileageDetails_Proceed(model, incommingFormCollection);
                        bool itest = false;
                        break;
                    // Returns at once, so the IRP message check at the end of this method is
                    // skipped for DQY.
                    case Buttons.DQY:
                        return Quit();


                    case Buttons.PAU:
                        result = MileageDetails_Refresh(model, incommingFormCollection);
                        break;
                    case Buttons.RCR: break;
                    case Buttons.QDS: break;
                    case Buttons.RDO: break;
                    case Buttons.OBP: break;
                    case Buttons.PDC: break;
                    case Buttons.PDQ: break;
                    case Buttons.CDS: break;
                    case Buttons.NWI: break;
                    case Buttons.YUP: break;
                }
            } else {

                // First load: the session keys are copied as strings into a new view model, which
                // is separate from the bound model.
                string accountNo = webContext.AccountNumber.ToString();
                string fleetNo = webContext.FleetNumber.ToString();
                string fltExpYear = webContext.FleetExpCcYy.ToString();
                string fltExpMonth = webContext.FleetExpMm.ToString();
                string supplementNo = webContext.SupplementNbr.ToString();

                FleetDto fltDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber),
                                                                            webContext.FleetNumber,
                                                                            webContext.FleetExpCcYy,
                                                                            webContext.FleetExpMm);

                // The trailer flag in the session is refreshed from the fleet type. If no fleet is
                // found, the previous session value stays.
                if (fltDto != null) {
                    webContext.IsTrailerFleet = fltDto.FltType == Constants.FleetTypes.Trailer ? true : false;
                }

                bool IsTrailerFleet = webContext.IsTrailerFleet;

                MileageVM vm = new MileageVM();
                vm.AccountNo = accountNo;
                vm.FleetNo = fleetNo;
                vm.FltExpYear = fltExpYear;
                vm.FltExpMonth = fltExpMonth;
                vm.SupplementNo = supplementNo;

                SupplementDto supplementDto = null;

                supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber),
                                                                                    webContext.FleetNumber,
                                                                                    webContext.FleetExpCcYy,
                                                                                    webContext.FleetExpMm,
                                                                                    webContext.SupplementNbr);



                // Effective year and month come from the supplement; the month is padded to two
                // digits, so 3 becomes "03".
                if (supplementDto != null)
                {
                    vm.MileageEffCCYY = supplementDto.getSuppEffDate().Year.ToString();
                    vm.MileageEffMonth = supplementDto.getSuppEffDate().Month.ToString().PadLeft(2, '0');
                }

                // Loads the fleet's documents of type "MLG" with 0 as the third argument, for
                // FillDocumentSection to place onto the view model.
                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber,
                                                                                                                         webContext.FleetNumber,
                                                                                                                         0,
                                                                                                                         webContext.FleetExpCcYy,
                                                                                                                         webContext.FleetExpMm,
                                                                                                                         "MLG");
                FillDocumentSection(mcsDocumentRelIrpDtoList, vm);

                // Declaration statuses that FillDocumentSection left null default to NOTREQUIRED.
                vm.EstimatedDistanceDeclaration = (vm.EstimatedDistanceDeclaration == null) ? DocumentStatus.NOTREQUIRED : vm.EstimatedDistanceDeclaration;
                vm.InitialRegDistanceDeclaration = (vm.InitialRegDistanceDeclaration == null) ? DocumentStatus.NOTREQUIRED : vm.InitialRegDistanceDeclaration;
                vm.scanDocumentNowOrLater = "N";


                fillDocumentDDl(vm);

                // MileageDetail builds the view result from vm; the demo filter below then removes
                // jurisdiction NU from vm's lists.
                result = MileageDetail(vm);

                if (Constants.IsDemo) {
                    vm.JurisdictionList = vm.JurisdictionList.Where(a => a.Value != "NU").ToList();
                    // The null-conditional operator covers a fleet with no mileage rows yet, so
                    // that case leaves the list null instead of throwing.
                    vm.MileageDataVMList = vm.MileageDataVMList?.Where(b => b.JurCode != "NU").ToList(); ; // a new fleet has no rows yet (null)
                }


            }

            //Check IRP Messages
            if (Utility.Standard.Util.StringUtil.isNotBlank(webContext.IrpMessage))
            {
                // A pending IRP message from the session is shown once as a model error and then
                // cleared, on both first load and postback.
                appErrors.addAppError(webContext.IrpMessage);
                _CoreUtil.setModelErrors(appErrors, ModelState);
                webContext.IrpMessage = null;
            }

            return result;

        }

        /// <summary>
        /// Clears ModelState and redirects to ProcessRequest on MILEAGE with the MileageDetail
        /// page, so the screen is rebuilt through the first-load path above.
        /// </summary>
        [NonAction]
        public ActionResult MileageDetails_Refresh(MileageVM model, IFormCollection incomingFormCollection)
        {
            ModelState.Clear();

            fillDocumentDDl(model);

            return RedirectToAction(
                        "ProcessRequest",
                        "MILEAGE",
                        new { displayPage = DisplayPage.MileageDetail });
        }

        /// <summary>
        /// Cancels the supplement: it checks vehicle counts, may demand override authentication,
        /// backs out the transaction on success and redirects home. Any error redisplays the detail
        /// view, or the reinstate view under IRP function REI.
        /// </summary>
        [NonAction]
        public ActionResult MileageDetails_Cancel(MileageVM model, IFormCollection incomingFormCollection)
        {
            ModelState.Clear();

            SessionContext sessionContext = webContext.ToSessionContext();

            AppErrors appErrors = new AppErrors();
            AppErrors countErrors = new AppErrors();

            // Lists are refilled first so that every redisplay path below has populated dropdowns.
            BindSuppNos(model);

            fillDocumentDDl(model);
            FillJurisdictionList(model);

            bool isCancelled = false;
            // isCancelled is true for CXL and false for BAN; checkCountVehicle receives it.
            if (StringUtil.equalsIgnoreCase(model.form_button_Name.ToString(), Buttons.CXL.ToString()))
            {
                isCancelled = true;
            }
            // The vehicle-count check runs only when the IRP function appears in the
            // comma-separated AllowedSuppCancel4LargeVehicles setting.
            if (StringUtil.equalsIgnoreCaseOr(sessionContext.getIrpFunction(), Constants.UtilSettings.AllowedSuppCancel4LargeVehicles.Split(',')))
            {
                countErrors.addAppErrors(_iIrpTransLogQueryService.checkCountVehicle(sessionContext, isCancelled));
                appErrors.addAppErrors(countErrors);
            }

            bool validate = true;
            // Overridable errors show the authenticator. The OverrideAuthenticatorVM must already
            // be in the route data, since the cast result is dereferenced directly.
            if (Constants.AppUtil.extractOverridableErrors(appErrors) != null)
            {
                model.ShowOverrideAuthenticator = true;

                var ovm = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                // An authenticated override lets the cancel continue; otherwise the errors are
                // shown and the view is redisplayed.
                if (ovm.IsAuthenticated)
                {
                    ovm.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                    validate = true;
                }
                else
                {
                    ovm.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                    validate = false;


                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "REI")) {
                        return View(DisplayPage.ReinstateMileageDetail.ToString(), model);
                    }

                    return View(DisplayPage.MileageDetails.ToString(), model);
                }

            }

            if (validate)
            {
                // Hard errors stop the cancel and redisplay the view.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "REI")) {
                        return View(DisplayPage.ReinstateMileageDetail.ToString(), model);
                    }


                    return View(DisplayPage.MileageDetails.ToString(), model);
                }
                else if (Constants.AppUtil.extractMessagesNonOverridable(appErrors) != null)
                {

                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    if (countErrors.size() > 0)
                    {
                        model.form_button_Name = Buttons.CXL;
                    }
                    if (webContext.IrpFunction == "REI") {
                        return View(DisplayPage.ReinstateMileageDetail.ToString(), model);
                    }
                    return View(DisplayPage.MileageDetails.ToString(), model);

                }
                else
                {
                    //back out
                    ITransLogQueryService _transLogQueryInvoke = _iTransLogQueryService;
                    // Backs out the old service transaction linked to this session number, using
                    // irpCorrBackOut under error correction or audit and backOut otherwise.
                    int sessionNbr = Convert.ToInt32(_transLogQueryInvoke.getOldServiceTransId(sessionContext.getSessionNbr()));
                    if (IsErrorCorr || IsAudit)
                    {
                        appErrors = _iIrpTransLogCommandService.irpCorrBackOut(sessionNbr, "", sessionContext, "", Constants.UtilSettings.BaseJuris, null);
                    }
                    else
                    {
                        appErrors = _iIrpTransLogCommandService.backOut(sessionNbr, "", sessionContext, "", Constants.UtilSettings.BaseJuris, null);
                    }


                    // A failed back-out redisplays the view only when IRP errors are present;
                    // otherwise control falls through to the final checks below.
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        if (appErrors.getIrpError().Length > 0)
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                            if (webContext.IrpFunction == "REI") {
                                return View(DisplayPage.ReinstateMileageDetail.ToString(), model);
                            }
                            return View(DisplayPage.MileageDetails.ToString(), model);
                        }
                    }
                    else
                    {
                        // On success, the messages go to the session, the activity is logged as
                        // "SUPPLEMENT CANCEL", and the user is redirected to the general default
                        // page.
                        sessionContext.AppErrors = Constants.AppUtil.extractMessagesNonOverridable(appErrors);
                        webContext.AppErrors.Set(sessionContext.AppErrors);

                        String myIP = sessionContext.IPAddress;
                        String appAction = "SUPPLEMENT CANCEL";
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(sessionContext.IsIntrastateFleet),
                                                        sessionContext.getUserId(),
                                                        sessionContext.getOfficeId(),
                                                        sessionContext.getWorkstationId(),
                                                        myIP,
                                                        appAction,
                                                        sessionContext.AccountNumber,
                                                        (int)sessionContext.FleetNumber,
                                                        (int)sessionContext.FleetExpCcYy,
                                                        (int)sessionContext.FleetExpMm,
                                                        sessionContext);
                        return RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { displayPage = "Default" });
                    }
                }
            }

            // Fall-through path: errors are copied to ModelState. Under REI the user is redirected
            // to the general default page, and otherwise the detail view is rendered.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            if (webContext.IrpFunction == "REI") {
                return RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { displayPage = "Default" });
            }
            return View(DisplayPage.MileageDetails.ToString(), model);
          
        }

    }
}
