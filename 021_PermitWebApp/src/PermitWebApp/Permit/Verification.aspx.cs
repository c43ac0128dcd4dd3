/*
 * Builds the read-only verification step of a permit transaction and lets the user proceed to
 * billing or jump back to an edit page. On every request Page_Load resolves the supplement and
 * permit from the session context. If no supplement exists yet, it falls back to the copy-from
 * record and adjusts dates in memory. It then switches buttons and supplements by IrpFunction and
 * fills the user control of the active tab only. btnProceed_Click writes records inside a
 * TransactionScope or validates a renewal, then redirects to billing. SetValidateMessage, used by
 * both paths, shows messages through CustomValidator1 and toggles OverrideAuthenticator1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GenServiceLayer.service;
using GenUtil.Dto.OO;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;
using PermitServiceLayer.Util;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;
using System.Data;
using System.Transactions;

using GenServiceLayer.Util;
using GenUtil.Util.OO;
using System.Data.Common;
using PermitWebApp.UserControl;
using WebApp.UserControl;
namespace PermitWebApp.Permit
{
    public partial class Verification : GenUtil.Util.McsPage
    {
         /// <summary>
         /// A single static logger shared by every request; here it only writes the entry and exit
         /// traces of Page_Load.
         /// </summary>
         private static AppLogger logger = new AppLogger(typeof(Verification));
        /// <summary>
        /// Everything below the IsPostBack block runs on every request, postbacks included, so each
        /// round trip re-reads the supplement, the permit and the active tab's data. supplementDto
        /// must be settled before any tab is filled, because every fill call reads from it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in Verification.Page_Load()");
            SessionContext context = UtilSettings.SessionContext;
            // Web Forms does not keep event subscriptions across postbacks, so the tab click
            // handler is attached on every request; without it TransactTabMenu_TabClick would not
            // fire on the postback caused by a tab click.
            this.TransactTabMenu.TabClick += new WebApp.UserControl.ODOWTransactTab.TabClickDelegate(TransactTabMenu_TabClick);

            ((ScriptManager)(this.Master.FindControl("ScriptManager1") as AjaxControlToolkit.ToolkitScriptManager)).RegisterPostBackControl(this.btnEditRouting);
            ((ScriptManager)(this.Master.FindControl("ScriptManager1") as AjaxControlToolkit.ToolkitScriptManager)).RegisterPostBackControl(this.btnHidden);
            // The legend text gets a leading marker here on every request, but the label is only
            // switched visible further down when the supplement type is AMEND_PERMIT.
            lblLegenTextForInq.Text = "   **"  + Resources.Text.lblLegendTextForInq;
            // Pressing Enter inside pnlMainForDefBtn submits through btnProceed rather than
            // through whichever button comes first in the markup.
            AppUtil.setDefaultButton(this.pnlMainForDefBtn, btnProceed);
            // Holds messages handed over through the session by the previous page. It is filled
            // only on the first load and passed to SetValidateMessage at the end of Page_Load, so
            // on postbacks it is empty and shows nothing.
            AppErrors appErrors = new AppErrors();
            if (!Page.IsPostBack)
            {
                // The messages are copied before the session list is cleared, so each carried-over
                // message is shown exactly once.
                appErrors.addAppErrors(context.AppErrors);
                context.AppErrors.clear();
                // The right-hand header shows the page header text built from the session's permit
                // code and definition sequence number.
                lblRightHdrMain.Text =  PermitServiceUtil.getPageHeader(context.PermitCd,context.PermitSeqNbr);
                OdowTabAction action = new OdowTabAction();
                // Marks the Verification tab as selected for the current function, then lets
                // OdowTabAction work out tab actions and show or hide the tab menu entries from
                // the session context.
                TransactTabMenu.Select("Verification",context.getIrpFunction());
                String tabName = "Verification";
                String actionMode = action.GetNextLocation(context,tabName);
                action.setTabAction(context);
                action.DoShowHide(TransactTabMenu, context);
            }
            // The client record is looked up by the session's account number and is passed to
            // every panel fill call below.
            GenUtil.Dto.Enterprise.EntClientDto client 
                  = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.PermitAccountNo);
            GenUtil.Dto.OO.ODSupplementDto supplementDto = null;
            GenUtil.Dto.OO.ODPermitDto permitDto = null;
            // The supplement is keyed by account, permit code, year, supplement sequence,
            // supplement number and month, all taken from the session.
            supplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo,
                                                                          context.PermitCd,
                                                                          context.PermitCcYy,
                                                                          context.PermitSupSeqNo,
                                                                          context.SupplementNbr,
                                                                          context.PermitMm);

            // Permit definition property read for the session's permit code and definition
            // sequence. Its value is compared with "OPT-1", "OPT-2" and "OPT-3" below to pick how
            // axle weights and conditions are gathered, and it is read again in btnProceed_Click.
            string loadChartCalcRuleValue = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(
                GenUtil.Util.OO.ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr).PropertyValue;

            // Stays true unless the rewrite path below clears it. When false, no comment lookups
            // run, so every tab gets an empty comment list.
            bool isExistCommentThisSupplimentSeqNbr = true;
            // No supplement exists under the current key, so the display is built from the
            // supplement and permit named by the CopyFrm* session values instead.
            if (supplementDto == null)
            {
                supplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, 
                                                                              context.PermitCd,
                                                                              context.CopyFrmPermitYear,
                                                                              context.CopyFrmPermitSupSeqNbr,
                                                                              context.CopyFrmPermitSupNbr,
                                                                              context.CopyFrmPermitMm);

                // The copied DTOs are changed only in memory and nothing here saves them. The
                // application number is reset to 0, and the permit status is set to NS with the
                // current time.
                supplementDto.ApplicationNbr = 0;
                permitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(
                                                                        context.PermitAccountNo, context.PermitCd, (int)context.CopyFrmPermitYear,
                                                                        context.CopyFrmPermitSupSeqNbr, context.CopyFrmPermitMm);
                permitDto.PermitAppStatus = "NS";
                permitDto.AppStatusDate = DateTime.Now;
                //Rewrite Change
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC"))
                {
                    // For RWC the new term starts the day after the source permit expired. The
                    // expiry is cleared to DateTime.MinValue and stays that way unless the
                    // validity definition below yields a value. IdenticalPermits is forced to 1,
                    // which also keeps the bulk list below empty.
                    isExistCommentThisSupplimentSeqNbr = false;
                    permitDto.PermitEffDT = permitDto.PermitExpDT.AddDays(1);
                    permitDto.PermitExpDT = DateTime.MinValue;
                    permitDto.IdenticalPermits = 1;

                    //Set Expire Date
                    CdPermitDefinitionDto validityDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(
                        GenUtil.Util.OO.ODOWSettings.BaseJuris, context.PermitCd, 102, context.PermitSeqNbr);
                    // If no validity definition exists, or its value has no unit part, the expiry
                    // remains DateTime.MinValue.
                    if (validityDto != null)
                    {
                        // The property is read as "<count> <unit>" split on single spaces; for
                        // example "30 D" gives validity[0] = "30" and validity[1] = "D".
                        string[] validity = validityDto.getPropertyValue().Trim().Split(' ');
                        if (validity.Count() > 1)
                        {
                            // Day unit: the count is added as days and one day is taken off. For
                            // example, "30 D" with effective date E gives E plus 29 days.
                            if (validity[1].Trim().Equals("D"))
                            {
                                DateTime expDate = permitDto.PermitEffDT.AddDays(Convert.ToDouble(validity[0].Trim()));
                                permitDto.PermitExpDT = expDate.Subtract(new TimeSpan(1, 0, 0, 0));
                            }
                            else if (validity[1].Trim().Equals("Y"))
                            {
                                // Year unit: the count is added as whole years, less one day. For
                                // example, "1 Y" ends on the day before the first anniversary of
                                // E.
                                DateTime expDate = permitDto.PermitEffDT.AddYears(Convert.ToInt32(validity[0].Trim()));
                                permitDto.PermitExpDT = expDate.Subtract(new TimeSpan(1, 0, 0, 0));
                            }
                            else if (validity[1].Trim().Equals("M"))
                            {
                                // Month unit: the count is not a length but a fixed month number.
                                // getLastDateOfMonth returns the last day of that month in the
                                // effective year, or in the next year if that month has already
                                // passed.
                                permitDto.PermitExpDT = getLastDateOfMonth(Convert.ToInt32(validity[0].Trim()), permitDto.PermitEffDT);
                            }
                            else if (validity[1].Trim().Equals("T"))
                            {
                                // T unit: the count is added as calendar months, less one day. For
                                // example, "3 T" with effective date E ends the day before the
                                // date three months after E.
                                DateTime expDate = permitDto.PermitEffDT.AddMonths(Convert.ToInt32(validity[0].Trim()));
                                permitDto.PermitExpDT = expDate.Subtract(new TimeSpan(1, 0, 0, 0));
                            }
                        }
                    }
                }

            }
            else
            {
                // Normal path: the permit for the current key; the year is narrowed to int for the
                // permit service.
                permitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(context.PermitAccountNo,
                                                                                            context.PermitCd, (int)context.PermitCcYy,
                                                                                            context.PermitSupSeqNo, context.PermitMm);
            }

            // Stays null unless IrpFunction is RPT. It is handed to every fill method and to
            // RouteDetails1 so those controls can show the earlier supplement alongside the
            // current one.
            GenUtil.Dto.OO.ODSupplementDto prevSupplementDto = null;
            // SuppTypeInd is trimmed before comparing, so padded values from storage still match
            // AMEND_PERMIT.
            if (supplementDto.SuppTypeInd.Trim().Equals(GenUtil.Util.OO.ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                this.lblLegenTextForInq.Visible = true;
            }
            // RPT branch. When the permit's LessorName equals YES, the current supplement moves
            // into prevSupplementDto and the displayed supplement becomes the one returned by
            // getPrevsupplement. Otherwise the current one stays displayed and only borrows
            // PermitNbr from the previous one. In both cases all five edit buttons are hidden.
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RPT"))
            {

                if (permitDto != null && permitDto.LessorName == GenUtil.Util.Constants.YES)
                {
                    prevSupplementDto = supplementDto;
                    supplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getPrevsupplement(context.PermitAccountNo,
                                                                                                                  context.PermitCd,
                                                                                                                  context.PermitCcYy,
                                                                                                                  context.PermitSupSeqNo,
                                                                                                                  context.PermitMm, context.SupplementNbr);
                }
                else
                {
                    prevSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getPrevsupplement(context.PermitAccountNo,
                                                                                                                 context.PermitCd,
                                                                                                                 context.PermitCcYy,
                                                                                                                 context.PermitSupSeqNo,
                                                                                                                 context.PermitMm, context.SupplementNbr);
                    supplementDto.PermitNbr = prevSupplementDto.PermitNbr;
                }
                btnEditGeneral.Visible = false;
                btnEditLoadDimension.Visible = false;
                btnEditConditions.Visible = false;
                btnEditRouting.Visible = false;
                btnEditSvc.Visible = false;

            }
            else if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC"))
            {
                // A blank permit number on the supplement falls back to the session's PermitNo, so
                // the rewritten permit keeps a number to display.
                supplementDto.PermitNbr = StringUtil.isBlank(supplementDto.PermitNbr) ? context.PermitNo : supplementDto.PermitNbr;
                // Under RWC only the general edit button is shown. The routing and conditions edit
                // buttons are hidden unless the category is PROJECT, in which case they keep their
                // earlier visibility.
                btnEditGeneral.Visible = true;
                btnEditLoadDimension.Visible = false;
                btnEditSvc.Visible = false;

                //For Project OD
                if (!StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.PROJECT))
                {
                    btnEditRouting.Visible = false;
                    btnEditConditions.Visible = false;
                }

            }

            // Both services are fetched once and reused by the tab blocks below.
            PermitServiceLayer.Service.PermitSpecialFieldValueService permitSpecialFieldValueService = PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldValueService();
            PermitServiceLayer.Service.ODLoadDimensionService odLoadDimensionService = PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService();
            // The general tab is always shown, while its data is fetched only when it is the
            // active tab on this request; the other tabs follow the same pattern.
            tabPnlGeneral.Visible = true;
            if (TabContainer1.ActiveTab == tabPnlGeneral)
            {
                // Comments are requested for the "PERMIT" section. The list stays empty on the RWC
                // copy path, where isExistCommentThisSupplimentSeqNbr is false.
                List<CommentDtoVO> commentList = new List<CommentDtoVO>();
                if (isExistCommentThisSupplimentSeqNbr)
                {
                    commentList = GenServiceLayer.service.GenServiceFactory.getCommentService().getCommentVOList(context.PermitAccountNo,
                                                                                               (int)context.PermitCcYy,
                                                                                               context.PermitSupSeqNo,
                                                                                               (int)context.SupplementNbr,
                                                                                               context.PermitNo,
                                                                                               context.PermitCd,
                                                                                               "PERMIT",
                                                                                               context.PermitMm);
                }
                // Special fields are keyed from supplementDto rather than the session. In the RPT
                // lessor case they therefore belong to the previous supplement that replaced it
                // above.
                List<McsPermitSpecialFieldValueDto> specialFieldDataList = permitSpecialFieldValueService.getPermitSpecialFieldValueList(
                                                                            supplementDto.AccountNbr,
                                                                            supplementDto.PermitCode,
                                                                            supplementDto.PermitYear,
                                                                            supplementDto.SupplimentSeqNbr,
                                                                            supplementDto.SuppNbr,
                                                                            301,
                                                                            401,
                                                                            supplementDto.PermitMm);
            // A bulk list is built only for amend or hold supplements that cover more than one
            // identical permit. Every other case passes an empty list to the same fill call.
            if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.AMEND_PERMIT, ODOWConstants.PermitSupplementType.HOLD_PERMIT) && permitDto.IdenticalPermits > 1)
                {
                    // Reads the bulk transaction rows recorded for this supplement; only the first
                    // table of the returned DataSet is read.
                    DataSet permitsInfo = odowServiceLocator.getMcsOdowBulkTransactionService().getBulkTransactionBySource
                        (context.PermitAccountNo, context.PermitCd, (int)context.PermitCcYy, context.PermitSupSeqNo, context.PermitMm, context.SupplementNbr);
                    List<BulkTransactionPermitsVO> bulkList = new List<BulkTransactionPermitsVO>();
                    foreach (DataRow dataRow in permitsInfo.Tables[0].Rows)
                    {
                        // The direct casts need ACCOUNT_NBR, SEQ_NBR and APPLICATION_NBR to arrive
                        // as non-null int, and PERMIT_CCYY, PERMIT_MM and SUP_NBR as non-null
                        // short. Otherwise the cast throws InvalidCastException.
                        int AccountNbr = (int)dataRow["ACCOUNT_NBR"];
                        string PermitCode = dataRow["PERMIT_CD"].ToString();
                        short PermitYear = (short)dataRow["PERMIT_CCYY"];
                        short PermitMonth = (short)dataRow["PERMIT_MM"];
                        int SupplimentSeqNbr = (int)dataRow["SEQ_NBR"];
                        short SuppNbr = (short)dataRow["SUP_NBR"];
                        int ApplicationNbr = (int)dataRow["APPLICATION_NBR"];
                        string PermitNbr = dataRow["PERMIT_NBR"].ToString();
                        string LastUpdUserId = dataRow["LAST_UPD_USERID"].ToString();
                        // PERMIT_ISSUE_TS is the only column checked for DBNull; a null becomes an
                        // empty string, and any other value is converted to a DateTime and back
                        // into the display string format.
                        String PermitIssueTS = dataRow["PERMIT_ISSUE_TS"] == System.DBNull.Value ? string.Empty : StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(dataRow["PERMIT_ISSUE_TS"]));
                        // The raw status code is kept here and turned into display text through
                        // Constants.BulkPermitStatus.GetDisplayValue when the VO is built.
                        String _BulkPermitStatus = dataRow["SUP_STAT_IND"].ToString();
                        BulkTransactionPermitsVO bulkTransactionData = new BulkTransactionPermitsVO
                        {
                            AccountNbr = AccountNbr,
                            PermitCode = PermitCode,
                            PermitYear = (short)PermitYear,
                            PermitMonth = (short)PermitMonth,
                            SupplimentSeqNbr = SupplimentSeqNbr,
                            SuppNbr = SuppNbr,
                            ApplicationNbr = ApplicationNbr,
                            PermitNbr = PermitNbr,
                            LastUpdUserId = LastUpdUserId,
                            PermitIssueTS = PermitIssueTS,
                            BulkPermitStatus = Constants.BulkPermitStatus.GetDisplayValue(_BulkPermitStatus)
                        };
                        bulkList.Add(bulkTransactionData);
                    }
                    this.UCPermitDetailsView1.fillConfmPanel(permitDto, supplementDto, client, commentList, specialFieldDataList, bulkList, prevSupplementDto);
                }
                else
                {
                    List<GenUtil.Dto.OO.Vo.BulkTransactionPermitsVO> bulkList = new List<GenUtil.Dto.OO.Vo.BulkTransactionPermitsVO>();
                    this.UCPermitDetailsView1.fillConfmPanel(permitDto, supplementDto, client, commentList, specialFieldDataList, bulkList,prevSupplementDto);
                }
                // The panel is revealed only after the control has been filled, so an exception
                // during loading leaves it hidden.
                pnlGeneral.Visible = true;
            }

            // The load dimension tab exists only for the SINGLE, PROJECT, ANNUAL, VCE and
            // CERTIFICATE categories.
            if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.SINGLE,
                                                                      ODOWConstants.PermitCategory.PROJECT,
                                                                      ODOWConstants.PermitCategory.ANNUAL,
                                                                      ODOWConstants.PermitCategory.VCE,
                                                                      ODOWConstants.PermitCategory.CERTIFICATE))
            {
                CdPermitDefinitionDto permitDetailsLoadDimTabVisibleForPermitCodeDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(GenUtil.Util.OO.ODOWSettings.BaseJuris, context.getPermitCd().Trim(),
                117, context.PermitSeqNbr);

                // For certificates the tab is shown only when the definition looked up with key
                // 117 exists and its value equals YES; a missing definition hides it. Other listed
                // categories always show it.
                if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE))
                {
                 this.tabPnlLoadDimension.Visible = permitDetailsLoadDimTabVisibleForPermitCodeDto != null &&
                                                    permitDetailsLoadDimTabVisibleForPermitCodeDto.PropertyValue == Constants.YES;
                }
                else
                {
                    this.tabPnlLoadDimension.Visible = true;
                }
                if (TabContainer1.ActiveTab == tabPnlLoadDimension)
                {
                    // Comments for the "LOADDIM" section, empty under the same RWC copy rule as
                    // the general tab.
                    List<CommentDtoVO> commentList = new List<CommentDtoVO>();
                    if (isExistCommentThisSupplimentSeqNbr)
                    {
                        commentList = GenServiceLayer.service.GenServiceFactory.getCommentService().getCommentVOList(context.PermitAccountNo,
                                                                                               (int)context.PermitCcYy,
                                                                                               context.PermitSupSeqNo,
                                                                                               (int)context.SupplementNbr,
                                                                                               context.PermitNo,
                                                                                               context.PermitCd,
                                                                                               "LOADDIM",
                                                                                               context.PermitMm);
                    }
                    // The load dimension record is found through the supplement's LdUid. Its
                    // LoadChartUid picks the chart rows, which are returned in the user's
                    // preferred language.
                    GenUtil.Dto.OO.McsPermitOdowLoadDimDto loadDimensionRecord = odLoadDimensionService.fetchLoadDimensionRecord(supplementDto.LdUid);
                    List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitLoadChartService().
                        GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, supplementDto.PermitCode, supplementDto.PermitDefSeqNbr, loadDimensionRecord.LoadChartUid, context.UserLanguagePref);
                    List<PermitAxleWgtDtoVo> axelWeightList = new List<PermitAxleWgtDtoVo>();
                    List<PermitAxleWgtDtoVo> axelWeightList2 = new List<PermitAxleWgtDtoVo>();
                    int pwrUnitCount = 0;
                    int trailerCount = 0;
                    // The three special field lists below differ only in their last code pair and
                    // are passed unchanged to FillConfirmPanel.
                    List<McsPermitSpecialFieldValueDto> permitGrossCalcSpecialFieldDataList = permitSpecialFieldValueService.getPermitSpecialFieldValueList(
                                                                             supplementDto.AccountNbr,
                                                                             supplementDto.PermitCode,
                                                                             supplementDto.PermitYear,
                                                                             supplementDto.SupplimentSeqNbr,
                                                                             supplementDto.SuppNbr,
                                                                             302,
                                                                             405, supplementDto.PermitMm);
                    List<McsPermitSpecialFieldValueDto> permitGvwWgtCalcSpecialFieldDataList = permitSpecialFieldValueService.getPermitSpecialFieldValueList(
                                                                            supplementDto.AccountNbr,
                                                                            supplementDto.PermitCode,
                                                                            supplementDto.PermitYear,
                                                                            supplementDto.SupplimentSeqNbr,
                                                                            supplementDto.SuppNbr,
                                                                            302,
                                                                            406, supplementDto.PermitMm);
                    List<McsPermitSpecialFieldValueDto> permitThreeAxle30Mm = permitSpecialFieldValueService.getPermitSpecialFieldValueList(
                                                        supplementDto.AccountNbr,
                                                        supplementDto.PermitCode,
                                                        supplementDto.PermitYear,
                                                        supplementDto.SupplimentSeqNbr,
                                                        supplementDto.SuppNbr,
                                                        302,
                                                        407, supplementDto.PermitMm);
                    // For OPT-2 and OPT-3 the axle weights come from chart rows flagged
                    // WeightSpcOnly = "Y". The first distinct AxleUid fills axelWeightList, and
                    // each later one overwrites axelWeightList2. For example, flagged uids 11 and
                    // 12 give list one from 11 and list two from 12.
                    if (StringUtil.equalsIgnoreCaseOr(loadChartCalcRuleValue, "OPT-2", "OPT-3"))
                    {
                        List<GenUtil.Dto.OO.Vo.PermitLoadChartValDtoVo> weightSpecOnlylist = permitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == "Y").ToList();
                        List<int> axleUids = weightSpecOnlylist.Select(a => a.AxleUid).Distinct().ToList();
                        for (int i = 0; i < axleUids.Count; i++)
                        {
                            if (i == 0)
                            {
                                axelWeightList = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService().
                                                                        getMcsPermitAxleWgtDtos(axleUids[i]);
                            }
                            else
                            {
                                axelWeightList2 = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService().
                                                                        getMcsPermitAxleWgtDtos(axleUids[i]);
                            }
                        }
                        // The power unit count comes from the first flagged row. The trailer count
                        // is set only when exactly two rows are flagged, counting rows rather than
                        // distinct uids, and is read from the second row's NbrOfAxlePwrUnit.
                        pwrUnitCount = weightSpecOnlylist.Count > 0 ? weightSpecOnlylist[0].NbrOfAxlePwrUnit : 0;
                        trailerCount = weightSpecOnlylist.Count == 2 ? weightSpecOnlylist[1].NbrOfAxlePwrUnit : 0;

                    }
                    else
                    {
                        // Other rule values use one axle list taken from the load dimension
                        // record. axelWeightList2 stays empty and trailerCount stays 0.
                        axelWeightList = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService().
                                                                         getMcsPermitAxleWgtDtos(loadDimensionRecord.AxleUid);
                        // The power unit count prefers the first chart row and falls back to the
                        // record's own count when the chart has no rows.
                        pwrUnitCount = permitLoadChartValDtoVos.Count > 0 ? permitLoadChartValDtoVos[0].NbrOfAxlePwrUnit : loadDimensionRecord.NbrOfAxlePwrUnit;
                    }
                    this.UCLoadDimensionDetailsView1.FillConfirmPanel(client, permitDto, supplementDto, commentList,
                        loadDimensionRecord, axelWeightList, pwrUnitCount, axelWeightList2, trailerCount, permitGrossCalcSpecialFieldDataList,
                        permitThreeAxle30Mm, permitGvwWgtCalcSpecialFieldDataList, permitLoadChartValDtoVos, prevSupplementDto);

                    pnlLoadDimension.Visible = true;
                }

            }
            // The SVC tab appears only for the SVC category; it reads comments for the "SVC"
            // section and its own special field codes.
            if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.SVC))
            {
                tabPnlSvc.Visible = true;
                if (TabContainer1.ActiveTab == tabPnlSvc)
                {
                    List<CommentDtoVO> commentList = new List<CommentDtoVO>();
                    if (isExistCommentThisSupplimentSeqNbr)
                    {
                        commentList = GenServiceLayer.service.GenServiceFactory.getCommentService().getCommentVOList(context.PermitAccountNo,
                                                                                               (int)context.PermitCcYy,
                                                                                               context.PermitSupSeqNo,
                                                                                               (int)context.SupplementNbr,
                                                                                               context.PermitNo,
                                                                                               context.PermitCd,
                                                                                               "SVC",
                                                                                               context.PermitMm);
                    }
                    List<McsPermitSpecialFieldValueDto> specialFieldDataList = permitSpecialFieldValueService.getPermitSpecialFieldValueList(
                                                                        supplementDto.AccountNbr,
                                                                        supplementDto.PermitCode,
                                                                        supplementDto.PermitYear,
                                                                        supplementDto.SupplimentSeqNbr,
                                                                        supplementDto.SuppNbr,
                                                                        306,
                                                                        412, supplementDto.PermitMm);
                    this.UCSVCView1.fillConfmPanel(client, supplementDto, permitDto, commentList, specialFieldDataList, prevSupplementDto);
                    pnlSVC.Visible = true;
                }
            }
            // Definition looked up with key 118; a missing definition is treated as NO, so the
            // routing tab then stays hidden.
            CdPermitDefinitionDto f =
                PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(
                GenUtil.Util.OO.ODOWSettings.BaseJuris, context.PermitCd, 118, context.PermitSeqNbr);
            if (StringUtil.equalsIgnoreCase(f != null ? f.PropertyValue : Constants.NO, Constants.YES))
            {
                tabPnlRourting.Visible = true;
                if (TabContainer1.ActiveTab == tabPnlRourting)
                {
                    string permitType = string.Empty;
                    // VCE permits get the request header text in front of the page header. The
                    // comparison here is an exact match, unlike the trimmed, case-insensitive
                    // checks used elsewhere.
                    if(context.PermitCategory == ODOWConstants.PermitCategory.VCE){
                        permitType = Resources.Text.HdrRequest + " - " + PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(),context.PermitSeqNbr);
                    }
                    else{
                         permitType = PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(),context.PermitSeqNbr);
                    }
                    string strParams = string.Empty;
                    string strSep = GenUtil.Util.OO.ODOWConstants.CmndStrSep.ToString();
                    // Nine supplement fields are joined with CmndStrSep in this fixed order:
                    // account, year, month, permit code, supplement number, sequence, permit
                    // number, application number and last update timestamp. RouteDetails1 receives
                    // them by position, so the order carries meaning.
                    strParams = supplementDto.AccountNbr.ToString() + strSep + supplementDto.PermitYear.ToString() + strSep +
                                supplementDto.PermitMm.ToString() + strSep + supplementDto.PermitCode + strSep +
                                supplementDto.SuppNbr.ToString() + strSep + supplementDto.SupplimentSeqNbr.ToString() + strSep +
                                supplementDto.PermitNbr + strSep + supplementDto.ApplicationNbr.ToString() + strSep +
                                supplementDto.LastUpdTs.ToString();
                    RouteDetails1.getRouteDetails(strParams, permitType, false, prevSupplementDto);
                    pnlRouting.Visible = true;
                }
            }
            // Condition link definitions for the permit code; the conditions tab is shown only
            // when at least one exists.
            List<GenUtil.Dto.OO.McsPermitCondLnkDefDto> PermitCondLnkDefDtoList = PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService().
                getMcsPermitCondLnkDefDto(context.getPermitCd().Trim(), context.PermitSeqNbr);
            // The whole conditions block is skipped for tow truck certificates. The setting is
            // split on commas and each entry must equal PermitCd exactly, because only the whole
            // setting string is trimmed, not each entry.
            if (!(StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE)
                  && ODOWSettings.TowTruckCertificates.ToString().Trim().Split(',').Contains(context.PermitCd)))
            {
                tabPnlConditions.Visible = PermitCondLnkDefDtoList.Count == 0 ? false : true;
                if (TabContainer1.ActiveTab == tabPnlConditions)
                {
                    // All stored conditions of the supplement, before any filtering by category or
                    // apply flag.
                    List<GenUtil.Dto.OO.Vo.McsPermitOdowCondDtoVo> supplemenCdtList = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitOdowCondService().
                            getMcsPermitOdowCondDtos(supplementDto.AccountNbr,
                            (int)supplementDto.PermitYear,
                            supplementDto.PermitCode,
                            supplementDto.SupplimentSeqNbr,
                            (int)supplementDto.SuppNbr,
                            supplementDto.PermitMm,
                            supplementDto.PermitDefSeqNbr);
                    // For OPT-1 or OPT-2 under RWC, only category "A" conditions are passed to
                    // executeRuleForDefaultCondSelection with an empty load configuration
                    // description. That call fills the three ref lists. They are joined in actual,
                    // reduced, exceptional order and then cut down to entries whose CondApplyF is
                    // YES.
                    if (StringUtil.equalsIgnoreCaseOr(loadChartCalcRuleValue, "OPT-1", "OPT-2")
                        && StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC"))
                    {
                        string loadCongigDesc = string.Empty;

                        List<McsPermitOdowCondDtoVo> actualList = new List<McsPermitOdowCondDtoVo>();
                        List<McsPermitOdowCondDtoVo> reducedList = new List<McsPermitOdowCondDtoVo>();
                        List<McsPermitOdowCondDtoVo> exceptionalList = new List<McsPermitOdowCondDtoVo>();
                        int numberOfEmptyTankCond = 0;
                        List<McsPermitOdowCondDtoVo> emptyList = supplemenCdtList.Where(a => a.Category == "A").ToList();
                        PermitServiceLayer.Service.odowServiceLocator.getMcsPermitOdowCondService().executeRuleForDefaultCondSelection(context,
                                                          true, emptyList, loadCongigDesc, supplementDto,
                           ref actualList, ref reducedList, ref exceptionalList, ref numberOfEmptyTankCond);

                        supplemenCdtList = new List<McsPermitOdowCondDtoVo>();
                        supplemenCdtList.AddRange(actualList); supplemenCdtList.AddRange(reducedList); supplemenCdtList.AddRange(exceptionalList);

                        supplemenCdtList = supplemenCdtList.Where(a => a.CondApplyF.Trim() == Constants.YES).ToList();
                    }
                    else if (context.PermitCategory.Trim().Equals(ODOWConstants.PermitCategory.VCE))
                    {
                        List<McsPermitOdowCondDtoVo> standardDtos = new List<McsPermitOdowCondDtoVo>();
                        List<McsPermitOdowCondDtoVo> mandatoryDtos = new List<McsPermitOdowCondDtoVo>();
                        List<McsPermitOdowCondDtoVo> additionalDtos = new List<McsPermitOdowCondDtoVo>();
                        List<McsPermitOdowCondDtoVo> modifiedPermitCondList = new List<McsPermitOdowCondDtoVo>();
                        standardDtos = supplemenCdtList.Where(a => a.Category == "S").ToList();
                        mandatoryDtos = supplemenCdtList.Where(a => a.Category == "N").ToList();
                        additionalDtos = supplemenCdtList.Where(a => a.Category == "A").ToList();

                        if (!StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.VCE) && 
                            StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.AMEND_PERMIT))
                        {
                            modifiedPermitCondList = supplemenCdtList.Where(a => a.Category == "M").ToList();
                        }
                        
                        List<McsPermitOdowCondDtoVo> actualList = new List<McsPermitOdowCondDtoVo>();
                        List<McsPermitOdowCondDtoVo> reducedList = new List<McsPermitOdowCondDtoVo>();
                        List<McsPermitOdowCondDtoVo> exceptionalList = new List<McsPermitOdowCondDtoVo>();

                        // Example: standard rows sharing one text with weight types N (Y), R (N)
                        // and E (Y) become one clone with CondApplyF Y, CondApplyReducedF N and
                        // CondApplyExceptionalF Y. Each Find needs a row of every weight type for
                        // that text, or its result is null.
                        for (int i = 0; i < standardDtos.Count; i++)
                        {
                            McsPermitOdowCondDtoVo standardDto = new McsPermitOdowCondDtoVo();
                            // existSameCond compares trimmed text, notes and category exactly,
                            // while the Find calls compare upper-cased text. The clone is taken
                            // from the first row of the text whatever its weight type.
                            if (i == 0 || !existSameCond(actualList, standardDtos[i]))
                            {
                                standardDto = (McsPermitOdowCondDtoVo)AppUtil.MakeClone(standardDtos[i], typeof(McsPermitOdowCondDtoVo));
                                standardDto.CondApplyF = standardDtos.Find(a => a.EnText.Trim().ToUpper() == standardDto.EnText.Trim().ToUpper()
                                                                         && a.FrText.Trim().ToUpper() == standardDto.FrText.Trim().ToUpper()
                                                                         && a.Notes.Trim().ToUpper() == standardDto.Notes.Trim().ToUpper()
                                                                         && a.WeightType.Trim().ToUpper() == "N").CondApplyF;
                                standardDto.CondApplyReducedF = standardDtos.Find(a => a.EnText.Trim().ToUpper() == standardDto.EnText.Trim().ToUpper()
                                                                            && a.FrText.Trim().ToUpper() == standardDto.FrText.Trim().ToUpper()
                                                                            && a.Notes.Trim().ToUpper() == standardDto.Notes.Trim().ToUpper()
                                                                            && a.WeightType.Trim().ToUpper() == "R").CondApplyF;
                                standardDto.CondApplyExceptionalF = standardDtos.Find(a => a.EnText.Trim().ToUpper() == standardDto.EnText.Trim().ToUpper()
                                                                        && a.FrText.Trim().ToUpper() == standardDto.FrText.Trim().ToUpper()
                                                                        && a.Notes.Trim().ToUpper() == standardDto.Notes.Trim().ToUpper()
                                                                        && a.WeightType.Trim().ToUpper() == "E").CondApplyF;
                                actualList.Add(standardDto);
                            }
                        }
                        // Same collapsing for category "N" rows, collected into reducedList.
                        for (int i = 0; i < mandatoryDtos.Count; i++)
                        {
                            McsPermitOdowCondDtoVo mandatoryDto = new McsPermitOdowCondDtoVo();
                            if (i == 0 || !existSameCond(reducedList, mandatoryDtos[i]))
                            {
                                mandatoryDto = (McsPermitOdowCondDtoVo)AppUtil.MakeClone(mandatoryDtos[i], typeof(McsPermitOdowCondDtoVo));
                                mandatoryDto.CondApplyF = mandatoryDtos.Find(a => a.EnText.Trim().ToUpper() == mandatoryDto.EnText.Trim().ToUpper()
                                                                         && a.FrText.Trim().ToUpper() == mandatoryDto.FrText.Trim().ToUpper()
                                                                         && a.Notes.Trim().ToUpper() == mandatoryDto.Notes.Trim().ToUpper()
                                                                         && a.WeightType.Trim().ToUpper() == "N").CondApplyF;
                                mandatoryDto.CondApplyReducedF = mandatoryDtos.Find(a => a.EnText.Trim().ToUpper() == mandatoryDto.EnText.Trim().ToUpper()
                                                                            && a.FrText.Trim().ToUpper() == mandatoryDto.FrText.Trim().ToUpper()
                                                                            && a.Notes.Trim().ToUpper() == mandatoryDto.Notes.Trim().ToUpper()
                                                                            && a.WeightType.Trim().ToUpper() == "R").CondApplyF;
                                mandatoryDto.CondApplyExceptionalF = mandatoryDtos.Find(a => a.EnText.Trim().ToUpper() == mandatoryDto.EnText.Trim().ToUpper()
                                                                        && a.FrText.Trim().ToUpper() == mandatoryDto.FrText.Trim().ToUpper()
                                                                        && a.Notes.Trim().ToUpper() == mandatoryDto.Notes.Trim().ToUpper()
                                                                        && a.WeightType.Trim().ToUpper() == "E").CondApplyF;
                                reducedList.Add(mandatoryDto);
                            }
                        }

                        // Same collapsing for category "A" rows, collected into exceptionalList.
                        for (int i = 0; i < additionalDtos.Count; i++)
                        {
                            McsPermitOdowCondDtoVo mandatoryDto = new McsPermitOdowCondDtoVo();
                            if (i == 0 || !existSameCond(exceptionalList, additionalDtos[i]))
                            {
                                mandatoryDto = (McsPermitOdowCondDtoVo)AppUtil.MakeClone(additionalDtos[i], typeof(McsPermitOdowCondDtoVo));
                                mandatoryDto.CondApplyF = additionalDtos.Find(a => a.EnText.Trim().ToUpper() == mandatoryDto.EnText.Trim().ToUpper()
                                                                         && a.FrText.Trim().ToUpper() == mandatoryDto.FrText.Trim().ToUpper()
                                                                         && a.Notes.Trim().ToUpper() == mandatoryDto.Notes.Trim().ToUpper()
                                                                         && a.WeightType.Trim().ToUpper() == "N").CondApplyF;
                                mandatoryDto.CondApplyReducedF = additionalDtos.Find(a => a.EnText.Trim().ToUpper() == mandatoryDto.EnText.Trim().ToUpper()
                                                                            && a.FrText.Trim().ToUpper() == mandatoryDto.FrText.Trim().ToUpper()
                                                                            && a.Notes.Trim().ToUpper() == mandatoryDto.Notes.Trim().ToUpper()
                                                                            && a.WeightType.Trim().ToUpper() == "R").CondApplyF;
                                mandatoryDto.CondApplyExceptionalF = additionalDtos.Find(a => a.EnText.Trim().ToUpper() == mandatoryDto.EnText.Trim().ToUpper()
                                                                        && a.FrText.Trim().ToUpper() == mandatoryDto.FrText.Trim().ToUpper()
                                                                        && a.Notes.Trim().ToUpper() == mandatoryDto.Notes.Trim().ToUpper()
                                                                        && a.WeightType.Trim().ToUpper() == "E").CondApplyF;
                                exceptionalList.Add(mandatoryDto);
                            }
                        }

                        // The final list keeps, per group and in the order standard, mandatory,
                        // additional, only entries with at least one of the three flags equal to
                        // YES.
                        supplemenCdtList = new List<McsPermitOdowCondDtoVo>();
                        supplemenCdtList.AddRange(actualList.Where
                            (a => a.CondApplyF == Constants.YES || a.CondApplyReducedF == Constants.YES
                                                                || a.CondApplyExceptionalF == Constants.YES));
                        supplemenCdtList.AddRange(reducedList.Where
                             (a => a.CondApplyF == Constants.YES || a.CondApplyReducedF == Constants.YES
                                                                || a.CondApplyExceptionalF == Constants.YES));
                        supplemenCdtList.AddRange(exceptionalList.Where
                            (a => a.CondApplyF == Constants.YES || a.CondApplyReducedF == Constants.YES
                                                                || a.CondApplyExceptionalF == Constants.YES));
                        supplemenCdtList.AddRange(modifiedPermitCondList);
                    }
                    else
                    {
                        // All other cases show only conditions whose CondApplyF, trimmed, equals
                        // YES.
                        supplemenCdtList = supplemenCdtList.Where(a => a.CondApplyF.Trim() == Constants.YES).ToList();
                    }
                    // The load dimension record is read again here because the earlier one exists
                    // only inside the load dimension tab block. Without a record, the bridge
                    // calculation stays null and null is passed on.
                    GenUtil.Dto.OO.McsPermitOdowLoadDimDto loadDimensionRecord2 = odLoadDimensionService.fetchLoadDimensionRecord(supplementDto.LdUid);
                    GenUtil.Dto.OO.McsPermitBridgeCalcDto bridgeCalcResultDto2 = null;
                    if (loadDimensionRecord2 != null)
                    {
                        bridgeCalcResultDto2 = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitBridgeCalcService().getBridgeCalcResultDto(loadDimensionRecord2.AxleUid);
                    }
                    this.UCPermitConditionsView1.fillConfirmPanel(client, supplementDto, permitDto, supplemenCdtList, bridgeCalcResultDto2, prevSupplementDto);
                    pnlCondition.Visible = true;
                }
            }
            // External users never get the conditions edit button. They also lose the load
            // dimension edit button for permit codes matching SKIP_LOAD_DIMENSION_PAGE, whatever
            // was decided above.
            bool isInternal = context.IsInternal;
            if (!isInternal)
            {
                if (StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SKIP_LOAD_DIMENSION_PAGE))
                {
                    btnEditLoadDimension.Visible = false;
                }
                btnEditConditions.Visible = false;
            }
            // Shows the messages carried over from the session on the first load; on postbacks
            // appErrors is empty.
            this.SetValidateMessage(appErrors);
            logger.debug("Ending in Verification.Page_Load()");
        }

        /// <summary>
        /// Linear scan that returns true on the first entry whose trimmed EnText, FrText, Notes and
        /// Category equal those of dto, case-sensitively. WeightType is not compared, so the N, R
        /// and E rows of one condition count as the same. An empty list returns false.
        /// </summary>
        private bool existSameCond(List<GenUtil.Dto.OO.Vo.McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos, GenUtil.Dto.OO.Vo.McsPermitOdowCondDtoVo dto)
        {
            bool exist = false;
            foreach (var vo in mcsPermitOdowCondDtoVos)
            {
              if (dto.EnText.Trim() == vo.EnText.Trim() && dto.FrText.Trim() == vo.FrText.Trim() && dto.Notes.Trim() == vo.Notes.Trim() && dto.Category.Trim() == vo.Category.Trim())
              {
                  exist = true;
                  break;
              }
            }
            return exist;
        }

        /// <summary>
        /// Left empty: CustomValidator1's validity is set directly by SetValidateMessage, not
        /// during server validation.
        /// </summary>
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {

        }

        /// <summary>
        /// Translates the clicked tab's command name into a page through OdowTabAction.GotoMenu and
        /// redirects there.
        /// </summary>
        private void TransactTabMenu_TabClick(object LinkButton, string CommandName)
        {
            OdowTabAction obj = new OdowTabAction();
            string nextPage = obj.GotoMenu(CommandName);
            Response.Redirect(nextPage);
        }


        /// <summary>
        /// Acts only when the page is valid. succ starts true, so every path that neither fails
        /// validation nor returns early ends in the redirect to billing.
        /// </summary>
        protected void btnProceed_Click(object sender, EventArgs e)
        {
            SessionContext context = UtilSettings.SessionContext;
            
            bool succ = true;
            if (Page.IsValid)
            {
                // Reads the same rule value as Page_Load again, because that local does not
                // survive to the click handler.
                string loadChartCalcRuleValue = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(
                   GenUtil.Util.OO.ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr).PropertyValue;

                // RPT: the permit is read again to decide between the lessor path and the
                // early-effective-date path.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RPT"))
                {
                    GenUtil.Dto.OO.ODPermitDto orginPermit = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(context.PermitAccountNo,
                                                                                context.PermitCd, (int)context.PermitCcYy, context.PermitSupSeqNo, context.PermitMm);
                    PermitServiceLayer.Service.ODSupplementService supplementService = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService();
                    // Lessor path: the current supplement's general entry is updated, and the
                    // screen entries are inserted from the supplement returned by
                    // getPrevsupplement, held in nextRecodSession.
                    if (orginPermit.LessorName == GenUtil.Util.Constants.YES)
                    {
                        GenUtil.Dto.OO.ODSupplementDto supplementDto = supplementService.getSupplement(context.PermitAccountNo,
                                                                                             context.PermitCd,
                                                                                             context.PermitCcYy,
                                                                                             context.PermitSupSeqNo,
                                                                                             context.SupplementNbr,
                                                                                             context.PermitMm);

                        GenUtil.Dto.OO.ODSupplementDto nextRecodSession =
                                     supplementService.getPrevsupplement(context.PermitAccountNo,
                                                                                                 context.PermitCd,
                                                                                                 context.PermitCcYy,
                                                                                                 context.PermitSupSeqNo,
                                                                                                 context.PermitMm, context.SupplementNbr);
                        // ReadCommitted isolation with a timeout of TransactionTimeout minutes,
                        // since TimeSpan(0, m, 0) takes minutes in its middle slot; a value of 5
                        // gives five minutes.
                        TransactionOptions option = new TransactionOptions();
                        option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                        option.Timeout = new System.TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
                        // scope.Complete runs only after every write has finished. An exception
                        // anywhere leaves the scope uncommitted, and work enlisted in the ambient
                        // transaction is rolled back together.
                        using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, option))
                        {
                            supplementService.doUpdateGeneralScreenEntry(supplementDto);
                            if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.SVC))
                            {
                                supplementService.doInsertSVCScreenEntry(nextRecodSession, context, Request.UserHostAddress);
                            }
                            // Load dimension entries are written for SINGLE, ANNUAL, PROJECT and
                            // VCE, and for certificates listed in SingleTripBatchCertificates,
                            // compared exactly after splitting on commas.
                            if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.SINGLE,
                                                                                      ODOWConstants.PermitCategory.ANNUAL,
                                                                                      ODOWConstants.PermitCategory.PROJECT,
                                                                                      ODOWConstants.PermitCategory.VCE)
                                || (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE)
                                     && ODOWSettings.SingleTripBatchCertificates.ToString().Split(',').Contains(context.PermitCd)))
                            {
                                supplementService.doInsertLoadDimensionScreenEntry(nextRecodSession, context, Request.UserHostAddress);
                            }

                            // Route entries cover a narrower set: SINGLE, PROJECT and the same
                            // batch certificates only.
                            if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.SINGLE,
                                                                                      ODOWConstants.PermitCategory.PROJECT)
                                || (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE)
                                     && ODOWSettings.SingleTripBatchCertificates.ToString().Split(',').Contains(context.PermitCd)))
                            {
                                supplementService.doRouteScreenEntry(nextRecodSession, context);
                            }

                            // Condition entries are written for everything except the tow truck
                            // certificates, mirroring the tab hidden in Page_Load.
                            if (!(StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE)
                                  && ODOWSettings.TowTruckCertificates.ToString().Split(',').Contains(context.PermitCd)))
                            {
                                supplementService.doInsertConditionsScreenEntry(nextRecodSession, context, Request.UserHostAddress);
                            }
                            scope.Complete();
                        }
                    }
                    else if (orginPermit.PermitEffDT.Date < DateTime.Now.Date)
                    {
                        GenUtil.Dto.OO.ODSupplementDto supplementDto = supplementService.getSupplement(context.PermitAccountNo,
                                                                                    context.PermitCd,
                                                                                    context.PermitCcYy,
                                                                                    context.PermitSupSeqNo,
                                                                                    context.SupplementNbr,
                                                                                    context.PermitMm);
                        TransactionOptions option = new TransactionOptions();
                        option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                        option.Timeout = new System.TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
                        using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, option))
                        {
                            supplementService.doUpdateGeneralScreenEntry(supplementDto);
                            scope.Complete();
                        }


                    }

                }
                else if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC"))
                {
                    // Three separate collections are kept, so blocking errors, overridable errors
                    // and warnings can be merged and judged together by
                    // SetErrorAndOverrideMessage.
                    AppErrors appErrorsOverridable = new AppErrors();
                    AppErrors appErrors = new AppErrors();
                    AppErrors appWarnings = new AppErrors();
                    GeneralImplementaion generic = new GeneralImplementaion(this);
                    // For OPT-1, OPT-2 and NONE, work happens only while no supplement exists
                    // under the current key. Then the copy-from supplement is validated and, if
                    // that passes, a renewal is inserted. If a supplement already exists, nothing
                    // is written and the flow redirects.
                    if (StringUtil.equalsIgnoreCaseOr(loadChartCalcRuleValue, "OPT-1", "OPT-2", "NONE"))
                    {
                        PermitServiceLayer.Service.ODSupplementService supplementService = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService();
                        GenUtil.Dto.OO.ODSupplementDto supplementDtoORG = supplementService.getSupplement(context.PermitAccountNo,
                                                                                         context.PermitCd,
                                                                                         context.PermitCcYy,
                                                                                         context.PermitSupSeqNo,
                                                                                         context.SupplementNbr,
                                                                                         context.PermitMm);

                        GenUtil.Dto.OO.ODPermitDto permitDto = null;
                        List<McsPermitSpecialFieldValueDto> specialFieldDataList = null;

                        if (supplementDtoORG == null)
                        {

                            GenUtil.Dto.OO.ODSupplementDto supplementDto = supplementService.getSupplement(context.PermitAccountNo,
                                                                                       context.PermitCd,
                                                                                       context.CopyFrmPermitYear,
                                                                                       context.CopyFrmPermitSupSeqNbr,
                                                                                       context.CopyFrmPermitSupNbr,
                                                                                       context.CopyFrmPermitMm);

                         
                            // The hidden total weight fields are passed in, so a previously
                            // accepted override is carried into this validation.
                            generic.validateAllForRenewal(supplementDto,
                                                          appErrors,
                                                          appWarnings,
                                                          appErrorsOverridable,
                                                          hdfTotalReqWeight1.Value,
                                                          hdfTotalReqWeight2.Value,
                                                          this.CustomValidator1, OverrideAuthenticator1);


                            AppErrors allErrors = new AppErrors();
                            allErrors.addAppErrors(appErrors);
                            allErrors.addAppErrors(appErrorsOverridable);
                            allErrors.addAppErrors(appWarnings);
                            // True means no blocking message remains, and the renewal is inserted
                            // with permitDto and specialFieldDataList left null. After an
                            // authenticated override of overridable errors, both hidden fields
                            // become YES so the next validation sees the override.
                            if (SetValidateMessage(allErrors))
                            {
                                succ = SetErrorAndOverrideMessage(appErrorsOverridable, appErrors, appWarnings);
                                if (AppUtil.extractOverridableErrors(appErrorsOverridable) != null && OverrideAuthenticator1.IsAuthenticated)
                                {
                                    hdfTotalReqWeight1.Value = hdfTotalReqWeight2.Value = Constants.YES;
                                }
                                if (!succ)
                                    return;

                                supplementService.doInsertForRenewal(supplementDto,
                                                            supplementDtoORG,
                                                            permitDto,
                                                            specialFieldDataList,
                                                            context,
                                                            Request.UserHostAddress, false);
                            }
                            else
                            {
                                // On failure the application message keyed GEN4327 is added, the
                                // combined messages are shown, and the handler returns before the
                                // redirect.
                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4327"));
                                succ = SetErrorAndOverrideMessage(appErrorsOverridable, appErrors, appWarnings);

                                if (AppUtil.extractOverridableErrors(appErrorsOverridable) != null && OverrideAuthenticator1.IsAuthenticated)
                                {
                                    hdfTotalReqWeight1.Value = hdfTotalReqWeight2.Value = Constants.YES;
                                }
                                return;
                            }
                        }
                    }
                    else
                    {
                      // Other rule values validate the current supplement without inserting
                      // anything. allErrors, factorError and appWarnings sit in the positions
                      // where the first branch passes appErrors, appWarnings and
                      // appErrorsOverridable. appWarnings therefore holds the overridable messages
                      // here, matching its first place in the SetErrorAndOverrideMessage call
                      // below.
                      GenUtil.Dto.OO.ODSupplementDto supplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo,
                                                                                   context.PermitCd,
                                                                                   context.PermitCcYy,
                                                                                   context.PermitSupSeqNo,
                                                                                   context.SupplementNbr,
                                                                                   context.PermitMm);

                      AppErrors allErrors = new AppErrors();
                      AppErrors factorError = new AppErrors();
                      generic.validateAllForRenewal(supplementDto,
                                                          allErrors,
                                                          factorError,
                                                          appWarnings,
                                                          hdfTotalReqWeight1.Value,
                                                          hdfTotalReqWeight2.Value,
                                                          this.CustomValidator1, 
                                                          OverrideAuthenticator1);

                       AppErrors errors = new AppErrors();
                       errors.addAppErrors(allErrors);
                       errors.addAppErrors(appWarnings);
                       errors.addAppErrors(factorError);

                       if (!SetValidateMessage(errors))
                       {
                           // GEN4327 is added to allErrors after errors was built;
                           // SetErrorAndOverrideMessage merges the three collections again, so the
                           // added message is shown too.
                           allErrors.addAppError(IrpSettings.ApplicationMessages("GEN4327"));
                           if (AppUtil.extractOverridableErrors(appWarnings) != null && OverrideAuthenticator1.IsAuthenticated)
                           {
                               hdfTotalReqWeight1.Value = hdfTotalReqWeight2.Value = Constants.YES;
                           }
                           succ = SetErrorAndOverrideMessage(appWarnings, allErrors, factorError);
                           return;
                       }
                    }
                }
                // ToProgram tells the billing page where the flow came from. Response.Redirect
                // ends the current response, so nothing after it runs.
                if (succ)
                {
                    context.ToProgram = "Verification";
                    Response.Redirect("~/Billing/Billing.aspx");
                }
            }
        }

        /// <summary>
        /// Each edit handler sets FromProgram to "Verification" and IsAync to true on the session,
        /// then leaves for its edit page; nothing moves while the page is invalid.
        /// </summary>
        protected void btnEditGeneral_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                SessionContext context = UtilSettings.SessionContext;
                context.FromProgram = "Verification";
                context.IsAync = true;
                Response.Redirect("~/Permit/PermitDetails.aspx");
            }
        }
        protected void btnEditLoadDimension_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                SessionContext context = UtilSettings.SessionContext;
                context.FromProgram = "Verification";
                context.IsAync = true;
                Response.Redirect("~/LoadDimension/LoadDimensionDetails.aspx");
            }
        }

        protected void btnEditSvc_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                SessionContext context = UtilSettings.SessionContext;
                context.FromProgram = "Verification";
                context.IsAync = true;
                Response.Redirect("~/Permit/SVC.aspx");
            }
        }

        /// <summary>
        /// Page_Load registers this button as a full postback control inside the Ajax
        /// ScriptManager, so its redirect through PageControllerForPermit is not swallowed by a
        /// partial update.
        /// </summary>
        protected void btnEditRouting_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                SessionContext context = UtilSettings.SessionContext;
                context.FromProgram = "Verification";
                context.IsAync = true;
                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("FORWARD_TO_ROUTING_AUTOMATED"), true, true, true);
            }
        }

        protected void btnEditConditions_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                SessionContext context = UtilSettings.SessionContext;
                context.FromProgram = "Verification";
                context.IsAync = true;
                Response.Redirect("~/Permit/PermitConditions.aspx");
            }
        }

        /// <summary>
        /// Clears CurrentAction through ODOWSettings.SessionContext, a different accessor from
        /// UtilSettings.SessionContext used elsewhere, then returns to the main menu.
        /// </summary>
        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            ODOWSettings.SessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }


        /// <summary>
        /// Returns the last day of month Fixedmonth, in the effective year or in the next year if
        /// the effective month is later. For example, Fixedmonth 3 with an effective month of 7 in
        /// year Y builds "31/3/(Y+1)". The string is read day-first by
        /// StringUtil.ConvertToDateTime, and Fixedmonth must be 1 to 12 or DaysInMonth throws.
        /// </summary>
        private DateTime getLastDateOfMonth(int Fixedmonth,DateTime EffectiveDate)
        {
            int Effmonth = EffectiveDate.Month;
            DateTime rtnDate = System.DateTime.Now;
            int EffMonthCount = 0;
            if (Effmonth > Fixedmonth)
            {
                EffectiveDate = EffectiveDate.AddYears(1);
                EffMonthCount = DateTime.DaysInMonth(EffectiveDate.Year, Fixedmonth);
                rtnDate = StringUtil.ConvertToDateTime((EffMonthCount.ToString() + "/" + Fixedmonth.ToString() + "/" + EffectiveDate.Year.ToString()).ToString());
            }
            else
            {
                EffMonthCount = DateTime.DaysInMonth(EffectiveDate.Year, Fixedmonth);
                rtnDate = StringUtil.ConvertToDateTime((EffMonthCount.ToString() + "/" + Fixedmonth.ToString() + "/" + EffectiveDate.Year.ToString()).ToString());
            }

            return rtnDate;
        }
        /// <summary>
        /// Merges errors, overridable errors and warnings in that order into one collection and
        /// returns SetValidateMessage's verdict for the whole set.
        /// </summary>
        private bool SetErrorAndOverrideMessage(AppErrors appErrorsOverridable, AppErrors appErrors, AppErrors appWarnings)
        {
            AppErrors errors = new AppErrors();
            errors.addAppErrors(appErrors);
            errors.addAppErrors(appErrorsOverridable);
            errors.addAppErrors(appWarnings);
            return SetValidateMessage(errors);
        }

        /// <summary>
        /// Returns false when overridable messages exist without an authenticated override,
        /// revealing OverrideAuthenticator1 and showing all messages. It also returns false when
        /// ordinary errors remain once overridable ones are removed. Messages without errors are
        /// shown but still return true. In every shown case CustomValidator1 is set invalid, which
        /// also makes Page.IsValid false on this request.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool succ = true;
            // The authenticator is hidden first, so it stays visible only while an unauthenticated
            // overridable message exists.
            OverrideAuthenticator1.Visible = false;
            if (AppUtil.extractOverridableErrors(appErrors) != null && !OverrideAuthenticator1.IsAuthenticated)
            {
                succ = false;
                OverrideAuthenticator1.Visible = true;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                CustomValidator1.IsValid = false; 
            }
            else
            {
                AppErrors message = AppUtil.extractMessagesExceptOverridable(appErrors);
                if (AppUtil.extractErrors(message) != null)
                {
                    succ = false;
                    CustomValidator1.ErrorMessage = AppUtil.extractString(message);
                    CustomValidator1.IsValid = false;
                }
                else if (AppUtil.extractMessages(message) != null)
                {
                    CustomValidator1.ErrorMessage = AppUtil.extractString(message);
                    CustomValidator1.IsValid = false;
                }
            }
            return succ;
        }

   }

}
