using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Address;
using Utility.Core.Models.Permit;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The IRPPermit handlers the other pieces call and no piece holds: the permit view (the page
    /// shown after the details proceed), the work-in-progress search, the details page's custom
    /// (dropdown) and VIN override posts, the renewal notice reprint grid select, and the helpers
    /// that build the service fee and owner address rows of a permit supplement.
    /// </summary>
    public partial class IRPPermitController : BaseController
    {
        #region PermitView

        /// <summary>
        /// Permit view: Proceed stores the permit and goes to the cart payment, Add to Ent stores it
        /// without paying, Back shows the details page again with the posted values.
        /// </summary>
        private ActionResult HandlePermitView(IFormCollection incommingFormCollection)
        {
            ActionResult actionResult = null;
            PermitDetailsVM model = new PermitDetailsVM();
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.cmdProceed:
                        actionResult = AddToEntAndCProceed(true, model);
                        break;
                    case Buttons.cmdAddtoEnt:
                        actionResult = AddToEntAndCProceed(false, model);
                        if (actionResult == null)
                            actionResult = Quit();
                        break;
                    case Buttons.cmdBack:
                        ModelState.Clear();
                        bindAllDropDown(model);
                        actionResult = View(DisplayPage.PermitDetails.ToString(), model);
                        break;
                    case Buttons.cmdQuit:
                        actionResult = Quit();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                actionResult = PermitView_Load(model);
            }
            return actionResult;
        }

        /// <summary>
        /// Shows a stored permit supplement (the one the web context points at: account, fleet,
        /// expiry year and supplement number) on the permit view page.
        /// </summary>
        private ActionResult PermitView_Load(PermitDetailsVM model)
        {
            ModelState.Clear();
            AppErrors errors = new AppErrors();
            errors.addAppErrors(webContext.AppErrors.Get());
            webContext.AppErrors.Clear();

            int can = model.Can > 0 ? model.Can : webContext.AccountNumber;
            EntClientDto clientDto = _entClientQueryService.getEntDetalsByCAN(can);
            if (clientDto == null)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1003));
            }
            else
            {
                bindAllDropDown(model);
                errors.addAppErrors(fillPermitView(model, clientDto));
            }
            if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            return View(DisplayPage.PermitIssue.ToString(), model);
        }

        /// <summary>
        /// Sets the model's IRP function from the stored supplement: its type (UPMT, DPMT, RPMT)
        /// or a previous permit number (a renewal); a new permit keeps the function in progress.
        /// </summary>
        private void SetContextIRPFunction(PermitDetailsVM model, string previousPermitNbr, string supTypeInd)
        {
            if (StringUtil.equalsIgnoreCase(supTypeInd, "UPMT"))
                model.IrpFunction = "IRPUPDATEPERMIT";
            else if (StringUtil.equalsIgnoreCase(supTypeInd, "DPMT"))
                model.IrpFunction = "IRPDELETEPERMIT";
            else if (StringUtil.equalsIgnoreCase(supTypeInd, "RPMT") || StringUtil.isNotBlank(previousPermitNbr))
                model.IrpFunction = "IRPRENEWALPERMIT";
            else
                model.IrpFunction = webContext.IrpFunction;
        }

        #endregion

        #region WorkInProgress

        /// <summary>
        /// Work in progress: the grid (getGvWIPList) lists the open permit supplements; selecting
        /// one opens it on the permit view page.
        /// </summary>
        private ActionResult HandleWorkInProgress(IFormCollection incommingFormCollection)
        {
            ActionResult actionResult = null;
            PermitWIPVM model = new PermitWIPVM();
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.gridSelect:
                    case Buttons.grid_SelectButton:
                        actionResult = WorkInProgress_GridSelect(model);
                        break;
                    case Buttons.refresh:
                        ModelState.Clear();
                        actionResult = View(DisplayPage.PermitWIP.ToString(), new PermitWIPVM());
                        break;
                    case Buttons.quit:
                    case Buttons.cmdQuit:
                        actionResult = Quit();
                        break;
                    default:
                        actionResult = View(DisplayPage.PermitWIP.ToString(), model);
                        break;
                }
            }
            else
            {
                ModelState.Clear();
                if (model.AccountNo == null && webContext.PermitAccountNo > 0)
                    model.AccountNo = webContext.PermitAccountNo;
                actionResult = View(DisplayPage.PermitWIP.ToString(), model);
            }
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
            return actionResult;
        }

        /// <summary>
        /// The grid argument is "CAN#PERMIT_CCYY#SUP_NBR#PERMIT_NBR#PERMIT_TYPE#FL_EXP_CCYY", as
        /// getGvWIPList builds it (encrypted for a URL, so URL-decoded first).
        /// </summary>
        private ActionResult WorkInProgress_GridSelect(PermitWIPVM model)
        {
            ModelState.Clear();
            string[] args = _ServiceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.UrlDecode(Request.Form["grid_argument"].ToString())).Split('#');
            if (args.Length < 6)
            {
                return View(DisplayPage.PermitWIP.ToString(), model);
            }
            int can = StringUtil.ConvertToInt(args[0]);
            webContext.AccountNumber = can;
            webContext.Can = can;
            webContext.PermitCcYy = StringUtil.ConvertToShort(args[1]);
            webContext.SupplementNbr = StringUtil.ConvertToShort(args[2]);
            webContext.PermitNo = args[3];
            webContext.PermitType = args[4];
            webContext.FleetExpCcYy = StringUtil.ConvertToShort(args[5]);
            webContext.FleetNumber = 0;
            webContext.CurrentAction = "WIP_PERMIT";

            PermitDetailsVM permitModel = new PermitDetailsVM();
            permitModel.Can = can;
            permitModel.PermitNo = args[3];
            return PermitView_Load(permitModel);
        }

        #endregion

        #region PermitDetails posts

        /// <summary>
        /// A dropdown of the details page posted the form: the body style reloads the make lists.
        /// Null lets HandlePermitDetails show the page again.
        /// </summary>
        private ActionResult PermitDetails_Custom(PermitDetailsVM model)
        {
            ModelState.Clear();
            switch (model.Form_Dropdown_Name)
            {
                case "BodyType":
                    BodyStyleDdl_SelectedIndexChanged(model);
                    break;
            }
            return null;
        }

        private void BodyStyleDdl_SelectedIndexChanged(PermitDetailsVM model)
        {
            loadMakeDdl(model);
        }

        /// <summary>
        /// Records an override of the VIN validation (as PermitDetails_TrlVINOverride does for the
        /// trailer VIN) and shows the permit details again.
        /// </summary>
        private ActionResult PermitDetails_VINOverride(PermitDetailsVM permitDetailsVM, IFormCollection incommingFormCollection)
        {
            ModelState.Clear();

            if (permitDetailsVM.hfVINValidated == "O")
            {
                permitDetailsVM.VINOverride = "Y";
                permitDetailsVM.hfVINValidated = "V";

                short effYear = StringUtil.ConvertToShort(DateTime.Today.Year.ToString());
                string permitNbr = permitDetailsVM.PermitNo;
                string permitType = StringUtil.isBlank(permitDetailsVM.PermitType) ? string.Empty : permitDetailsVM.PermitType;

                _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.ENT_PERMIT),
                    webContext.UserId,
                    webContext.OfficeId,
                    webContext.WorkstationId,
                    webContext.IPAddress,
                    "VIN OVERRIDE",
                    webContext.AccountNumber,
                    (int)webContext.SupplementNbr,
                    permitType,
                    effYear,
                    0,
                    0,
                    0,
                    permitNbr,
                    string.Empty,
                    string.Empty,
                    0,
                    webContext.ToSessionContext());

                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH397));
            }
            return View(DisplayPage.PermitDetails.ToString(), permitDetailsVM);
        }

        #endregion

        #region Renewal notice reprint

        /// <summary>
        /// Reprints the renewal notice of the selected account's HAP or HMP permits (the grid
        /// argument is "CAN#PERMIT_CCYY#PERMIT_TYPE#PERMIT_EXP_DT#BUS_NAME", as
        /// getDataForReprintRenewalNoticePermit builds it) and delivers it as chosen: download,
        /// e-mail, fax or printer.
        /// </summary>
        private ActionResult PermitReprintRenewalNotice_GridSelect(PermitReprintRenewalNoticeVM model)
        {
            ModelState.Clear();
            BindDropDownPermitReprintRenewalNotice(model);
            AppErrors errors = new AppErrors();
            string[] args = _ServiceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.UrlDecode(Request.Form["grid_argument"].ToString())).Split('#');
            if (args.Length >= 3)
            {
                int can = StringUtil.ConvertToInt(args[0]);
                int permitYear = StringUtil.ConvertToInt(args[1]);
                string permitType = args[2];
                int renewalYear = permitYear + 1;
                SessionContext sessionContext = webContext.ToSessionContext();

                List<PermitDto> permits = (_PermitQueryService.getActivePermitForRenewalNotice(renewalYear, can) ?? new PermitDto[0])
                    .Where(a => StringUtil.equalsIgnoreCase(a.PermitType, permitType)).ToList();

                _EntGenerateReport.ElectronicDeliveryType = model.SelectedElectronicDelieveryType;
                if (_EntGenerateReport.ElectronicDeliveryType == "P")
                {
                    _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                }

                string path = string.Empty;
                if (permits.Count > 0)
                {
                    if (StringUtil.equalsIgnoreCase(permitType, "HAP"))
                        path = _EntGenerateReport.generateRenewalNoticeBatchProcessHAPReport(sessionContext, renewalYear, can, permits, false, errors);
                    else if (StringUtil.equalsIgnoreCase(permitType, "HMP"))
                        path = _EntGenerateReport.generateRenewalNoticeBatchProcessHMPReport(sessionContext, renewalYear, can, permits, false, errors);
                }

                if (StringUtil.isBlank(path))
                {
                    if (Constants.AppUtil.extractErrors(errors) == null)
                    {
                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT119")));
                    }
                }
                else if (StringUtil.equalsIgnoreCase(model.SelectedElectronicDelieveryType, "D"))
                {
                    string script = null;
                    errors.addAppErrors(_CoreUtil.ShowOrPrintReport(path, AppResources.lblReprintSearch, "D", Constants.UtilSettings.AppUrl, out script, webContext, null));
                    webContext.FromSessionContextVO(sessionContext);
                    ViewBag.JavaScript = script;
                }
                else if (StringUtil.equalsIgnoreCase(model.SelectedElectronicDelieveryType, "E"))
                {
                    EmailVo emailInfo = new EmailVo();
                    emailInfo.Subject = AppResources.lblhunterpermit;
                    errors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(sessionContext, "ENT", new List<string> { path }, emailInfo, StringUtil.trimToEmpty(model.EmailId), Constants.EmailTemplateTxt.Template, "Email"));
                }
                else if (StringUtil.equalsIgnoreCase(model.SelectedElectronicDelieveryType, "F"))
                {
                    if (FaxSender.doFax(model.FaxNo, path))
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1261, AppResources.lblReprintSearch, model.FaxNo));
                    else
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1262, AppResources.lblReprintSearch));
                }
            }
            if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            model.IsDisplayGrid = true;
            return View(DisplayPage.PermitReprintRenewalNotice.ToString(), model);
        }

        #endregion

        #region Supplement rows

        /// <summary>
        /// One service fee row of the invoice for a permit fee row: the fee type's name and GL
        /// code, the amount charged (the fee row's amount) and, for a waived or adjusted fee, the
        /// difference from the original amount as the override.
        /// </summary>
        private MvSrvcTransFeeDto SetSrvcTransFeeDto(MvSrvcTransFeeDto mvSrvcTransFeeDto, McsPmtSupFeeDto feeDto, CdSrvcFeeTypeDto cdSrvcFeeType,
            decimal invoiceAmtDueUsd, WebSessionContext webContext, int noOfPermits)
        {
            mvSrvcTransFeeDto.SrvcTransFeeNm = cdSrvcFeeType.SrvcFeeType;
            mvSrvcTransFeeDto.SrvcTransFeeType = cdSrvcFeeType.SrvcFeeType;
            mvSrvcTransFeeDto.SrvcTransGlCd = cdSrvcFeeType.FeeGlCd;
            mvSrvcTransFeeDto.SrvcFeeAmt = feeDto.AdmFeeM;
            if (feeDto.OriFeeM != feeDto.AdmFeeM)
            {
                mvSrvcTransFeeDto.OrAmt = feeDto.OriFeeM - feeDto.AdmFeeM;
                mvSrvcTransFeeDto.OverF = "Y";
                mvSrvcTransFeeDto.OrAuth = webContext.UserId;
            }
            else
            {
                mvSrvcTransFeeDto.OrAmt = 0.00m;
                mvSrvcTransFeeDto.OverF = "N";
                mvSrvcTransFeeDto.OrAuth = string.Empty;
            }
            mvSrvcTransFeeDto.SrvcTransDt = DateTime.Today;
            mvSrvcTransFeeDto.CreateTs = DateTime.Now;
            mvSrvcTransFeeDto.LastUpdTs = DateTime.Now;
            mvSrvcTransFeeDto.CreateUserid = webContext.UserId;
            mvSrvcTransFeeDto.LastUpdUserid = webContext.UserId;
            mvSrvcTransFeeDto.OfficeId = webContext.OfficeId;
            mvSrvcTransFeeDto.WorkstationId = webContext.WorkstationId;
            return mvSrvcTransFeeDto;
        }

        /// <summary>
        /// The permit's physical (P) and mailing (M) owner addresses from the details page's
        /// address rows, keyed as the supplement's fee rows are (setMcsPmtSupFeeDto).
        /// </summary>
        private List<McsPmtOwnerAddrDto> setMcsPmtOwnerAddrDto(WebSessionContext webContext, PermitDetailsVM model)
        {
            List<McsPmtOwnerAddrDto> owners = new List<McsPmtOwnerAddrDto>();
            if (model.Addressess == null)
                return owners;

            short flExpCcyy;
            if (webContext.SupplementDesc == "TEMPORARY BREAKDOWN PERMIT")
                flExpCcyy = webContext.OldFleetExpCcYy;
            else if (StringUtil.isNotBlank(model.EffDate))
                flExpCcyy = (short)StringUtil.ConvertToDateTime(model.EffDate).Year;
            else
                flExpCcyy = (short)DateTime.Now.Year;

            foreach (AddressVM address in model.Addressess)
            {
                if (address == null || !StringUtil.equalsIgnoreCaseOr(address.AddressType, "P", "M"))
                    continue;
                if (StringUtil.isBlank(address.AddrLine1) && StringUtil.isBlank(address.City) && StringUtil.isBlank(address.Jur) && StringUtil.isBlank(address.Zip))
                    continue;
                McsPmtOwnerAddrDto owner = new McsPmtOwnerAddrDto();
                owner.Can = model.Can;
                owner.FlExpCcyy = flExpCcyy;
                owner.SupNbr = StringUtil.ConvertToShort(model.SuppNo);
                owner.AddrType = address.AddressType.Trim().ToUpper();
                owner.AddrLine1 = address.AddrLine1;
                owner.AddrLine2 = address.AddrLine2;
                owner.AttnTo = address.AttnTo;
                owner.City = address.City;
                // The page shows the jurisdiction as "XX-Name"; the code is the part before the dash.
                owner.Jur = StringUtil.isBlank(address.Jur) ? address.Jur : address.Jur.Split('-')[0].Trim();
                owner.Zip = address.Zip;
                owner.County = address.County;
                owner.CountyCd = address.CountyCode;
                owner.Country = address.Country;
                owner.ValidAddressInd = StringUtil.isBlank(address.addressOverridenFlag) || StringUtil.equalsIgnoreCase(address.addressOverridenFlag, "N") ? "V" : "O";
                owner.LastUpdTs = DateTime.Now;
                owner.LastUpdUserid = webContext.UserId;
                owner.OfficeId = webContext.OfficeId;
                owner.WorkStationId = webContext.WorkstationId;
                owners.Add(owner);
            }
            return owners;
        }

        #endregion
    }
}
