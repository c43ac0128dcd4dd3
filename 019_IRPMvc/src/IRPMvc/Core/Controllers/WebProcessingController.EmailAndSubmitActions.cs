/*
 * Builds and sends the web-processing notification email and handles three non-routed Submit-page
 * helpers. sendWebProcessingEmail picks a notification type from the status code, copies the
 * supplement's account, fleet, expiry and supplement numbers into an EmailVo, and attaches the
 * text of a comment chosen by the editing user's type. It sends through the correspondence service
 * only when the fleet has an email address, and otherwise only logs. The Submit helpers either
 * quit, re-run Submit, or rebuild the Submit view with dropdowns, legal name and grid visibility.
 * Each method is marked NonAction, so MVC routing never calls it directly.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models.Comments;
using Utility.Core.Models.WebProcessing;

namespace IRPMvc.Core.Controllers
{
    public partial class WebProcessingController : BaseController
    {
        #region Public Methods        

        [NonAction]
        public AppErrors sendWebProcessingEmail(SupplementDto suppDto, FleetDto fleetDto, CommentsVM commentsVM, string webProcessingStatus)
        {
            AppErrors appErrors = new AppErrors();
            // The status match ignores case; any status other than ACR or APR leaves the
            // notification type empty.
            string notificationType = string.Empty;
            SessionContext sessionContext = webContext.ToSessionContext();

            if (((StringUtil.equalsIgnoreCase(webProcessingStatus, "ACR"))))
            {
                notificationType = Constants.NotificationType.WEB_PROC_ACR;
            }
            else if (((StringUtil.equalsIgnoreCase(webProcessingStatus, "APR"))))
            {
                notificationType = Constants.NotificationType.WEB_PROC_APR;
            }

            EmailVo emailVo = new EmailVo();
            if (((StringUtil.equalsIgnoreCase(webProcessingStatus, "ACR"))))
            {
                emailVo.Subject = AppResources.lblWebProcessing;
            }
            else if (((StringUtil.equalsIgnoreCase(webProcessingStatus, "APR"))))
            {
                emailVo.Subject = AppResources.lblWebProcessing;
            }

            emailVo.AccountNbr = suppDto.AccountNbr;
            // Numbers are zero-padded for the email: fleet 7 becomes "007", month 3 becomes "03",
            // supplement 12 becomes "012".
            emailVo.FleetNo = StringUtil.ConvertToInt((int)suppDto.FltNbr).ToString("000");
            emailVo.FleetExpyr = suppDto.FltExpCcYy;
            emailVo.FleetExpMonth = StringUtil.ConvertToInt((int)suppDto.FltExpMm).ToString("00");
            emailVo.SuppNo = StringUtil.ConvertToInt((int)suppDto.SuppNbr).ToString("000");
            string commentTxt = string.Empty;

            if (commentsVM != null && commentsVM.CommentList != null && commentsVM.CommentList.Count > 0)
            {
                List<CommentsModel> subcommentList = new List<CommentsModel>();

                // The ascending sort by CommentNbr matters because the loop below overwrites
                // commentTxt on each match. The comment with the highest number among those by
                // type "I" users wins. For example, if comments 2 and 5 both qualify, comment 5 is
                // used.
                subcommentList = commentsVM.CommentList.OrderBy(a => a.CommentNbr).ToList();

                // The caller's CommentsVM is left holding the sorted list, not its original order.
                commentsVM.CommentList = new List<CommentsModel>();
                commentsVM.CommentList.AddRange(subcommentList);

                for (int i = 0; i < commentsVM.getCommentList().Count; i++)
                {
                    // Each comment triggers a separate user lookup by its last-update user id.
                    if (StringUtil.equalsIgnoreCase(_iMvUserQueryService.getMvUserDto(commentsVM.getCommentList()[i].LastUpdUserid).UserType, "I"))
                    {   
                        commentTxt = commentsVM.getCommentList()[i].CommentTxt;
                    }
                }                
            }

            emailVo.FeedbackComment = commentTxt;
            if (StringUtil.isNotBlank(fleetDto.EMailID))
            {
                emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                string[] regulatoryAuthN = { "" };
                // The service's errors become the method's result. When no email is sent, the
                // empty AppErrors created at the start is returned.
                appErrors = _iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", (new List<String>(regulatoryAuthN)), emailVo
                , fleetDto.EMailID, notificationType, "Email", null);
            }
            else
            {
                // Nothing is sent on this path; the account, fleet and expiry year are logged to
                // identify the fleet.
                logger.info("Email was not sent because Email Address is blank For Account Number : " + fleetDto.AccountNbr.ToString() + ", Fleet Number : " 
                    + fleetDto.FleetNbr.ToString() +", Fleet Expiration Year : " + fleetDto.FltExpYear.ToString());
            }

            return appErrors;

        }

        # endregion
        #region Actions

        [NonAction]
        public ActionResult Submit_Quit()
        {
            return Quit();
        }

        [NonAction]
        public ActionResult Submit_Refresh(SubmitVM mdlSubmit)
        {
            // Refresh simply re-runs Submit with the posted model.
            return Submit(mdlSubmit);
        }


        [NonAction]
        public ActionResult Submit_ViewList(SubmitVM mdlSubmit)
        {

            #region Dropdowns
            // Dropdowns are bound before either return, so both the valid and invalid views get
            // their lists.
            bindAllDropDowns(mdlSubmit);            
            #endregion

            EntClientDto entClientDto = new EntClientDto();
            // The legal name is looked up only when an account number was posted: account number
            // to CAN, then CAN to client.
            if (mdlSubmit.AccountNo != null)
            {
                int accountCanNo = _iAccountQueryService.getCan((int)mdlSubmit.AccountNo);
                entClientDto = _iCustomerQueryService.getEntClientDtoByCan(accountCanNo);
            }

            if (entClientDto != null)
                mdlSubmit.LegalName = entClientDto.bussClient.BussName;

            //Office
            ((BaseViewModel)mdlSubmit).VisiblePropDictionary[_SubmitVMHelper.cIdForController<SubmitVM, string>(m => m.OfficeLoc).ToString()] = true;

            if (((ModelState.IsValid)))
            {
                // Clearing ModelState makes the view render from the updated model values rather
                // than the posted ones. The grid is shown only on this valid path.
                ModelState.Clear();
                mdlSubmit.isDisplayGrid = true;
                return View(ControllerConstants.DisplayPage.Submit.ToString(), mdlSubmit);
            }
            else
            {
                mdlSubmit.isDisplayGrid = false;
                return View(ControllerConstants.DisplayPage.Submit.ToString(), mdlSubmit);
            }
        }
        #endregion
        #region Private Methods               

        #endregion
    }
}
