using EntServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.CashDrawer;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.ControllerConstants;
using Constants = Utility.Standard.Util.Constants;
using Denomination = Utility.Core.Models.Payment.Denomination;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The cash drawer handlers ProcessRequest dispatches to: initialize, hold and maintain, push to parent. The drawer's
    /// float is held in the cash-in-lane pay types (UICSH for USD, CICSH for CAD), as the cash drawer
    /// services read it.
    /// </summary>
    public partial class CashDrawerController : BaseController
    {
        private const string CashInLaneUsd = "UICSH";
        private const string CashInLaneCad = "CICSH";

        #region Initialize CashDrawer
        /// <summary>
        /// The initialize page as it first shows: the drawer the user has open at the location, or the float
        /// carried over from the user's last reconciled drawer, on the location's open business day.
        /// </summary>
        [NonAction]
        private ActionResult InitializeCashDrawer()
        {
            logger.info("Entering InitializeCashDrawer()");
            ModelState.Clear();
            webContext.IrpFunction = "CASH_DRAWER_INITIALIZE";
            CashDrawerVM model = new CashDrawerVM();
            CelticMap initMap = _cashDrawerQueryService.getCashDrawerInitMap(webContext.UserId, webContext.LocId, DateTime.Today,
                webContext.IrpFunction, 0, 0, initializePayTypes());
            MvCashDrDto mvCashDrDto = (MvCashDrDto)initMap.get("MV_CASH_DR");
            List<MvBusinessDayDto> businessDays = (List<MvBusinessDayDto>)initMap.get("MV_BUSINESS_DAY");
            CdLocationDto location = (CdLocationDto)initMap.get("CD_LOCATION");

            model.EntryFuncion = webContext.IrpFunction;
            model.CashDrawerUserId = webContext.UserId;
            model.selectCashDrawerUserId = webContext.UserId;
            model.ServiseLoc = location != null ? location.LocName : webContext.LocId;
            model.CurrentBal = Convert.ToDecimal(initMap.get("CURRENTBALANCE_USD"));
            model.CurrentBalCAD = Convert.ToDecimal(initMap.get("CURRENTBALANCE_CAD"));
            model.MinFloatAmt = Convert.ToDecimal(initMap.get("MIN_REQUIRED_FLOAT_USD"));
            model.MinFloatAmtCAD = Convert.ToDecimal(initMap.get("MIN_REQUIRED_FLOAT_CAD"));
            if (businessDays != null && businessDays.Count > 0)
            {
                model.BusDt = businessDays[0].BusDt;
                model.BusDtStartTS = businessDays[0].StartTs;
                model.BusDtEndTS = businessDays[0].EndTs == DateTime.MinValue ? (DateTime?)null : businessDays[0].EndTs;
            }
            else if (mvCashDrDto != null)
            {
                model.BusDt = mvCashDrDto.BusDt;
            }
            if (mvCashDrDto != null)
            {
                model.CashDrawerId = mvCashDrDto.CashDrId.ToString();
            }
            // The bills and coins are counted only where the location logs its denominations.
            model.DenFlag = location != null && StringUtil.equalsIgnoreCase(location.DenLog, "Y");
            model.denomination = new List<Denomination>();
            model.denominationCAD = new List<Denomination>();
            fillDropdown(model);
            logger.info("Exiting InitializeCashDrawer()");
            return View(DisplayPage.CashDrawerInitialization.ToString(), model);
        }

        /// <summary>
        /// Proceed on the initialize page: the counted float is checked against the minimum the location
        /// requires; when it passes, the confirmation page shows it before the drawer is opened.
        /// </summary>
        [NonAction]
        private ActionResult CashDrawerProceed(IFormCollection incommingFormCollection, CashDrawerVM model)
        {
            logger.info("Entering CashDrawerProceed()");
            AppErrors appErrors = validateInitialize(model);
            ActionResult result;
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                result = View(DisplayPage.CashDrawerInitialization.ToString(), model);
            }
            else
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                result = View(DisplayPage.CashDrawerInitializationView.ToString(), model);
            }
            logger.info("Exiting CashDrawerProceed()");
            return result;
        }

        /// <summary>
        /// Proceed on the confirmation page: the drawer is opened for the chosen user with the counted float
        /// (the service writes the drawer, its first reconciliation and the float's pay types).
        /// </summary>
        [NonAction]
        private ActionResult CashDrawerViewProceed(IFormCollection incommingFormCollection, CashDrawerVM model)
        {
            logger.info("Entering CashDrawerViewProceed()");
            AppErrors appErrors = validateInitialize(model);
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                string userId = StringUtil.isNotBlank(model.selectCashDrawerUserId) ? model.selectCashDrawerUserId : webContext.UserId;
                List<MvCdReconPayTypeDto> payTypes = floatPayTypes(model);
                appErrors.addAppErrors(_cashDrawerCommandService.initializerCashDraewer(
                    model.denominationCAD.ToVOs() ?? new List<DenominationVo>(),
                    model.denomination.ToVOs() ?? new List<DenominationVo>(),
                    model.CurrentBal, StringUtil.ConvertToInt(model.CashDrawerId), payTypes, webContext.ToSessionContext(),
                    userId, model.BusDt ?? DateTime.Today, "O", webContext.LocId));
            }
            _CoreUtil.setModelErrors(appErrors, ModelState);
            ActionResult result = Constants.AppUtil.extractErrors(appErrors) != null
                ? View(DisplayPage.CashDrawerInitializationView.ToString(), model)
                : InitializeCashDrawerWithMessages(appErrors);
            logger.info("Exiting CashDrawerViewProceed()");
            return result;
        }

        /// <summary>Back on the confirmation page returns to the initialize page with what was entered.</summary>
        [NonAction]
        private ActionResult CashDrawerViewBack(IFormCollection incommingFormCollection, CashDrawerVM model)
        {
            logger.info("CashDrawerViewBack()");
            ModelState.Clear();
            return View(DisplayPage.CashDrawerInitialization.ToString(), model);
        }

        /// <summary>The initialize page again after the drawer opened, with the service's messages (the new drawer's id).</summary>
        private ActionResult InitializeCashDrawerWithMessages(AppErrors messages)
        {
            ActionResult result = InitializeCashDrawer();
            _CoreUtil.setModelErrors(messages, ModelState);
            return result;
        }

        /// <summary>
        /// The service's initialize rules (open business day, held drawers, the user's role at the location, and on
        /// proceed the counted float against the minimum required, CAD first then USD).
        /// </summary>
        private AppErrors validateInitialize(CashDrawerVM model)
        {
            return _cashDrawerQueryService.validate(StringUtil.ConvertToInt(model.CashDrawerId), webContext.LocId, "CASH_DRAWER_INITIALIZE",
                webContext.UserId, webContext.RoleDesc, model.denomination.ToVOs() ?? new List<DenominationVo>(), string.Empty,
                model.BusDt ?? DateTime.Today, false,
                new List<decimal> { model.MinFloatAmtCAD, model.MinFloatAmt },
                new List<decimal> { model.CurrentBalCAD, model.CurrentBal },
                floatPayTypes(model), neviagater.PROCEED, webContext.ToSessionContext());
        }

        /// <summary>The location's pay types, as the drawer services expect them.</summary>
        private List<MvCdReconPayTypeDto> initializePayTypes()
        {
            return _cashDrawerQueryService.initializePayType(_CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext()), webContext.LocId);
        }

        /// <summary>The pay types with the counted float in the cash-in-lane types (the bills' total where they were counted).</summary>
        private List<MvCdReconPayTypeDto> floatPayTypes(CashDrawerVM model)
        {
            decimal usd = model.DenFlag && model.denomination != null ? model.denomination.Sum(a => a.denTotal) : (model.CashTotal ?? model.Cash);
            decimal cad = model.DenFlag && model.denominationCAD != null ? model.denominationCAD.Sum(a => a.denTotal) : (model.CashTotalCAD ?? model.CashCAD);
            List<MvCdReconPayTypeDto> payTypes = initializePayTypes();
            foreach (MvCdReconPayTypeDto payType in payTypes)
            {
                if (StringUtil.equalsIgnoreCase(payType.PayType, CashInLaneUsd))
                {
                    payType.Amt = usd;
                }
                else if (StringUtil.equalsIgnoreCase(payType.PayType, CashInLaneCad))
                {
                    payType.Amt = cad;
                }
            }
            return payTypes;
        }

        /// <summary>The users of the location the drawer can be opened for.</summary>
        [NonAction]
        private void fillDropdown(CashDrawerVM model)
        {
            model.Users = locationUsers();
            model.denomination = model.denomination ?? new List<Denomination>();
            model.denominationCAD = model.denominationCAD ?? new List<Denomination>();
        }

        /// <summary>The users of the location the drawer can be held or maintained for.</summary>
        [NonAction]
        private void fillDropdown(CashDrawerHoldVM model)
        {
            model.Users = locationUsers();
            model.denomination = model.denomination ?? new List<Denomination>();
            model.denominationCAD = model.denominationCAD ?? new List<Denomination>();
        }

        private List<SelectListItem> locationUsers()
        {
            return (_cashDrawerQueryService.getMvUserDtoList(webContext.LocId) ?? new List<MvUserDto>())
                .Select(a => new SelectListItem { Text = a.UserId, Value = a.UserId, Selected = a.UserId == webContext.UserId })
                .ToList();
        }
        #endregion

        #region Hold / Maintain CashDrawer
        /// <summary>
        /// The hold or maintain page (the function the menu set) for a user's open drawer: its float, what was
        /// withdrawn, and per pay type the system total beside what the user counts.
        /// </summary>
        [NonAction]
        private ActionResult Hold_MaintainCashDrawer(string cashDrawerUserId = null)
        {
            logger.info("Entering Hold_MaintainCashDrawer()");
            ModelState.Clear();
            string userId = StringUtil.isNotBlank(cashDrawerUserId) ? cashDrawerUserId : webContext.UserId;
            CashDrawerHoldVM model = new CashDrawerHoldVM();
            CelticMap initMap = _cashDrawerQueryService.getCashDrawerInitMap(userId, webContext.LocId, DateTime.Today,
                webContext.IrpFunction, 0, 0, initializePayTypes());
            MvCashDrDto mvCashDrDto = (MvCashDrDto)initMap.get("MV_CASH_DR");
            CdLocationDto location = (CdLocationDto)initMap.get("CD_LOCATION");
            List<MvCdReconPayTypeDto> payTypes = (List<MvCdReconPayTypeDto>)initMap.get("MV_CD_RECON_PAY_TYPE") ?? new List<MvCdReconPayTypeDto>();

            model.EntryFuncion = webContext.IrpFunction;
            model.CashDrawerUserId = userId;
            model.selectCashDrawerUserId = userId;
            model.ServiseLoc = location != null ? location.LocName : webContext.LocId;
            model.DenFlag = location != null && StringUtil.equalsIgnoreCase(location.DenLog, "Y");
            model.Withdrawal = Convert.ToDecimal(initMap.get("WITH_AMT_USD"));
            model.WithdrawalCAD = Convert.ToDecimal(initMap.get("WITH_AMT_CAD"));
            if (mvCashDrDto != null)
            {
                model.CashDrawerId = mvCashDrDto.CashDrId.ToString();
                model.BusDt = mvCashDrDto.BusDt;
                model.Status = mvCashDrDto.DrStat;
                model.BankCode = mvCashDrDto.BankCd;
                model.InitialFloat = mvCashDrDto.StartFlAmtUsd;
                model.Float = mvCashDrDto.StartFlAmtUsd;
                model.FloatCAD = mvCashDrDto.StartFlAmtCad;
                model.isDisplay = true;
            }
            model.MvCdReconPayTypeVMList = payTypes.Where(a => !isCad(a)).Select(toPayTypeVM).ToList();
            model.MvCdReconPayTypeVMListForCa = payTypes.Where(isCad).Select(toPayTypeVM).ToList();
            model.SystemTotal = model.MvCdReconPayTypeVMList.Sum(a => a.SystemTotal);
            model.SystemTotalCAD = model.MvCdReconPayTypeVMListForCa.Sum(a => a.SystemTotal);
            fillDropdown(model);
            logger.info("Exiting Hold_MaintainCashDrawer()");
            return View(DisplayPage.Hold_MaintainCashDrawer.ToString(), model);
        }

        /// <summary>Proceed on the hold or maintain page: the service's rules for the function; the confirmation page follows.</summary>
        [NonAction]
        private ActionResult CashDrawerHold_MaintainProceed(CashDrawerHoldVM model)
        {
            logger.info("Entering CashDrawerHold_MaintainProceed()");
            AppErrors appErrors = validateHoldMaintain(model);
            _CoreUtil.setModelErrors(appErrors, ModelState);
            ActionResult result = Constants.AppUtil.extractErrors(appErrors) != null
                ? View(DisplayPage.Hold_MaintainCashDrawer.ToString(), model)
                : View(DisplayPage.Hold_MaintainCashDrawerView.ToString(), model);
            logger.info("Exiting CashDrawerHold_MaintainProceed()");
            return result;
        }

        /// <summary>
        /// Proceed on the confirmation page: the drawer is held (its counts and comments kept for the
        /// reconciliation) or maintained (the operation the user chose), then the page shows it again.
        /// </summary>
        [NonAction]
        private ActionResult CashDrawerHold_MaintainViewProceed(CashDrawerHoldVM model)
        {
            logger.info("Entering CashDrawerHold_MaintainViewProceed()");
            AppErrors appErrors = validateHoldMaintain(model);
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                List<DenominationVo> billsCad = model.denominationCAD.ToVOs() ?? new List<DenominationVo>();
                List<DenominationVo> billsUsd = model.denomination.ToVOs() ?? new List<DenominationVo>();
                int cashDrId = StringUtil.ConvertToInt(model.CashDrawerId);
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CASH_DRAWER_HOLD"))
                {
                    List<CommentDtoVO> comments = model.CommentsVM1 != null ? model.CommentsVM1.getCommentList() : new List<CommentDtoVO>();
                    appErrors.addAppErrors(_cashDrawerCommandService.holdCashDrawer(billsCad, billsUsd, cashDrId, webContext.IrpFunction,
                        model.CashDrawerUserId, webContext.ToSessionContext(), countedPayTypes(model), model.BusDt, comments,
                        model.BankCode, model.hfCheckDetailFilePath, webContext.LocId));
                }
                else
                {
                    appErrors.addAppErrors(_cashDrawerCommandService.maintainCashDrawer(billsCad, billsUsd, webContext.IrpFunction, cashDrId,
                        model.OperationType, model.CashDrawerUserId, webContext.ToSessionContext(), countedPayTypes(model), model.BusDt,
                        webContext.ToSessionContext()));
                }
            }
            ActionResult result;
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                result = View(DisplayPage.Hold_MaintainCashDrawerView.ToString(), model);
            }
            else
            {
                result = Hold_MaintainCashDrawer(model.CashDrawerUserId);
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            logger.info("Exiting CashDrawerHold_MaintainViewProceed()");
            return result;
        }

        /// <summary>Back on the confirmation page returns to the hold or maintain page with what was entered.</summary>
        [NonAction]
        private ActionResult CashDrawerHold_MaintainViewBack(CashDrawerHoldVM model)
        {
            logger.info("CashDrawerHold_MaintainViewBack()");
            ModelState.Clear();
            return View(DisplayPage.Hold_MaintainCashDrawer.ToString(), model);
        }

        /// <summary>Select in the user popup: the page shows the chosen user's drawer.</summary>
        [NonAction]
        private ActionResult CashDrawerPopupbtnSelectUser(CashDrawerHoldVM model)
        {
            logger.info("CashDrawerPopupbtnSelectUser()");
            return Hold_MaintainCashDrawer(model.selectCashDrawerUserId);
        }

        private AppErrors validateHoldMaintain(CashDrawerHoldVM model)
        {
            return _cashDrawerQueryService.validate(StringUtil.ConvertToInt(model.CashDrawerId), webContext.LocId, webContext.IrpFunction,
                webContext.UserId, webContext.RoleDesc, model.denomination.ToVOs() ?? new List<DenominationVo>(), model.OperationType,
                DateTime.Today, false, new List<decimal> { model.FloatCAD, model.Float }, new List<decimal> { model.CurrentBalCAD, model.CurrentBal },
                countedPayTypes(model), neviagater.PROCEED, webContext.ToSessionContext());
        }

        /// <summary>The pay types as counted on the page (USD rows, then CAD rows).</summary>
        private List<MvCdReconPayTypeDto> countedPayTypes(CashDrawerHoldVM model)
        {
            return (model.MvCdReconPayTypeVMList ?? new List<MvCdReconPayTypeVM>()).Select(a => toPayTypeDto(a, "USD"))
                .Concat((model.MvCdReconPayTypeVMListForCa ?? new List<MvCdReconPayTypeVM>()).Select(a => toPayTypeDto(a, "CAD")))
                .ToList();
        }

        private static bool isCad(MvCdReconPayTypeDto payType)
        {
            // The service's pay types carry no currency (initializePayType sets none): a CI pay type is Canadian.
            return StringUtil.isBlank(payType.CurrencyType)
                ? (payType.PayType ?? string.Empty).StartsWith("CI")
                : !StringUtil.equalsIgnoreCase(payType.CurrencyType, "USD");
        }

        private static MvCdReconPayTypeVM toPayTypeVM(MvCdReconPayTypeDto payType)
        {
            return new MvCdReconPayTypeVM
            {
                PayType = payType.PayType,
                PayDesc = payType.PayTypeDesc,
                SystemTotal = payType.TotSysAmt,
                Total = payType.Amt,
                ReasonCode = payType.AdjReason,
            };
        }

        private static MvCdReconPayTypeDto toPayTypeDto(MvCdReconPayTypeVM payType, string currencyType)
        {
            return new MvCdReconPayTypeDto
            {
                PayType = payType.PayType,
                PayTypeDesc = payType.PayDesc,
                TotSysAmt = payType.SystemTotal,
                Amt = payType.Total,
                AdjAmt = payType.Total - payType.SystemTotal,
                AdjReason = payType.ReasonCode,
                CurrencyType = currencyType,
            };
        }
        #endregion

        #region Push CashDrawer to parent
        /// <summary>
        /// The location's open drawers; Submit closes each one checked and pushes its payments to the parent
        /// system (the service sends the drawer's carts, escrow carts left out, and closes it).
        /// </summary>
        [NonAction]
        private ActionResult HandlePushCashDrawerToParent(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandlePushCashDrawerToParent()");
            PushCloseCashDrawerVM model = new PushCloseCashDrawerVM();
            TryUpdateModelAsync(model).Wait();
            if (StringUtil.isBlank(model.LocationId))
            {
                model.LocationId = webContext.LocId;
            }
            ActionResult result = null;
            if (IsPostBack && model.form_button_Name == Buttons.Btn_Quit)
            {
                result = Quit();
            }
            else
            {
                if (IsPostBack && model.form_button_Name == Buttons.btnSubmit)
                {
                    AppErrors appErrors = new AppErrors();
                    foreach (PCCashDrGrid drawer in model.CashDrGrid.Where(a => a.IsForceClose))
                    {
                        appErrors.addAppErrors(_cashDrawerCommandService.PushtoParentCashDrawer(StringUtil.ConvertToInt(drawer.DrawerID), true,
                            webContext.ToSessionContext(), webContext.UserLanguagePref));
                    }
                    ModelState.Clear();
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                model.CashDrGrid = (_cashDrawerQueryService.getCashDrByLocIdStatus(model.LocationId, "O") ?? new List<MvCashDrDto>())
                    .Select(a => new PCCashDrGrid
                    {
                        DrawerID = a.CashDrId.ToString(),
                        DrawerLabelID = a.CashDrId.ToString(),
                        DrawerUserID = a.UserId,
                        DrawerBusinessDate = a.BusDt,
                        DrawerInitAmount = a.StartFlAmtUsd,
                        DrawerTotalAmount = a.EndFlAmtUsd,
                    }).ToList();
                model.isDisplay = model.CashDrGrid.Count > 0;
                model.LocationList = (_CdLocationQueryService.getCdLocationGivenUserId(webContext.UserId) ?? new List<CdLocationDto>())
                    .Select(a => new SelectListItem { Text = a.LocName, Value = a.LocId, Selected = a.LocId == model.LocationId }).ToList();
                result = View(DisplayPage.PushCashDrawerToParent.ToString(), model);
            }
            logger.info("Exiting HandlePushCashDrawerToParent()");
            return result;
        }
        #endregion
    }
}
