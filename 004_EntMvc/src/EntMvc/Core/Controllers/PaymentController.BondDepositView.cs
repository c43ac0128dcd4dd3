/*
 * Supports the bond deposit step of the payment flow. BondDepositView_Proceed turns a posted bond
 * into a prepaid escrow deposit and an invoice, then writes the new invoice id and escrow number
 * back onto the bond record. It ends by redirecting to the cart payment page. getBondDepositGrid
 * answers a DataTables server-side request with the account's "PST" bonds of the chosen bond type,
 * one string array per bond.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Dto;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.MVC;
using Utility.Standard.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntDataLayer.Standard.Dao;
using EntUICOutbound.Standard;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;

namespace EntMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        private static AppLogger logger = new AppLogger(typeof(PaymentController));


        /// <summary>
        /// Not reachable as a routed action; it is called from other controller code with a bound
        /// EscrowDepositVM.
        /// </summary>
        [NonAction]
        public ActionResult BondDepositView_Proceed(EscrowDepositVM model)
        {
            // Clears any posted validation state so that it does not carry into the flow that
            // follows.
            ModelState.Clear();
            MvCustCrEscrowDto mvCustCrEscrowDto = null;
            decimal mailSpan = Convert.ToDecimal(model.BondAmt);
            int can = Convert.ToInt32(model.AccountNo);
            string ApplicationType = "";


            Dictionary<string, string> EscrowType = Constants.EscrowWithApp.EscrowWithApplication;
            // A display value such as "CODE - Label" is reduced to "CODE" so that it can match a
            // dictionary key.
            if (model.EscrowType.Contains("-"))
            {
                string[] EscrowTypeArr = model.EscrowType.Split('-');
                model.EscrowType = EscrowTypeArr[0].Trim();
            }

            // Dictionary keys are unique, so at most one value matches, and an unknown escrow type
            // leaves ApplicationType null.
            model.ApplicationType = EscrowType.Where(x => x.Key.Equals(model.EscrowType)).Select(a => a.Value).LastOrDefault();
            ApplicationType = model.ApplicationType;

            // The escrow record is built only for a positive bond amount; with zero or a negative
            // amount the deposit list stays empty.
            if (mailSpan > 0)
                mvCustCrEscrowDto = getMvCustCrEscrow(mailSpan, model.EscrowType, can, ApplicationType, webContext);

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();



            if (mvCustCrEscrowDto != null)
            {
                // The bond uid is stored as the prepay session id so that the escrow entry stays
                // tied to this bond.
                mvCustCrEscrowDto.PrePaySessionId = model.bondUid;
                mvCustCrEscrowDtoList.Add(mvCustCrEscrowDto);
            }
            model.DepositAmt = model.BondAmt;
            model.USDDepositAmt = model.BondAmt;   // the invoice of a UI (USD) bond reads its amount here
            EntInvoiceDto entInvoiceDto = getEntInvoiceDto(webContext, model);

            // The deposit list is passed to the command service, which fills in the invoice id and
            // escrow number read below.
            _paymentCommandService.initPrePaidDeposit(mvCustCrEscrowDtoList, entInvoiceDto, webContext.ToSessionContext());


            McsBondDto mcsBondDto = _mcsBondQueryService.getMcsBondDto(model.bondUid);


            // Reading entry 0 requires that the escrow record was added above, which happens only
            // for a positive bond amount.
            mcsBondDto.InvId = Convert.ToInt32(mvCustCrEscrowDtoList[0].InvoiceId);   // initPrePaidDeposit sets the invoice under InvoiceId
            mcsBondDto.EscrowNo = mvCustCrEscrowDtoList[0].EscrowNbr;

            // The bond is stamped with the current time and user and saved together with its new
            // invoice and escrow links.
            mcsBondDto.LastUpdTs = DateTime.Now;
            mcsBondDto.LastUpdUserid = webContext.UserId;

            _mcsBondCommandService.updateMcsBondDto(mcsBondDto);

            // Payment continues on the cart page through CartPayment's ProcessRequest with the
            // CartPaymentView display page.
            return RedirectToAction("ProcessRequest", "CartPayment", new { displayPage = ControllerConstants.DisplayPage.CartPaymentView });
        }

        public ActionResult getBondDepositGrid(JQueryDataTableParamModel param)
        {
            // A blank AccountNo becomes account 0; any other value is converted to an int.
            int can = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : StringUtil.ConvertToInt(Request.Form["AccountNo"]);
            string licenseType = Request.Form["LicenseType"].ToString().Trim();
            // Any other license type, including blank, maps to LPG. A permit bond is saved with the licence type O/O
            // (LICENSETYPE, as NEW BOND and the bond reports name it).
            string bondType = licenseType == "UIBNDIFT" ? "IFTA" :
                licenseType == "UIBNDPMT" ? "O/O" :
                licenseType == "UIBNDCNG" ? "CNG" : "LPG";
            // Both counts stay -1 in the response, so overMaxClientDownLoad is false whenever the
            // configured maximum is zero or more.
            int TotalRecordCount = -1;
            int TotalDisplayRecordCount = -1;
            string sortColumn = string.Empty;
            // The sort column name is picked from the comma-separated sColumns by the posted
            // index; for example, "a,b,c" with iSortCol_0 = 1 gives "b".
            int sortColumnIndex = Convert.ToInt32(Request.Form["iSortCol_0"]);
            string sortDirection = Request.Form["sSortDir_0"].ToString();
            sortColumn = param.sColumns.Split(',')[sortColumnIndex];

            // Fetches the account's bonds of the mapped type with "CSH" and -1 as the remaining
            // filters, then keeps only those with status "PST".
            IList<McsBondDto> mcsBondDtoList = _mcsBondQueryService.getMcsBondDto(can, bondType, "CSH", (short)-1);
            mcsBondDtoList = mcsBondDtoList.Where(a => a.BondStatus == "PST").ToList();

            // Each bond becomes a seven-column row. Column 0 passes uid, account, amount and
            // license type, joined by Constants.CmndStrSep, through getZenleVikForUrl. Columns 3
            // to 5 are code-table descriptions in the user's language.
            var stringReceiptID = from t in mcsBondDtoList
                                  select new[]{
									//0  //encrypted string for submit
									_ServiceUtil.getZenleVikForUrl(t.Uid.ToString() + Constants.CmndStrSep +
                                    t.Can.ToString() + Constants.CmndStrSep + 
                                    t.BondAmount.ToString() + Constants.CmndStrSep + 
                                    licenseType),

                                    //1
                                    t.Uid.ToString(),
                                    //2
                                    t.Can.ToString(),
                                    //3
                                     _CodeTableQueryService.getCodeTableDesc
                                    ("LICENSETYPE",
									t.LicenseType.ToString(), webContext.UserLanguagePref),
                                    //4

                                     _CodeTableQueryService.getCodeTableDesc
                                    ("BONDTYPE",
									t.BondType.ToString(), webContext.UserLanguagePref),
                                    //5
                                     _CodeTableQueryService.getCodeTableDesc
                                          ("BONDSTAT",
									t.BondStatus.ToString(), webContext.UserLanguagePref),

                                    //6
                                    t.BondAmount.ToString()
									};

            // The field names follow the legacy DataTables server-side protocol, and sEcho is
            // returned unchanged so that the client can match this reply to its request.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = TotalRecordCount,
                iTotalDisplayRecords = TotalDisplayRecordCount,
                aaData = stringReceiptID,
                overMaxClientDownLoad = (TotalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });

        }
    }
}
