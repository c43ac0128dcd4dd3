/*
 * Edits the special fields, authorized-movement texts and comments of one permit supplement,
 * identified by keys held in the session context. On first load it fills the account, permit and
 * date fields and picks where the special-field values come from: the current supplement, a
 * copy-from permit or an earlier supplement. Proceed checks the page locally and then through the
 * service's validateEdits, and every message set goes through SetValidateMessage, which can hold
 * the page for an override. It then saves at once or shows the confirmation panel. setAuthMvt must
 * run before btnProceedConfm_Click, because the save reads the resolved texts from the hidden
 * fields.
 */
using System;
using System.Collections.Generic;
using GenServiceLayer.service;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util;

using System.Web;

using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Dto.Enterprise;
using PermitServiceLayer.Service;

using PermitGenUtil.Util;

using System.Data;
using System.Transactions;
using GenUtil.Dto.OO.Vo;
using PermitGenUtil.Util.CustomControls;
using PermitUICOutbound.Service;
using PermitServiceLayer.Util;
using System.Text.RegularExpressions;
using GenUtil.Util.OO;
using GenServiceLayer.Util;

namespace PermitWebApp.Permit
{
    public partial class SVC : McsPage
    {
        private static AppLogger logger = new AppLogger(typeof(SVC));
        /// <summary>
        /// Set from each SetValidateMessage result. A page instance lives for one request only, so
        /// this value does not survive a postback.
        /// </summary>
        bool isValid = false;
        public string helpDic;

        /// <summary>
        /// Reads help text cached in HttpRuntime.Cache, with one entry per help page and language
        /// preference. On a miss it calls OdowUtil.CreateOOHelpCatch to fill the cache and then
        /// reads again. That second read assumes the call stored this key; if it did not, ToString
        /// is called on null.
        /// </summary>
        public string HelpDic
        {
            get
            {
                string cacheKey = OdowUtil.OOHelpPageName.SVC + "_" + UtilSettings.SessionContext.UserLanguagePref;
                if (HttpRuntime.Cache[cacheKey] != null)
                {
                    return HttpRuntime.Cache[cacheKey].ToString();
                }
                OdowUtil.CreateOOHelpCatch();
                return HttpRuntime.Cache[cacheKey].ToString();
            }
        }

        #region :Events:
        /// <summary>
        /// Runs in PreInit on every request, postbacks included, so the special-field control gets
        /// its screen, user-control and permit identity before its own Init and Load run.
        /// fillAllDetails and setAuthMvt read ScreenId and UserControlId back from the control, so
        /// these values also drive the data lookups.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            string permitCode = sessionContext.PermitCd;
            var master = Master;
            UCSpecialFieldViewEditSVC.ViewMode = UCViewMode.Edit;
            // Keep this pair in step with the 306/412 definition lookup in setAuthMvt. That lookup
            // matches definitions to values on ScreenId and UserControlId, and the values carry
            // these ids.
            UCSpecialFieldViewEditSVC.ScreenId = 306;
            UCSpecialFieldViewEditSVC.UserControlId = 412;
            UCSpecialFieldViewEditSVC.PermitCode = permitCode;
            UCSpecialFieldViewEditSVC.PermitSequence = sessionContext.PermitSeqNbr;

            // Under functions RPT and RWC the special fields are locked. Page_Load also locks the
            // authorized-movement boxes for these functions.
            if (sessionContext.getIrpFunction() == "RPT" ||
                sessionContext.getIrpFunction() == "RWC")
            {
                UCSpecialFieldViewEditSVC.setReadOnly = true;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in SVC.Page_Load()");
            // Event subscriptions are not kept across requests, so the tab handler is attached on
            // every load. Attaching it only inside the IsPostBack check would make tab clicks on a
            // postback do nothing.
            this.TransactTabMenu.TabClick += new WebApp.UserControl.ODOWTransactTab.TabClickDelegate(TransactTabMenu_TabClick);
            if (!Page.IsPostBack)
            {
                setPageTitle(Resources.Text.ttlSVC);

                SessionContext sessionContext = ODOWSettings.SessionContext;
                HelpUtil.setHelpLink(HelpBtn, sessionContext, "SVC");

                // Messages queued in the session by an earlier page are copied here and the
                // session queue is then cleared. They are shown on this first load and not carried
                // further.
                AppErrors incAppErrors = new AppErrors();
                incAppErrors.addAppErrors(sessionContext.AppErrors);
                sessionContext.AppErrors.clear();

                CommentView1.CommentType = "SVC";

                // Pressing Enter inside each panel fires that panel's proceed button instead of
                // the first button on the form.
                AppUtil.setDefaultButton(MainPnl, ProceedBtn);
                AppUtil.setDefaultButton(pnlConfirm, btnProceedConfm);

                RightHdr.Text = PermitServiceUtil.getPageHeader(sessionContext.getPermitCd().Trim(), sessionContext.PermitSeqNbr);

                // Account and permit header fields are filled only when the CAN resolves to a
                // client. On null they stay blank, while fillAllDetails still runs.
                EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(sessionContext.getCan());
                if (entClientDto != null)
                {
                    fillAccDetails(entClientDto);
                    fillPermitDetails();
                }

                fillAllDetails();
                // The order matters: the tab for SVC is selected first, and only then are the next
                // location, the tab actions and the show/hide state worked out from the session.
                OdowTabAction odowTabAction = new OdowTabAction();
                this.TransactTabMenu.Select("SVC", sessionContext.getIrpFunction());
                string next = "SVC";
                odowTabAction.GetNextLocation(sessionContext, next);
                odowTabAction.setTabAction(sessionContext);
                odowTabAction.DoShowHide(TransactTabMenu, sessionContext);

                // The start/end date panel is shown only for permit codes in the comma-separated
                // GenericSVC setting. Matching is exact and untrimmed: with "A,B" the code "B"
                // matches, but with "A, B" it does not.
                if (!ODOWSettings.GenericSVC.Split(',').Contains(sessionContext.PermitCd))
                {
                    pnldetails.Visible = false;
                }

                // Under RPT the permit number shown by fillPermitDetails is replaced by the one on
                // the supplement just before the current one. For example, SupplementNbr 3 reads
                // supplement 2. The cast is needed because short minus 1 gives an int.
                if (sessionContext.getIrpFunction().Equals("RPT"))
                {
                    ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.getCan(), sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo, (short)(sessionContext.SupplementNbr - 1), sessionContext.PermitMm);
                    txtPermitNbr.Text = odSupplementDto.PermitNbr;
                }

                // The authorized-movement boxes become read-only for RPT, RWC, any code in the
                // LongCombinationVehicleSVC list and the HIGH_PRODUCTIVITY_SAFE_9_AXLE code. The
                // code comparison ignores case.
                if (sessionContext.getIrpFunction().Equals("RPT") || sessionContext.getIrpFunction().Equals("RWC") ||
                    ODOWSettings.LongCombinationVehicleSVC.Split(',').Contains(sessionContext.PermitCd) || StringUtil.equalsIgnoreCase(sessionContext.PermitCd, ODOWConstants.SVCPermitTypes.HIGH_PRODUCTIVITY_SAFE_9_AXLE))
                {
                    txtAuthMvtE.ReadOnly = true;
                    txtAuthMvtF.ReadOnly = true;
                }

                ODPermitDto odPermitDtoD = odowServiceLocator.getPermitService().getPermitDto(sessionContext.getCan(), sessionContext.getPermitCd(), sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
                // The French row is hidden for external users when the permit is not bilingual.
                // ValidateSVCSpecialField requires French text only while this row is visible.
                if (!sessionContext.IsInternal && odPermitDtoD.BilingualF == "N")
                {
                    trAuthMvtF.Visible = false;
                }
                // Shows the carried-over messages. If they hold overridable errors, the override
                // authenticator appears on first display.
                isValid = SetValidateMessage(incAppErrors);
            }
            logger.debug("Ending in SVC.Page_Load()");
        }


        /// <summary>
        /// Sends the user to the page that OdowTabAction.GotoMenu maps to the clicked tab's command
        /// name. Response.Redirect ends the current response.
        /// </summary>
        private void TransactTabMenu_TabClick(object LinkButton, string CommandName)
        {
            OdowTabAction odowTabAction = new OdowTabAction();
            string nextPageLocation = odowTabAction.GotoMenu(CommandName);
            Response.Redirect(nextPageLocation);
        }

        private void fillAccDetails(EntClientDto entClientDto)
        {
            txtAccNo.Text = entClientDto.can.ToString();
            txtLegalName.Text = entClientDto.bussClient.BussName;
            // The CVOR field shows ParentRin padded to nine digits only when RinCoveInd is "C",
            // and is blank otherwise. For example, 12345 becomes "000012345".
            txtCvor.Text = entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "";
            txtNcsNo.Text = entClientDto.NscNo;
        }

        private void fillPermitDetails()
        {
            SessionContext context = ODOWSettings.SessionContext;
            // The transaction type is the text after the first '-' in the supplement description,
            // trimmed. "X - Y" gives "Y", and "A-B-C" gives only "B". A description with no '-'
            // throws IndexOutOfRangeException.
            txtTransactionType.Text = context.getSupplementDesc().Split('-')[1].Trim();
            txtPermitNbr.Text = context.PermitNo;

            // Under RWC the permit number comes from the supplement of the previous permit with
            // the latest effective date, not from the session's permit number.
            if (context.getIrpFunction().Equals("RWC"))
            {
                ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPrevPermitDtoMaxEffDT(context.getCan(), context.getPermitCd(), context.getPermitSupSeqNo(), context.SupplementNbr);
                ODSupplementDto prevsupplement = odowServiceLocator.getODSupplementService().getSupplement(odPermitDto.AccountNbr, odPermitDto.PermitCD, odPermitDto.PermitCCYY,
                    odPermitDto.SeqNbr, odPermitDto.SuppNbr, odPermitDto.PermitMm);
                txtPermitNbr.Text = prevsupplement.PermitNbr;
            }
        }

        /// <summary>
        /// Fills dates, application number, exemption code, special fields, authorized-movement
        /// texts and comments. It first reads the special-field values of the current supplement.
        /// If none exist and the session names a copy-from permit, the copy source supplies the
        /// values and texts. Otherwise the current permit is used, with the lookup key moved to the
        /// previous permit for RWC, or to the previous supplement for CPR and RPT when no values
        /// were found. The special-field control is bound only when the permit lookup returns a
        /// record.
        /// </summary>
        private void fillAllDetails()
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;

            List<CommentDtoVO> commentVoList = null;
            ODPermitDto permit = null;
            PermitSpecialFieldValueService service = odowServiceLocator.getPermitSpecialFieldValueService();
            int accNo = sessionContext.getPermitAccountNo();
            string permitCode = sessionContext.PermitCd;
            short year = sessionContext.PermitCcYy;
            int permitSeqNo = sessionContext.PermitSupSeqNo;
            short supplNo = sessionContext.getSupplementNbr();
            short permitMonth = sessionContext.PermitMm;
            List<McsPermitSpecialFieldValueDto> mpsfVoList = service.getPermitSpecialFieldValueList(accNo, permitCode, year, permitSeqNo, supplNo, UCSpecialFieldViewEditSVC.ScreenId, UCSpecialFieldViewEditSVC.UserControlId, permitMonth);
            // The copy path needs no stored values, a complete copy-from key (year and month above
            // 0, sequence and supplement numbers 0 or more) and a function other than CPR or RPT.
            // For example, a new application with CopyFrmPermitYear 0 falls to the else branch.
            if (mpsfVoList.Count == 0 && sessionContext.CopyFrmPermitYear > 0 && sessionContext.CopyFrmPermitSupSeqNbr >= 0 && sessionContext.CopyFrmPermitSupNbr >= 0 && sessionContext.CopyFrmPermitMm > 0 && sessionContext.getIrpFunction() != "CPR" && sessionContext.getIrpFunction() != "RPT")
            {
                accNo = sessionContext.getPermitAccountNo();
                permitCode = sessionContext.PermitCd;
                year = year = sessionContext.CopyFrmPermitYear;
                permitMonth = sessionContext.CopyFrmPermitMm;
                permitSeqNo = sessionContext.CopyFrmPermitSupSeqNbr;
                supplNo = sessionContext.CopyFrmPermitSupNbr;

                // The dates come from the current permit, not from the copy source. Only the
                // special fields, exemption code and movement texts are taken from the copy.
                ODPermitDto permitcpy = odowServiceLocator.getPermitService().getPermitDto(sessionContext.getCan(), sessionContext.getPermitCd(), sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
                if (permitcpy != null)
                {
                    txtStartDate.Text = StringUtil.DateToString(permitcpy.PermitEffDT);
                    txtEndDate.Text = StringUtil.DateToString(permitcpy.PermitExpDT);
                }

                permit = odowServiceLocator.getPermitService().getPermitDto(accNo, permitCode, year, permitSeqNo, permitMonth);
                if (permit != null)
                {
                    txtExcemptionCd.Text = permit.ExemptionCode;
                    // The application number always comes from the current supplement, even on the
                    // copy path.
                    var prevSuppl = odowServiceLocator.getODSupplementService().getSupplement(accNo, permitCode, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo,
                        sessionContext.SupplementNbr, sessionContext.PermitMm);
                    if (prevSuppl != null)
                    {
                        txtApplicationNo.Text = prevSuppl.ApplicationNbr.ToString();
                    }

                    // Values are read again with the copy-from year, sequence, supplement and
                    // month. Account and permit code stay those of the current permit.
                    mpsfVoList = service.getPermitSpecialFieldValueList(accNo, permitCode, year, permitSeqNo, supplNo, UCSpecialFieldViewEditSVC.ScreenId, UCSpecialFieldViewEditSVC.UserControlId, permitMonth);
                    UCSpecialFieldViewEditSVC.Data = mpsfVoList;
                    UCSpecialFieldViewEditSVC.DataBind();

                    // This empty list makes fillComment load the comments of the current session
                    // supplement rather than the copy source's.
                    commentVoList = new List<CommentDtoVO>();
                    var supplementDtos = odowServiceLocator.getODSupplementService().getSupplement(accNo, permitCode, year, permitSeqNo, supplNo, permitMonth);
                    // With cpyFrm true, the copy source's stored texts are used as they are, each
                    // cut to the template part before the separator.
                    setDefaultAuthMvt(sessionContext, supplementDtos, true);
                }
            }
            else
            {
                permit = odowServiceLocator.getPermitService().getPermitDto(sessionContext.getCan(), sessionContext.getPermitCd(), sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
                if (permit != null)
                {
                    var prevSuppl = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.getCan(), sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo,
                        sessionContext.SupplementNbr, sessionContext.PermitMm);
                    if (prevSuppl != null)
                    {
                        txtApplicationNo.Text = prevSuppl.ApplicationNbr.ToString();
                    }

                    txtExcemptionCd.Text = permit.ExemptionCode;
                    txtStartDate.Text = StringUtil.DateToString(StringUtil.ConvertToDateTime(permit.PermitEffDT));
                    txtEndDate.Text = StringUtil.DateToString(permit.PermitExpDT);

                    // The key is reset to the current supplement before it may be redirected
                    // below. The redirected key feeds the comment lookup and, for CPR and RPT, the
                    // special-field values.
                    accNo = sessionContext.getPermitAccountNo();
                    permitCode = sessionContext.PermitCd;
                    year = sessionContext.PermitCcYy;
                    permitSeqNo = sessionContext.PermitSupSeqNo;
                    supplNo = sessionContext.getSupplementNbr();
                    permitMonth = sessionContext.PermitMm;

                    // Under RWC the key moves to the supplement of the previous permit with the
                    // latest effective date. Special-field values are not read again here, so the
                    // control shows the values from the first read.
                    if (sessionContext.getIrpFunction().Equals("RWC"))
                    {
                        ODPermitDto prevPermitDto = odowServiceLocator.getPermitService().getPrevPermitDtoMaxEffDT(sessionContext.getCan(), sessionContext.getPermitCd(), sessionContext.getPermitSupSeqNo(), sessionContext.SupplementNbr);
                        if (prevPermitDto != null)
                        {
                            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(prevPermitDto.AccountNbr, prevPermitDto.PermitCD, prevPermitDto.PermitCCYY, prevPermitDto.SeqNbr, prevPermitDto.SuppNbr, prevPermitDto.PermitMm);
                            accNo = odSupplementDto.AccountNbr;
                            permitCode = odSupplementDto.PermitCode;
                            year = odSupplementDto.PermitYear;
                            permitSeqNo = odSupplementDto.SupplimentSeqNbr;
                            supplNo = odSupplementDto.SuppNbr;
                            permitMonth = odSupplementDto.PermitMm;
                        }
                    }
                    if (mpsfVoList.Count == 0)
                    {
                        // For CPR or RPT with no stored values, the values are taken from the
                        // supplement before the current one, as returned by getPrevsupplement.
                        if (sessionContext.getIrpFunction() == "CPR" || sessionContext.getIrpFunction() == "RPT")
                        {
                            ODSupplementDto lastSupplementDto = odowServiceLocator.getODSupplementService().getPrevsupplement(accNo, permitCode, year, permitSeqNo,
                                permitMonth, supplNo);
                            accNo = lastSupplementDto.AccountNbr;
                            permitCode = lastSupplementDto.PermitCode;
                            year = lastSupplementDto.PermitYear;
                            permitSeqNo = lastSupplementDto.getSupplimentSeqNbr();
                            supplNo = lastSupplementDto.SuppNbr;
                            permitMonth = lastSupplementDto.PermitMm;

                            mpsfVoList = service.getPermitSpecialFieldValueList(accNo, permitCode, year, permitSeqNo, supplNo, UCSpecialFieldViewEditSVC.ScreenId, UCSpecialFieldViewEditSVC.UserControlId, permitMonth);
                        }
                    }
                    // With cpyFrm false, the stored texts are used only when both languages are
                    // present; otherwise the permit-definition defaults are loaded. prevSuppl is
                    // dereferenced there, so it must be non-null here.
                    setDefaultAuthMvt(sessionContext, prevSuppl, false);
                    UCSpecialFieldViewEditSVC.Data = mpsfVoList;
                    UCSpecialFieldViewEditSVC.DataBind();
                    // The comment supplement number is the redirected supplNo only under RWC.
                    // Under CPR or RPT the year, sequence, code and month may come from the
                    // earlier supplement, but the supplement number stays the session's. For
                    // example, key supplement 2 and session supplement 3 gives a lookup of
                    // supplement 3.
                    commentVoList = GenServiceFactory.getCommentService().getCommentVOList(accNo, year, permitSeqNo, sessionContext.getIrpFunction().Equals("RWC") ? supplNo : sessionContext.getSupplementNbr(),
                            sessionContext.PermitNo, permitCode, CommentView1.CommentType, permitMonth);
                }
            }
            fillComment(commentVoList);

        }

        /// <summary>
        /// Validation runs in two stages. Local checks must pass, or their overridable errors must
        /// be authenticated, before the service-level validateEdits runs. If both pass, the page
        /// saves at once when IsDisplayViewPage is NO; otherwise it shows the confirmation panel.
        /// </summary>
        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in SVC.ProceedBtn_Click()");
            AppErrors appErrors = new AppErrors();
            SessionContext sessionContext = UtilSettings.SessionContext;
            int parsedYearFromVIN = 0;
            // parsedYearFromVIN stays 0 unless validateVIN runs and sets it through ref. A
            // non-zero value later adds the GEN4325 message.
            ValidateSVCSpecialField(appErrors, sessionContext, ref parsedYearFromVIN);
            isValid = SetErrorAndOverrideMessage(null, appErrors, null);

            if (isValid)
            {
                AppErrors appErrorsW = new AppErrors();
                AppErrors incappErrors = new AppErrors();
                // incappErrors starts with the stage-one messages that passed the gate, such as
                // warnings or authenticated overridables, so they are shown again or carried
                // forward.
                incappErrors.addAppErrors(appErrors);
                List<PermitRuleParamVo> permitRuleParamVoList = new List<PermitRuleParamVo>();
                permitRuleParamVoList.AddRange(UCSpecialFieldViewEditSVC.GetPermitRuleParamVoList());
                var odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo,
                        sessionContext.SupplementNbr, sessionContext.PermitMm);
                // The service fills appErrors with errors, appErrorsW with messages treated as
                // overridable, and incappErrors with messages to carry forward. The rule
                // parameters come from the special-field control's current values.
                odowServiceLocator.getPermitSpecialFieldValueService().validateEdits(appErrors, appErrorsW, incappErrors, ODOWSettings.SessionContext, parsedYearFromVIN, permitRuleParamVoList, odSupplementDto);
                isValid = SetErrorAndOverrideMessage(appErrorsW, appErrors, incappErrors);

                if (!isValid)
                {
                    AppErrors appErrors1 = new AppErrors();
                    appErrors1.addAppErrors(appErrors);
                    appErrors1.addAppErrors(incappErrors);
                    appErrors1.addAppErrors(appErrorsW);

                    // On failure the VIN-derived year is reported with GEN4325 alongside the other
                    // messages, but only when the VIN check produced a year.
                    if (parsedYearFromVIN != 0)
                    {
                        appErrors1.addAppError(IrpSettings.ApplicationMessages("GEN4325", parsedYearFromVIN.ToString()));
                    }
                    isValid = SetValidateMessage(appErrors1);
                }
                else if (isValid)
                {
                    CustValSVCDetails.ErrorMessage = string.Empty;
                    CustValSVCDetails.IsValid = true;
                    // Without a view page, the resolved movement texts are computed first because
                    // btnProceedConfm_Click reads them from the hidden fields. The confirm handler
                    // is then called directly and redirects.
                    if (StringUtil.equalsIgnoreCase(ODOWSettings.IsDisplayViewPage, Constants.NO))
                    {
                        setAuthMvt(sessionContext);
                        if (incappErrors != null && incappErrors.IrpError != null)
                        {
                            foreach (var item in incappErrors.IrpError)
                            {
                                // Each carried message gets the screen label appended so the next
                                // page shows where it came from. For example, "Msg" becomes "Msg
                                // (" + lblForSvcScreen + ")".
                                item.Message = item.Message + " (" + Resources.Text.lblForSvcScreen + ")";
                            }
                        }
                        // The carried messages are queued in the session, where the next page's
                        // load picks them up as this page's Page_Load does.
                        sessionContext.AppErrors.addAppErrors(incappErrors);
                        btnProceedConfm_Click(new object(), new EventArgs());
                    }
                    else
                    {
                        // Shows the carried messages, then swaps to the confirmation panel, filled
                        // from what is on the form now.
                        isValid = SetValidateMessage(incappErrors);
                        fillConfmPanel();
                        pnlConfirm.Focus();
                    }
                }
            }
            logger.debug("Ending in SVC.ProceedBtn_Click()");
        }

        /// <summary>
        /// Adds every local validation failure to appErrors and sets parsedYearFromVIN through ref
        /// when the VIN rule applies. The checks are: required movement texts, generic
        /// special-field rules, manufacture year and month for dump semi-trailer codes, the VIN
        /// model year when an edit rule uses it, and a VCE cross-check for heavy haul tow trucks.
        /// </summary>
        private void ValidateSVCSpecialField(AppErrors appErrors, SessionContext context, ref int parsedYearFromVIN)
        {
            // Movement texts are required except for public vehicle codes, which setDefaultAuthMvt
            // hides. French is required only while its row is visible.
            if (!ODOWSettings.PublicVehicleSVC.Split(',').Contains(context.PermitCd))
            {
                if (txtAuthMvtE.Text.Trim().Length == 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.ApplicationMessages.GEN4223, Resources.Text.lblAuthMvtOfE));
                }
                if (txtAuthMvtF.Text.Trim().Length == 0 && trAuthMvtF.Visible)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.ApplicationMessages.GEN4223, Resources.Text.lblAuthMvtOfF));
                }
            }
            List<PermitSpecialFieldValueDtoVO> list = new List<PermitSpecialFieldValueDtoVO>();
            list.AddRange(UCSpecialFieldViewEditSVC.GetPermitSpecialFieldValueDtoVOList());
            odowServiceLocator.getPermitSpecialFieldValueService().ValidatePermitSpecialFieldValueDtoVO(list, appErrors);

            if (ODOWSettings.ExtendedPermitingDumpSemiTrailersSVC.Split(',').Contains(context.PermitCd))
            {
                odowServiceLocator.getPermitSpecialFieldValueService().validateYearOfManufectureandMonth(appErrors, list);
            }
            // The VIN check runs only when an edit rule for this permit definition uses the "VIN
            // MODEL YEAR" parameter. The list is cast to the base DTO type the service expects.
            if (odowServiceLocator.GetSpecialConditionService().isParameterUsedinEditRule("VIN MODEL YEAR", context.PermitSeqNbr, context.PermitCd))
            {
                appErrors.addAppErrors(odowServiceLocator.GetSpecialConditionService().validateVIN(list.Cast<McsPermitSpecialFieldValueDto>().ToList(), ref parsedYearFromVIN));
            }

            if (StringUtil.equalsIgnoreCase(context.PermitCd, ODOWConstants.SVCPermitTypes.HEAVY_HAUL_TOW_TRUCK))
            {
                List<McsPermitSpecialFieldValueDto> mpsfVoList = UCSpecialFieldViewEditSVC.GetMcsPermitSpecialFieldValueList();
                ODSupplementDto odPermitDto1 = new ODSupplementDto();

                // FirstOrDefault yields null when no field is named VCE or VIN. The FieldName
                // queries therefore return the literal name or null, for use in messages.
                string vceNbr = mpsfVoList.Where(a => a.FieldName == "VCE").Select(a => a.FieldValue).FirstOrDefault();
                string vceNbrFieldName = mpsfVoList.Where(a => a.FieldName == "VCE").Select(a => a.FieldName).FirstOrDefault();
                string vin = mpsfVoList.Where(a => a.FieldName == "VIN").Select(a => a.FieldValue).FirstOrDefault();
                string vinFieldName = mpsfVoList.Where(a => a.FieldName == "VIN").Select(a => a.FieldName).FirstOrDefault();

                odPermitDto1 = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(vceNbr);

                // The VCE checks below run only while IrpError is still null, so they are skipped
                // once an earlier check has added an error.
                if (appErrors.IrpError == null)
                {
                    if (odPermitDto1 != null)
                    {
                        McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odPermitDto1.LdUid);
                        if (mcsPermitOdowLoadDimDto != null)
                        {
                            // Axle weights of the VCE's load dimension are summed and passed to
                            // validateWeightVCE for checking against this permit.
                            List<PermitAxleWgtDtoVo> List = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                            if (List != null)
                            {
                                // A value of -1 counts as 0 in each sum. For example, axles 5000,
                                // -1 and 7000 give 12000.
                                int reqWgtPerAxle = List.Select(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle).Sum();
                                int reducedload = List.Select(a => a.ReducedLoad.Equals(-1) ? 0 : a.ReducedLoad).Sum();
                                int exceptionalLoad = List.Select(a => a.ExceptionalLoad.Equals(-1) ? 0 : a.ExceptionalLoad).Sum();
                                appErrors.addAppErrors(odowServiceLocator.getSvcDetailsServiceImpl().validateWeightVCE(context, reqWgtPerAxle, reducedload, exceptionalLoad));
                            }
                            // Only the first failing condition is reported. The VCE must be a
                            // mobile crane or self-propelled application (GEN4507), belong to this
                            // account (GEN4130), and match both the VCE number and the VIN serial
                            // (GEN4508).
                            if (!StringUtil.equalsIgnoreCaseOr(odPermitDto1.PermitCode, ODOWConstants.VCECodes.MOBILE_CRANE_VCE_APPLICATION, ODOWConstants.VCECodes.SELF_PROPELLED_VCE_APPLICATION))
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.ApplicationMessages.GEN4507));
                            }
                            else if (!StringUtil.equalsIgnoreCase(context.AccountNumber.ToString(), odPermitDto1.AccountNbr.ToString()))
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.ApplicationMessages.GEN4130, vceNbrFieldName, context.AccountNumber.ToString()));
                            }
                            else if (!StringUtil.equalsIgnoreCase(vceNbr, odPermitDto1.PermitNbr) ||
                                !StringUtil.equalsIgnoreCase(vin, mcsPermitOdowLoadDimDto.SerialNo))
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.ApplicationMessages.GEN4508, vceNbr));
                            }
                        }
                        else
                        {
                            // With no load dimension record the VCE code is checked first. If the
                            // code is acceptable, the VIN field is reported with GEN4251.
                            if (!StringUtil.equalsIgnoreCaseOr(odPermitDto1.PermitCode, ODOWConstants.VCECodes.MOBILE_CRANE_VCE_APPLICATION, ODOWConstants.VCECodes.SELF_PROPELLED_VCE_APPLICATION))
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.ApplicationMessages.GEN4507));
                            }
                            else
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.ApplicationMessages.GEN4251, vinFieldName));
                            }
                        }
                    }
                    else
                    {
                        // Reached when no supplement matches the VCE number, including when the
                        // VCE field is absent and vceNbr is null.
                        appErrors.addAppError(IrpSettings.ApplicationMessages(ODOWConstants.ApplicationMessages.GEN4251, vceNbrFieldName));
                    }

                }
            }
        }

        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in SVC.RefreshBtn_Click()");
            // Redirecting to the same URL turns the postback into a fresh GET, so unsaved edits
            // are dropped and the first-load fill runs again.
            Response.Redirect(Request.RawUrl);
            logger.debug("Ending in SVC.RefreshBtn_Click()");
        }

        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in SVC.QuitBtn_Click()");
            ODOWSettings.SessionContext.CurrentAction = "";
            // Clears the current action, then leaves for the main menu through the encrypted page
            // name.
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
            logger.debug("Ending in SVC.QuitBtn_Click()");
        }

        /// <summary>
        /// Backs out the current transaction and returns to the main menu. The transaction id is
        /// found through the current supplement's session number; when no supplement is found, 0 is
        /// passed. Any errors keep the user on this page with the message shown.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in SVC.btnCancel_Click()");
            AppErrors appErrors = new AppErrors();
            SessionContext context = ODOWSettings.SessionContext;
            PermitTransLogService transLogService = odowServiceLocator.getTransLogService();
            int accNo = context.getPermitAccountNo();
            short year = context.getPermitCcYy();
            short mm = context.PermitMm;
            string permitCode = context.getPermitCd();
            int permitSeqNo = context.getPermitSupSeqNo();
            short supplNo = context.getSupplementNbr();

            long oldTransId = 0;
            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(accNo, permitCode, year, permitSeqNo, supplNo, mm);

            if (odSupplementDto != null)
            {
                oldTransId = transLogService.getOldServiceTransId(odSupplementDto.getSessionNbr());
            }

            // Convert.ToInt32 throws OverflowException if the long id exceeds int range.
            appErrors = transLogService.backOutOdow(Convert.ToInt32(oldTransId), TransLog.BLANK, context, "", ODOWSettings.BaseJuris, null);
            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustValSVCDetails.ErrorMessage = AppUtil.extractString(appErrors);
                CustValSVCDetails.IsValid = false;
                return;
            }
            else
            {

                // On success the service's message text is stored in the session for display after
                // the redirect.
                context.IrpMessage = AppUtil.extractString(appErrors);
                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
            }
            logger.debug("Ending in SVC.btnCancel_Click()");
        }

        /// <summary>
        /// Saves the page. Comments, special-field values and the current supplement go to
        /// insertSvcDetails together with the client address. It then redirects to the
        /// load-dimension page when the permit definition's SVC_PDF_EXTENSION property is "Y", and
        /// to the conditions page otherwise.
        /// </summary>
        protected void btnProceedConfm_Click(object sender, EventArgs e)
        {
            string autho = ODOWConstants.Seperator.ToString();
            SessionContext context = ODOWSettings.SessionContext;
            logger.debug("Entering in SVC.btnProceedConfm_Click()");
            List<CommentDtoVO> commentVOList = CommentView1.getCommentList();
            List<McsPermitSpecialFieldValueDto> permitsfVoList = UCSpecialFieldViewEditSVC.GetMcsPermitSpecialFieldValueList();
            // The supplement must exist, since it is changed without a null check.
            var odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
            // Stored as typed text, separator and resolved text. For example, "To <<#VIN#>>" with
            // resolved "To 1AB" becomes "To <<#VIN#>>" + separator + "To 1AB". setDefaultAuthMvt
            // later splits on the separator to get the template back. Empty typed text stores "".
            odSupplementDto.AuthMvmtE = txtAuthMvtE.Text.Trim().Length > 0 ? txtAuthMvtE.Text.Trim() + autho + hfAuthMvtE.Value.Trim() : "";
            odSupplementDto.AuthMvmtF = txtAuthMvtF.Text.Trim().Length > 0 ? txtAuthMvtF.Text.Trim() + autho + hfAuthMvtF.Value.Trim() : "";
            odSupplementDto.TariffF = Constants.NO;
            odowServiceLocator.getSvcDetailsServiceImpl().insertSvcDetails(context,
              permitsfVoList, commentVOList, TransLog.BLANK, this.Request.UserHostAddress, odSupplementDto);

            var svcPdfProperty = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(
                ODOWSettings.BaseJuris,
                context.PermitCd,
                (int)ModuleProperty.SVC_PDF_EXTENSION,
                context.PermitSeqNbr);

            // The comparison with "Y" is case-sensitive.
            if (svcPdfProperty != null && svcPdfProperty.getPropertyValue().Equals("Y"))
            {
                Response.Redirect("~/LoadDimension/LoadDimensionDetails.aspx");
            }
            else
            {
                Response.Redirect("~/Permit/PermitConditions.aspx");
            }


            logger.debug("Ending in SVC.btnProceedConfm_Click()");
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Returns to editing without reloading anything. The form values come back from the
            // postback and view state.
            MainPnl.Visible = true;
            pnlConfirm.Visible = false;
        }
        /// <summary>
        /// Builds throwaway DTOs from the current form values, not from storage, so the read-only
        /// view shows what is about to be saved. Convert.ToInt32 throws FormatException if the
        /// application number box is blank.
        /// </summary>
        private void fillConfmPanel()
        {
            SessionContext context = ODOWSettings.SessionContext;
            EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());
            ODPermitDto odPermitDto1 = new ODPermitDto();
            ODSupplementDto odSupplementDto = new ODSupplementDto();


            MainPnl.Visible = false;
            pnlConfirm.Visible = true;
            List<CommentDtoVO> commentVOList = CommentView1.getCommentList();
            odPermitDto1.ExemptionCode = txtExcemptionCd.Text;
            odSupplementDto.ApplicationNbr = Convert.ToInt32(txtApplicationNo.Text.Trim());
            odSupplementDto.PermitNbr = txtPermitNbr.Text;
            odPermitDto1.PermitEffDT = StringUtil.ConvertToDateTime(txtStartDate.Text);
            odPermitDto1.PermitExpDT = StringUtil.ConvertToDateTime(txtEndDate.Text);
            List<McsPermitSpecialFieldValueDto> permitsfVoList = UCSpecialFieldViewEditSVC.GetMcsPermitSpecialFieldValueList();
            // Must run before the next two lines, which read its output. The hidden fields also
            // carry the resolved texts to the postback of btnProceedConfm_Click.
            setAuthMvt(context);
            odSupplementDto.AuthMvmtE = hfAuthMvtE.Value;
            odSupplementDto.AuthMvmtF = hfAuthMvtF.Value;
            odSupplementDto.PermitCode = context.PermitCd;
            odSupplementDto.PermitDefSeqNbr = context.PermitSeqNbr;
            // The application's transaction (the view compares an amendment's fields with the supplement before it).
            odSupplementDto.SuppTypeInd = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm).SuppTypeInd;
            UCSVCView1.fillConfmPanel(entClientDto, odSupplementDto, odPermitDto1, commentVOList, permitsfVoList, null);
        }

        /// <summary>
        /// Sets the movement text boxes in one of three ways. With cpyFrm, it uses the template
        /// part of the given supplement's stored texts. Without cpyFrm, it does the same only when
        /// both stored texts are non-empty. Otherwise it loads the permit-definition defaults, or
        /// hides the whole table for public vehicle codes. The supplement must be non-null.
        /// </summary>
        private void setDefaultAuthMvt(SessionContext context, ODSupplementDto odSupplementDto, bool cpyFrm)
        {
            char[] delimiters = { ODOWConstants.Seperator };
            if (cpyFrm)
            {
                // Trim then Split keeps the text before the first separator. For example, "T" +
                // separator + "R" gives "T", and a stored null gives an empty string.
                txtAuthMvtE.Text = odSupplementDto.AuthMvmtE != null ? odSupplementDto.AuthMvmtE.Trim().Split(delimiters)[0] : String.Empty;
                txtAuthMvtF.Text = odSupplementDto.AuthMvmtF != null ? odSupplementDto.AuthMvmtF.Trim().Split(delimiters)[0] : String.Empty;
            }
            else if (odSupplementDto.AuthMvmtE != null && odSupplementDto.AuthMvmtE != string.Empty && odSupplementDto.AuthMvmtF != null && odSupplementDto.AuthMvmtF != string.Empty)
            {
                // Reached only with both languages stored. A supplement holding only the English
                // text falls to the defaults instead, which overwrite both boxes.
                txtAuthMvtE.Text = odSupplementDto.AuthMvmtE != null ? odSupplementDto.AuthMvmtE.Trim().Split(delimiters)[0] : String.Empty;
                txtAuthMvtF.Text = odSupplementDto.AuthMvmtF != null ? odSupplementDto.AuthMvmtF.Trim().Split(delimiters)[0] : String.Empty;
            }
            else
            {
                // For public vehicle codes the table is hidden and the boxes are left unfilled.
                // This matches the skipped requirement in ValidateSVCSpecialField.
                if (ODOWSettings.PublicVehicleSVC.Split(',').Contains(context.PermitCd))
                {
                    tblAuthMvt.Visible = false;
                    return;
                }

                List<CdPermitDefinitionDto> cdpermitList = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDtoList(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr);
                if (cdpermitList.Count > 0)
                {
                    // Only the English and French movement properties of this permit code are
                    // kept. Generic codes are narrowed further to the supplement's
                    // GenSvcPermitName, since one definition can hold several generic permit
                    // names. If the definition list is empty, the boxes keep their current text.
                    List<CdPermitDefinitionDto> list = cdpermitList.Where(a => a.PermitCd == context.PermitCd && (a.PropertyId == (int)ModuleProperty.SVC_AUTHMVTOFE || a.PropertyId == (int)ModuleProperty.SVC_AUTHMVTOFF)).ToList();
                    if (ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd))
                    {
                        list = list.Where(a => a.GenSvcPermitName == odSupplementDto.GenSvcPermitName).ToList();
                    }
                    SvcAuthMvtOfDto svcAuthMvtOfDto = new SvcAuthMvtOfDto(list);
                    txtAuthMvtE.Text = svcAuthMvtOfDto.AuthMvtOfE;
                    txtAuthMvtF.Text = svcAuthMvtOfDto.AuthMvtOfF;
                }
            }
        }

        /// <summary>
        /// Resolves placeholders in both movement texts into hfAuthMvtE and hfAuthMvtF. Field
        /// definitions come from two screen/control pairs, 301/401 and 306/412. Values come from
        /// storage for 301/401 and from the control's unsaved entries for 306/412. Each value
        /// matched to a definition becomes a name/value parameter.
        /// </summary>
        private void setAuthMvt(SessionContext context)
        {
            PermitSpecialFieldValueService service = odowServiceLocator.getPermitSpecialFieldValueService();
            List<PermitSpecialFieldDto> pstDtoList = odowServiceLocator.getPermitSpecialFieldService().getPermitSpecialFieldsDtosBySequenceNo(context.PermitCd, context.PermitSeqNbr, 301, 401, ODOWSettings.BaseJuris, ODOWConstants.Status.ACTIVATE);

            List<PermitSpecialFieldDto> list1 = odowServiceLocator.getPermitSpecialFieldService().getPermitSpecialFieldsDtosBySequenceNo(context.PermitCd, context.PermitSeqNbr, 306, 412, ODOWSettings.BaseJuris, ODOWConstants.Status.ACTIVATE);
            if (list1.Count > 0)
            {
                pstDtoList.AddRange(list1);
            }

            // These values are read from storage for the current supplement, so a placeholder from
            // this screen/control pair resolves to what was saved earlier.
            List<McsPermitSpecialFieldValueDto> permitVOList = service.getPermitSpecialFieldValueList(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, 301, 401, context.PermitMm);

            List<McsPermitSpecialFieldValueDto> searchSfvVoList = UCSpecialFieldViewEditSVC.GetMcsPermitSpecialFieldValueList();
            if (searchSfvVoList.Count > 0)
            {
                permitVOList.AddRange(searchSfvVoList);
            }

            List<PermitRuleParamVo> ruleParamList = new List<PermitRuleParamVo>();

            foreach (McsPermitSpecialFieldValueDto permitSFV in permitVOList)
            {
                foreach (PermitSpecialFieldDto DtoVO in pstDtoList)
                {
                    // A value matches a definition only when SpecialFieldId, ScreenId and
                    // UserControlId all agree.
                    if (permitSFV.SpecialFieldId == DtoVO.SpecialFieldId && permitSFV.ScreenId == DtoVO.ScreenId && permitSFV.UserControlId == DtoVO.UserControlId)
                    {
                        PermitRuleParamVo paramVO = new PermitRuleParamVo();
                        paramVO.ParamName = DtoVO.FieldName;
                        if (ODOWSettings.ExtendedPermitingDumpSemiTrailersSVC.Split(',').Contains(context.PermitCd) && StringUtil.equalsIgnoreCase(paramVO.ParamName, "MONTH OF MANUFACTURE"))
                        {
                            // For dump semi-trailer codes the month of manufacture becomes a month
                            // name through GetMonthName. A non-numeric value throws
                            // FormatException.
                            paramVO.ParamValue = ODOWConstants.GetMonthName(Convert.ToInt32(permitSFV.FieldValue));
                        }
                        else
                        {
                            paramVO.ParamValue = permitSFV.FieldValue;
                        }
                        ruleParamList.Add(paramVO);
                        // Stops at the first matching definition, so each value yields at most one
                        // parameter.
                        break;
                    }
                }
            }

            string authMvtE = txtAuthMvtE.Text.Trim();
            string authMvtF = txtAuthMvtF.Text.Trim();
            // The pattern only tests whether the text contains something shaped like a
            // placeholder, such as "<<#VIN#>>". Replacement below uses the exact form "<<#" +
            // upper-cased name + "#>>". For example, a field named "Vin" with value "1AB" turns
            // "<<#VIN#>>" into "1AB".
            string pattern = "<<#*[\\s\\w\\d\\(\\)\\#\\-\\/]*#>>";

            if (Regex.Matches(txtAuthMvtE.Text.Trim(), pattern, RegexOptions.Multiline).Count > 0)
            {
                foreach (PermitRuleParamVo paramVo in ruleParamList)
                {
                    // Replace is case-sensitive, so a placeholder written in lower case inside the
                    // text is left as it is.
                    authMvtE = authMvtE.Replace("<<#" + paramVo.ParamName.ToUpper() + "#>>", paramVo.ParamValue);
                }
            }

            if (Regex.Matches(txtAuthMvtF.Text.Trim(), pattern, RegexOptions.Multiline).Count > 0)
            {
                foreach (PermitRuleParamVo paramVo in ruleParamList)
                {
                    authMvtF = authMvtF.Replace("<<#" + paramVo.ParamName.ToUpper() + "#>>", paramVo.ParamValue);
                }
            }
            // Hidden fields post back with the form, which lets the separate confirm postback read
            // the resolved texts.
            hfAuthMvtE.Value = authMvtE;
            hfAuthMvtF.Value = authMvtF;
        }

        protected void CustValPermitDetails_ServerValidate(object source, ServerValidateEventArgs args)
        {

        }

        #endregion

        #region :Methods:
        /// <summary>
        /// Uses the given comments, or loads those of the current session supplement when the list
        /// is null or empty. It then binds either the list or an empty list so the comment grid
        /// always renders.
        /// </summary>
        public void fillComment(List<CommentDtoVO> commentVoList)
        {
            SessionContext context = UtilSettings.SessionContext;
            if (commentVoList == null || commentVoList.Count == 0)
                commentVoList = GenServiceFactory.getCommentService().getCommentVOList(context.Can, context.PermitCcYy,
                    context.PermitSupSeqNo,context.getSupplementNbr(),
                    context.PermitNo, context.PermitCd, CommentView1.CommentType, context.PermitMm);

            if (commentVoList.Count > 0)
            {
                CommentView1.FillDataSource = commentVoList;
                CommentView1.DataBind();
            }
            else
            {
                CommentView1.FillDataSource = new List<CommentDtoVO>();
                CommentView1.DataBind();
            }
        }
        /// <summary>
        /// Merges errors, overridable errors and warnings into one collection and hands it to
        /// SetValidateMessage. The first call in ProceedBtn_Click passes null for the overridable
        /// and warning sets.
        /// </summary>
        private bool SetErrorAndOverrideMessage(AppErrors appErrorsOverridable, AppErrors appErrors, AppErrors appWarnings)
        {
            AppErrors incappErrors = new AppErrors();
            incappErrors.addAppErrors(appErrors);
            incappErrors.addAppErrors(appErrorsOverridable);
            incappErrors.addAppErrors(appWarnings);
            return SetValidateMessage(incappErrors);
        }
        /// <summary>
        /// Shows messages in the page validator and returns whether processing may continue. It
        /// returns false when there are overridable errors and no authenticated override, or when
        /// there are errors that cannot be overridden. Warnings alone are shown but return true.
        /// For example, one warning displays text and still lets the save go ahead.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool result = true;
            // The authenticator is hidden first, so it appears only when this call finds
            // overridable errors.
            OverrideAuthenticator1.Visible = false;
            if (AppUtil.extractOverridableErrors(appErrors) != null && !OverrideAuthenticator1.IsAuthenticated)
            {
                result = false;
                OverrideAuthenticator1.Visible = true;
                CustValSVCDetails.ErrorMessage = AppUtil.extractString(appErrors);
                CustValSVCDetails.IsValid = false;
            }
            else
            {

                // Reached with no overridable errors, or with an authenticated override. The
                // overridable messages are dropped and the remaining messages are judged.
                AppErrors appErrorsExceptOverridable = AppUtil.extractMessagesExceptOverridable(appErrors);

                if (AppUtil.extractErrors(appErrorsExceptOverridable) != null)
                {
                    result = false;
                    CustValSVCDetails.ErrorMessage = AppUtil.extractString(appErrorsExceptOverridable);
                    CustValSVCDetails.IsValid = false;
                }
                else if (AppUtil.extractMessages(appErrorsExceptOverridable) != null)
                {

                    CustValSVCDetails.ErrorMessage = AppUtil.extractString(appErrorsExceptOverridable);
                    CustValSVCDetails.IsValid = false;
                }
            }

            return result;
        }
        #endregion
    }
}
