/*
 * Renders the comment partial views as an MVC view component. Invoke picks a branch from the
 * display page. The comment branch settles an access level from the argument, the restricted-role
 * setting and whether the session user is internal, then fills a new CommentsVM or reuses the
 * caller's. For each stored comment that has history, it adds a popup script that opens the
 * history page under that comment's application URL. The history branch reads an encrypted comment
 * number from the query string, loads history rows through the comment query service and maps them
 * into CommentsModel items.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Routing;
using Utility.Core.Interface;
namespace Utility.Core.MVC.Components.PVComments
{

    [ViewComponent]
    public class PVCommentsViewComponent : ViewComponent
    {
        /// <summary>
        /// Name under which pages invoke this component.
        /// </summary>
        public static string ComponentName { get { return "PVComments"; } }

        private readonly IServiceUtil serviceUtil;
        private readonly IUtilSettings utilSettings;

        private readonly IHttpContextAccessor httpContextAccessor;

        private readonly IAppUtil appUtil;

        private readonly ICoreUtil coreUtil;

        private readonly ICommentQueryService commentQueryService;
        private readonly ICodeTableQueryService codeTableQueryService;

        /// <summary>
        /// Session context read once during construction; GetSelectedListAccessLevel and
        /// CommentView_History use this copy, while CommentView reads its own.
        /// </summary>
        private readonly WebSessionContext webContext;


        public PVCommentsViewComponent(IServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IAppUtil appUtil
            , ICoreUtil coreUtil, ICommentQueryService commentQueryService, ICodeTableQueryService codeTableQueryService
            )
        {
            this.serviceUtil = serviceUtil;
            this.utilSettings = utilSettings;
            this.httpContextAccessor = httpContextAccessor;
            this.appUtil = appUtil;
            this.coreUtil = coreUtil;
            this.commentQueryService = commentQueryService;
            this.codeTableQueryService = codeTableQueryService;

            // The constructor dereferences HttpContext and its Session, so the component can only
            // be built while a request with a session is in progress.
            webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();

        }

        /// <summary>
        /// Returns a null result for MISC and for any display page not listed, so nothing is
        /// rendered in those cases.
        /// </summary>
        public
            IViewComponentResult Invoke(ControllerConstants.DisplayPage displayPage, int index, CommentsVM commentsVM, string commentType, string defaultAccessLevel, bool commentVisible)
        {
            IViewComponentResult view = null;

            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.Comment:
                    // _CommentView reads the caller's visibility flag from the route values.
                    RouteData.Values["CommentDivVisible"] = commentVisible;
                    view = CommentView(index, commentsVM, commentType, defaultAccessLevel);
                    break;
                // The history view ignores index, commentsVM and the other arguments and takes its
                // input from the query string instead.
                case ControllerConstants.DisplayPage.StagingComment:
                    view = CommentView_History();
                    break;
                case ControllerConstants.DisplayPage.MISC:
                    view = null;
                    break;
                default:
                    view = null;
                    break;
            }

            return view;
        }


        /// <summary>
        /// Access level trace: a null or empty argument gives "I"; "R" for a user whose role is not
        /// in the RestrictedUser list gives "I"; any value for a non-internal user ends as "P". The
        /// level chosen becomes both DefaultAccessLevel and the preselected item of the access
        /// drop-down.
        /// </summary>
        [NonAction]
        public IViewComponentResult CommentView(int index, CommentsVM commentsVM, string commentType, string defaultAccessLevel)
        {
            // Clearing ModelState makes the partial render the values set below rather than values
            // posted earlier under the same field names.
            ModelState.Clear();
            CommentsVM nullCommentVM = new CommentsVM();

            // This local hides the constructor's field, so the rest of this method uses the
            // session context as it is read now.
            WebSessionContext webContext = this.httpContextAccessor.HttpContext.Session.GetSessionContext();

            String DefaultAccessLevel = string.Empty;

            if (StringUtil.isEmpty(defaultAccessLevel))
            {
                DefaultAccessLevel = "I";
                nullCommentVM.DefaultAccessLevel = DefaultAccessLevel.Trim();
            }
            else
            {
                DefaultAccessLevel = defaultAccessLevel;
                nullCommentVM.DefaultAccessLevel = DefaultAccessLevel.Trim();
                if (DefaultAccessLevel == "R")
                {
                    string restrictedUserSetting = utilSettings.RestrictedUser;
                    // The role is compared case-insensitively with each entry exactly as Split
                    // returns it, with no trimming.
                    string[] RestUserRoles = restrictedUserSetting.Split(',');
                    if (StringUtil.equalsIgnoreCaseOr(webContext.Role, RestUserRoles) == false)
                    {
                        nullCommentVM.DefaultAccessLevel = "I";
                        DefaultAccessLevel = "I";
                    }
                }
            }


            // This check runs after the "R" check, so an external user always ends with "P"
            // whatever the argument was.
            if (!webContext.IsInternal)
            {
                DefaultAccessLevel = "P";
                nullCommentVM.DefaultAccessLevel = DefaultAccessLevel.Trim();
            }


            // With no model passed in, an empty model is built with an empty CommentList, so the
            // comment loop below never runs.
            if (commentsVM == null)
            {
                nullCommentVM.editComment = new CommentsModel();
                nullCommentVM.editComment.commentType = commentType;
                nullCommentVM.CommentList = new List<CommentsModel>();
                // Name and index come from the index argument; for example, index 2 gives Name
                // "commentsVM2", so comment blocks invoked with different indexes get distinct
                // names.
                nullCommentVM.Name = "commentsVM" + index.ToString();
                nullCommentVM.index = index.ToString();
                nullCommentVM.commentType = commentType;
                nullCommentVM.editComment.ListAccessLevel = GetSelectedListAccessLevel(DefaultAccessLevel);
            }
            else
            {
                // The caller's object is changed in place, so every assignment below is also
                // visible to the caller.
                nullCommentVM = commentsVM;
                nullCommentVM.DefaultAccessLevel = DefaultAccessLevel;
                nullCommentVM.Name = "commentsVM" + index.ToString();
                nullCommentVM.index = index.ToString();
                nullCommentVM.commentType = commentType;
                if (nullCommentVM.editComment == null)
                {
                    nullCommentVM.editComment = new CommentsModel();
                }
                nullCommentVM.editComment.commentType = commentType;
                nullCommentVM.editComment.ListAccessLevel = GetSelectedListAccessLevel(DefaultAccessLevel);

                // url is declared outside the loop, so an item whose ApplicationType matches no
                // case keeps the previous item's URL, or an empty string for the first item.
                string url = string.Empty;

                // When a model is passed in, CommentList must not be null, because Count() is
                // called on it.
                if (nullCommentVM.CommentList.Count() > 0)
                {
                    foreach (CommentsModel item in nullCommentVM.CommentList)
                    {

                        switch (item.ApplicationType)
                        {
                            case ("ENT"):
                                url = utilSettings.EntUrl;
                                break;
                            case ("AUDT"):
                                url = utilSettings.AuditTrakingApplicationUrl;
                                break;
                            case ("I"):
                                url = utilSettings.IRPApplicationUrl;
                                break;
                            case ("F"):
                                url = utilSettings.IftaApplicationUrl;
                                break;
                            case ("LIC"):
                                url = utilSettings.LicenseApplicationUrl;
                                break;
                            default:
                                break;
                        }

                        if (item.CommentNbr > 0)
                        {
                            // Only the count is used: zero means no history. All filter arguments
                            // after the comment number are passed as zero, empty or null.
                            int hist = commentQueryService.getCommentHistDtosCountForInquiry(
                                                            Convert.ToInt32(item.CommentNbr), 0, 0, "", 0, "", "", "", "", "", 0,
                                                            false, null, 0, webContext.ToSessionContext()
                                                            );

                            if (hist == 0)
                            {
                                item.IsHistory = false;
                            }
                            else
                            {
                                item.IsHistory = true;
                                // Link trace: for ApplicationType "ENT" and CommentNbr 15, this
                                // gives EntUrl +
                                // "/PVComments/ProcessRequest/StagingComment?commentNbr=" followed
                                // by the URL-encoded encrypted "15" and a URL-encoded encrypted
                                // HistTS value.
                                string js = url + "/PVComments/ProcessRequest/" + ControllerConstants.DisplayPage.StagingComment + "?commentNbr=" + WebUtility.UrlEncode(serviceUtil.getCelticEncrypted(item.CommentNbr.ToString())) + "&HistTS=" + WebUtility.UrlEncode(serviceUtil.getCelticEncrypted(""));
                                item.Popupscript = Constants.GiveJavascriptStringForPopupWithoutScriptTag(js, "Inquiry");
                            }
                        }
                        else
                        {
                            // Comments not yet saved (CommentNbr 0 or less) are never looked up
                            // for history.
                            item.IsHistory = false;
                        }
                    }
                }
            }
            if (webContext != null)
            {
                // The partial reads the current user id from ViewData.
                ViewData["userid"] = webContext.UserId;
            }
            else
            {
                ViewData["userid"] = " ";
            }
            return View("~/Views/Shared/PartialView/_CommentView.cshtml", nullCommentVM);
        }

        /// <summary>
        /// Builds the access-level drop-down from the ACSLVL code table in the user's language.
        /// External users lose the "I" and "R" entries. Internal users whose role is not in
        /// RestrictedUser lose "R". The item whose code matches DefaultAccessLevel is preselected.
        /// </summary>
        private List<SelectListItem> GetSelectedListAccessLevel(string DefaultAccessLevel = "I")
        {
            Dictionary<string, string> allCodeTable = codeTableQueryService.getAllCodeTable(Codes.CdTable.ACSLVL, webContext.UserLanguagePref);
            if (webContext.IsInternal == false)
            {
                if (allCodeTable.ContainsKey("I"))
                {
                    allCodeTable.Remove("I");
                }
                if (allCodeTable.ContainsKey("R"))
                {
                    allCodeTable.Remove("R");
                }
            }
            else
            {
                string restrictedUserSetting = this.utilSettings.RestrictedUser;

                string[] RestUserRoles = restrictedUserSetting.Split(',');
                bool isRestUser = StringUtil.equalsIgnoreCaseOr(webContext.Role, RestUserRoles);
                if (isRestUser == false)
                {
                    if (allCodeTable.ContainsKey("R"))
                    {
                        allCodeTable.Remove("R");
                    }
                }
            }

            // Both callers pass a level, so the parameter's default of "I" applies only to other
            // callers.
            List<SelectListItem> selectListItem = appUtil.getSelectListItemsWithCode(allCodeTable, false, DefaultAccessLevel).ToSelectListItems();


            return selectListItem;
        }

        /// <summary>
        /// Trace: for a link built above, commentNbr decrypts to the comment number and HistTS
        /// decrypts to an empty value, so HistTS stays DateTime.MinValue.
        /// </summary>
        [NonAction]
        public IViewComponentResult CommentView_History()
        {
            // Convert.ToInt32 throws FormatException when the decrypted text is not a number.
            int CommentNbr = Convert.ToInt32(serviceUtil.getCelticDecrypted(appUtil.getQueryStringValue("commentNbr")));

            DateTime HistTS = DateTime.MinValue;
            // HistTS is parsed only when the decrypted value is neither null nor empty.
            if (serviceUtil.getCelticDecrypted(appUtil.getQueryStringValue("HistTS")) != null && serviceUtil.getCelticDecrypted(appUtil.getQueryStringValue("HistTS")) != "")
                HistTS = StringUtil.ConvertToDateTime(serviceUtil.getCelticDecrypted(appUtil.getQueryStringValue("HistTS")));

            DataSet dsCommentHist = null;


            // totalRecordCount is passed by reference and blockSizeExceeded as an out parameter;
            // blockSize comes from the BLOCK_SIZE setting.
            int totalRecordCount = -1;
            bool blockSizeExceeded = false;
            int blockSize = StringUtil.ConvertToInt(utilSettings.BLOCK_SIZE);

            // Requests page 1 of the history, sorted by comment number in descending order.
            dsCommentHist = commentQueryService.getDsCommentHistDtosForInquiry(CommentNbr, string.Empty, 1, GenCodes.CommentHist.COMMENT_NBR, SortDirection.Descending, blockSize, ref totalRecordCount, out blockSizeExceeded, webContext.ToSessionContext());

            CommentsVM model = new CommentsVM();

            List<CommentsModel> comment_hist = new List<CommentsModel>();

            CommentsModel temp_history;

            // Only the first table of the DataSet is read. Field<DateTime> on LAST_UPD_TS throws
            // if that column holds a database null.
            foreach (DataRow row_acco in dsCommentHist.Tables[0].AsEnumerable())
            {
                temp_history = new CommentsModel();
                temp_history.CommentTxt = row_acco.Field<string>("COMMENT_TXT");

                temp_history.LastUpdTs = row_acco.Field<DateTime>("LAST_UPD_TS").DateTimeToString();

                temp_history.LastUpdUserid = row_acco.Field<string>("LAST_UPD_USERID");

                // DelAllowed is true only when the column equals YorN.YES, ignoring case.
                temp_history.DelAllowed = StringUtil.equalsIgnoreCase(row_acco.Field<string>("DEL_ALLOWED"), YorN.YES);

                comment_hist.Add(temp_history);
            }


            model.CommentList = comment_hist;


            // The view name comes from the enum name, which resolves to
            // ~/Views/Shared/PartialView/StagingComment.cshtml.
            return View("~/Views/Shared/PartialView/" + ControllerConstants.DisplayPage.StagingComment + ".cshtml", model);
        }


    }
}
