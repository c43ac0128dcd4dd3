/*
 * A user control that shows one permit application's summary and colours each value red where it
 * differs from a second application or from an earlier queue cycle of the same one.
 * FillApplicationSummary is the hub. It loads the source supplement and permit, picks the source
 * JSON snapshot for the chosen queue cycle, rebuilds or restores the two dropdowns, and resolves
 * the comparison snapshot through getJsonDataUid. It then builds two EmailVo objects, writes the
 * source one into labels and rows, and colours it against the other. The dropdown handlers and
 * inquiry tree clicks all call back into FillApplicationSummary. hdnOriginalValue carries the
 * original selection, as "application,cycle", across postbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.vo;
using GenUtil.Dto.Enterprise;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace PermitWebApp.UserControl
{
public partial class UCApplicationSummary : System.Web.UI.UserControl
{
    /// <summary>
    /// Backing store for ParentCustomValidator, which the hosting page or markup can set; no method
    /// shown here reads it.
    /// </summary>
    private CustomValidator customValidator = null;
    /// <summary>
    /// Uid of the JSON snapshot shown as the source, copied at the end of FillApplicationSummary. 0
    /// means none was found. It is a plain field, so it only holds a value set earlier in the same
    /// request.
    /// </summary>
    private int sourceJsonDataUid;
    /// <summary>
    /// Uid of the JSON snapshot used as the comparison baseline. 0 means none was found, which
    /// makes both FillApplicationSummary and the server validator report an error.
    /// </summary>
    private int destinationJsonDataUid;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Event subscriptions are not kept between requests, so the handler is attached on every
        // load. This lets a tree node click raised later in the page lifecycle reach
        // InquiryTree1_TreeClick.
        InquiryTreeSumbitList.TreeClick += new WebApp.UserControl.InquiryTreeDetails.TreeClickDelegate(InquiryTree1_TreeClick);
    }

    /// <summary>
    /// Shows applicationNbrSource and compares it with applicationNbrDestination at
    /// queueCycleDestination. A cycle of -1 means the destination's current cycle, as
    /// getJsonDataUid resolves it. For example, choosing the compare item "5678,-1" calls this with
    /// 5678 and -1. The comparison then uses application 5678's current work queue snapshot. The
    /// steps run in a fixed order: snapshot uids first, then the EmailVo objects, then display,
    /// then highlighting.
    /// </summary>
    public void FillApplicationSummary(int applicationNbrSource, int applicationNbrDestination, int queueCycleDestination)
    {
                // Collects only the missing-snapshot message added near the end of this method.
                AppErrors appErrors = new AppErrors();

        // The session context supplies the user's role for the role checks below and is handed to
        // the live EmailVo generation in fillEmailVo.
        var context = UtilSettings.SessionContext;

        // The source supplement is looked up by application number. Its account, permit code,
        // year, sequence and month are the keys for every later permit and supplement lookup.
        ODSupplementDto oDSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(applicationNbrSource);
        ODPermitDto odPermitDtoSource = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, (int)oDSupplementDto.PermitYear, oDSupplementDto.SupplimentSeqNbr, oDSupplementDto.PermitMm);

        // Reads the value of property 153 from the source permit's definition under the base
        // jurisdiction. It is compared with OPT-2 and OPT-3 below to decide whether the load
        // description is regenerated.
        var defValue = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, oDSupplementDto.PermitCode, 153, oDSupplementDto.PermitDefSeqNbr).PropertyValue;

        List<int> appList = new List<int>();
        appList.Add(oDSupplementDto.ApplicationNbr);
        // The current work queue row for the source application. FirstOrDefault yields null when
        // there is none; the source uid then stays 0 and the summary is generated from live data.
        ODWorkQueueDto workQueueDto = PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueService().getWorkQueueDtoFromApplicationNbrs(appList).FirstOrDefault();

        // hdnOriginalValue holds the original dropdown's value, in the form "application,cycle".
        // For example, "1234,3" splits to ["1234","3"].
        var selectedSourceItem = StringUtil.isBlank(hdnOriginalValue.Value) ?
            null :
            hdnOriginalValue.Value.Split(',');
        // The default source cycle is the current queue cycle, or 1 when there is no queue row. A
        // two-part hidden value overrides it. For example, with current cycle 4 and hidden value
        // "1234,2", the cycle becomes 2.
        int sourceQueueCycleSelected = (workQueueDto != null) ? workQueueDto.QueueCycle : 1;
        if (selectedSourceItem != null && selectedSourceItem.Length > 1)
        {

            sourceQueueCycleSelected = StringUtil.ConvertToInt(selectedSourceItem[1]);

        }

        // The dropdowns are bound after the source cycle has been read from the hidden field,
        // because binding can overwrite hdnOriginalValue. It uses queueCycleDestination as passed
        // in, before getJsonDataUid resolves -1.
        bindQueueCycleDropdown(oDSupplementDto, sourceQueueCycleSelected, queueCycleDestination, applicationNbrDestination);

        // Stays 0 when there is no work queue row. fillEmailVo then builds the summary from live
        // data and the missing-snapshot error is raised.
        var jsonDataUidSource = 0;
        if (workQueueDto != null)
        {
            // The chosen cycle is the current one, so the live queue row's snapshot is used
            // without consulting history.
            if (sourceQueueCycleSelected == workQueueDto.QueueCycle)
            {
                jsonDataUidSource = workQueueDto.JSonDataUid;
            }
            else
            {
                // Among history rows for this queue with the chosen cycle, the most recently
                // updated row wins.
                var workQueueHist = PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueHistService().getWorkQueueHistDto(oDSupplementDto.QueueId).Where(a => a.QueueCycle == sourceQueueCycleSelected).OrderByDescending(a => a.LastUpdTs).FirstOrDefault();
                if (workQueueHist != null)
                {
                    jsonDataUidSource = workQueueHist.JSonDataUid;
                }
                else
                {
                    // No history row matches the cycle, so the current snapshot is used. This
                    // happens, for example, with cycle -1 taken from an amendment item's value
                    // "1234,-1".
                    jsonDataUidSource = workQueueDto.JSonDataUid;
                }
            }
        }

        var jsonDataUidDestination = 0;

        ODSupplementDto supplementDestination;
        ODPermitDto odPermitDtoDestination;

        // Comparing an application with itself reuses the source DTOs instead of loading them a
        // second time.
        if (applicationNbrSource == applicationNbrDestination)
        {
            supplementDestination = oDSupplementDto;
            odPermitDtoDestination = odPermitDtoSource;
        }
        else
        {
            supplementDestination = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(applicationNbrDestination);
            odPermitDtoDestination = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(supplementDestination.AccountNbr, supplementDestination.PermitCode, (int)supplementDestination.PermitYear, supplementDestination.SupplimentSeqNbr, supplementDestination.PermitMm);
        }

        // Passed by ref. jsonDataUidDestination stays 0 when nothing matches.
        // queueCycleDestination is rewritten to the real current cycle when -1 was passed and a
        // queue row exists. The returned source uid is ignored, because the source was resolved
        // above.
        getJsonDataUid(workQueueDto, supplementDestination, applicationNbrSource, applicationNbrDestination, ref queueCycleDestination, ref jsonDataUidDestination);

        // The source EmailVo is the one displayed. The comparison EmailVo below serves only as the
        // baseline for axle, load and condition text and for colouring.
        EmailVo emailvoSource = fillEmailVo(context, oDSupplementDto, odPermitDtoSource, jsonDataUidSource);
        
        EmailVo emailvoComp = fillEmailVo(context, supplementDestination, odPermitDtoDestination, jsonDataUidDestination);

        // The hidden fields take the primary assignee values loaded in this call.
        if (oDSupplementDto.SuppNbr > 0)
        {
            // Set only for supplements with SuppNbr above 0; otherwise the hidden fields keep
            // whatever they held before. The values come from SetEmailVoPrimaryAssignDetails,
            // which leaves empty strings when no assignee is found.
            hdfPrmryAsgUName.Value = emailvoSource.PrimaryAssignUserName.Trim();
            hdfPrmryAsgUEmail.Value = emailvoSource.PrimaryAssignUserEmail.Trim();
        }
        lblLegenTextForInq.Text = "   **" + Resources.Text.lblLegendTextForInq;
        lblLegenTextForInq.Visible = true;
        // Must run before displayValuesfromEmailVo, because it replaces the source axle
        // descriptions with text generated against the comparison's axle lists.
        bindAxleDetails(emailvoSource, emailvoComp);        
        // This role check is exact and case-sensitive. For every other role,
        // SetlEmailVoPermitTypeDetails has already set Conditions to "N/A", which hides the
        // conditions row.
        if (context.Role == "WEIGHT AND LOAD ENGINEER")
        {
            emailvoSource.Conditions = setNHighlightCond(emailvoSource, emailvoComp);
        }
        // For OPT-2 or OPT-3 definitions (compared ignoring case) with a source load chart list,
        // the load description is regenerated from both load chart lists.
        if (emailvoSource.permitLoadChartValDtoVos != null
            && StringUtil.equalsIgnoreCaseOr(defValue, new string[]{"OPT-2","OPT-3"})){
                emailvoSource.LoadDesc = PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueService().generateLoadDesForEmailVoForAnnaulProj(emailvoSource.permitLoadChartValDtoVos, emailvoComp.permitLoadChartValDtoVos, true, defValue);
        }
        // Display runs before highlighting because highlightChangedValues colours only labels
        // whose rows displayValuesfromEmailVo left visible.
        displayValuesfromEmailVo(emailvoSource);        
        highlightChangedValues(emailvoSource, emailvoComp, defValue);

        // The amend-permit supplements of the same permit; whether any exist decides below whether
        // the inquiry tree is cleared.
        var amendPermitList = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getTotalsupplementsbysuppType(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, Convert.ToInt16(oDSupplementDto.PermitYear), oDSupplementDto.SupplimentSeqNbr, ODOWConstants.PermitSupplementType.AMEND_PERMIT, oDSupplementDto.PermitMm);
        bool isAmendPermitFound = (amendPermitList != null && amendPermitList.Count > 0);

        // The key's tokens are, in order: the prefix, account, permit code, month, year,
        // supplement sequence, supplement number and application number. InquiryTree1_TreeClick
        // reads tokens 1 to 6 in exactly this order, so the two must change together.
        if (oDSupplementDto.SuppNbr > 0 && oDSupplementDto.SuppTypeInd.Equals(ODOWConstants.PermitSupplementType.AMEND_PERMIT))
        {
            char sep = ODOWConstants.CmndStrSep;
            string primaryKey = "APPLICATION_SUMMARY" + sep +
                emailvoSource.AccountNbr + sep +
                emailvoSource.PermitCd + sep +
                oDSupplementDto.PermitMm + sep +
                oDSupplementDto.PermitYear + sep +
                oDSupplementDto.SupplimentSeqNbr + sep +
                oDSupplementDto.SuppNbr + sep +
                oDSupplementDto.ApplicationNbr;
            hfPrimaryKey.Value = primaryKey;
            InquiryTreeSumbitList.FillInquiryTreeForAppSummary(Convert.ToInt32(emailvoSource.AccountNbr), primaryKey);
        }
        else if (!isAmendPermitFound)
        {
            InquiryTreeSumbitList.cleartree();
           
        }
        // Stored for UCAppSummaryCustomValidator_ServerValidate, which repeats the zero check
        // during validation.
        sourceJsonDataUid = jsonDataUidSource;
        destinationJsonDataUid = jsonDataUidDestination;

        if(sourceJsonDataUid == 0 || destinationJsonDataUid ==0)
        {
            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4502"));
        }

        // The validator is marked invalid right away, so the message appears on this response even
        // when no validation pass follows.
        if (AppUtil.extractMessages(appErrors) != null)
        {
            UCAppSummaryCustomValidator.IsValid = false;
            UCAppSummaryCustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
        }
    }

    /// <summary>
    /// The return value is always the current work queue's JSON uid, whatever cycle is asked for,
    /// or 0 when workQueueDto is null. The destination uid and cycle come back through the ref
    /// parameters.
    /// </summary>
    private static int getJsonDataUid(ODWorkQueueDto workQueueDto, ODSupplementDto oDSupplementDtoDestination, int applicationNbrSource, int applicationNbrDestination, ref int queueCycleDestination, ref int jsonDataUidDestination)
    {
        var jsonDataUidSource = (workQueueDto != null) ? workQueueDto.JSonDataUid : 0;

        // Same application at its current cycle: the live queue row already holds the destination
        // snapshot, so no further lookups are needed.
        if (applicationNbrSource == applicationNbrDestination && workQueueDto != null && workQueueDto.QueueCycle == queueCycleDestination)
        {
            jsonDataUidDestination = workQueueDto.JSonDataUid;
            return jsonDataUidSource;
        }

        // The destination application's current work queue row, or null when it has none.
        var workQueueDtoDestination = PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueService().getWorkQueueDtoFromApplicationNbrs(new List<int>{
                                                                                      oDSupplementDtoDestination.ApplicationNbr}).FirstOrDefault();

        // Accepts the current row when the cycle matches or when -1 asks for the current cycle. It
        // writes the real cycle back; for example, -1 with current cycle 5 returns
        // queueCycleDestination as 5.
        if (workQueueDtoDestination != null && (workQueueDtoDestination.QueueCycle == queueCycleDestination || queueCycleDestination == -1))
        {
            queueCycleDestination = workQueueDtoDestination.QueueCycle;
            jsonDataUidDestination = workQueueDtoDestination.JSonDataUid;
            return jsonDataUidSource;
        }

        // C# lambdas cannot capture ref parameters, so the cycle is copied into a local for the
        // Where and Any predicates.
        var queueCycleDest = queueCycleDestination;

        var workQueueHistDtoList = PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueHistService().getWorkQueueHistDto(oDSupplementDtoDestination.QueueId);

        // With no history row for the cycle, including -1 when no current queue row exists,
        // jsonDataUidDestination keeps the caller's value of 0.
        if (workQueueHistDtoList.Any(a => a.QueueCycle == queueCycleDest))
        {
            // When several history rows share the cycle, the one with the latest LastUpdTs is
            // used.
            var workQueueHistDtoDest = workQueueHistDtoList.Where(a => a.QueueCycle == queueCycleDest).OrderByDescending(a => a.LastUpdTs).First();
            jsonDataUidDestination = workQueueHistDtoDest.JSonDataUid;
        }

        return jsonDataUidSource;
    }

    /// <summary>
    /// Rewrites each source axle description that is not exactly "N/A" into text generated from the
    /// source and comparison axle weight lists. A description of "N/A" is left as is, so its row
    /// stays hidden.
    /// </summary>
    private static void bindAxleDetails(EmailVo emailVoSource, EmailVo emailVoDestination)
    {
        if (emailVoSource.AxleDesc1 != "N/A")
        {
            emailVoSource.AxleDesc1 = PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueService().generateAxleDesForEmailVo(
                   emailVoSource.PermitAxleWgtDtoVos1, emailVoDestination.PermitAxleWgtDtoVos1, true);
        }
        if (emailVoSource.AxleDesc2 != "N/A")
        {
            emailVoSource.AxleDesc2 = PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueService().generateAxleDesForEmailVo(
                emailVoSource.PermitAxleWgtDtoVos2, emailVoDestination.PermitAxleWgtDtoVos2, true);
        }
    }

    /// <summary>
    /// Builds one side of the comparison. A positive uid loads the stored JSON snapshot and adds
    /// route comments; a uid of 0 generates the EmailVo from the live supplement and permit. Either
    /// way, the four setters below then overwrite the permit type, client names, queue comments and
    /// primary assignee with current data.
    /// </summary>
    private EmailVo fillEmailVo(GenUtil.Util.SessionContext context, ODSupplementDto oDSupplementDto, ODPermitDto odPermitDto, int jsonDataUid)
    {
        EmailVo emailvo;

        if (jsonDataUid > 0)
        {
            var mcsPermitJsonData = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitJSonDataService().getMcsPrmtJsonDataDto(jsonDataUid);
            emailvo = FillEmailVoFromJsonVO(mcsPermitJsonData);          
            var mcsPermitRouteDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(oDSupplementDto.RouteUid);
            emailvo = PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueService().setCommentsInEmailVo(oDSupplementDto, emailvo, mcsPermitRouteDto);

        }
        else
        {
            emailvo = PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueService().generateEmailVoForQueue(oDSupplementDto, odPermitDto, context);
        }

        // Also forces Conditions to "N/A" for every role except the engineer role, even when the
        // snapshot stored conditions.
        SetlEmailVoPermitTypeDetails(context.Role, emailvo);
        SetEmailVoClientDetails(emailvo, oDSupplementDto.AccountNbr);
        SetEmailVoQueueComments(emailvo, oDSupplementDto);
        // The primary assignee comes from the current assignment, replacing any assignee stored in
        // the snapshot.
        SetEmailVoPrimaryAssignDetails(emailvo, oDSupplementDto.QueueId);
        return emailvo;
    }

    /// <summary>
    /// To View the Application when a Node is Selected in the Inquiry Tree...
    /// </summary>
    private void InquiryTree1_TreeClick(object tree, System.Web.UI.WebControls.TreeNode node)
    {
        char sep = ODOWConstants.CmndStrSep;
        string separator = Convert.ToString(ODOWConstants.CmndStrSep);
        // Node values are keys built like the primary key in FillApplicationSummary. Token 0 is
        // the prefix, and tokens 1 to 6 hold the account, permit code, month, year, sequence and
        // supplement number.
        string[] tokens = node.Value.Split(sep);

        // The clicked key becomes the current primary key, replacing the one set when the tree was
        // filled.
        hfPrimaryKey.Value = node.Value;

        int accountNbr = StringUtil.ConvertToInt(tokens[1]);
        string permitCd = tokens[2];
        short permitMm = StringUtil.ConvertToShort(tokens[3]);
        int permitYear = StringUtil.ConvertToInt(tokens[4]);
        int supSequence = StringUtil.ConvertToInt(tokens[5]);
        short supNbr = StringUtil.ConvertToShort(tokens[6]);

        // Finds the supplement by its full composite key, so the tree needs no application number
        // of its own.
        var supplement = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCd, Convert.ToInt16(permitYear), supSequence, supNbr, permitMm);
        // Compares the clicked application with itself at cycle 1. getJsonDataUid uses the current
        // row when the current cycle is 1, and otherwise the newest cycle-1 history row.
        FillApplicationSummary(supplement.ApplicationNbr, supplement.ApplicationNbr, 1);
    }

    /// <summary>
    /// Re-runs the summary with the newly chosen comparison item, keeping the current original
    /// selection.
    /// </summary>
    protected void ddlCompareWith_SelectedIndexChanged(System.Object sender, EventArgs e)
    {
        DropDownList dropdownlist = sender as DropDownList;

        if (dropdownlist == null || StringUtil.isBlank(dropdownlist.SelectedValue))
            return;

        string origSelection = null;

        try
        {
            // Request.Form, keyed by the control's UniqueID, gives the raw posted value of the
            // original dropdown for this postback.
            origSelection = Request.Form[ddlOriginal.UniqueID];
        }
        catch
        {
            origSelection = null;
        }

        // Prefer posted value; if missing, fall back to saved hidden field
        if (StringUtil.isBlank(origSelection))
        {
            origSelection = hdnOriginalValue.Value;
        }

        // With no original selection at all, the defaults "0" and "-1" are used, which ask for
        // application 0.
        var arrAppNQcVals = !StringUtil.isBlank(origSelection)
                          ? origSelection.Split(',')
                          : new string[] { "0", "-1" };

        var origAppNbr = StringUtil.ConvertToInt(arrAppNQcVals[0]);
        // Items carry "application,cycle". Amendment and new-permit items use -1 as the cycle.
        var dropValues = dropdownlist.SelectedValue.Split(',');
        var compAppNbr = StringUtil.ConvertToInt(dropValues[0]);
        // A value without a cycle part also becomes -1. For example, "5678,2" gives 5678 and 2,
        // while "5678" gives 5678 and -1.
        var compQueueCycle = dropValues.Length > 1 ? StringUtil.ConvertToInt(dropValues[1]) : -1;

        FillApplicationSummary(origAppNbr, compAppNbr, compQueueCycle);
    }
    /// <summary>
    /// Records the new original selection and, when a comparison item is selected, rebuilds the
    /// summary. FillApplicationSummary reads the source cycle back from hdnOriginalValue.
    /// </summary>
    protected void ddlOriginal_SelectedIndexChanged(System.Object sender, EventArgs e)
    {
        var droporiginal = sender as DropDownList;
        if (droporiginal == null || StringUtil.isBlank(droporiginal.SelectedValue))
            return;

        // Capture the user's current selection (PostBack) and persist it into a hidden field
        hdnOriginalValue.Value = droporiginal.SelectedValue;

        // If the other dropdown still has a valid selection, we can re-run the summary
        if(!StringUtil.isBlank(ddlCompareWith.SelectedValue))
        {
            // For example, "5678,3" gives application 5678 and cycle 3; a single-part value gives
            // cycle -1.
            var arrAppNQcVals = ddlCompareWith.SelectedValue.Split(',');
            var compAppNbr = StringUtil.ConvertToInt(arrAppNQcVals[0]);
            var compQueueCycle = arrAppNQcVals.Length > 1 ? StringUtil.ConvertToInt(arrAppNQcVals[1]) : -1;

            // Only the application part is passed here; the cycle part is read by
            // FillApplicationSummary from the same hidden field.
            var origAppNbr = StringUtil.ConvertToInt(hdnOriginalValue.Value.Split(',')[0]);

            FillApplicationSummary(origAppNbr, compAppNbr, compQueueCycle);
        }
    }    

    /// <summary>
    /// Returns null when the record is missing or its Uid1 is not positive. Otherwise it
    /// deserialises JsonData as an ApplicationSummaryVo and maps it into an EmailVo.
    /// </summary>
    private EmailVo FillEmailVoFromJsonVO(McsPrmtJsonDataDto mcsPrmtJsonDataDto)
    {
        EmailVo emailvo = null;
        if (mcsPrmtJsonDataDto != null && mcsPrmtJsonDataDto.Uid1 > 0)
        {
            ApplicationSummaryVo appSummaryVo = SerializationUtil.JsonDeSerializeObject<ApplicationSummaryVo>(mcsPrmtJsonDataDto.JsonData);

            emailvo = convertApplicationSummaryVoToEmailVo(appSummaryVo);
        }
        return emailvo;
    }

    /// <summary>
    /// Fills the permit type and category from the permit code, then applies two role rules. The
    /// listed roles are matched ignoring case, and set IsDisplayBFDetails to NO, which hides both
    /// sets of Agvwr rows. Any other role gets YES.
    /// </summary>
    private static void SetlEmailVoPermitTypeDetails(string role, EmailVo emailvo)
    {
        emailvo.PermitType = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getcdPermitType(emailvo.PermitCd);
        emailvo.PermitCategory = PermitServiceLayer.Util.PermitServiceUtil.getPermitCategory(emailvo.PermitCd);

        if (StringUtil.equalsIgnoreCaseOr(role, new string[] { "PROVINCIAL CO-ORDINATOR", "CENTRAL REGION", "EASTERN REGION", "NORTH-EASTERN REGION", "NORTH-WESTERN REGION", "WEST REGION" }))
            emailvo.IsDisplayBFDetails = Constants.NO;
        else
            emailvo.IsDisplayBFDetails = Constants.YES;

        // This comparison is exact and case-sensitive, matching the role check in
        // FillApplicationSummary that enables conditions.
        if (role != "WEIGHT AND LOAD ENGINEER")
        {
            emailvo.Conditions = "N/A";
        }
    }

    /// <summary>
    /// Resolves the current primary assignee of the queue. A named user gives that user's email and
    /// id, but only when the email is not blank. Without a named user, the first approval role of
    /// the assigned group gives its email, and the text before '@' serves as the name. With no
    /// assignment or no email, both values are empty strings, not "N/A".
    /// </summary>
    private void SetEmailVoPrimaryAssignDetails(EmailVo emailVo, int queueId)
    {
        string userId = string.Empty;
        string email = string.Empty;

        PermitGenUtil.PermitWorkFlowEditMatrix permitWorkFlowEditMatrix = new PermitGenUtil.PermitWorkFlowEditMatrix();

        McsWorkQueueAssignDto mcswqda = PermitServiceLayer.Service.odowServiceLocator.getMcsWorkQueueAssignService().getPrimaryWorkQueueAssignDto(queueId);
        if (mcswqda != null)
        {
            if (!StringUtil.isBlank(mcswqda.ASSIGN_TO_USER))
            {
                var usrdetail = GenServiceLayer.service.GenServiceFactory.getMvUserService().getMvUserDto(Convert.ToString(mcswqda.ASSIGN_TO_USER).Trim());

                if (!StringUtil.isBlank(usrdetail.UserEmail))
                {
                    email = usrdetail.UserEmail;
                    userId = usrdetail.UserId;
                }
            }
            else
            {
                List<PermitGenUtil.Util.WorkGroup> rolelist = permitWorkFlowEditMatrix.permitApprovalRoles(mcswqda.ASSIGN_TO_GROUP);

                if (rolelist.Count > 0 && !StringUtil.isBlank(rolelist[0].EmailId))
                {
                    email = rolelist[0].EmailId;
                    userId = rolelist[0].EmailId.Split('@')[0];
                }
            }
        }
        emailVo.PrimaryAssignUserEmail = email;
        emailVo.PrimaryAssignUserName = userId;
    }

    private void SetEmailVoClientDetails(EmailVo emailVo, int accountNbr)
    {
        // The legal name and DBA name come from the current customer record for the account,
        // overwriting any names stored in a snapshot.
        var cust = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountNbr);
        emailVo.LegalName = cust.bussClient.BussName;
        emailVo.CompanyName = cust.bussClient.dbaName;
    }

    /// <summary>
    /// Builds an HTML list from the account's QUEUE_SEARCH comments, encoding each comment's text.
    /// The result is an empty string when there are no comments, and otherwise a single ul element
    /// wrapping one li per comment.
    /// </summary>
    private void SetEmailVoQueueComments(EmailVo emailVo, ODSupplementDto odSupplementdto)
    {
        emailVo.ApplicationAppPageCom = string.Empty;
        GenServiceLayer.service.GenServiceFactory.getCommentService().getCommentVOList(odSupplementdto.AccountNbr, (int)odSupplementdto.PermitYear, odSupplementdto.SupplimentSeqNbr,
            (int)odSupplementdto.SuppNbr, odSupplementdto.PermitNbr, odSupplementdto.PermitCode, "QUEUE_SEARCH", odSupplementdto.PermitMm).ForEach(a => {
                emailVo.ApplicationAppPageCom += "<li>" + System.Web.HttpUtility.HtmlEncode(a.CommentTxt) + "</li>";
            });
        if (StringUtil.isNotBlank(emailVo.ApplicationAppPageCom))
        {
            emailVo.ApplicationAppPageCom = "<ul>" + emailVo.ApplicationAppPageCom + "</ul>";
        }
    }

    /// <summary>
    /// Writes the EmailVo to labels. Each optional row is hidden when its value, trimmed, equals
    /// "N/A" exactly; otherwise its label shows the trimmed value. Row visibility also depends on
    /// the permit category and the BF-details flag. highlightChangedValues relies on the visibility
    /// set here.
    /// </summary>
    private void displayValuesfromEmailVo(EmailVo emailvo)
    {
        string notAvailable = "N/A";

        lblAccountNbr.Text = StringUtil.numberToString(emailvo.AccountNbr);
        lblAppNbr.Text = StringUtil.numberToString(emailvo.ApplicationNbr);
        PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getcdPermitType(emailvo.PermitCd);
        lblPermitVceType.Text = emailvo.PermitType;
        lblLegalName.Text = emailvo.LegalName.Trim();
        lblCompanyName.Text = emailvo.CompanyName.Trim();

        lblPrmryCntName.Text = emailvo.ContactName;
        lblPrmryCntEmail.Text = emailvo.ContactEmail.Trim();
        // An empty assignee name, as set when no assignee is found, does not equal "N/A", so the
        // rows are shown with blank labels.
        if (emailvo.PrimaryAssignUserName.Trim().Equals(notAvailable))
        {
            trPrmryAsgUName.Visible = false;
            trPrmryAsgUEmail.Visible = false;
        }
        else
        {
            lblPrmryAsgUName.Text = emailvo.PrimaryAssignUserName.Trim();
            lblPrmryAsgUEmail.Text = emailvo.PrimaryAssignUserEmail.Trim();
            trPrmryAsgUName.Visible = true;
            trPrmryAsgUEmail.Visible = true;
        }
        // Route rows appear for PROJECT or SINGLE permits, and for CERTIFICATE permits whose code
        // appears exactly in the comma-separated SingleTripBatchCertificates setting.
        if ((StringUtil.equalsIgnoreCaseOr(emailvo.PermitCategory, new string[] { ODOWConstants.PermitCategory.PROJECT, ODOWConstants.PermitCategory.SINGLE })) || (StringUtil.equalsIgnoreCase(emailvo.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(emailvo.PermitCd)))
        {
            lblOrigin.Text = emailvo.Origin.Trim();
            lblDestination.Text = emailvo.Destination.Trim();
            lblVia.Text = emailvo.RouteVia.Trim();
            lblTotDistKHighway.Text = emailvo.TotalDistance.Trim();
            trOrigin.Visible = true;
            trDestination.Visible = true;
            trVia.Visible = true;
            trTotDistKHighway.Visible = true;            
        }
        else
        {
            trOrigin.Visible = false;
            trDestination.Visible = false;
            trVia.Visible = false;
            trTotDistKHighway.Visible = false;
            btnRestrictionReport.Visible = false;            
        }
        if (emailvo.DatePeriod.Trim().Equals(notAvailable))
        {
            trTravelDate.Visible = false;
        }
        else
        {
            lblTravelDate.Text = emailvo.DatePeriod.Trim();
            trTravelDate.Visible = true;
        }
        if (emailvo.LoadDesc.Trim().Equals(notAvailable))
        {
            trLdDesc.Visible = false;
        }
        else
        {
            lblLdDesc.Text = emailvo.LoadDesc.Trim();
            trLdDesc.Visible = true;
        }

        if (emailvo.OverallLength.Trim().Equals(notAvailable))
        {
            trOverLength.Visible = false;
        }
        else
        {
            lblOverLength.Text = emailvo.OverallLength.Trim();
            trOverLength.Visible = true;
        }
        if (emailvo.OverallWidth.Trim().Equals(notAvailable))
        {
            trOverallWidth.Visible = false;
        }
        else
        {
            lblOverallWidth.Text = emailvo.OverallWidth.Trim();
            trOverallWidth.Visible = true;
        }
        if (emailvo.OverallHeight.Trim().Equals(notAvailable))
        {
            trOverallHight.Visible = false;
        }
        else
        {
            lblOverallHight.Text = emailvo.OverallHeight.Trim();
            trOverallHight.Visible = true;
        }
        if (emailvo.OverallWeight.Trim().Equals(notAvailable))
        {
            trOverallWeight.Visible = false;
        }
        else
        {
            lblOverallWeight.Text = emailvo.OverallWeight.Trim();
            trOverallWeight.Visible = true;
        }

        //axle weights
        if (emailvo.AxleDesc1.Trim().Equals(notAvailable))
        {
            trAxleDescription1.Visible = false;
        }
        else
        {
            lblAxleDescription1.Text = emailvo.AxleDesc1.Trim();
            trAxleDescription1.Visible = true;
        }
        // When BF details are off for the role, the three rows for the first axle group are hidden
        // whatever their values.
        if (emailvo.IsDisplayBFDetails.Trim().Equals(Constants.NO))
        {
            trNormalAgvwr1.Visible = false;
            trReducedAgvwr1.Visible = false;
            trExceptionalAgvwr1.Visible = false;
        }
        else
        {
            if (emailvo.NAgvwr1.Trim().Equals(notAvailable))
            {
                trNormalAgvwr1.Visible = false;
            }
            else { lblNormalAgvwr1.Text = emailvo.NAgvwr1.Trim(); trNormalAgvwr1.Visible = true; }

            if (emailvo.RAgvwr1.Trim().Equals(notAvailable))
            {
                trReducedAgvwr1.Visible = false;
            }
            else { 
                lblReducedAgvwr1.Text = emailvo.RAgvwr1.Trim(); 
                trReducedAgvwr1.Visible = true; 
            }
            if (emailvo.EAgvwr1.Trim().Equals(notAvailable))
            {
                trExceptionalAgvwr1.Visible = false;
            }
            else { lblExceptionalAgvwr1.Text = emailvo.EAgvwr1.Trim(); trExceptionalAgvwr1.Visible = true; }
        }
        if (emailvo.AxleDesc2.Trim().Equals(notAvailable))
        {
            trAxleDescription2.Visible = false;
        }
        else
        {
            lblAxleDescription2.Text = emailvo.AxleDesc2.Trim();
            trAxleDescription2.Visible = true;
        }
        if (emailvo.IsDisplayBFDetails.Trim().Equals(Constants.NO))
        {
            trNormalAgvwr2.Visible = false;
            trReducedAgvwr2.Visible = false;
            trExceptionalAgvwr2.Visible = false;
        }
        else
        {
            if (emailvo.NAgvwr2.Trim().Equals(notAvailable))
            {
                trNormalAgvwr2.Visible = false;
            }
            else 
            {
                lblNormalAgvwr2.Text = emailvo.NAgvwr2.Trim(); 
                trNormalAgvwr2.Visible = true;
            }

            if (emailvo.RAgvwr2.Trim().Equals(notAvailable))
            {
                trReducedAgvwr2.Visible = false;
            }
            else 
            { 
                lblReducedAgvwr2.Text = emailvo.RAgvwr2.Trim(); 
                trReducedAgvwr2.Visible = true; 
            }
            if (emailvo.EAgvwr2.Trim().Equals(notAvailable))
            {
                trExceptionalAgvwr2.Visible = false;
            }
            else { lblExceptionalAgvwr2.Text = emailvo.EAgvwr2.Trim(); trExceptionalAgvwr2.Visible = true; }
        }
        if (emailvo.Conditions.Trim().Equals(notAvailable))
        {
            trConditions.Visible = false;
        }
        else
        {
            // The raw text is used, not trimmed, because for the engineer role it is the HTML list
            // from setNHighlightCond.
            lblConditions.Text = emailvo.Conditions;
            trConditions.Visible = true;
        }
        // General comments are always written; this method never changes the visibility of their
        // row.
        lblgeneralCom.Text = emailvo.GeneralPageCom;
        
        // Load and dimension comments are shown for ANNUAL, PROJECT, SINGLE and VCE permits and
        // for the listed single-trip certificates.
        if ((StringUtil.equalsIgnoreCaseOr(emailvo.PermitCategory, new string[] { ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.PROJECT, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.VCE })) || (StringUtil.equalsIgnoreCase(emailvo.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(emailvo.PermitCd)))
        {
            trloadnDimCom.Visible = true;
            lblloadnDimCom.Text = emailvo.LoadNDimPageCom;
        }
        else
        {
            trloadnDimCom.Visible = false;
        }
        
        // Routing comments follow the same category rule as the route rows above.
        if ((StringUtil.equalsIgnoreCaseOr(emailvo.PermitCategory, new string[] { ODOWConstants.PermitCategory.PROJECT, ODOWConstants.PermitCategory.SINGLE })) || (StringUtil.equalsIgnoreCase(emailvo.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(emailvo.PermitCd)))
        {
            trAssRoutingCom.Visible = true;
            lblAssRoutingCom.Text = emailvo.AssRoutingPageCom;
        }
        else
        {
            trAssRoutingCom.Visible = false;
        }
        
        // The SVC comments row is shown only for the SVC category.
        if (StringUtil.equalsIgnoreCase(emailvo.PermitCategory, ODOWConstants.PermitCategory.SVC))
        {
            trSVCPageCom.Visible = true;
            lblSVCCom.Text = emailvo.SVCPageCom;
        }
        else
        {
            trSVCPageCom.Visible = false;
        }

        lblBillingCom.Text = emailvo.BillingPageCom;
    }

    /// <summary>
    /// Copies the snapshot's fields into a new EmailVo one to one. The three detail lists are
    /// always created, so they are never null afterwards, even when the snapshot had none. Comment
    /// fields and permit type are not copied here; fillEmailVo fills the type and several other
    /// fields afterwards.
    /// </summary>
    private EmailVo convertApplicationSummaryVoToEmailVo(ApplicationSummaryVo appSummaryVo)
    {
        EmailVo emailvo = new EmailVo();
        emailvo.AccountNbr = appSummaryVo.AccountNbr;
        emailvo.ApplicationNbr = appSummaryVo.ApplicationNbr;
        emailvo.PermitCd = appSummaryVo.PermitCd;
        emailvo.LegalName = appSummaryVo.LegalName;
        emailvo.CompanyName = appSummaryVo.CompanyName;
        emailvo.ContactName = appSummaryVo.ContactName;
        emailvo.ContactEmail = appSummaryVo.ContactEmail;
        emailvo.PrimaryAssignUserName = appSummaryVo.PrimaryAssignUserName;
        emailvo.PrimaryAssignUserEmail = appSummaryVo.PrimaryAssignUserEmail;
        emailvo.Origin = appSummaryVo.Origin;
        emailvo.Destination = appSummaryVo.Destination;
        emailvo.RouteVia = appSummaryVo.ViaRoute;
        emailvo.TotalDistance = appSummaryVo.TotalDistance;
        emailvo.DatePeriod = appSummaryVo.TravelDate;
        emailvo.LoadDesc = appSummaryVo.LoadDesc;
        emailvo.OverallLength = appSummaryVo.OverallLength;
        emailvo.OverallWidth = appSummaryVo.OverallWidth;
        emailvo.OverallHeight = appSummaryVo.OverallHeight;
        emailvo.OverallWeight = appSummaryVo.OverallWeight;
        emailvo.AxleDesc1 = appSummaryVo.AxleDescription1;
        emailvo.NAgvwr1 = appSummaryVo.NormalAgvwr1;
        emailvo.RAgvwr1 = appSummaryVo.ReducedAgvwr1;
        emailvo.EAgvwr1 = appSummaryVo.ExceptionalAgvwr1;
        emailvo.AxleDesc2 = appSummaryVo.AxleDescription2;
        emailvo.NAgvwr2 = appSummaryVo.NormalAgvwr2;
        emailvo.RAgvwr2 = appSummaryVo.ReducedAgvwr2;
        emailvo.EAgvwr2 = appSummaryVo.ExceptionalAgvwr2;
        emailvo.Conditions = appSummaryVo.Conditions;
        emailvo.PermitAxleWgtDtoVos1 = new List<GenUtil.Dto.OO.Vo.PermitAxleWgtDtoVo>();
        emailvo.PermitAxleWgtDtoVos2 = new List<GenUtil.Dto.OO.Vo.PermitAxleWgtDtoVo>();
        emailvo.permitLoadChartValDtoVos = new List<GenUtil.Dto.OO.Vo.PermitLoadChartValDtoVo>();

        if (appSummaryVo.PermitAxleWgtDtoVos1 != null)
        {
            foreach (var dto1 in appSummaryVo.PermitAxleWgtDtoVos1)
            {
                emailvo.PermitAxleWgtDtoVos1.Add(dto1);
            }
        }
        if (appSummaryVo.PermitAxleWgtDtoVos2 != null)
        {
            foreach (var dto2 in appSummaryVo.PermitAxleWgtDtoVos2)
            {
                emailvo.PermitAxleWgtDtoVos2.Add(dto2);
            }
        }
        if (appSummaryVo.permitLoadChartValDtoVos != null)
        {
            foreach (var dto3 in appSummaryVo.permitLoadChartValDtoVos)
            {
                emailvo.permitLoadChartValDtoVos.Add(dto3);
            }
        }

        return emailvo;
    }

    /// <summary>
    /// Colours each visible source label black when it matches the previous EmailVo and red when it
    /// differs. Labels in hidden rows are left as they were. loadPanelType is not read.
    /// </summary>
    private void highlightChangedValues(EmailVo emailVoCurrent, EmailVo emailVoPrev, string loadPanelType)
    {
        if (emailVoPrev != null)
        {
            // The application numbers are compared as well, so comparing two different
            // applications always shows this label in red.
            lblAppNbr.ForeColor = getForeColor(StringUtil.numberToString(emailVoCurrent.ApplicationNbr), StringUtil.numberToString(emailVoPrev.ApplicationNbr));
            lblPrmryCntName.ForeColor = getForeColor(emailVoCurrent.ContactName, emailVoPrev.ContactName);
            lblPrmryCntEmail.ForeColor = getForeColor(emailVoCurrent.ContactEmail, emailVoPrev.ContactEmail);
            if (trPrmryAsgUName.Visible) lblPrmryAsgUName.ForeColor = getForeColor(emailVoCurrent.PrimaryAssignUserName, emailVoPrev.PrimaryAssignUserName);
            if (trPrmryAsgUEmail.Visible) lblPrmryAsgUEmail.ForeColor = getForeColor(emailVoCurrent.PrimaryAssignUserEmail, emailVoPrev.PrimaryAssignUserEmail);
            if (trOrigin.Visible) lblOrigin.ForeColor = getForeColor(emailVoCurrent.Origin, emailVoPrev.Origin);
            if (trDestination.Visible) lblDestination.ForeColor = getForeColor(emailVoCurrent.Destination, emailVoPrev.Destination);
            if (trVia.Visible) lblVia.ForeColor = getForeColor(emailVoCurrent.RouteVia, emailVoPrev.RouteVia);
            if (trTotDistKHighway.Visible) lblTotDistKHighway.ForeColor = getForeColor(emailVoCurrent.TotalDistance, emailVoPrev.TotalDistance);
            if (trTravelDate.Visible) lblTravelDate.ForeColor = getForeColor(emailVoCurrent.DatePeriod, emailVoPrev.DatePeriod);
            if (trLdDesc.Visible) { lblLdDesc.ForeColor = getForeColor(emailVoCurrent.LoadDesc, emailVoPrev.LoadDesc); }
            if (trOverLength.Visible) lblOverLength.ForeColor = getForeColor(emailVoCurrent.OverallLength,emailVoPrev.OverallLength);
            if (trOverallWidth.Visible) lblOverallWidth.ForeColor = getForeColor(emailVoCurrent.OverallWidth, emailVoPrev.OverallWidth);
            if (trOverallHight.Visible) lblOverallHight.ForeColor = getForeColor(emailVoCurrent.OverallHeight, emailVoPrev.OverallHeight);
            if (trOverallWeight.Visible) lblOverallWeight.ForeColor = getForeColor(emailVoCurrent.OverallWeight, emailVoPrev.OverallWeight);
            if (trNormalAgvwr1.Visible) lblNormalAgvwr1.ForeColor = getForeColor(emailVoCurrent.NAgvwr1, emailVoPrev.NAgvwr1);
            if (trReducedAgvwr1.Visible) lblReducedAgvwr1.ForeColor = getForeColor(emailVoCurrent.RAgvwr1, emailVoPrev.RAgvwr1);
            if (trExceptionalAgvwr1.Visible) lblExceptionalAgvwr1.ForeColor = getForeColor(emailVoCurrent.EAgvwr1, emailVoPrev.EAgvwr1);
            if (trNormalAgvwr2.Visible) lblNormalAgvwr2.ForeColor = getForeColor(emailVoCurrent.NAgvwr2, emailVoPrev.NAgvwr2);
            if (trReducedAgvwr2.Visible) lblReducedAgvwr2.ForeColor = getForeColor(emailVoCurrent.RAgvwr2, emailVoPrev.RAgvwr2);
            if (trExceptionalAgvwr2.Visible) lblExceptionalAgvwr2.ForeColor = getForeColor(emailVoCurrent.EAgvwr2, emailVoPrev.EAgvwr2);
            // Depends on trgeneralCom's visibility, which displayValuesfromEmailVo never changes.
            if (trgeneralCom.Visible) lblgeneralCom.ForeColor = getForeColor(emailVoCurrent.GeneralPageCom, emailVoPrev.GeneralPageCom);
            if (trloadnDimCom.Visible) lblloadnDimCom.ForeColor = getForeColor(emailVoCurrent.LoadNDimPageCom, emailVoPrev.LoadNDimPageCom);
            if (trAssRoutingCom.Visible) lblAssRoutingCom.ForeColor = getForeColor(emailVoCurrent.AssRoutingPageCom, emailVoPrev.AssRoutingPageCom);
            if (trSVCPageCom.Visible) lblSVCCom.ForeColor = getForeColor(emailVoCurrent.SVCPageCom, emailVoPrev.SVCPageCom);
            // Billing comments have no row check and are always compared.
            lblBillingCom.ForeColor = getForeColor(emailVoCurrent.BillingPageCom, emailVoPrev.BillingPageCom);
        }
        else
        {
            // Without a previous EmailVo, every label is reset to black, including those in hidden
            // rows.
            lblAppNbr.ForeColor = System.Drawing.Color.Black;
            lblPrmryCntName.ForeColor = System.Drawing.Color.Black;
            lblPrmryCntEmail.ForeColor = System.Drawing.Color.Black;
            lblPrmryAsgUName.ForeColor = System.Drawing.Color.Black;
            lblPrmryAsgUEmail.ForeColor = System.Drawing.Color.Black;
            lblOrigin.ForeColor = System.Drawing.Color.Black;
            lblDestination.ForeColor = System.Drawing.Color.Black;
            lblVia.ForeColor = System.Drawing.Color.Black;
            lblTotDistKHighway.ForeColor = System.Drawing.Color.Black;
            lblTravelDate.ForeColor = System.Drawing.Color.Black;
            lblLdDesc.ForeColor = System.Drawing.Color.Black;
            lblOverLength.ForeColor = System.Drawing.Color.Black;
            lblOverallWidth.ForeColor = System.Drawing.Color.Black;
            lblOverallHight.ForeColor = System.Drawing.Color.Black;
            lblOverallWeight.ForeColor = System.Drawing.Color.Black;
            lblNormalAgvwr1.ForeColor = System.Drawing.Color.Black;
            lblReducedAgvwr1.ForeColor = System.Drawing.Color.Black;
            lblExceptionalAgvwr1.ForeColor = System.Drawing.Color.Black;
            lblNormalAgvwr2.ForeColor = System.Drawing.Color.Black;
            lblReducedAgvwr2.ForeColor = System.Drawing.Color.Black;
            lblExceptionalAgvwr2.ForeColor = System.Drawing.Color.Black;
            lblgeneralCom.ForeColor = System.Drawing.Color.Black;
            lblloadnDimCom.ForeColor = System.Drawing.Color.Black;
            lblAssRoutingCom.ForeColor = System.Drawing.Color.Black;
            lblSVCCom.ForeColor = System.Drawing.Color.Black;
            lblBillingCom.ForeColor = System.Drawing.Color.Black;
        }
    }

        private System.Drawing.Color getForeColor(string prop1, string prop2)
    {
        // The comparison ignores case, so "ABC" and "abc" count as unchanged and show in black.
        if (StringUtil.equalsIgnoreCase(prop1,prop2))
        {
            return System.Drawing.Color.Black;
        }
        else
        {
            return System.Drawing.Color.Red;
        }
    }

    /// <summary>
    /// Builds an HTML list of the current conditions, encoding each one. A condition is styled red
    /// only when the previous side has conditions and none has exactly the same text. For example,
    /// previous ["A","B"] and current ["B","C"] mark only C. When the previous side has no
    /// conditions, nothing is red. When the current side has none, the result is "N/A", which hides
    /// the row.
    /// </summary>
    private string setNHighlightCond(EmailVo emailvo, EmailVo emailVoPrev)
    {
        StringBuilder builder = new StringBuilder();
        string highlightStr = string.Empty;

        if (emailvo.mcsPermitOdowCondDtoVos != null && emailvo.mcsPermitOdowCondDtoVos.Count > 0)
        {
            string color = "style=\"color:Red\"";           
            List<string> textList1 = new List<string>();
            if (emailVoPrev.mcsPermitOdowCondDtoVos != null && emailVoPrev.mcsPermitOdowCondDtoVos.Count() > 0)
            {
                textList1 = emailVoPrev.mcsPermitOdowCondDtoVos.Select(a => a.EnText).ToList();
            }
            builder.Append("<ul>");
            foreach (var mcsPermitOdCond in emailvo.mcsPermitOdowCondDtoVos)
            {
                highlightStr = string.Empty;
                // List Contains uses the default string equality, so a change in case alone also
                // turns a condition red.
                if (textList1.Count > 0 && !textList1.Contains(mcsPermitOdCond.EnText))
                {
                    highlightStr = color;
                }
                builder.Append("<li "+highlightStr+">");
                builder.Append(System.Web.HttpUtility.HtmlEncode(mcsPermitOdCond.EnText));
                builder.Append("</li>");
            }
            builder.Append("</ul>");
        }
        else
        {
            builder.Append("N/A");
        }
        return builder.ToString();
    }

    /// <summary>
    /// Fills both dropdowns with values in the form "application,cycle". On a postback where the
    /// lists are already filled for the same source application, it only restores the selections
    /// and returns. Otherwise it rebuilds the lists from queue history, adding earlier amendments
    /// and the new or renew permit with cycle -1. It then selects the compare target, or falls back
    /// to another item of the same application or to a blank item.
    /// </summary>
    public void bindQueueCycleDropdown(ODSupplementDto oDSupplementDto, int sourceQueueCycle, int queueCycleDestination, int applicationNbrDestination)
    {

        // If we're returning from a PostBack and we already have populated dropdowns,
        // keep the current items & selections rather than rebuilding from scratch.
        if (this.Page != null && this.Page.IsPostBack
            && ddlOriginal.Items.Count > 0 && ddlCompareWith.Items.Count > 0)
        {
            try
            {
                // Determine the current posted selection for the Original drop (if any)
                string origSelection = null;
                try
                {
                    // Takes the application part of the selected value, or of the first item when
                    // nothing is selected.
                    if (!StringUtil.isBlank(ddlOriginal.SelectedValue))
                        origSelection = ddlOriginal.SelectedValue.Split(',')[0];
                    else if (ddlOriginal.Items.Count > 0)
                        origSelection = ddlOriginal.Items[0].Value.Split(',')[0];
                }
                catch { origSelection = null; }

                // The application part is compared as text, so "1234,2" matches ApplicationNbr
                // 1234.
                if (!StringUtil.isBlank(origSelection) && StringUtil.equalsIgnoreCase(origSelection, Convert.ToString(oDSupplementDto.ApplicationNbr)))
                {
                    // If still same application, preserve the dropdown items and selections.
                    // Restore the user's posted selections (prefer the live Request.Form if available)
                    string postedOrig = null;
                    string postedComp = null;
                    try
                    {
                        postedOrig = Request.Form[ddlOriginal.UniqueID];
                    }
                    catch
                    {
                        postedOrig = null;
                    }
                    try
                    {
                        postedComp = Request.Form[ddlCompareWith.UniqueID];
                    }
                    catch
                    {
                        postedComp = null;
                    }

                    // Restore Original selection
                    if (!StringUtil.isBlank(postedOrig)
                        && ddlOriginal.Items.Cast<System.Web.UI.WebControls.ListItem>().Any(i => i.Value == postedOrig))
                    {
                        ddlOriginal.SelectedValue = postedOrig;
                        hdnOriginalValue.Value = postedOrig;
                    }
                    else if (!StringUtil.isBlank(hdnOriginalValue.Value)
                        && ddlOriginal.Items.Cast<System.Web.UI.WebControls.ListItem>().Any(i => i.Value == hdnOriginalValue.Value))
                    {
                        ddlOriginal.SelectedValue = hdnOriginalValue.Value;
                    }
                    if (!StringUtil.isBlank(postedComp)
                        && ddlCompareWith.Items.Cast<System.Web.UI.WebControls.ListItem>().Any(i => i.Value == postedComp))
                    {
                        ddlCompareWith.SelectedValue = postedComp;
                    }
                    else
                    {
                        // If there was a requested target (app,qc) use it only when it exists
                        string requestedTargetVal = string.Format("{0},{1}", applicationNbrDestination, queueCycleDestination);
                        if (!StringUtil.isBlank(requestedTargetVal)
                            && ddlCompareWith.Items.Cast<System.Web.UI.WebControls.ListItem>().Any(i => i.Value == requestedTargetVal))
                        {
                            ddlCompareWith.SelectedValue = requestedTargetVal;
                        }
                        else
                        {
                            // try to find any compare item with same application prefix, otherwise insert empty option
                            string prefix = applicationNbrDestination.ToString() + ",";
                            var anyForApp = ddlCompareWith.Items.Cast<System.Web.UI.WebControls.ListItem>().FirstOrDefault(i => i.Value.StartsWith(prefix));
                            if (anyForApp != null)
                            {
                                ddlCompareWith.SelectedValue = anyForApp.Value;
                            }
                            else
                            {
                                // The blank item is inserted at the top only when it is not
                                // already there, so repeated postbacks do not add more of them.
                                if (ddlCompareWith.Items.Count == 0 || !StringUtil.equalsIgnoreCase(ddlCompareWith.Items[0].Value, ""))
                                {
                                    ddlCompareWith.Items.Insert(0, new System.Web.UI.WebControls.ListItem("", ""));
                                }
                                ddlCompareWith.SelectedValue = "";
                            }
                        }
                    }

                    // Returning here keeps the existing items; the rebuild below runs only for a
                    // new application, on a first load, or after an exception.
                    return;
                }
            }
            catch
            {
                // In case of any unexpected issue fall back to rebuilding the dropdowns
            }
        }

        // Both lists are rebuilt from scratch, so no item from an earlier application remains.
        ddlCompareWith.Items.Clear();
        ddlOriginal.Items.Clear();


        // One row per queue cycle is expected, with QUEUE_CYCLE, LAST_UPD_TS and APPLICATION_NBR.
        // Item text reads "cycle - date", and the value reads "application,cycle".
        var dt = PermitServiceLayer.Service.odowServiceLocator.getODWorkQueueHistService().getQueueLastUpdatedDT(Convert.ToInt32(oDSupplementDto.ApplicationNbr)).Tables[0];

        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string strText = dt.Rows[i]["QUEUE_CYCLE"] + " - " + StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(dt.Rows[i]["LAST_UPD_TS"]));
                string strValue = dt.Rows[i]["APPLICATION_NBR"] + "," + dt.Rows[i]["QUEUE_CYCLE"];

                var sli = new System.Web.UI.WebControls.ListItem(strText, strValue);
                // Add the item to both dropdowns
                ddlCompareWith.Items.Add(new System.Web.UI.WebControls.ListItem(strText, strValue));
                ddlOriginal.Items.Add(new System.Web.UI.WebControls.ListItem(strText, strValue));

                // The original dropdown selects the row whose cycle equals the source cycle. If
                // several rows share that cycle, the last one wins.
                if (Convert.ToInt32(dt.Rows[i]["QUEUE_CYCLE"]) == sourceQueueCycle)
                {
                    ddlOriginal.SelectedValue = strValue;
                    hdnOriginalValue.Value = strValue;
                }

            }

        }
        else
        {
            // Without history, a single cycle-1 item is built from the supplement's own
            // application number and last update time.
            string strText = "1" + " - " + StringUtil.DateTimeToString(oDSupplementDto.LastUpdTs);
            string strValue = oDSupplementDto.ApplicationNbr + "," + "1";
            ddlCompareWith.Items.Add(new System.Web.UI.WebControls.ListItem(strText, strValue));
            ddlOriginal.Items.Add(new System.Web.UI.WebControls.ListItem(strText, strValue));
            ddlOriginal.SelectedValue = strValue;
            hdnOriginalValue.Value = strValue;
        }

        // Amendment and new-permit items are added only for supplements with SuppNbr above 0.
        if (oDSupplementDto.SuppNbr > 0)
        {

            var amendPermitList = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getTotalsupplementsbysuppType(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, Convert.ToInt16(oDSupplementDto.PermitYear), oDSupplementDto.SupplimentSeqNbr, ODOWConstants.PermitSupplementType.AMEND_PERMIT, oDSupplementDto.PermitMm);
            // Only amendments earlier than the current one, those with a smaller SuppNbr, are
            // offered.
            amendPermitList = amendPermitList.Where(a => a.SuppNbr < oDSupplementDto.SuppNbr).ToList();
            var arrAP = amendPermitList.Count();

            for (int i = 0; i < arrAP; i++)
            {
                string strAPText = amendPermitList[i].ApplicationNbr + "," + "-1";
                // Labels count down in list order: with 3 earlier amendments, the items get the
                // suffixes 3, 2 and 1.
                var item = new System.Web.UI.WebControls.ListItem(Resources.Text.hdrAmendment + " " + (arrAP - i), strAPText);
                ddlCompareWith.Items.Add(item);

                ddlOriginal.Items.Add(new System.Web.UI.WebControls.ListItem(item.Text,item.Value));

            }

            // The permit's first NEW_PERMIT supplement is used, or its first RENEW_PERMIT
            // supplement when there is no new one.
            var newOrRenewSupplement = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getTotalsupplementsbysuppType(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, Convert.ToInt16(oDSupplementDto.PermitYear), oDSupplementDto.SupplimentSeqNbr, ODOWConstants.PermitSupplementType.NEW_PERMIT, oDSupplementDto.PermitMm).FirstOrDefault();
            if (newOrRenewSupplement == null)
            {
                newOrRenewSupplement = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getTotalsupplementsbysuppType(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, Convert.ToInt16(oDSupplementDto.PermitYear), oDSupplementDto.SupplimentSeqNbr, ODOWConstants.PermitSupplementType.RENEW_PERMIT, oDSupplementDto.PermitMm).FirstOrDefault();
            }

            if (newOrRenewSupplement != null)
            {
                string strNPText = newOrRenewSupplement.ApplicationNbr + "," + "-1";
                var item = new System.Web.UI.WebControls.ListItem(Resources.Text.lblNewPermitVCE, strNPText);
                ddlCompareWith.Items.Add(item);

                ddlOriginal.Items.Add(new System.Web.UI.WebControls.ListItem(item.Text, item.Value));
            }
        }

        // Try to set target first so it can override the default selection when present
        string targetValue = string.Format("{0},{1}", applicationNbrDestination, queueCycleDestination);
        if (!StringUtil.isBlank(targetValue)
            && ddlCompareWith.Items.Cast<System.Web.UI.WebControls.ListItem>().Any(i => i.Value == targetValue))
        {
            ddlCompareWith.SelectedValue = targetValue;
        }
        else
        {
            // Otherwise fall back to any item of the same application, or an empty option
            string applicationPrefix = applicationNbrDestination.ToString() + ",";
            var anyForApp = ddlCompareWith.Items.Cast<System.Web.UI.WebControls.ListItem>().FirstOrDefault(i => i.Value.StartsWith(applicationPrefix));
            if (anyForApp != null)
            {
                ddlCompareWith.SelectedValue = anyForApp.Value;
            }
            else
            {
                if (ddlCompareWith.Items.Count == 0 || !StringUtil.equalsIgnoreCase(ddlCompareWith.Items[0].Value, ""))
                {
                    ddlCompareWith.Items.Insert(0, new System.Web.UI.WebControls.ListItem("", ""));
                }
                ddlCompareWith.SelectedValue = "";
            }
        }

        // The hidden value wins over the cycle-based choice whenever an item still has that exact
        // value, including a value left over from an earlier request.
        if (!StringUtil.isBlank(hdnOriginalValue.Value)
            && ddlOriginal.Items.Cast<System.Web.UI.WebControls.ListItem>()
                .FirstOrDefault(i => i.Value == hdnOriginalValue.Value) != null)
        {
            ddlOriginal.SelectedValue = hdnOriginalValue.Value;
        }
    }

    /// <summary>
    /// Browsable(true) lists the property in the designer's property grid, so the hosting page can
    /// set it declaratively.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public CustomValidator ParentCustomValidator
    {
        get { return customValidator; }
        set { customValidator = value; }
    }

    /// <summary>
    /// Repeats the zero-uid check during validation. The uid fields hold only what
    /// FillApplicationSummary set earlier in the same request, so they read 0 when it has not run
    /// yet.
    /// </summary>
    protected void UCAppSummaryCustomValidator_ServerValidate(object source, ServerValidateEventArgs args)
    {
        AppErrors appErrors = new AppErrors();
        if(sourceJsonDataUid == 0 || destinationJsonDataUid ==0)
        {
            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4502"));
        }

        if (AppUtil.extractMessages(appErrors) != null)
        {
            // Marks both the validator and the event arguments invalid, so the page's validity
            // reflects the missing snapshot.
            UCAppSummaryCustomValidator.IsValid = false;
            args.IsValid = false;
            UCAppSummaryCustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
        }
    }
}
}
