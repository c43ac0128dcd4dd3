/*
 * Builds and sends templated workflow emails about a permit application's work-queue assignments
 * and its outcome. Failed sends do not throw; each is recorded as a GEN4138 application message
 * that carries the address. SendWorkQueueNotificationForNewPermitAssign sends one new-in-queue
 * mail to a single address. sendApprovalNotification first resolves the primary assignee, then
 * sends status-change mails, assignment mails and primary-assignment mails (through
 * sendEmailNotificationToPrimaryUser, whose returned errors are merged into the session's
 * AppErrors). For statuses A, D and F it then updates the web-processing record and mails the
 * client contact. An optional extra address gets a copy of every mail that is sent, and the same
 * EmailVo is reused for the copy with only the greeting name changed, so each direct send must
 * come before its copy.
 */
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil;
using PermitGenUtil.Util;
using GenServiceLayer.service;
using PermitUICOutbound.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Transactions;
using static PermitUICOutbound.Service.PermitUICFactory;
using GenDataLayer.Dao;
using GenServiceLayer;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODWorkQueueServiceImpl : ODWorkQueueService
    {
        #region  ODWorkQueueService  Methods


        /// <summary>
        /// Sends the new-in-queue mail to one address, filling the caller's emailVo in place, so
        /// any fields the caller set and this method does not overwrite also reach the template.
        /// reviewerName is shown as the work group and also decides which template sections are
        /// suppressed. emailId and reviewerName must not be null, since both are trimmed. A blank
        /// emailId sends nothing and records no error.
        /// </summary>
        public void SendWorkQueueNotificationForNewPermitAssign(SessionContext context, EmailVo emailVo, ODSupplementDto odsupplementdto, string reviewerName, string emailId)
        {
            // The client is looked up by the session's CAN and must have business details, because
            // both its legal name and its DBA name are read below.
            EntClientDto clnt = getEntCustomerService().getEntClientDtoByCan(context.getCan());

            String strPermitType = odowServiceLocator.getCdPermitTypesService().getcdPermitType(odsupplementdto.PermitCode);
            // The address is only checked after trimming, so a value of spaces alone counts as no
            // recipient.
            if (emailId.Trim() != string.Empty)
            {
                // Only the part before the first '@' is used, as the greeting name; for an address
                // whose local part is abc, ExtIntUserName becomes abc.
                string[] emailSplit = emailId.Split('@');
                MailSender sender = new MailSender(emailId.Trim(), string.Empty, string.Empty);

                emailVo.ExtIntUserName = emailSplit[0];
                emailVo.WorkGroup = reviewerName;
                // The coordinator and region groups are matched case-insensitively on the trimmed
                // name and get IsDisplayBFDetails set to Constants.NO; for any other group the
                // field keeps whatever value emailVo already held.
                if (StringUtil.equalsIgnoreCaseOr(reviewerName.Trim(), "PROVINCIAL CO-ORDINATOR", "CENTRAL REGION", "EASTERN REGION", "NORTH-EASTERN REGION", "NORTH-WESTERN REGION", "WEST REGION"))
                {
                    emailVo.IsDisplayBFDetails = Constants.NO;
                }

                // This test is an exact, case-sensitive comparison, unlike the region test above,
                // so only that exact spelling keeps the caller's Conditions; every other group
                // shows "N/A".
                if (reviewerName.Trim() != "WEIGHT AND LOAD ENGINEER")
                {
                    emailVo.Conditions = "N/A";
                }

                emailVo.AccountNbr = odsupplementdto.getAccountNbr();
                emailVo.ApplicationNbr = odsupplementdto.ApplicationNbr;
                emailVo.LegalName = clnt.bussClient.BussName;
                emailVo.PermitType = strPermitType;
                // The link points at the internal application's login route; the client-facing
                // mails further down use ExternalApplicationUrl instead.
                string url = UtilSettings.ApplicationUrl + "/Login/ProcessRequest/Login";
                emailVo.ApplUrl = url;
                emailVo.JALROTORContactNo = ODOWSettings.TelNoHelp;
                emailVo.JALROTORContactNo_Fr = ODOWSettings.TelNoHelp_Fr;
                emailVo.CompanyName = clnt.bussClient.dbaName;

                // Templates are resolved in two steps, from the logical template name to its id
                // and then from the id to the file name that SendEmailFromTemplate expects; every
                // send in this file follows the same pattern.
                string letterId = GenDaoFactory.getLetterTemplateDao().getLetterTemplateId("WorkflowIntUsrNewInQ.xslt");
                string letterName = GenDaoFactory.getLetterTemplateDao().getLetterTemplateFileName(letterId);
                // A false return does not stop the method; the GEN4138 message formatted with the
                // address is added to context.AppErrors so the caller can show it.
                if (!sender.SendEmailFromTemplate(letterName, emailVo, "ENT", null))
                {
                    context.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", emailId));
                }
            }
        }


        /// <summary>
        /// Sends every mail that follows a work-queue decision, in a fixed order: status changes,
        /// assignments, primary assignments, then client outcome mails. primaryEmailid is an
        /// optional extra recipient and must not be null, since it is trimmed; when blank, no
        /// copies go out. The session comes from UtilSettings.SessionContext rather than from a
        /// parameter. Send failures collect in context.AppErrors, while any exception is logged and
        /// rethrown wrapped, leaving mails already sent in place.
        /// </summary>
        public void sendApprovalNotification(ODSupplementDto odsupplementDto, ODWorkQueueDto oDWorkQueueDto, List<CommentDtoVO> commentList, McsWorkQueueAssignDto primaryMcsWorkQueueAssignDto, List<Tuple<McsWorkQueueAssignDto, MvUserDto>> StatusChagedList, List<Tuple<McsWorkQueueAssignDto, MvUserDto>> assignedList, List<Tuple<McsWorkQueueAssignDto, MvUserDto>> primaryAssignedlist, string primaryEmailid)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.sendApprovalNotification()");
            try
            {
                // ExtraMailSender stays null when primaryEmailid is blank, and every copy branch
                // below tests it for null, so it is the single switch for extra copies in all
                // sections.
                MailSender ExtraMailSender = null;
                string ExtraUserName = string.Empty;
                if (primaryEmailid.Trim() != string.Empty)
                {
                    ExtraMailSender = new MailSender(primaryEmailid, "", "");
                    // The greeting name for every copy is the local part of the extra address.
                    ExtraUserName = primaryEmailid.Split('@')[0];
                }

                // Approval maps a work-group name to a list of WorkGroup entries; everywhere in
                // this file only the first entry's EmailId is used as the group's address.
                PermitWorkFlowEditMatrix Approval = new PermitWorkFlowEditMatrix();

                // The permit type text is read from the DAO directly, whereas the new-in-queue
                // method reads it through the service locator.
                String strPermitType = PermitDataLayer.Dao.odowDaoFactory.getCdPermitTypesDao().getcdPermitType(odsupplementDto.PermitCode);

                ODAccountDto accountDto = odowDaoFactory.getAccountDao().getAccountDetailsByAccountNbr(odsupplementDto.AccountNbr);

                // The session's permit key (account, code, year, supplement sequence, month)
                // selects the permit passed to generateEmailVoForQueue, and its PermitAccountNo
                // selects the client whose DBA name fills CompanyName.
                SessionContext context = (SessionContext)UtilSettings.SessionContext;
                ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(context.PermitAccountNo, context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
                EntClientDto clnt = getEntCustomerService().getEntClientDtoByCan(context.PermitAccountNo);

                // These two values describe the primary assignee and are reused by every later
                // section: as the recipient of status-change mails, as the PrimaryAssignUser
                // fields of assignment mails, and as the fallback client address in the outcome
                // section.
                string AssignedEmailId = string.Empty;
                string AssignedUserName = string.Empty;
                // A named user takes precedence over the group. If that user has no email, both
                // values stay empty and the group is not consulted; the user id, not the local
                // part, becomes the name.
                if (!StringUtil.isBlank(primaryMcsWorkQueueAssignDto.ASSIGN_TO_USER))
                {
                    MvUserDto mvUserDto = GenServiceFactory.getMvUserService().getMvUserDto(Convert.ToString(primaryMcsWorkQueueAssignDto.ASSIGN_TO_USER).Trim());

                    if (!StringUtil.isBlank(mvUserDto.UserEmail))
                    {
                        AssignedEmailId = mvUserDto.UserEmail;
                        AssignedUserName = mvUserDto.UserId;

                    }
                }
                else
                {
                    // With no named user, the group's first address is used, and the name is its
                    // local part; an empty list or a blank address leaves both values empty.
                    List<WorkGroup> strWorkgrp = Approval.permitApprovalRoles(primaryMcsWorkQueueAssignDto.ASSIGN_TO_GROUP);
                    if (strWorkgrp.Count > 0 && !StringUtil.isBlank(strWorkgrp[0].EmailId))
                    {
                        AssignedEmailId = strWorkgrp[0].EmailId;
                        AssignedUserName = strWorkgrp[0].EmailId.Split('@')[0];
                    }
                }

                // Status-change mails need either a resolved primary assignee or an extra
                // recipient. The primary mail is sent only when AssignedEmailId is not empty, so
                // when only the extra address was given, only the extra mail goes out.
                if (!StringUtil.isBlank(AssignedEmailId) || primaryEmailid.Trim() != string.Empty)
                {
                    #region status changed Notification to Primary assignee
                    // One mail per status-changed entry. Each iteration builds a fresh EmailVo
                    // through generateEmailVoForQueue, so fields set for one entry never carry
                    // over to the next.
                    foreach (var item in StatusChagedList)
                    {
                        var statusChangedAssignDto = item.Item1;
                        EmailVo alertMailVo = generateEmailVoForQueue(odsupplementDto, odPermitDto, context);
                        alertMailVo.AccountNbr = odsupplementDto.getAccountNbr();
                        alertMailVo.ApplicationNbr = odsupplementDto.ApplicationNbr;
                        alertMailVo.CompanyName = clnt.bussClient.dbaName;
                        alertMailVo.LegalName = accountDto.CarrierName;
                        alertMailVo.PermitType = strPermitType;
                        string url = UtilSettings.ApplicationUrl + "/Login/ProcessRequest/Login";
                        alertMailVo.ApplUrl = url;
                        alertMailVo.JALROTORContactNo = ODOWSettings.TelNoHelp;
                        alertMailVo.JALROTORContactNo_Fr = ODOWSettings.TelNoHelp_Fr;
                        // APPROVAL_ORDER 0 marks the primary assignment; any other value shows
                        // "Additional".
                        alertMailVo.Assignment = statusChangedAssignDto.APPROVAL_ORDER == 0 ? "Primary" : "Additional";
                        alertMailVo.AssignedWorkGroup = statusChangedAssignDto.ASSIGN_TO_GROUP;
                        if (StringUtil.equalsIgnoreCaseOr(statusChangedAssignDto.ASSIGN_TO_GROUP.Trim(), "PROVINCIAL CO-ORDINATOR", "CENTRAL REGION", "EASTERN REGION", "NORTH-EASTERN REGION", "NORTH-WESTERN REGION", "WEST REGION"))
                        {
                            alertMailVo.IsDisplayBFDetails = Constants.NO;
                        }
                        if (statusChangedAssignDto.ASSIGN_TO_GROUP.Trim() != "WEIGHT AND LOAD ENGINEER")
                        {
                            alertMailVo.Conditions = "N/A";
                        }
                        // The status code is uppercased and looked up with the dictionary indexer;
                        // a code not in the dictionary throws KeyNotFoundException, which the
                        // catch below wraps, so the remaining mails of the whole method are not
                        // sent.
                        alertMailVo.ChangedStatus = ODOWConstants.ApplicationStatus.ApplicationStatusDictionary[statusChangedAssignDto.STATUS.ToUpper()];

                        // The greeting goes to the primary assignee, not to the entry's own user;
                        // the entry's user only supplies AssignedUser, which is empty when the
                        // entry has no user.
                        alertMailVo.ExtIntUserName = AssignedUserName;
                        if (item.Item2 != null)
                        {
                            MvUserDto mvUserDto = item.Item2;
                            alertMailVo.AssignedUser = mvUserDto.UserId;
                        }
                        else
                        {
                            alertMailVo.AssignedUser = string.Empty;
                        }
                        alertMailVo.PrimaryAssignUserName = AssignedUserName;
                        alertMailVo.PrimaryAssignUserEmail = AssignedEmailId;

                        //for primaryUser
                        MailSender PrimaryMailSender = new MailSender(AssignedEmailId, string.Empty, string.Empty);

                        // The template is looked up again on every iteration; the same file serves
                        // the primary mail and its copy.
                        var letterIdLevelSkip = GenDaoFactory.getLetterTemplateDao().getLetterTemplateId("WorkflowIntUsrStatusChng.xslt");
                        var letterFileNameLevelSkip = GenDaoFactory.getLetterTemplateDao().getLetterTemplateFileName(letterIdLevelSkip);
                        // The blank check comes first, so a sender built for an empty address is
                        // never asked to send, and no error is recorded for it.
                        if (!StringUtil.isBlank(AssignedEmailId) && !PrimaryMailSender.SendEmailFromTemplate(letterFileNameLevelSkip, alertMailVo, "ENT", null))
                        {
                            context.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", AssignedEmailId));
                        }

                        // The copy reuses alertMailVo with only the greeting replaced, which is
                        // why the primary send above must run first.
                        if (ExtraMailSender != null)
                        {
                            //for Extra User
                            alertMailVo.ExtIntUserName = ExtraUserName;
                            if (!ExtraMailSender.SendEmailFromTemplate(letterFileNameLevelSkip, alertMailVo, "ENT", null))
                            {
                                context.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", primaryEmailid));
                            }
                        }

                    }
                    #endregion
                }

                #region Assgined Notification
                // Assignment mails go out whether or not a primary assignee was resolved. Each
                // entry is mailed to its user's email, or, when the entry has no user, to its
                // group's first address.
                foreach (var item in assignedList)
                {
                    var assignDto = item.Item1;
                    EmailVo alertMailVo = generateEmailVoForQueue(odsupplementDto, odPermitDto, context);
                    alertMailVo.AccountNbr = odsupplementDto.getAccountNbr();
                    alertMailVo.ApplicationNbr = odsupplementDto.ApplicationNbr;
                    alertMailVo.LegalName = accountDto.CarrierName;
                    alertMailVo.CompanyName = clnt.bussClient.dbaName;
                    alertMailVo.PermitType = strPermitType;
                    string url = UtilSettings.ApplicationUrl + "/Login/ProcessRequest/Login";
                    alertMailVo.ApplUrl = url;
                    alertMailVo.JALROTORContactNo = ODOWSettings.TelNoHelp;
                    alertMailVo.JALROTORContactNo_Fr = ODOWSettings.TelNoHelp_Fr;
                    alertMailVo.Assignment = assignDto.APPROVAL_ORDER == 0 ? "Primary" : "Additional";
                    alertMailVo.AssignedWorkGroup = assignDto.ASSIGN_TO_GROUP;
                    if (StringUtil.equalsIgnoreCaseOr(assignDto.ASSIGN_TO_GROUP.Trim(), "PROVINCIAL CO-ORDINATOR", "CENTRAL REGION", "EASTERN REGION", "NORTH-EASTERN REGION", "NORTH-WESTERN REGION", "WEST REGION"))
                    {
                        alertMailVo.IsDisplayBFDetails = Constants.NO;
                    }
                    if (assignDto.ASSIGN_TO_GROUP.Trim() != "WEIGHT AND LOAD ENGINEER")
                    {
                        alertMailVo.Conditions = "N/A";
                    }
                    alertMailVo.ChangedStatus = ODOWConstants.ApplicationStatus.ApplicationStatusDictionary[assignDto.STATUS.ToUpper()];
                    // AssignMailSender stays null when there is no usable address. A user whose
                    // email is blank does not fall back to the group, because the group lookup is
                    // only in the else branch.
                    MailSender AssignMailSender = null;
                    string AssignUserEmail = string.Empty;
                    if (item.Item2 != null)
                    {
                        MvUserDto mvUserDto = item.Item2;
                        if (!StringUtil.isBlank(mvUserDto.UserEmail))
                        {
                            AssignMailSender = new MailSender(mvUserDto.UserEmail, string.Empty, "");
                            AssignUserEmail = mvUserDto.UserEmail;
                            alertMailVo.ExtIntUserName = mvUserDto.UserName;
                            alertMailVo.AssignedUser = mvUserDto.UserId;
                        }
                    }
                    else
                    {
                        List<WorkGroup> strWorkgrp = Approval.permitApprovalRoles(assignDto.ASSIGN_TO_GROUP);
                        if (strWorkgrp.Count > 0 && !StringUtil.isBlank(strWorkgrp[0].EmailId))
                        {
                            AssignMailSender = new MailSender(strWorkgrp[0].EmailId, string.Empty, "");
                            AssignUserEmail = strWorkgrp[0].EmailId;
                            alertMailVo.ExtIntUserName = strWorkgrp[0].EmailId.Split('@')[0];
                            alertMailVo.AssignedUser = string.Empty;
                        }
                    }

                    var letterIdAssigned = GenDaoFactory.getLetterTemplateDao().getLetterTemplateId("WorkflowIntUsrAssgndU.xslt");
                    var letterFileNameAssigned = GenDaoFactory.getLetterTemplateDao().getLetterTemplateFileName(letterIdAssigned);

                    // An entry with no resolvable address gets no direct mail and no error, but
                    // the extra recipient below still gets a copy.
                    if (AssignMailSender != null)
                    {
                        // The PrimaryAssignUser fields are set only when a direct recipient
                        // exists, so a copy sent for an entry with no address goes out without
                        // them.
                        alertMailVo.PrimaryAssignUserName = AssignedUserName;
                        alertMailVo.PrimaryAssignUserEmail = AssignedEmailId;
                        if (!AssignMailSender.SendEmailFromTemplate(letterFileNameAssigned, alertMailVo, "ENT", null))
                        {
                            context.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", AssignUserEmail));
                        }
                    }
                    if (ExtraMailSender != null)
                    {
                        alertMailVo.ExtIntUserName = ExtraUserName;
                        if (!ExtraMailSender.SendEmailFromTemplate(letterFileNameAssigned, alertMailVo, "ENT", null))
                        {
                            context.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", primaryEmailid));
                        }
                    }
                }
                #endregion
                // Primary-assigned entries use the helper, which collects its own errors and
                // returns them to be merged here; unlike the loop above, the helper never sets the
                // PrimaryAssignUser fields.
                foreach (var item in primaryAssignedlist)
                {
                    context.AppErrors.addAppErrors(sendEmailNotificationToPrimaryUser(odsupplementDto, primaryEmailid, ExtraMailSender, ExtraUserName, Approval, strPermitType, accountDto, context, odPermitDto, clnt, item));

                }



                #region Feedback comments only
                // The client-facing section runs only for a trimmed status of exactly "A", "D" or
                // "F"; any other status ends the method after the internal mails.
                if (oDWorkQueueDto.Status.Trim() == "A" || oDWorkQueueDto.Status.Trim() == "D" || oDWorkQueueDto.Status.Trim() == "F")
                {
                    string assignedClientEmailId = string.Empty;
                    // The permit is read again by the supplement's own key, not the session key,
                    // to reach its contact id.
                    ODPermitDto ODPermitDto = odowServiceLocator.getPermitService().getPermitDto(odsupplementDto.AccountNbr, odsupplementDto.PermitCode, odsupplementDto.PermitYear, odsupplementDto.SupplimentSeqNbr, odsupplementDto.PermitMm);
                    McsPermitContactsDto mcsPermitContactsDto = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByContactUid(ODPermitDto.ContactUid);
                    // The permit contact's email is preferred; with no contact record or a blank
                    // email, the primary assignee's address is used instead, and it may itself be
                    // empty.
                    if (mcsPermitContactsDto == null || mcsPermitContactsDto.EmailId.Trim() == string.Empty)
                    {
                        assignedClientEmailId = AssignedEmailId;
                    }
                    else
                    {
                        assignedClientEmailId = mcsPermitContactsDto.EmailId.Trim();
                    }
                    // With neither a client address nor an extra recipient, nothing below runs,
                    // including the web-processing status update.
                    if (assignedClientEmailId != string.Empty || primaryEmailid.Trim() != string.Empty)
                    {
                        // Only approvals and denials update the web-processing record; feedback
                        // ("F") leaves it unchanged. No record means no update and no error.
                        if (StringUtil.equalsIgnoreCaseOr(oDWorkQueueDto.Status.ToUpper(), "A", "D"))
                        {

                            PermitWebProcessDto permitWebProcessDto =
                               odowServiceLocator.getWebProcessingService().getMcsPermitWebProcessDto(odsupplementDto.AccountNbr, odsupplementDto.PermitCode, odsupplementDto.PermitYear, odsupplementDto.SupplimentSeqNbr, odsupplementDto.SuppNbr, odsupplementDto.PermitMm);
                            if (permitWebProcessDto != null)
                            {
                                if (StringUtil.equalsIgnoreCase(oDWorkQueueDto.Status, "A"))
                                {
                                    permitWebProcessDto.StatusInd = ODOWConstants.WebprocessingStatus.Approved;
                                }
                                else if (StringUtil.equalsIgnoreCase(oDWorkQueueDto.Status, "D"))
                                {
                                    permitWebProcessDto.StatusInd = ODOWConstants.WebprocessingStatus.Denied;
                                }
                                // The record is saved with an empty comment list, so no comments
                                // are written through this update.
                                odowServiceLocator.getWebProcessingService().updateMcsPermitWebProcessDto(context, permitWebProcessDto, new List<CommentDtoVO>());
                            }
                        }
                        // Only comments with AccessLevel "P" reach client mails. Where/ToList
                        // builds a new list, so the caller's list object is not modified.
                        commentList = commentList.Where(a => a.AccessLevel == "P").ToList();

                        // When this setting is not Constants.YES (compared ignoring case), no
                        // client mail and no extra copy is sent, although the web-processing
                        // update above has already happened.
                        if (StringUtil.equalsIgnoreCase(ODOWSettings.IsAllowToSendMailToClientForOO, Constants.YES))
                        {

                            MailSender assignClientMailSender = null;
                            if (assignedClientEmailId.Trim() != string.Empty)
                            {

                                assignClientMailSender = new MailSender(assignedClientEmailId, "", "");
                            }

                            // A plain new EmailVo is used instead of generateEmailVoForQueue, so
                            // client mails carry only the fields set here. ContactName is null
                            // when there is no contact record.
                            EmailVo defaultMailvo = new EmailVo();
                            defaultMailvo.ExtIntUserName = mcsPermitContactsDto?.ContactName;
                            defaultMailvo.AccountNbr = odsupplementDto.getAccountNbr();
                            defaultMailvo.ApplicationNbr = odsupplementDto.ApplicationNbr;
                            defaultMailvo.LegalName = accountDto.CarrierName;
                            defaultMailvo.PermitType = strPermitType;
                            string url = UtilSettings.ExternalApplicationUrl + "/Login/ProcessRequest/Login";
                            defaultMailvo.ApplUrl = url;
                            defaultMailvo.JALROTORContactNo = ODOWSettings.TelNoHelp;
                            defaultMailvo.JALROTORContactNo_Fr = ODOWSettings.TelNoHelp_Fr;
                            #region If Status is Approved
                            if (oDWorkQueueDto.Status.ToUpper() == "A")
                            {
                                #region Comments
                                String strComment = "";

                                // Comments become an HTML list, and the ul wrapper is added on the
                                // last pass. For "ok" and "a&b": pass 0 gives <li>OK</li>, pass 1
                                // appends <li>A&B</li> and wraps it in ul, and the Replace turns
                                // it into <ul><li>OK</li><li>A&amp;B</li></ul>. Only '&' is
                                // escaped.
                                if (commentList.Count > 0)
                                {
                                    for (int i = 0; i < commentList.Count; i++)
                                    {
                                        strComment = strComment + "<li>" + commentList[i].CommentTxt.ToUpper() + "</li>";
                                        if (i == commentList.Count - 1)
                                        {
                                            strComment = "<ul>" + strComment + "</ul>";
                                        }
                                    }
                                    defaultMailvo.FeedbackComment = strComment.Trim().Replace("&", "&amp;");
                                }
                                else
                                {
                                    // An empty filtered list gives the literal text "No Comments"
                                    // rather than an empty list.
                                    defaultMailvo.FeedbackComment = "No Comments";
                                }

                                #endregion

                                var letterId = GenDaoFactory.getLetterTemplateDao().getLetterTemplateId("ExtUsrApproved.xslt");

                                var letterName = GenDaoFactory.getLetterTemplateDao().getLetterTemplateFileName(letterId);
                                // The direct client mail is sent before the copy, because the copy
                                // overwrites ExtIntUserName on the shared vo.
                                if (assignClientMailSender != null)
                                {
                                    #region For ClientMail
                                    defaultMailvo.ExtIntUserName = mcsPermitContactsDto?.ContactName;
                                    if (!assignClientMailSender.SendEmailFromTemplate(letterName, defaultMailvo, "ENT", null))
                                    {
                                        context.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", assignedClientEmailId));
                                    }
                                    #endregion
                                }
                                // The copy carries the extra recipient's local part as greeting;
                                // failures are reported against primaryEmailid.
                                if (ExtraMailSender != null)
                                {
                                    #region ForPrimaryUmail
                                    defaultMailvo.ExtIntUserName = ExtraUserName;
                                    if (!ExtraMailSender.SendEmailFromTemplate(letterName, defaultMailvo, "ENT", null))
                                    {
                                        context.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", primaryEmailid));
                                    }
                                    #endregion
                                }
                            }
                            #endregion
                            #region If Status is Denied
                            else if (oDWorkQueueDto.Status.ToUpper() == "D")
                            {

                                // The denial branch builds the comment list the same way as the
                                // approval branch and differs only in the template it loads.
                                string strComment = "";

                                if (commentList.Count > 0)
                                {
                                    for (int i = 0; i < commentList.Count; i++)
                                    {
                                        strComment = strComment + "<li>" + commentList[i].CommentTxt.ToUpper() + "</li>";
                                        if (i == commentList.Count - 1)
                                        {
                                            strComment = "<ul>" + strComment + "</ul>";
                                        }
                                    }
                                    defaultMailvo.FeedbackComment = strComment.Trim().Replace("&", "&amp;");
                                }
                                else
                                {
                                    defaultMailvo.FeedbackComment = "No Comments";
                                }

                                var letterId = GenDaoFactory.getLetterTemplateDao().getLetterTemplateId("WorkflowExtUsrDenied.xslt");

                                var letterName = GenDaoFactory.getLetterTemplateDao().getLetterTemplateFileName(letterId);
                                if (assignClientMailSender != null)
                                {
                                    #region For ClientMail
                                    defaultMailvo.ExtIntUserName = mcsPermitContactsDto?.ContactName;
                                    if (!assignClientMailSender.SendEmailFromTemplate(letterName, defaultMailvo, "ENT", null))
                                    {
                                        context.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", assignedClientEmailId));
                                    }
                                    #endregion
                                }
                                if (ExtraMailSender != null)
                                {
                                    #region ForPrimaryUmail
                                    defaultMailvo.ExtIntUserName = ExtraUserName;
                                    if (!ExtraMailSender.SendEmailFromTemplate(letterName, defaultMailvo, "ENT", null))
                                    {
                                        context.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", primaryEmailid));
                                    }
                                    #endregion
                                }
                            }
                            #endregion
                            #region Feedback Mail
                            else if (oDWorkQueueDto.Status.ToUpper() == "F")
                            {

                                // The feedback branch follows the same steps with its own template
                                // and runs without any web-processing update.
                                string strComment = "";

                                if (commentList.Count > 0)
                                {
                                    for (int i = 0; i < commentList.Count; i++)
                                    {
                                        strComment = strComment + "<li>" + commentList[i].CommentTxt.ToUpper() + "</li>";
                                        if (i == commentList.Count - 1)
                                        {
                                            strComment = "<ul>" + strComment + "</ul>";
                                        }
                                    }
                                    defaultMailvo.FeedbackComment = strComment.Trim().Replace("&", "&amp;");
                                }
                                else
                                {
                                    defaultMailvo.FeedbackComment = "No Comments";
                                }

                                var letterId = GenDaoFactory.getLetterTemplateDao().getLetterTemplateId("WorkflowExtUsrFeedback.xslt");

                                var letterName = GenDaoFactory.getLetterTemplateDao().getLetterTemplateFileName(letterId);
                                if (assignClientMailSender != null)
                                {
                                    #region For ClientMail
                                    defaultMailvo.ExtIntUserName = mcsPermitContactsDto?.ContactName;
                                    if (!assignClientMailSender.SendEmailFromTemplate(letterName, defaultMailvo, "ENT", null))
                                    {
                                        context.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", assignedClientEmailId));
                                    }
                                    #endregion
                                }
                                if (ExtraMailSender != null)
                                {
                                    #region ForPrimaryUmail
                                    defaultMailvo.ExtIntUserName = ExtraUserName;
                                    if (!ExtraMailSender.SendEmailFromTemplate(letterName, defaultMailvo, "ENT", null))
                                    {
                                        context.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", primaryEmailid));
                                    }
                                    #endregion
                                }
                            }
                            #endregion
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including a missing status key, is logged and rethrown wrapped
                // with the original as inner exception; mails already sent and errors already
                // added stay as they are.
                logger.fatal("Exception in ODWorkQueueServiceImpl.sendApprovalNotification():" + ex);
                throw new Exception("Exception in ODWorkQueueServiceImpl.sendApprovalNotification():" + ex.Message, ex);
            }
            // Only reached when no exception occurred.
            logger.debug("Exiting ODWorkQueueServiceImpl.sendApprovalNotification()");
        }
        #endregion ODWorkQueueService Methods

        /// <summary>
        /// Builds and sends one assignment mail for a primary-assigned entry, plus a copy to the
        /// extra recipient when mailSenderprimaryEmailid is not null. Errors go into a new
        /// AppErrors that is returned rather than into context.AppErrors, and the caller merges
        /// them. Recipients follow the same rules as the assignment loop: the user's email, or the
        /// group's first address when the entry has no user.
        /// </summary>
        AppErrors sendEmailNotificationToPrimaryUser(ODSupplementDto odsupplementDto, string primaryEmailid, MailSender mailSenderprimaryEmailid, string extraemailusernamne, PermitWorkFlowEditMatrix Approval, string permitType, ODAccountDto accountDto, SessionContext context, ODPermitDto odPermitDto, EntClientDto entClientDto, Tuple<McsWorkQueueAssignDto, MvUserDto> item)
        {

            AppErrors tmpappErrors = new AppErrors();
            var assignDto = item.Item1;
            // The vo is built fresh per call, so nothing from earlier entries or sections reaches
            // this mail.
            EmailVo alertMailVo = generateEmailVoForQueue(odsupplementDto, odPermitDto, context);
            alertMailVo.AccountNbr = odsupplementDto.getAccountNbr();
            alertMailVo.ApplicationNbr = odsupplementDto.ApplicationNbr;
            alertMailVo.LegalName = accountDto.CarrierName;
            alertMailVo.CompanyName = entClientDto.bussClient.dbaName;
            alertMailVo.PermitType = permitType;
            string url = UtilSettings.ApplicationUrl + "/Login/ProcessRequest/Login";
            alertMailVo.ApplUrl = url;
            alertMailVo.JALROTORContactNo = ODOWSettings.TelNoHelp;
            alertMailVo.JALROTORContactNo_Fr = ODOWSettings.TelNoHelp_Fr;
            alertMailVo.Assignment = assignDto.APPROVAL_ORDER == 0 ? "Primary" : "Additional";
            alertMailVo.AssignedWorkGroup = assignDto.ASSIGN_TO_GROUP;
            if (StringUtil.equalsIgnoreCaseOr(assignDto.ASSIGN_TO_GROUP.Trim(), "PROVINCIAL CO-ORDINATOR", "CENTRAL REGION", "EASTERN REGION", "NORTH-EASTERN REGION", "NORTH-WESTERN REGION", "WEST REGION"))
            {
                alertMailVo.IsDisplayBFDetails = Constants.NO;
            }
            if (assignDto.ASSIGN_TO_GROUP.Trim() != "WEIGHT AND LOAD ENGINEER")
            {
                alertMailVo.Conditions = "N/A";
            }
            // A status code missing from the dictionary throws here and propagates to the caller's
            // catch, which stops the remaining mails.
            alertMailVo.ChangedStatus = ODOWConstants.ApplicationStatus.ApplicationStatusDictionary[assignDto.STATUS.ToUpper()];
            MailSender AssignMailSender = null;
            string AssignUserEmail = string.Empty;
            // A user with a blank email leaves AssignMailSender null; the group is tried only when
            // the entry has no user at all.
            if (item.Item2 != null)
            {
                MvUserDto mvUserDto = item.Item2;
                if (!StringUtil.isBlank(mvUserDto.UserEmail))
                {
                    AssignMailSender = new MailSender(mvUserDto.UserEmail, string.Empty, "");
                    AssignUserEmail = mvUserDto.UserEmail;
                    alertMailVo.ExtIntUserName = mvUserDto.UserName;
                    alertMailVo.AssignedUser = mvUserDto.UserId;
                }
            }
            else
            {
                List<WorkGroup> strWorkgrp = Approval.permitApprovalRoles(assignDto.ASSIGN_TO_GROUP);
                if (strWorkgrp.Count > 0 && !StringUtil.isBlank(strWorkgrp[0].EmailId))
                {
                    AssignMailSender = new MailSender(strWorkgrp[0].EmailId, string.Empty, "");
                    AssignUserEmail = strWorkgrp[0].EmailId;
                    alertMailVo.ExtIntUserName = strWorkgrp[0].EmailId.Split('@')[0];
                    alertMailVo.AssignedUser = string.Empty;
                }
            }


            var letterIdAssigned = GenDaoFactory.getLetterTemplateDao().getLetterTemplateId("WorkflowIntUsrAssgndU.xslt");
            var letterFileNameAssigned = GenDaoFactory.getLetterTemplateDao().getLetterTemplateFileName(letterIdAssigned);

            // Without a direct recipient no mail is sent and no error is added, but the copy below
            // still goes out.
            if (AssignMailSender != null)
            {
                if (!AssignMailSender.SendEmailFromTemplate(letterFileNameAssigned, alertMailVo, "ENT", null))
                {
                    tmpappErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", AssignUserEmail));
                }
            }
            // This is the caller's extra-recipient sender; the greeting is replaced only after the
            // direct send, because both use the same vo.
            if (mailSenderprimaryEmailid != null)
            {
                alertMailVo.ExtIntUserName = extraemailusernamne;
                if (!mailSenderprimaryEmailid.SendEmailFromTemplate(letterFileNameAssigned, alertMailVo, "ENT", null))
                {
                    tmpappErrors.addAppError(UtilSettings.ApplicationMessages("GEN4138", primaryEmailid));
                }
            }
            // The result is empty when every send succeeded or nothing was sent.
            return tmpappErrors;
        }

    }

}
