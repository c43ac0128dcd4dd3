/*
 * Builds the account-detail view model from client and account records, and saves an account when
 * the user proceeds from the account view. FillClientDetails maps an EntClientDto and AccountDto
 * onto the model and converts codes into code-table descriptions. It also formats phones and zips,
 * filters comments for external users and loads audit-assessment rows. IRPAccountView_Proceed may
 * first create or update the enterprise client, collects an AccountDto from the model, then
 * inserts or updates it according to webContext.IrpFunction before forwarding to the next page.
 * webContext is the shared state read and written throughout, chiefly AccountNumber, SessionNbr,
 * TransectionId and AppErrors. The document helpers turn the proof-of-residency section into
 * DocumentsVo objects and fill that section back from stored document rows.
 */
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenOutbound.Standard.UICService.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Utility.Standard.Dto.CMVS;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using System.Reflection;
using Utility.Core.Models.IRPAccount;
using SessionContext = Utility.Standard.Util.SessionContext;
using Utility.Core.Models.Audit;
using Utility.Core.Models.Comments;
using System.IO.Compression;
using Utility.Core.MVC;

namespace IRPMvc.Core.Controllers
{
    public partial class IRPAccountController : BaseController
    {
        #region processing to map client and Account dtos to view model
        /// <summary>
        /// The model is passed by ref because both setModel calls return a model that replaces it,
        /// and the caller receives that replacement. AccountNo must hold a value before the call,
        /// since its .Value is read here and again for the comment and audit lookups.
        /// </summary>
        public void FillClientDetails(ref AccountDetailVM mdlAccountDetail, AccountDto accountDto, EntClientDto entclientdto)
        {
            mdlAccountDetail = mdlAccountDetail.setModelFromEntClientDto(entclientdto, mdlAccountDetail.AccountNo.Value);
            // The account mapping runs on the model returned by the client mapping, so the client
            // step must come first.
            mdlAccountDetail = mdlAccountDetail.setModelFromAccountDto(accountDto, mdlAccountDetail);
            mdlAccountDetail.CvorRinTypeID = accountDto.AcParentRinInd;
            // The parent RIN indicator is kept as a code and its text goes to CvorRinTypeIDDesc.
            // RegistrantType, CarrierType and ClientStatus are overwritten in place, so after this
            // call they hold display text, not codes. AccountStatus keeps its code, and its text
            // goes to AccountStatusDesc.
            mdlAccountDetail.CvorRinTypeIDDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("CVORIND", mdlAccountDetail.CvorRinTypeID, webContext.UserLanguagePref);
            mdlAccountDetail.RegistrantType = _iCodeTableQueryService.getCodeTableDescWithHyphen("REGTYP", mdlAccountDetail.RegistrantType, webContext.UserLanguagePref);
            mdlAccountDetail.CarrierType = _iCodeTableQueryService.getCodeTableDescWithHyphen("CARRTYP", mdlAccountDetail.CarrierType, webContext.UserLanguagePref);
            mdlAccountDetail.ClientStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("ENTCLSTS", mdlAccountDetail.ClientStatus, webContext.UserLanguagePref);
            mdlAccountDetail.AccountStatusDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("IACCSTS", mdlAccountDetail.AccountStatus, webContext.UserLanguagePref);
            // A null or all-blank MCSIP level is skipped, which leaves MCSIPLevelDesc untouched.
            // Otherwise its description is trimmed before it is stored.
            if (mdlAccountDetail.MCSIPLevel != null && !StringUtil.isEmptyTrim(mdlAccountDetail.MCSIPLevel))
            {
                mdlAccountDetail.MCSIPLevelDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("IOOSMSGS", mdlAccountDetail.MCSIPLevel, webContext.UserLanguagePref).Trim();
            }
            // Dropdown lists are bound on this same instance, and the returned model is not
            // reassigned here.
            bindDropdownsForAccopuntDetail(mdlAccountDetail);
            mdlAccountDetail.AlternatePhone = AppUtil.convertPhoneNo(mdlAccountDetail.AlternatePhone);
            mdlAccountDetail.FaxNo = AppUtil.convertPhoneNo(mdlAccountDetail.FaxNo);
            mdlAccountDetail.PrimaryPhone = AppUtil.convertPhoneNo(mdlAccountDetail.PrimaryPhone);
            // Only the first two addresses get their zip formatted, each with its own
            // jurisdiction, and only when the zip is not null. A third or later address keeps its
            // zip as stored.
            if (mdlAccountDetail.Addressess.Count > 0)
            {
                if (mdlAccountDetail.Addressess[0].Zip != null)
                {
                    mdlAccountDetail.Addressess[0].Zip = AppUtil.convertZipCode(mdlAccountDetail.Addressess[0].Zip, mdlAccountDetail.Addressess[0].Jur);
                }
                if (mdlAccountDetail.Addressess.Count > 1 && mdlAccountDetail.Addressess[1].Zip != null)
                {
                    mdlAccountDetail.Addressess[1].Zip = AppUtil.convertZipCode(mdlAccountDetail.Addressess[1].Zip, mdlAccountDetail.Addressess[1].Jur);
                }
            }
            mdlAccountDetail.LastUpdUserId = AppUtil.TruncatedUserId(mdlAccountDetail.LastUpdUserId);

            // Comments are fetched by account number and type "ACT". The other filters are passed
            // as -1 or an empty string.
            List<CommentDtoVO> commentDtoList = _iCommentQueryService.getCommentDtosForIRP(-1, mdlAccountDetail.AccountNo.Value, -1, -1, -1, -1, -1, "ACT", string.Empty, -1);

            // Internal users see every comment. External users see only comments they last updated
            // or whose access level is "P".
            if (!webContext.IsInternal)
                commentDtoList = commentDtoList.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();

            // commentsVM1 is created only when at least one comment survives the filter. Otherwise
            // it keeps whatever the model already held, and Proceed later checks it for null
            // before reading comments.
            if (commentDtoList.Count > 0)
            {
                // The page gets an empty edit comment already typed "ACT". The empty CommentList
                // set here is replaced by the filled list after the loop.
                mdlAccountDetail.commentsVM1 = new CommentsVM() { editComment = new CommentsModel() { commentType = "ACT" }, CommentList = new List<CommentsModel>() };
                List<CommentsModel> commentsModelList = new List<CommentsModel>();
                foreach (CommentDtoVO dtoVo in commentDtoList)
                {
                    CommentsModel model = new CommentsModel();
                    model.AccessLevel = dtoVo.AccessLevel;
                    model.ApplicationType = dtoVo.ApplicationType;
                    model.commentType = dtoVo.CommentType;
                    model.CommentNbr = dtoVo.CommentNbr;
                    model.CommentTxt = dtoVo.CommentTxt;
                    // DelAllowed is true only for "Y" in any case, so a null or any other value
                    // gives false.
                    model.DelAllowed = StringUtil.equalsIgnoreCase(dtoVo.DelAllowed, "Y") ? true : false;
                    model.LastUpdTs = StringUtil.DateTimeToString(dtoVo.LastUpdTs);
                    // ViewBag.LastUpdateUserId is overwritten on every pass. After the loop it
                    // holds the full, untruncated user id of the last comment in the list.
                    ViewBag.LastUpdateUserId = dtoVo.LastUpdUserid;
                    model.LastUpdUserid = AppUtil.TruncatedUserId(dtoVo.LastUpdUserid);
                    model.OfficeId = dtoVo.OfficeId;
                    model.WorkstationId = dtoVo.WorkstationId;
                    commentsModelList.Add(model);
                }
                mdlAccountDetail.commentsVM1.CommentList = commentsModelList;
            }


            // All audit-percent rows for the account are converted, with every field turned into a
            // string for display.
            List<McsIrClientAuditPercentDto> mcsIrClientAuditPercentDtoList = _iAuditFeeAdjustmentQueryService.getClientAuditPercentDtos(mdlAccountDetail.AccountNo.Value, -1, -1, -1, -1);
            List<ClientAuditPercentVM> clientAuditPercentVMList = new List<ClientAuditPercentVM>();
            foreach (McsIrClientAuditPercentDto mcsIrClientAuditPercentDto in mcsIrClientAuditPercentDtoList)
            {
                ClientAuditPercentVM clientAuditPercentVM = new ClientAuditPercentVM();
                clientAuditPercentVM.accountNbr = mcsIrClientAuditPercentDto.AccountNbr.ToString();
                clientAuditPercentVM.flExpCcyy = mcsIrClientAuditPercentDto.FlExpCcyy.ToString();
                // Month and fleet number are zero-padded for display. For example, month 3 becomes
                // "03" and fleet 7 becomes "007".
                clientAuditPercentVM.flExpMm = mcsIrClientAuditPercentDto.FlExpMm.ToString().PadLeft(2, '0');
                clientAuditPercentVM.flNbr = mcsIrClientAuditPercentDto.FlNbr.ToString().PadLeft(3, '0');
                // Only the date part of the invoice timestamp is formatted.
                clientAuditPercentVM.invoiceDt = StringUtil.DateToString(mcsIrClientAuditPercentDto.InvoiceDt.Date);
                clientAuditPercentVM.lastUpdTs = mcsIrClientAuditPercentDto.LastUpdTs.ToString();
                clientAuditPercentVM.lastUpdUserid = mcsIrClientAuditPercentDto.LastUpdUserid;
                clientAuditPercentVM.officeId = mcsIrClientAuditPercentDto.OfficeId;
                clientAuditPercentVM.percentAssessed = mcsIrClientAuditPercentDto.PercentAssessed.ToString();
                clientAuditPercentVM.supNbr = mcsIrClientAuditPercentDto.SupNbr.ToString();
                clientAuditPercentVM.workstationId = mcsIrClientAuditPercentDto.WorkstationId;
                clientAuditPercentVMList.Add(clientAuditPercentVM);
            }
            // The list is always replaced, and it is empty when the account has no audit rows.
            mdlAccountDetail.AuditAssessmentList = clientAuditPercentVMList;

            if ((accountDto != null) && (accountDto != null))
            {
                // The flag compares case-sensitively with "Y". DateTime.MinValue means no bad
                // cheque is recorded and gives a null date. Otherwise the date is in the
                // application's date format, the one the page's date check reads.
                mdlAccountDetail.CertifiedCheque = accountDto.NsfF == "Y" ? true : false;
                mdlAccountDetail.CertifiedChequeDate = accountDto.BadCheckLastDt != DateTime.MinValue ? StringUtil.DateToString(accountDto.BadCheckLastDt) : null;
                mdlAccountDetail.NsfUS = accountDto.NsfUsFlag == "Y" ? true : false;
            }
        }
        #endregion

        #region Model Comparison to highlight Fields after view
        /// <summary>
        /// Each public property of the old model is read by reflection and compared with the same
        /// property on the new model. The name of every property that differs is added to
        /// highlightedProperties, which the view uses to mark changed fields.
        /// </summary>
        private void CompareModelsForHighlightFields(AccountDetailVM oldMdlAccountDetail, AccountDetailVM newMdlAccountDetail)
        {
            int length = 0;
            foreach (var propertyInfo in (oldMdlAccountDetail).GetType().GetProperties())
            {
                var oldValue = propertyInfo.GetValue(oldMdlAccountDetail, null);
                var newValue = propertyInfo.GetValue(newMdlAccountDetail, null);

                // A null on either side is replaced by an empty string before Equals is called.
                // For example, old null against new "" is equal and not highlighted, while old "A"
                // against new null compares "A" with "" and is highlighted.
                if (!(oldValue ?? string.Empty.Trim()).Equals(newValue ?? string.Empty.Trim()))
                {
                    highlightedProperties.Add(propertyInfo.Name);
                }

                // Address items are also compared field by field, giving names such as
                // "Addressess[0].Zip". The outer loop runs once per old address, and each pass
                // compares every index again. So with two old addresses, a differing field name is
                // added twice unless highlightedProperties ignores repeats.
                if (propertyInfo.Name == "Addressess")
                {
                    foreach (var items in (System.Collections.IEnumerable)oldValue)
                    {
                        foreach (var pInfo in items.GetType().GetProperties())
                        {
                            // length is the smaller of the two counts, so addresses beyond it are
                            // not compared. For example, 2 old and 1 new compares only index 0.
                            if (newMdlAccountDetail.Addressess.Count < oldMdlAccountDetail.Addressess.Count)
                            {
                                length = newMdlAccountDetail.Addressess.Count;
                            }
                            else
                            {
                                length = oldMdlAccountDetail.Addressess.Count;
                            }
                            for (int i = 0; i < length; i++)
                            {
                                var oldValue1 = pInfo.GetValue(oldMdlAccountDetail.Addressess[i], null);
                                var newValue1 = pInfo.GetValue(newMdlAccountDetail.Addressess[i], null);
                                if (!(oldValue1 ?? string.Empty.Trim()).Equals(newValue1 ?? string.Empty.Trim()))
                                {
                                    highlightedProperties.Add("Addressess[" + i + "]." + pInfo.Name);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Back button functionality in IRPAccountView view
        /// <summary>
        /// Clearing ModelState makes the view render the model's values instead of the posted ones,
        /// since MVC helpers prefer ModelState entries. Dropdowns are then rebound and fields
        /// disabled before IRPAccountView is shown again.
        /// </summary>
        public ActionResult IRPAccountView_Back(AccountDetailVM mdlAccountDetail)
        {
            this.ModelState.Clear();
            mdlAccountDetail = bindDropdownsForAccopuntDetail(mdlAccountDetail);
            mdlAccountDetail = diasableFields(mdlAccountDetail);
            return View(ControllerConstants.DisplayPage.IRPAccountView.ToString(), mdlAccountDetail);
        }
        #endregion

        #region Processing to fill the whole AccountDetailView on Account review
        /// <summary>
        /// The steps run in this order: the optional enterprise-client step, collecting the dto,
        /// choosing where the dto comes from, saving according to IrpFunction, and finally asking
        /// _programPredictor for the next page.
        /// </summary>
        public ActionResult IRPAccountView_Proceed(AccountDetailVM mdlAccountDetail)
        {
            logger.debug("Start the processing for Irp_Account_AccountDetails.IRPAccountView_Proceed()");
            ActionResult actionResult = null;
            AppErrors appErrors = new AppErrors();
            AccountDto accountDto = new AccountDto();
            string isDotorIftaAccountThere = "Y";

            // One timestamp is taken at the start and used as the effective date for either
            // client-creation path below.
            DateTime effectiveDateTime = DateTime.Now;

            // When the base jurisdiction is MO and the function is AAC, the client is built from
            // the form. With no account number yet (0), a new client is created, its number is
            // stored in webContext, and message ENTCLT66 reports it. Otherwise the existing client
            // is updated. Both paths are skipped when IsAync is set.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO") && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AAC"))
            {
                if (!webContext.IsAync)
                {
                    EntClientDto entclientdto = FillFromInfoVo(mdlAccountDetail);

                    if (webContext.AccountNumber == 0)
                    {
                        webContext.AccountNumber = _iAccountCommandService.setEntClientAccount(entclientdto, webContext.ToSessionContext(), effectiveDateTime);
                        webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT66", new string[] { entclientdto.can.ToString() }));
                    }
                    else
                    {
                        _iAccountCommandService.updateEntClientAccount(entclientdto, webContext.ToSessionContext());
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AAC") && Constants.IsCommonCustomerAllowed)
            {
                if (!webContext.IsAync)
                {
                    EntClientDto entclientdto = _iCustomerQueryService.getEntClientDtoByCan(webContext.AccountNumber);
                    if (entclientdto == null)
                    {
                        UICOutput uICOutput = null;
                        CmvsGetCustomerDtoRequest cmvsGetCustomerDtoRequest = new CmvsGetCustomerDtoRequest() { Can = webContext.AccountNumber };
                        UICInput uICInput = new UICInput { ParameterDto = cmvsGetCustomerDtoRequest, InterfaceName = "CMVSCustomerService", OperationName = "GetCustomerByCan", UNAME = webContext.UserId, Enitity = Constants.Entity.ACCOUNT_CREATE };
                        uICOutput = _iUICConnectorQueryService.execute(uICInput, webContext.ToSessionContext());
                        // The cast assumes the connector's response is a CmvsCustomerDto, and any
                        // other type throws InvalidCastException.
                        CmvsCustomerDto CmvsCustomerDto = (CmvsCustomerDto)uICOutput.ResponseDto;
                        if (StringUtil.IsNotNull(CmvsCustomerDto))
                        {
                            entclientdto = FillFromInfoModelAndCmvs(mdlAccountDetail, CmvsCustomerDto);
                            webContext.AccountNumber = _iAccountCommandService.setEntClientAccount(entclientdto, webContext.ToSessionContext(), effectiveDateTime);
                            webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT66", new string[] { entclientdto.can.ToString() }));
                        }
                    }
                }
            }
            // The dto is collected after the client step. Each branch below saves either this dto
            // or a copy loaded from the database.
            accountDto = CollectFromMainPnl(mdlAccountDetail);

            #region populate dto
            // For RWC the form dto is replaced by the full stored row, and only the IFTA account
            // number and email indicator are carried over. Other edits on the form are therefore
            // not saved by the RWC update below.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC" }))
            {
                AccountDto allColumnsAccountDto = _iAccountQueryService.getAccount(Convert.ToInt64(accountDto.AccountNbr));
                allColumnsAccountDto.IFTAAccountNo = accountDto.IFTAAccountNo;
                allColumnsAccountDto.EmailInd = accountDto.EmailInd;
                accountDto = null;
                accountDto = allColumnsAccountDto;
            }

            // Only the proof-of-residency document is built. Comments come from the model only
            // when commentsVM1 exists, otherwise an empty list is passed.
            List<DocumentsVo> documentsList = getDocumentVos(mdlAccountDetail);
            List<CommentDtoVO> comments = new List<CommentDtoVO>();
            if (mdlAccountDetail.commentsVM1 != null)
            {
                comments = mdlAccountDetail.commentsVM1.getCommentList();
            }

            EntClientDto entclient = _iCustomerQueryService.getEntClientDtoByCan(webContext.AccountNumber);
            #endregion

            // For AAC a new account is inserted unless IsAync is set. In that case the existing
            // row is updated instead, with NsfF and BadCheckLastDt taken from the stored row, so
            // those two values are saved as stored, not as posted.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AAC"))
            {
                if (!webContext.IsAync)
                {
                    SessionContext sessionContext = webContext.ToSessionContext();
                    _iAccountCommandService.setAccount(accountDto, webContext.IPAddress, sessionContext, comments, documentsList, appErrors, null);
                    // The session number and transaction id on sessionContext after the save are
                    // copied back to webContext for later steps in the same session.
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                    // Under base jurisdiction ID, an activity-log entry records a new account
                    // created with neither TIN nor USDOT number.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && mdlAccountDetail.TIN == null && mdlAccountDetail.USDOTNo == null)
                    {
                        _activityLog.addActivityToLog(AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "NEW ACCOUNT Without TIN/USDOT", webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, string.Empty, 0, webContext.IsInternal);
                    }
                }
                else if (webContext.IsAync)
                {
                    AccountDto allColumnsAccountDto = _iAccountQueryService.getAccount(Convert.ToInt64(accountDto.AccountNbr));
                    if (allColumnsAccountDto != null)
                    {
                        SessionContext sessionContext = webContext.ToSessionContext();
                        accountDto.NsfF = allColumnsAccountDto.NsfF;
                        accountDto.BadCheckLastDt = allColumnsAccountDto.BadCheckLastDt;
                        _iAccountCommandService.updateAccount(accountDto, sessionContext.IPAddress, sessionContext, comments, documentsList, appErrors);
                        webContext.SessionNbr = sessionContext.SessionNbr;
                        webContext.TransectionId = sessionContext.TransectionId;
                    }
                }

                // Only non-internal users whose role is "EXTERNAL" get message GEN5003.
                if (!webContext.IsInternal && StringUtil.equalsIgnoreCase(webContext.Role, "EXTERNAL"))
                {
                    webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5003));
                }
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "update_account"))
            {
                // The stored row is loaded before the update so its status and cash-only flag can
                // be compared with the new values below.
                AccountDto allColumnsAccountDto = _iAccountQueryService.getAccount(Convert.ToInt64(accountDto.AccountNbr));

                if (StringUtil.equalsIgnoreCase(allColumnsAccountDto.AcStatusInd, "P"))
                {
                    List<SuspensionLetterDto> suspensions = _iSuspensionCommandService.FetchSuspLetterDtoForChekothersupplement(accountDto.AccountNbr);
                    if (suspensions.Count > 0)
                    {
                        foreach (SuspensionLetterDto suspdto in suspensions)
                        {
                            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(suspdto.AccountNbr, suspdto.FlNbr, suspdto.FlExpCcyy, suspdto.FlExpMm, suspdto.SupNbr);
                            if (supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, "I") && StringUtil.ConvertToDateTime(suspdto.LetterVariable2) < DateTime.Now)
                                break;
                        }
                    }
                }
                // The update runs only when a stored row was found.
                if (allColumnsAccountDto != null)
                {
                    SessionContext sessionContext = webContext.ToSessionContext();
                    _iAccountCommandService.updateAccount(accountDto, webContext.IPAddress, sessionContext, comments, documentsList, appErrors);
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                }
                // The new status is compared with the status stored before the update, so these
                // calls fire only on a change. For example, stored "A" with new "S" generates the
                // suspension, while stored "S" with new "S" does nothing. The same rule applies
                // for "A", which calls activeRegstatus.
                if (StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, "S") && !StringUtil.equalsIgnoreCase(allColumnsAccountDto.AcStatusInd, "S"))
                {
                    _suspension.generatePrismSuspension(webContext.ToSessionContext(), accountDto.Can, mdlAccountDetail.MCSIPLevel);
                }
                if (StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, "A") && !StringUtil.equalsIgnoreCase(allColumnsAccountDto.AcStatusInd, "A"))
                {
                    _suspension.activeRegstatus(webContext.ToSessionContext(), accountDto.Can);
                }

                // Logging the Notification Cancel event
                if (StringUtil.equalsIgnoreCase(allColumnsAccountDto.CashOnlyF, "Y") && StringUtil.equalsIgnoreCase(accountDto.CashOnlyF, "N"))
                {
                    McsEventLogDto mcsEventLogDto = new McsEventLogDto();
                    mcsEventLogDto.AccountNbr = accountDto.Can;
                    mcsEventLogDto.EventTs = DateTime.Now;
                    mcsEventLogDto.EventType = Constants.EventLog.NOTIFICATION_CANCEL;
                    mcsEventLogDto.FlNbr = webContext.FleetNumber;
                    mcsEventLogDto.FlExpCcyy = webContext.FleetExpCcYy;
                    mcsEventLogDto.FlExpMm = webContext.FleetExpMm;
                    mcsEventLogDto.ApplicationType = webContext.ApplicationType;
                    _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, webContext.ToSessionContext());
                }

                // Internal users have AccountNumber reset to 0. Because of the else-if, the user
                // deactivation below runs only for non-internal users.
                webContext.CurrentAction = "";

                if (webContext.IsInternal)
                {
                    webContext.AccountNumber = 0;
                }

                else if (StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, "I"))
                {
                    // Every user linked to the account gets status "I", with its audit fields set
                    // from the current session, and each one is saved separately.
                    List<MvUserDto> mvuserdtolist = _iMvUserQueryService.getMvUserRoleDtoListByCAN(accountDto.Can);
                    foreach (MvUserDto mvuserdto in mvuserdtolist)
                    {
                        mvuserdto.UserStatusInd = "I";
                        mvuserdto.LastUpdTs = DateTime.Now;
                        mvuserdto.LastUpdUserid = webContext.UserId;
                        mvuserdto.WorkstationId = webContext.WorkstationId;
                        mvuserdto.OfficeId = webContext.OfficeId;
                        _iMvUserCommandService.updateMvUserDto(mvuserdto);
                    }
                }

                // Message IRPACC08 is added with the account number even when the stored row was
                // not found and no update ran.
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPACC08, new string[] { accountDto.Can.ToString() }));

            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC", "RNC" }))
            {
                // RWC and RNC both update the account. Earlier messages are then cleared so that
                // IRPACC00 is the only one shown.
                SessionContext sessionContext = webContext.ToSessionContext();
                _iAccountCommandService.updateAccount(accountDto, webContext.IPAddress, sessionContext, comments, documentsList, appErrors);
                webContext.SessionNbr = sessionContext.SessionNbr;
                webContext.TransectionId = sessionContext.TransectionId;
                if (webContext.AppErrors != null)
                {
                    webContext.AppErrors.Clear();
                }
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPACC00));
            }
            // The next page is chosen by _programPredictor from webContext, and all branches,
            // including an unmatched IrpFunction, end here.
            actionResult = _programPredictor.getEditForward(webContext);
            logger.debug("End the processing for Irp_Account_AccountDetails.IRPAccountView_Proceed()");
            return actionResult;
        }

        /// <summary>
        /// The result has one comma-terminated slot per checkbox in a fixed order, with an empty
        /// slot for each unchecked box. For example, only Drivers License and Title checked gives
        /// "DRVLIC,,,,,TTL,".
        /// </summary>
        private static string CollectedPORDocument(AccountDetailVM mdlAccountDetail)
        {
            string porDocument = string.Empty;
            porDocument = porDocument + (mdlAccountDetail.Document.chkDriversLicense ? "DRVLIC".ToUpper() : "") + ",";
            porDocument = porDocument + (mdlAccountDetail.Document.chkIncomeTaxDocs ? "ITAXFILL".ToUpper() : "") + ",";
            porDocument = porDocument + (mdlAccountDetail.Document.chkTaxFilling ? "TAXFILL".ToUpper() : "") + ",";
            porDocument = porDocument + (mdlAccountDetail.Document.chkUtilityBills ? "UTLBILL".ToUpper() : "") + ",";
            porDocument = porDocument + (mdlAccountDetail.Document.chkCorporationDocs ? "CORP".ToUpper() : "") + ",";
            porDocument = porDocument + (mdlAccountDetail.Document.chkTitle ? "TTL".ToUpper() : "") + ",";
            return porDocument;
        }

        /// <summary>
        /// Only one document, proof of residency, is built. PORDocNumber is passed as the reference
        /// number and PORDBDocNbr as the stored document number.
        /// </summary>
        private List<DocumentsVo> getDocumentVos(AccountDetailVM mdlAccountDetail)
        {
            List<DocumentsVo> docList = new List<DocumentsVo>();
            Dictionary<string, string> docStats = getDocumentStatues();

            docList.Add(getListofDocumetVo("POR", "Proof Of Residency"
                    , mdlAccountDetail.Document.PORDocNumber, mdlAccountDetail.Document.ProofOfResidency, mdlAccountDetail.Document.PORDocNumber
                , mdlAccountDetail.Document.PORDBDocNbr));
            return docList;
        }

        /// <summary>
        /// The result maps each status code to its text, built from the select-list items for the
        /// DOCSTAT code table. Dictionary.Add throws ArgumentException if two items share a value.
        /// It returns an empty map when the table has no entries.
        /// </summary>
        private Dictionary<string, string> getDocumentStatues()
        {
            Dictionary<string, string> docStats = new Dictionary<string, string>();
            Dictionary<string, string> dict = _iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref);
            List<SelectListItemVo> test = AppUtil.getSelectListItemsWithCode(dict, false);
            if (test.Count > 0)
            {
                foreach (SelectListItemVo svo in test)
                {
                    docStats.Add(svo.Value, svo.Text);
                }
            }
            return docStats;
        }

        /// <summary>
        /// A blank docNbr gives DocNo 0, and "15" gives 15. A null docRefNbr gives "0". Code,
        /// description and status are copied as passed.
        /// </summary>
        private DocumentsVo getListofDocumetVo(string docCode, string documentDesc, string hfValue, string status, string docRefNbr, string docNbr)
        {
            DocumentsVo docvo = new DocumentsVo();
            docvo.DocumentCode = docCode;
            docvo.DocumentDesc = documentDesc;
            docvo.Status = status;
            docvo.DocNo = StringUtil.isNotBlank(docNbr) ? StringUtil.ConvertToInt(docNbr) : 0;
            docvo.DocumentRefNo = docRefNbr == null ? "0" : docRefNbr;
            return docvo;
        }
        #region Fill Dropdown values for DocumentSection

        /// <summary>
        /// One document is loaded per relation row, and only rows of type "POR" change the model.
        /// With several POR rows the last one wins. When a reference number is 0, PORDocNumber
        /// keeps its earlier value.
        /// </summary>
        private void FillDocumentSection(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, AccountDetailVM model)
        {
            List<AccountDetailVM> accountDetailVMList = new List<AccountDetailVM>();

            foreach (McsDocumentRelIrpDto mcsDocumentsRelIrpDto in mcsDocumentRelIrpDtoList)
            {
                McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentsRelIrpDto.DocNbr);
                DocumentsVo documentVo = convertToDocumentsVo(mcsDocumentDto, mcsDocumentsRelIrpDto);

                switch (documentVo.DocumentCode)
                {
                    case "POR":
                        model.Document.ProofOfResidency = documentVo.Status;
                        model.Document.PORDBDocNbr = mcsDocumentDto.DocNbr.ToString();
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.Document.PORDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            accountDetailVMList.Add(new AccountDetailVM
                            {
                                DocRefNbr = mcsDocumentDto.DocRefNbr
                            });
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// Converts the Dto objects to the View object.
        /// Parameter1: mcsDocumentDto - Dto object of MCS_DOCUMENT (POJO)
        /// Parameter2: mcsDocumentRelIrpDto - Table Dto object of MCS_DOCUMENT_TABLE (POJO)
        /// </summary>
        private DocumentsVo convertToDocumentsVo(McsDocumentDto mcsDocumentDto, McsDocumentRelIrpDto mcsDocumentsRelIrpDto)
        {
            // Each call reloads the DOCSTAT table through getDocumentStatues. A blank document
            // type leaves DocumentDesc unset, while ShowStatus always gets the description of the
            // document's status code.
            DocumentsVo documentsVo = new DocumentsVo();

            documentsVo.DocNo = mcsDocumentDto.DocNbr;
            documentsVo.DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString();
            documentsVo.Status = mcsDocumentDto.DocStatInd;
            documentsVo.DocumentCode = mcsDocumentsRelIrpDto.DocType;
            if (StringUtil.isNotBlank(mcsDocumentsRelIrpDto.DocType))
            {
                documentsVo.DocumentDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", documentsVo.DocumentCode, webContext.UserLanguagePref);
            }
            documentsVo.DocumentStatuses = getDocumentStatues();
            documentsVo.ShowStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("DOCSTAT", documentsVo.Status, webContext.UserLanguagePref);
            return documentsVo;
        }

        #endregion
        #endregion
    }

}
