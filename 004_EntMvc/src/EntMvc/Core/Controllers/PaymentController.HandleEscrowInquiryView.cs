/*
 * Builds the escrow and account credit inquiry page for a business account, or handles the Search
 * and Quit buttons posted back from it. On a first request, the "id" query value is decrypted and
 * split on "##". The first segment selects the pay type and the second is the account number. The
 * segment count and the pay type decide whether the page lists current credit rows, rebuilds the
 * default panel, or opens the history page for one pay type. The escrow rows are fetched through
 * the payment query service, filtered to status "AVL", and given display descriptions from the
 * shared description map. Some pay types also get supplement details from the IRP query service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using System.Dynamic;
using System.Web;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        #region Escrow Inquiry
        /// <summary>
        /// handles the view for Escrow Inquiry
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        public ActionResult HandleEscrowInquiryView(IFormCollection incommingFormCollection)
        {
            // Each request starts from a fresh view model, so nothing carries over between
            // requests except what binding and the query string supply.
            EscrowInquiryVM model = new EscrowInquiryVM();
            // Stays null unless a branch below picks a view or action, so some paths return null
            // to MVC.
            ActionResult result = null;
            // Binds the request values into the model before any decision is made; on a post back,
            // form_button_Name comes from this binding. Wait() blocks until binding finishes, and
            // the bool result is not checked.
            TryUpdateModelAsync(model).Wait();
            // IsPostBack comes from the base controller and splits the method in two: button
            // handling for a submitted form, and building the page from the encrypted link on a
            // first request.
            if (IsPostBack)
            {
                // The posted button name picks the action. Any name other than Search or Quit
                // falls to the default case and leaves result null.
                switch (model.form_button_Name)
                {
                    // EscrowInquiry receives the bound model and produces the result for a search.
                    case Buttons.BUTTON_Search:
                        result = EscrowInquiry(model);
                        break;
                    // Quit produces the result for leaving the page and does not use the model.
                    case Buttons.BUTTON_Quit:
                        result = Quit();
                        break;

                    // Unknown or missing button names do nothing here, so the method returns null
                    // for them.
                    default: break;
                }
            }
            else
            {
                // "id" carries the encrypted pay type, account and optional prepay segments that
                // drive every branch of the first-request path.
                string link = Constants.AppUtil.getQueryStringValue("id");
                string search = Constants.AppUtil.getQueryStringValue("search");
                TryUpdateModelAsync(model).Wait();

                // Collects the pay type code for the branch that is taken, in the form
                // getMvCustCrEscrowDtosForPayType expects: a list holding one code.
                List<string> paytypes = new List<string>();
                // Maps each escrow pay type code to its display text. Later lookups index this map
                // directly, so every code shown on the page must be a key in it, or the indexer
                // throws KeyNotFoundException.
                Dictionary<string, string> dicEscrowWithdesc = EscrowWithdescription.EscrowWithdesc;

                // With no id the page is not built and result stays null.
                if (StringUtil.isNotBlank(link))
                {
                    // The id value is decoded by getCelticDecryptionForUrl into a plain
                    // "##"-separated string before any segment is read.
                    var currentLink = _ServiceUtil.getCelticDecryptionForUrl(link);
                    // RemoveEmptyEntries drops empty pieces, so "UIESCIFT####12345" and
                    // "UIESCIFT##12345" both give ["UIESCIFT", "12345"], length 2. Segment 0 is
                    // the pay type code, segment 1 the account number, and segment 3, when
                    // present, the prepay number.
                    var result1 = currentLink.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);

                    // Looks up the code table entry for the pay type in segment 0. Only the
                    // history branch further down reads it, for its currency type and description
                    // text.
                    var currencyDto = _CodeTableQueryService.getCdPayTypeDto(result1[0]);
                    // The whole page-building block runs only when the split produced at least one
                    // segment.
                    if (result1 != null && result1.Length != 0)
                    {
                        IEntClientQueryService entClientQueryService = _entClientQueryService;

                        // Segment 1 is converted to an int and used as the client account number,
                        // so the decoded id must hold at least two segments. The returned client
                        // record supplies the names shown on both views.
                        var EntClientDto = entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(result1[1]));

                        // AccountNo is nullable; it is filled here so the account credit branch
                        // can pass AccountNo.Value to the payment query.
                        model.AccountNo = StringUtil.ConvertToInt(result1[1]);
                        // Legal name and DBA name are copied from the client's business record.
                        // The history branch copies the same two fields into its own model.
                        model.LegalName = EntClientDto.bussClient.BussName;
                        model.DBAName = EntClientDto.bussClient.dbaName;

                        //BReq5086 (Escrow)
                        if (StringUtil.equalsIgnoreCase(result1[0], AppResources.lblAccountCredit1))
                        {
                            // Fetches every escrow credit row for the account, across all pay
                            // types, for the combined account credit listing.
                            List<MvCustCrEscrowDto> dtos = _paymentQueryService.getMvCustCrEscrowDtosAll(model.AccountNo.Value);
                            // Picks out the "UIIPR" rows with a case-insensitive match, so they
                            // can be folded into a single summary line.
                            var UIIPR = dtos.Where(x => StringUtil.equalsIgnoreCase(x.EscrowPayType, "UIIPR")).ToList();
                            if (UIIPR.Count > 0)
                            {
                                // Totals the current credit amounts of all UIIPR rows. For
                                // example, rows of 25.00 and 75.50 give 100.50.
                                decimal Prpaysum = UIIPR.Sum(x => x.CrAmtCur);
                                // Removes the individual UIIPR rows from the list so that only the
                                // summary row added below represents them. This match is an exact
                                // string comparison.
                                dtos.RemoveAll(a => a.EscrowPayType == "UIIPR");

                                // The summary row carries only a pay type and an amount; its other
                                // fields keep their defaults.
                                MvCustCrEscrowDto UIIPRVar = new MvCustCrEscrowDto();
                                UIIPRVar.EscrowPayType = "UIIPR";
                                // Only the status of the first UIIPR row decides the summary
                                // amount. If it is "AVL", the full total is shown (100.50 in the
                                // example above); otherwise the row shows 0.00, whatever the other
                                // rows' statuses are.
                                if (UIIPR[0].EscrowStatInd == "AVL")
                                {
                                    UIIPRVar.CrAmtCur = Prpaysum;
                                }
                                else
                                {
                                    // Any status other than "AVL" on the first row zeroes the
                                    // summary amount.
                                    UIIPRVar.CrAmtCur = 0.00M;
                                }
                                // The summary row goes at the end of the list, after the other pay
                                // types' rows.
                                dtos.Add(UIIPRVar);
                            }

                            // An account with no escrow rows at all still gets one line, so the
                            // page always has at least one row to render.
                            if (dtos.Count > 0)
                            {
                                // The model's list receives the same row objects as dtos.
                                // MvCustCrEscrowDto is a class, so the renaming loop below also
                                // changes the rows the view will display.
                                model.MvCustCrEscrowDtos.AddRange(dtos);
                                // Replaces each row's pay type code with its display description
                                // after the rows are already in the model, relying on the shared
                                // references.
                                for (int i = 0; i < dtos.Count; i++)
                                {
                                    // Every pay type returned by the query, and "UIIPR" for the
                                    // summary row, must be a key in the description map, or this
                                    // indexer throws.
                                    dtos[i].EscrowPayType = dicEscrowWithdesc[dtos[i].EscrowPayType];
                                }
                            }
                            else
                            {
                                // The placeholder has a 0.00 amount and no pay type description,
                                // unlike the per-type placeholders further down, which carry the
                                // requested type's description.
                                MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                dto.CrAmtCur = 0.00M;
                                model.MvCustCrEscrowDtos.Add(dto);
                            }

                            // Chooses the account credit inquiry view. If there are also exactly
                            // two segments and segment 0 matches none of the codes tested below,
                            // the final else of that chain calls FillViewPanel on the same model
                            // and reassigns result to the same view.
                            result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                        }
                        // Exactly two segments (pay type and account) lead to the single pay type
                        // listing; three or more lead to the history page.
                        if (result1.Length == 2)
                        {
                            // UIIPR rows get their supplement details written into TransactionType
                            // before they are shown; several other codes further down follow the
                            // same pattern.
                            if (StringUtil.equalsIgnoreCase(result1[0], "UIIPR"))
                            {
                                // The single-code list tells the helper which pay type to load.
                                paytypes.Add("UIIPR");
                                // The helper gets the model, the one-code list and the description
                                // map, and its returned rows are filtered here before anything is
                                // added to the model.
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                // Keeps only rows whose status is exactly "AVL"; rows with any
                                // other status are dropped from this listing.
                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    // Each available row is enriched and then added to the model
                                    // one at a time, keeping the helper's order.
                                    for (int i = 0; i < MvCustCrEscrowDtos.Count; i++)
                                    {
                                        // PrePaySessionId links the escrow row to a supplement
                                        // record. A null result leaves the row's TransactionType
                                        // as the helper returned it.
                                        var supp = _irpQueryService.getSupplementDetails(MvCustCrEscrowDtos[i].PrePaySessionId);
                                        if (supp != null)
                                        {
                                            // Builds a compact reference from the supplement.
                                            // Fleet and supplement numbers are padded to at least
                                            // three digits with "000", so account 12345, fleet 7
                                            // and supplement 3 give "AC#:12345;FL#:007;FLYR#:"
                                            // followed by the expiry value, then ";SUPP#:003".
                                            // Numbers longer than three digits are not cut.
                                            MvCustCrEscrowDtos[i].TransactionType = "AC#:" + supp.AccountNbr.ToString() + ";FL#:" + supp.FltNbr.ToString("000") + ";FLYR#:" + supp.FltExpCcYy.ToString() + ";SUPP#:" + supp.SuppNbr.ToString("000");
                                        }
                                        // The row is added whether or not a supplement was found.
                                        model.MvCustCrEscrowDtos.Add(MvCustCrEscrowDtos[i]);
                                    }
                                }
                                else
                                {
                                    // When no available rows remain, one zero-amount placeholder
                                    // row is shown instead of an empty table.
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    // The placeholder is labelled with the description of the
                                    // requested code, so that code must be a key in the
                                    // description map.
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                // Every recognised pay type branch renders the same account credit
                                // inquiry view with the filled model.
                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIESCENT"))
                            {
                                // Escrow codes in this run of branches load, filter and add rows
                                // without any supplement lookup.
                                paytypes.Add("UIESCENT");
                                // Same helper call as the other branches; only the code in
                                // paytypes differs.
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                // Same "AVL" filter as every single pay type branch, applied to
                                // the helper's result.
                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    // Available rows are added as returned, with no
                                    // TransactionType enrichment.
                                    model.MvCustCrEscrowDtos.AddRange(MvCustCrEscrowDtos);
                                }
                                else
                                {
                                    // The empty case shows a zero line labelled with the requested
                                    // code's description.
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                // The view is the same one used by every other pay type branch.
                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIESCIRP"))
                            {
                                // Handled the same way as UIESCENT: load, keep "AVL" rows, or show
                                // a zero placeholder.
                                paytypes.Add("UIESCIRP");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    model.MvCustCrEscrowDtos.AddRange(MvCustCrEscrowDtos);
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIESCIFT"))
                            {
                                // Another escrow code that follows the plain load, filter and add
                                // pattern.
                                paytypes.Add("UIESCIFT");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    model.MvCustCrEscrowDtos.AddRange(MvCustCrEscrowDtos);
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIESCLPG"))
                            {
                                // Same plain pattern; the placeholder label depends on "UIESCLPG"
                                // being in the description map.
                                paytypes.Add("UIESCLPG");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    model.MvCustCrEscrowDtos.AddRange(MvCustCrEscrowDtos);
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIESCCNG"))
                            {
                                // Same plain pattern for this escrow code.
                                paytypes.Add("UIESCCNG");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    model.MvCustCrEscrowDtos.AddRange(MvCustCrEscrowDtos);
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIESCPMT"))
                            {
                                // Same plain pattern for this escrow code.
                                paytypes.Add("UIESCPMT");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    model.MvCustCrEscrowDtos.AddRange(MvCustCrEscrowDtos);
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIESCOPA"))
                            {
                                // Same plain pattern for this escrow code.
                                paytypes.Add("UIESCOPA");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    model.MvCustCrEscrowDtos.AddRange(MvCustCrEscrowDtos);
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIBNDIFT"))
                            {
                                // The bond codes in the next branches follow the same plain
                                // pattern as the escrow codes above.
                                paytypes.Add("UIBNDIFT");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    model.MvCustCrEscrowDtos.AddRange(MvCustCrEscrowDtos);
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIBNDPMT"))
                            {
                                // Same plain pattern for this bond code.
                                paytypes.Add("UIBNDPMT");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    model.MvCustCrEscrowDtos.AddRange(MvCustCrEscrowDtos);
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIBNDLPG"))
                            {
                                // Same plain pattern for this bond code.
                                paytypes.Add("UIBNDLPG");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    model.MvCustCrEscrowDtos.AddRange(MvCustCrEscrowDtos);
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIBNDCNG"))
                            {
                                // Same plain pattern for this bond code.
                                paytypes.Add("UIBNDCNG");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    model.MvCustCrEscrowDtos.AddRange(MvCustCrEscrowDtos);
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "CIIPR"))
                            {
                                // Handled the same way as UIIPR: available rows get their
                                // supplement reference before they are added.
                                paytypes.Add("CIIPR");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    for (int i = 0; i < MvCustCrEscrowDtos.Count; i++)
                                    {
                                        // Looks up the supplement for each available row, as in
                                        // the UIIPR branch.
                                        var supp = _irpQueryService.getSupplementDetails(MvCustCrEscrowDtos[i].PrePaySessionId);
                                        if (supp != null)
                                        {
                                            // Same reference format as the UIIPR branch, so
                                            // changes to the format must be made in every
                                            // enriching branch to keep them consistent.
                                            MvCustCrEscrowDtos[i].TransactionType = "AC#:" + supp.AccountNbr.ToString() + ";FL#:" + supp.FltNbr.ToString("000") + ";FLYR#:" + supp.FltExpCcYy.ToString() + ";SUPP#:" + supp.SuppNbr.ToString("000");
                                        }
                                        model.MvCustCrEscrowDtos.Add(MvCustCrEscrowDtos[i]);
                                    }
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "CIOPR"))
                            {
                                // Enriched with supplement details, like CIIPR.
                                paytypes.Add("CIOPR");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    for (int i = 0; i < MvCustCrEscrowDtos.Count; i++)
                                    {
                                        var supp = _irpQueryService.getSupplementDetails(MvCustCrEscrowDtos[i].PrePaySessionId);
                                        if (supp != null)
                                        {
                                            MvCustCrEscrowDtos[i].TransactionType = "AC#:" + supp.AccountNbr.ToString() + ";FL#:" + supp.FltNbr.ToString("000") + ";FLYR#:" + supp.FltExpCcYy.ToString() + ";SUPP#:" + supp.SuppNbr.ToString("000");
                                        }
                                        model.MvCustCrEscrowDtos.Add(MvCustCrEscrowDtos[i]);
                                    }
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIOPR"))
                            {
                                // Enriched with supplement details, like CIIPR.
                                paytypes.Add("UIOPR");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    for (int i = 0; i < MvCustCrEscrowDtos.Count; i++)
                                    {
                                        var supp = _irpQueryService.getSupplementDetails(MvCustCrEscrowDtos[i].PrePaySessionId);
                                        if (supp != null)
                                        {
                                            MvCustCrEscrowDtos[i].TransactionType = "AC#:" + supp.AccountNbr.ToString() + ";FL#:" + supp.FltNbr.ToString("000") + ";FLYR#:" + supp.FltExpCcYy.ToString() + ";SUPP#:" + supp.SuppNbr.ToString("000");
                                        }
                                        model.MvCustCrEscrowDtos.Add(MvCustCrEscrowDtos[i]);
                                    }
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "CIISC"))
                            {
                                // Enriched with supplement details, like CIIPR.
                                paytypes.Add("CIISC");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    for (int i = 0; i < MvCustCrEscrowDtos.Count; i++)
                                    {
                                        var supp = _irpQueryService.getSupplementDetails(MvCustCrEscrowDtos[i].PrePaySessionId);
                                        if (supp != null)
                                        {
                                            MvCustCrEscrowDtos[i].TransactionType = "AC#:" + supp.AccountNbr.ToString() + ";FL#:" + supp.FltNbr.ToString("000") + ";FLYR#:" + supp.FltExpCcYy.ToString() + ";SUPP#:" + supp.SuppNbr.ToString("000");
                                        }
                                        model.MvCustCrEscrowDtos.Add(MvCustCrEscrowDtos[i]);
                                    }
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIISC"))
                            {
                                // Enriched with supplement details, like CIIPR.
                                paytypes.Add("UIISC");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    for (int i = 0; i < MvCustCrEscrowDtos.Count; i++)
                                    {
                                        var supp = _irpQueryService.getSupplementDetails(MvCustCrEscrowDtos[i].PrePaySessionId);
                                        if (supp != null)
                                        {
                                            MvCustCrEscrowDtos[i].TransactionType = "AC#:" + supp.AccountNbr.ToString() + ";FL#:" + supp.FltNbr.ToString("000") + ";FLYR#:" + supp.FltExpCcYy.ToString() + ";SUPP#:" + supp.SuppNbr.ToString("000");
                                        }
                                        model.MvCustCrEscrowDtos.Add(MvCustCrEscrowDtos[i]);
                                    }
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }

                            else if (StringUtil.equalsIgnoreCase(result1[0], "CIOSC"))
                            {
                                // Enriched with supplement details, like CIIPR.
                                paytypes.Add("CIOSC");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    for (int i = 0; i < MvCustCrEscrowDtos.Count; i++)
                                    {
                                        var supp = _irpQueryService.getSupplementDetails(MvCustCrEscrowDtos[i].PrePaySessionId);
                                        if (supp != null)
                                        {
                                            MvCustCrEscrowDtos[i].TransactionType = "AC#:" + supp.AccountNbr.ToString() + ";FL#:" + supp.FltNbr.ToString("000") + ";FLYR#:" + supp.FltExpCcYy.ToString() + ";SUPP#:" + supp.SuppNbr.ToString("000");
                                        }
                                        model.MvCustCrEscrowDtos.Add(MvCustCrEscrowDtos[i]);
                                    }
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else if (StringUtil.equalsIgnoreCase(result1[0], "UIOSC"))
                            {
                                // Enriched with supplement details, like CIIPR.
                                paytypes.Add("UIOSC");
                                var MvCustCrEscrowDtos = getMvCustCrEscrowDtosForPayType(model, paytypes, dicEscrowWithdesc);

                                MvCustCrEscrowDtos = MvCustCrEscrowDtos.Where(a => a.EscrowStatInd == "AVL").ToList();
                                //RQ-079 In My Resource inquiry - shows bar to right of those unused PX tickets ONLY. Any tickets they went through and cancelled do not need see this data
                                if (MvCustCrEscrowDtos.Count > 0)
                                {
                                    for (int i = 0; i < MvCustCrEscrowDtos.Count; i++)
                                    {
                                        var supp = _irpQueryService.getSupplementDetails(MvCustCrEscrowDtos[i].PrePaySessionId);
                                        if (supp != null)
                                        {
                                            MvCustCrEscrowDtos[i].TransactionType = "AC#:" + supp.AccountNbr.ToString() + ";FL#:" + supp.FltNbr.ToString("000") + ";FLYR#:" + supp.FltExpCcYy.ToString() + ";SUPP#:" + supp.SuppNbr.ToString("000");
                                        }
                                        model.MvCustCrEscrowDtos.Add(MvCustCrEscrowDtos[i]);
                                    }
                                }
                                else
                                {
                                    MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
                                    dto.CrAmtCur = 0.00M;
                                    dto.EscrowPayType = dicEscrowWithdesc[result1[0]];
                                    model.MvCustCrEscrowDtos.Add(dto);
                                }

                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                            else
                            {
                                // A two-segment link whose code matches no branch above is handled
                                // by FillViewPanel, which gets the client's account number, the
                                // client record and the model, before the same view is rendered.
                                FillViewPanel(EntClientDto.can, EntClientDto, model);
                                result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                            }
                        }
                        else if (result1.Length >= 3) //UIIAR,CAN,PPNo
                        {
                            // Three or more segments open the history page, which uses its own
                            // view model rather than the inquiry model filled above.
                            EscrowInquiryHistoryVM historyVM = new EscrowInquiryHistoryVM();

                            // Account number and names are copied again because this model is
                            // separate from the inquiry model.
                            historyVM.AccountNo = StringUtil.ConvertToInt(result1[1]);
                            historyVM.LegalName = EntClientDto.bussClient.BussName;
                            historyVM.DBAName = EntClientDto.bussClient.dbaName;

                            // The prepay number is read only when there are exactly four segments;
                            // with three it keeps its default.
                            if (result1.Length == 4)
                                historyVM.prepayNo = StringUtil.ConvertToInt(result1[3]);

                            // The pay type code is recorded here; this branch does not call the
                            // row helper.
                            paytypes.Add(result1[0]);
                            // The raw code is stored so the history page can tell which pay type
                            // it covers.
                            historyVM.payType = result1[0];
                            // The heading text joins the code table entry's currency type and
                            // description with " - ", so "A" and "B" give "A - B". This relies on
                            // the lookup made before the segment checks.
                            historyVM.payTypeDesc = currencyDto.CurrencyType + " - " + currencyDto.PayTypeDesc;

                            // Chooses the history view and passes it the history model.
                            result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY_HISTORY.ToString(), historyVM);
                        }
                        else
                        {
                            // For the remaining segment counts, FillViewPanel is given the account
                            // number, the client record and the model, and the inquiry view is
                            // rendered.
                            FillViewPanel(EntClientDto.can, EntClientDto, model);
                            result = View(DisplayPage.PAYMENT_VIEW_ACCOUNT_CREDIT_INQUIRY.ToString(), model);
                        }
                    }
                }
            }
            // The single exit returns whatever view or action was chosen, or null when no branch
            // set one.
            return result;
        }
        #endregion
    }
}
