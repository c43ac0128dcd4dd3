/*
 * Builds the customer detail view model from an already loaded client record and supplies two
 * private search-page actions. FillCustomerDetailForView runs in a fixed order. It first decides
 * which program tabs (IRP, IFTA, permit, fuel tax, license) the current user may see, and fills
 * those tabs from their services. It then copies the client record into the model and loads
 * comments, escrow totals, documents, NSF check rows and dropdowns. Last, it may add a lock
 * warning to ModelState. It reads the shared webContext for user type, service-provider CAN,
 * language and the current function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;

using Utility.Core.Extensions;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Customer;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// Query services the methods below use to load client, payment, comment, dashboard,
        /// code-table, document and IRP account data.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly ICommentQueryService _CommentQueryService;
        private readonly IDashboardQueryService _dashboardQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IDocumentQueryService _DocumentQueryService;
        private readonly CoreUtil _CoreUtil;
        private readonly IIRPQueryService _irpQueryService;
        #region "Utility Methods"
        public CustomerDetailsVM FillCustomerDetailForView(CustomerDetailsVM mdlCustomerDetails, EntClientDto MainClient)
        {
            AppErrors appErrors = new AppErrors();
            // Shared status-code-to-description map. Every lookup into it below uses the indexer,
            // so a status code missing from the map throws KeyNotFoundException rather than
            // yielding a blank description.
            Dictionary<string, string> AccStatDesc = Constants.MastersStatusCodes.AccStatusDescription;
            // License status descriptions from code table "IFFLTSTS" in the user's language, used
            // only for the IFTA tab's license status.
            Dictionary<string, string> StatusDesc = _CodeTableQueryService.getAllCodeTable("IFFLTSTS", webContext.UserLanguagePref);
            // Clients of type "S" get no program tabs at all; every other type goes through the
            // per-program checks.
            if (MainClient.clientType != "S")
            {
                Boolean isIFTAAccess = false, isPermitAccess = false, isIRPAccess = false;
                // Access checks run only for external service-provider users (SrvcProviderCan > 0
                // and not internal), and only for apps that are present. For everyone else the
                // three flags stay false and the tab conditions below rely on the other branches
                // instead.
                if (webContext.SrvcProviderCan > 0 && !webContext.IsInternal)
                {
                    if (Constants.IsIFTAAppPresent)
                    {
                        isIFTAAccess = _dashboardQueryService.serviceProviderHasAccess(webContext.SrvcProviderCan, MainClient.can, 0, 0);
                    }
                    if (Constants.IsPermitAppPresent)
                    {
                        isPermitAccess = _dashboardQueryService.serviceProviderHasAccessPermit(webContext.SrvcProviderCan, MainClient.can);
                    }
                    if (Constants.IsIRPAppPresent)
                    {
                        isIRPAccess = _dashboardQueryService.serviceProviderHasAccessIRP(webContext.SrvcProviderCan, MainClient.can);
                    }
                }
                //IRP tab
                if (((webContext.SrvcProviderCan == 0 && !webContext.IsInternal) || webContext.IsInternal) || (webContext.SrvcProviderCan > 0 && !webContext.IsInternal && isIRPAccess))
                {
                    CustomerTab mdlIrpTab = new CustomerTab();

                    AccountDto irpAccount = _irpQueryService.getAccountDto(MainClient.can);
                    if (irpAccount != null)
                    {
                        mdlIrpTab.Can = mdlCustomerDetails.Can;
                        // Status is shown as code, a dash with no spaces, then the description, so
                        // code "X" displays as "X-" plus its description.
                        mdlIrpTab.StatusCode = irpAccount.AcStatusInd + "-" + AccStatDesc[irpAccount.AcStatusInd];
                        mdlIrpTab.StatusEffDate = StringUtil.DateToString(irpAccount.AcStatEffDt);
                    }

                    // The tab is assigned even when no IRP account exists, leaving an empty
                    // CustomerTab in that case.
                    mdlCustomerDetails.CustomerTab = new CustomerTab();
                    mdlCustomerDetails.CustomerTab = mdlIrpTab;
                }

                //IFTA tab
                if ((Constants.IsIFTAAppPresent && webContext.IsInternal) || ((webContext.SrvcProviderCan == 0 && !webContext.IsInternal && Constants.IsIFTAAppPresent) || (webContext.SrvcProviderCan > 0 && !webContext.IsInternal && isIFTAAccess)))
                {
                    CustomerIFTAtabVM IftaVM = new CustomerIFTAtabVM();
                    // The empty tab model set here stays in place when no IFTA client is found.
                    // The outstanding amount below is fetched regardless.
                    mdlCustomerDetails.CustomerIFTAtabVM = new CustomerIFTAtabVM();
                    IfClientDto ifClient = new IfClientDto();
                    ifClient = _entClientQueryService.getCANAccountIFTA(MainClient.can);

                    Decimal amtDue = _dashboardQueryService.GetTotalOutstandingDueForIfta(MainClient.can, webContext.SrvcProviderCan);
                    if (ifClient != null)
                    {
                        IftaVM.Can = MainClient.can;
                        IftaVM.StatusCode = ifClient.AcStatusInd + " - " + AccStatDesc[ifClient.AcStatusInd];
                        IftaVM.StatusEffDate = StringUtil.DateToString(ifClient.AcStatEffDt);
                        // Both the account status and the license status codes must exist in their
                        // maps, or the lookup throws.
                        IftaVM.LicensStatus = ifClient.PrvIfJurSus + " - " + StatusDesc[ifClient.PrvIfJurSus];
                        IftaVM.TotalOutstandingDue = StringUtil.amtToString(amtDue, true);

                        mdlCustomerDetails.CustomerIFTAtabVM = IftaVM;
                    }
                }

                //permit tab
                if (Constants.IsPermitAppPresent && ((webContext.SrvcProviderCan == 0 && !webContext.IsInternal && Constants.IsPermitAppPresent) || webContext.IsInternal || (webContext.SrvcProviderCan > 0 && !webContext.IsInternal && isPermitAccess)))
                {
                    CustomerPERMITtabVM PermitVM = new CustomerPERMITtabVM();
                    mdlCustomerDetails.CustomerPERMITStabVM = new CustomerPERMITtabVM();

                    DataSet permitInsurance = _dashboardQueryService.getPermitInsuranceDets(StringUtil.ConvertToInt(MainClient.can));
                    // Assumes the returned DataSet has at least one table; only the first row of
                    // it is used.
                    if (permitInsurance.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = permitInsurance.Tables[0].AsEnumerable().First();
                        // A null ACCOUNT_NBR is turned into an empty string before conversion, so
                        // the ToString call never sees null.
                        PermitVM.Can = StringUtil.ConvertToInt((dr.Field<object>("ACCOUNT_NBR") == null ? string.Empty : dr.Field<object>("ACCOUNT_NBR")).ToString());
                        // If AC_STAT_IND is null, the description lookup gets a null key and the
                        // Dictionary throws ArgumentNullException.
                        PermitVM.status = dr.Field<object>("AC_STAT_IND")?.ToString() + "-" + AccStatDesc[dr.Field<string>("AC_STAT_IND")];
                        mdlCustomerDetails.CustomerPERMITStabVM = PermitVM;
                    }
                }

                //FTAX tab
                if ((Constants.IsFuelTaxAppPresent && webContext.IsInternal) || (webContext.SrvcProviderCan == 0 && !webContext.IsInternal && Constants.IsFuelTaxAppPresent))
                {
                    CustomerFTAXtabVM FftaxVM = new CustomerFTAXtabVM();
                    mdlCustomerDetails.CustomerFTAXtabVM = new CustomerFTAXtabVM();
                    FtClientDto ftaxClientDto = new FtClientDto();
                    ftaxClientDto = _entClientQueryService.getCANAccountFTAX(MainClient.can);

                    Decimal amtDue = _dashboardQueryService.GetTotalOutstandingDueForFTAX(MainClient.can);
                    if (ftaxClientDto != null)
                    {
                        FftaxVM.Can = MainClient.can;
                        FftaxVM.StatusCode = ftaxClientDto.AcStatusInd + " - " + AccStatDesc[ftaxClientDto.AcStatusInd];
                        // Uses a fixed MM/dd/yyyy format here, unlike the other tabs, which go
                        // through StringUtil.DateToString.
                        FftaxVM.StatusEffDate = ftaxClientDto.AcStatEffDt.ToString("MM/dd/yyyy");
                        FftaxVM.TotalOutstandingDue = StringUtil.amtToString(amtDue, true);
                        mdlCustomerDetails.CustomerFTAXtabVM = FftaxVM;
                    }
                }

                //license tab
                if ((Constants.IsLicenseAppPresent && webContext.IsInternal) || (webContext.SrvcProviderCan == 0 && !webContext.IsInternal && Constants.IsLicenseAppPresent))
                {
                    CustomerOPAHMLtabVM OPAHMLtabVM = new CustomerOPAHMLtabVM();
                    // The license tab gets only an empty view model; no license data is loaded.
                    mdlCustomerDetails.CustomerOPAHMLtabVM = OPAHMLtabVM;
                }


            }
            else
            {
                mdlCustomerDetails.isDisplayAppTabs = false;
            }
            if (webContext.DocumentNameArray.Count > 0)
            {
                showDocument(mdlCustomerDetails);
            }
            // ModelState is cleared before the model is refilled, so posted values do not override
            // the freshly loaded ones. The only error left afterward is the lock warning added at
            // the end.
            ModelState.Clear();

            #region "Fill main DTO to customer details model"
            mdlCustomerDetails.setCustomerModel(MainClient);

            #endregion

            // Can is read after setCustomerModel has run on the client record.
            int can = Convert.ToInt32(mdlCustomerDetails.Can);
            List<MvCustCrEscrowDto> EntCrEscrowdto = _paymentQueryService.getMvCustCrEscrowDtosAll(can);

            EntClientDto _EntClientDto = new EntClientDto();
            mdlCustomerDetails.LastUpdTimeStmp = StringUtil.DateTimeToString(MainClient.lastUpdTs);
            ViewBag.LastUpdateUserId = MainClient.lastUpdUserId;
            mdlCustomerDetails.LastUpdUserIDSup = Constants.AppUtil.TruncatedUserId(MainClient.lastUpdUserId);
            mdlCustomerDetails.SupplementOfficeID = MainClient.OfficeId;
            mdlCustomerDetails.CredLangPref = MainClient.CredLangPref;
            // Requires exactly one address of type "P": Single throws on zero or several matches,
            // and Find returning null would throw on .JurList. The matching jurisdiction item, if
            // any, is then marked as selected.
            SelectListItem val = mdlCustomerDetails.Addressess.Find(a => a.AddressType == "P").JurList.Find(a => a.Value == mdlCustomerDetails.Addressess.Single(x => x.AddressType == "P").Jur);
            if (val != null)
            {
                mdlCustomerDetails.Addressess.Find(a => a.AddressType == "P").JurList.Find(a => a.Value == mdlCustomerDetails.Addressess.Single(x => x.AddressType == "P").Jur).Selected = true;
            }

            #region "Comments"
            List<CommentDtoVO> EntCommentDtos = _CommentQueryService.getCommentDtosForCommon("ENT", StringUtil.numberToString(mdlCustomerDetails.Can.Value), "ACCOUNTNO", "CLIENT");
            // External users see only comments they last updated themselves or whose access level
            // is "P"; internal users see all of them.
            if (!webContext.IsInternal)
                EntCommentDtos = EntCommentDtos.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();

            // Every comment that passes the filter is marked editable before conversion to view
            // models.
            EntCommentDtos.ForEach(a => a.EditableComment = true);
            mdlCustomerDetails.commentsVM1 = new CommentsVM() { editComment = new CommentsModel() { commentType = "CLIENT" }, CommentList = new List<CommentsModel>() };
            mdlCustomerDetails.commentsVM1.CommentList = mdlCustomerDetails.commentsVM1.SetCommentList(EntCommentDtos);
            #endregion
            if (EntCrEscrowdto.Count > 0)
            {
                // Each total sums CrAmtCur over rows of one escrow pay type, and an absent type
                // sums to 0. For example, two "UIESCENT" rows of 10.5 and 4 give "14.50".
                mdlCustomerDetails.EntEscrow = EntCrEscrowdto.Where(a => a.EscrowPayType == "UIESCENT").Sum(a => a.CrAmtCur).ToString("0.00");
                mdlCustomerDetails.IrpEscrow = EntCrEscrowdto.Where(a => a.EscrowPayType == "UIESCIRP").Sum(a => a.CrAmtCur).ToString("0.00");
                mdlCustomerDetails.IftaEscrow = EntCrEscrowdto.Where(a => a.EscrowPayType == "UIESCIFT").Sum(a => a.CrAmtCur).ToString("0.00");
            }
            else
            {
                mdlCustomerDetails.EntEscrow = "0.00";
                mdlCustomerDetails.IrpEscrow = "0.00";
                mdlCustomerDetails.IftaEscrow = "0.00";
            }

            #region "Documents"

            // Loads documents of type "CST" for this CAN, with zero for the other four keys. The
            // section is filled only when at least one document exists.
            List<McsDocumentRelIrpDto> documentList = _DocumentQueryService.getMcsDocumentRelIrpDtoList(MainClient.can, 0, 0, 0, 0, "CST");
            if (documentList.Count > 0)
            {
                FillDocumentSection(documentList, mdlCustomerDetails);
            }
            #endregion

            // Each flag is true only for an exact "Y"; any other value, including null, gives
            // false.
            mdlCustomerDetails.bankruptcy = MainClient.BankRPTCY_F == "Y" ? true : false;
            mdlCustomerDetails.BankruptcyFileDate = StringUtil.DateToString(MainClient.BankEndDate);
            mdlCustomerDetails.certiFundLastDate = StringUtil.DateToString(MainClient.BadCheckLastDate);
            mdlCustomerDetails.cashOnly = MainClient.CashOnly_F == "Y" ? true : false;
            mdlCustomerDetails.EscrowAllowed = MainClient.PrePaidF == "Y" ? true : false;

            mdlCustomerDetails.IRPLegacyNo = MainClient.irpLegacyNbr;

            mdlCustomerDetails.currentNSF = MainClient.NSFFlag == "Y" ? true : false;
            mdlCustomerDetails.MinEscrowBalanceAmount = MainClient.MinEscrowBalM;
            // The vendor id and address are copied only when present: a blank id or a non-positive
            // address id leaves the model's existing value.
            if (MainClient.bussClient.ApVendorId != null && MainClient.bussClient.ApVendorId.Trim() != "")
            {
                mdlCustomerDetails.ApVendorId = MainClient.bussClient.ApVendorId;
            }
            if (MainClient.bussClient.ApVendorAddr > 0)
            {
                mdlCustomerDetails.ApAddressId = MainClient.bussClient.ApVendorAddr;
            }
            mdlCustomerDetails.NsfClient = new List<NsfClientVM>();
            if (MainClient.NsfCheck != null)
            {
                foreach (EntNsfCheckDto EntNsfCheckDt in MainClient.NsfCheck)
                {
                    NsfClientVM nsfClient = new NsfClientVM();
                    // Each NSF check becomes a row in which empty values turn into null. That
                    // means a non-positive amount, DateTime.MinValue as the date, or a blank check
                    // number.
                    if (EntNsfCheckDt.CheckAmt > 0)
                    {
                        nsfClient.CheckAmt = EntNsfCheckDt.CheckAmt;
                    }
                    else
                    {
                        nsfClient.CheckAmt = null;
                    }
                    if (EntNsfCheckDt.CheckDate != DateTime.MinValue)
                    {
                        nsfClient.CheckDate = EntNsfCheckDt.CheckDate;
                    }
                    else
                    {
                        nsfClient.CheckDate = null;
                    }
                    if (EntNsfCheckDt.CheckNo != null && EntNsfCheckDt.CheckNo.Trim() != "")
                    {
                        nsfClient.CheckNbr = EntNsfCheckDt.CheckNo.ToString();
                    }
                    else
                    {
                        nsfClient.CheckNbr = null;
                    }
                    mdlCustomerDetails.NsfClient.Add(nsfClient);
                }
            }

            // With no NSF checks on file, the list is padded with blank rows, as many as the
            // NsfCheckEntry setting. A setting of 3 gives three empty rows.
            if (MainClient.NsfCheck == null || !(MainClient.NsfCheck.Count > 0))
            {
                for (int i = 0; (i < Convert.ToInt32(Constants.UtilSettings.NsfCheckEntry)); i++)
                {
                    NsfClientVM nsfClient = new NsfClientVM();
                    mdlCustomerDetails.NsfClient.Add(nsfClient);
                }
            }

            mdlCustomerDetails.IRPJur = MainClient.bussClient.IrpJur;
            mdlCustomerDetails.IFTAJur = MainClient.bussClient.IftaJur;
            mdlCustomerDetails.MobileIND = MainClient.bussClient.MobileIND == "Y" ? true : false;

            // Only the first two addresses get their zip code converted, each according to its own
            // jurisdiction.
            if (mdlCustomerDetails.Addressess.Count > 0)
            {
                if (mdlCustomerDetails.Addressess[0].Zip != null)
                {
                    mdlCustomerDetails.Addressess[0].Zip = Constants.AppUtil.convertZipCode(mdlCustomerDetails.Addressess[0].Zip, mdlCustomerDetails.Addressess[0].Jur);
                }
                if (mdlCustomerDetails.Addressess.Count > 1 && mdlCustomerDetails.Addressess[1].Zip != null)
                {
                    mdlCustomerDetails.Addressess[1].Zip = Constants.AppUtil.convertZipCode(mdlCustomerDetails.Addressess[1].Zip, mdlCustomerDetails.Addressess[1].Jur);
                }
            }
            mdlCustomerDetails.CellNo = Constants.AppUtil.convertPhoneNo(mdlCustomerDetails.CellNo);
            mdlCustomerDetails.BusinessPhone = Constants.AppUtil.convertPhoneNo(mdlCustomerDetails.BusinessPhone);
            mdlCustomerDetails.FaxNo = Constants.AppUtil.convertPhoneNo(mdlCustomerDetails.FaxNo);

            bindDdlCustomerDetials(mdlCustomerDetails);
            // Recomputed from the client type, so this matches the false set earlier for "S"
            // clients and is true for all others.
            mdlCustomerDetails.isDisplayAppTabs = MainClient.clientType != "S";

            Dictionary<string, string> clientype = new();
            clientype.Add("C", AppResources.hdrCarrier);
            clientype.Add("S", AppResources.lblServiceProvider);
            mdlCustomerDetails.clientTypeList = Constants.AppUtil.getSelectListItemsWithCode(clientype, true).ToSelectListItems();
            // Any client type other than "S", including null, is normalized to "C" so it matches
            // an entry in the type list.
            if (mdlCustomerDetails.ClientType != "S")
            {
                mdlCustomerDetails.ClientType = "C";
            }
            AccountDto mvAccount = _irpQueryService.getAccountDto(StringUtil.ConvertToInt(mdlCustomerDetails.Can));
            // The lock warning is considered only when an IRP account exists and the current
            // function is "CustomerInquiry", compared case-insensitively.
            if (mvAccount != null && StringUtil.equalsIgnoreCase(mdlCustomerDetails.IrpFunction, "CustomerInquiry"))
            {
                // Applies only when the base jurisdiction is "ID" and at least one of the
                // payment-plan, late-payment or audit locks is "Y".
                if ((StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")) && ((StringUtil.equalsIgnoreCase(mvAccount.AccountLockPaymentPlanF, "Y") || StringUtil.equalsIgnoreCase(mvAccount.AccountLockLatePF, "Y")) || StringUtil.equalsIgnoreCase(mvAccount.AuditLockF, "Y")))
                {
                    // Message ENTCLT271 is filled with the service fee of transaction "RINST",
                    // formatted as an amount.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT271", StringUtil.amtToString(StringUtil.ConvertToDecimal(_CodeTableQueryService.getCdSrvcTransDto("RINST").SrvcFeeAmt))));
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            return mdlCustomerDetails;
        }

        #endregion

        #region "Action Methods"

        /// <summary>
        /// Builds an empty search model for the standard customer search page. Before rendering, it
        /// clears ModelState and the stored DBA name.
        /// </summary>
        private ActionResult CustomerSearch()
        {
            AppErrors appErrors = new AppErrors();
            CustomerSearchVM mdlCustomerSearch = new CustomerSearchVM();
            ModelState.Clear();
            webContext.DbaName = string.Empty;
            // Only non-internal user types (anything other than "I", case-insensitive) get
            // SetRequiredProp applied to the search model.
            if (!StringUtil.equalsIgnoreCase(webContext.UserType, "I"))
            {
                SetRequiredProp(mdlCustomerSearch);
            }
            if (webContext.IrpFunction == "search_client" || webContext.IrpFunction == "New Client")
            {
                // For the "search_client" and "New Client" functions, the TIN is pre-filled as
                // nine zero-padded digits and message ENTCLT133 is added with the same padded
                // value. For example, Tin 12345 becomes "000012345".
                mdlCustomerSearch.TIN = (webContext.Tin).ToString("000000000");
                appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT133"), webContext.Tin.ToString().PadLeft(9, '0')), false));
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
        }

        /// <summary>
        /// Same TIN pre-fill and message as CustomerSearch, but it renders the other search view
        /// and does not reset the DBA name or apply SetRequiredProp.
        /// </summary>
        private ActionResult CustomerSearchWithoutTIN_USDOT()
        {
            AppErrors appErrors = new AppErrors();
            CustomerSearchVM mdlCustomerSearch = new CustomerSearchVM();
            ModelState.Clear();
            if (webContext.IrpFunction == "search_client" || webContext.IrpFunction == "New Client")
            {
                mdlCustomerSearch.TIN = (webContext.Tin).ToString("000000000");
                appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT133"), webContext.Tin.ToString().PadLeft(9, '0')), false));
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.CustomerSearchWithoutTIN_USDOT.ToString(), mdlCustomerSearch);
        }
        #endregion

    }
}
