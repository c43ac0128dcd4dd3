/*
 * Renders the comment panel and the comment history page, both reached only through ProcessRequest
 * dispatching on DisplayPage. CommentView reads the index, access level, comment type and an
 * optional existing CommentsVM from route values. It settles the default access level from the
 * user's internal flag and role, builds the access-level dropdown through
 * GetSelectedListAccessLevel, and attaches a popup script to each saved comment that has history.
 * CommentView_History reads the comment number from the query string, loads history rows from
 * ICommentQueryService and renders them. GetTimeStamp is a separate JSON endpoint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models.Comments;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;


namespace Utility.Core.MVC.Controller
{
    public class PVCommentsController : BaseController
    {
        private readonly IServiceUtil serviceUtil;
        private readonly IUtilSettings utilSettings;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly IAppUtil appUtil;
        private readonly ICoreUtil coreUtil;
        private readonly ICommentQueryService commentQueryService;
        private readonly ICodeTableQueryService codeTableQueryService;

        public PVCommentsController(IServiceUtil serviceUtil,
                                      IAppUtil appUtil,
                                      ICommentQueryService commentQueryService,
                                      ICodeTableQueryService codeTableQueryService,
                                      IUtilSettings utilSettings,
                                      IHttpContextAccessor httpContextAccessor,
                                      IHtmlGenerator htmlGenerator,
                                      ICompositeViewEngine compositeViewEngine,
                                      IModelMetadataProvider modelMetadataProvider,
                                      IViewBufferScope viewBufferScope,
                                      IActionContextAccessor actionContextAccessor,
                                      IOptions<MvcViewOptions> options,
                                      ICoreUtil coreUtil,
                                      IWebHostEnvironment webHostEnvironment)
                                    : base(serviceUtil,
                                            utilSettings,
                                            httpContextAccessor,
                                            htmlGenerator,
                                            compositeViewEngine,
                                            modelMetadataProvider,
                                            viewBufferScope,
                                            actionContextAccessor,
                                            options,
                                            webHostEnvironment) // call to base constructor
        {
            this.serviceUtil = serviceUtil;
            this.utilSettings = utilSettings;
            this.httpContextAccessor = httpContextAccessor;
            this.appUtil = appUtil;
            this.coreUtil = coreUtil;
            this.commentQueryService = commentQueryService;
            this.codeTableQueryService = codeTableQueryService;
        }

        /// <summary>
        /// Only Comment and CommentHistory produce a result; CommentHistoryInquiry and every other
        /// value return null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult result;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.Comment:
                    result = CommentView();
                    break;
                case ControllerConstants.DisplayPage.CommentHistory:
                    result = CommentView_History();
                    break;
                case ControllerConstants.DisplayPage.CommentHistoryInquiry:
                    result = null;
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }
        /// <summary>
        /// NonAction stops MVC from routing to this method directly, so it runs only through
        /// ProcessRequest.
        /// </summary>
        [NonAction]
        public ActionResult CommentView()
        {

            // Clearing ModelState stops earlier posted values and validation entries from
            // overriding the freshly built model when the partial renders.
            this.ModelState.Clear();
            CommentsVM commentsVM = new CommentsVM();
            // index must be present in the route values; calling ToString on a missing value
            // throws NullReferenceException.
            String index = RouteData.Values["index"].ToString();
            string accessLevel = String.Empty;
            // A missing or empty value gives I. R is kept only when the role matches the
            // comma-separated RestrictedUser setting, otherwise it falls back to I, and then any
            // non-internal user is forced to P. For example, an internal user with route R whose
            // role is not listed gets I, and an external user gets P whatever the route value.
            if (RouteData.Values["DefaultAccessLevel"] == null || RouteData.Values["DefaultAccessLevel"].ToString() == string.Empty)
            {
                accessLevel = "I";
                commentsVM.DefaultAccessLevel = accessLevel.Trim();
            }
            else
            {
                accessLevel = RouteData.Values["DefaultAccessLevel"].ToString();
                commentsVM.DefaultAccessLevel = accessLevel.Trim();
                if (accessLevel == "R")
                {
                    String restrictedAccessLevelUsersString = utilSettings.RestrictedUser;
                    string[] restrictedAccessLevelUsersArray = restrictedAccessLevelUsersString.Split(',');
                    if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, restrictedAccessLevelUsersArray))
                    {
                        commentsVM.DefaultAccessLevel = "I";
                        accessLevel = "I";
                    }
                }
            }
            if (!webContext.IsInternal)
            {
                accessLevel = "P";
                commentsVM.DefaultAccessLevel = accessLevel.Trim();
            }
            // Without a CommentsVM route value a blank model is built. Otherwise the supplied
            // model is reused, and each of its comments gets a history flag.
            if (RouteData.Values["CommentsVM"] == null)
            {
                commentsVM.editComment = new CommentsModel();
                commentsVM.editComment.commentType = RouteData.Values["commentType"].ToString();
                commentsVM.CommentList = new List<CommentsModel>();
                // The index keeps names distinct when several comment panels appear on one page;
                // for example, index 2 gives commentsVM2.
                commentsVM.Name = "commentsVM" + index.ToString();
                commentsVM.editComment.ListAccessLevel = GetSelectedListAccessLevel(accessLevel);

            }
            else
            {
                // The route value must actually be a CommentsVM, or this cast throws
                // InvalidCastException.
                commentsVM = (CommentsVM)RouteData.Values["CommentsVM"];
                commentsVM.DefaultAccessLevel = accessLevel;
                commentsVM.Name = "commentsVM" + index.ToString();
                if (commentsVM.editComment == null)
                {
                    commentsVM.editComment = new CommentsModel();
                }
                commentsVM.editComment.commentType = RouteData.Values["commentType"].ToString();
                commentsVM.editComment.ListAccessLevel = GetSelectedListAccessLevel(accessLevel);
                if (commentsVM.CommentList.Count() > 0)
                {
                    foreach (var item in commentsVM.CommentList)
                    {
                        string applicationUrl = utilSettings.IRPApplicationUrl;
                        // A comment numbered 0 or less gets no history and skips the query. Each
                        // saved comment costs one count query.
                        if (item.CommentNbr > 0)
                        {

                            // Passes the comment number, zeros, empty strings, false and null for
                            // the remaining arguments, and the session context as converted by
                            // ToSessionContext.
                            int resultCount = commentQueryService.getCommentHistDtosCountForInquiry(Convert.ToInt32(item.CommentNbr), 0, 0, String.Empty, 0, String.Empty,
                                String.Empty, string.Empty, string.Empty, string.Empty, 0, false, null, 0, webContext.ToSessionContext());

                            if (resultCount == 0)
                            {
                                item.IsHistory = false;
                            }
                            else
                            {
                                item.IsHistory = true;
                                // The URL targets this controller's ProcessRequest with
                                // CommentHistory. commentNbr goes through getCelticEncrypted and
                                // then UrlEncode to fit in a query string. HistTS is given
                                // getCelticEncrypted of an empty string.
                                string comHistUrl = applicationUrl + "/PVComments/ProcessRequest/" + ControllerConstants.DisplayPage.CommentHistory.ToString() + "?commentNbr="
                                    + HttpUtility.UrlEncode(serviceUtil.getCelticEncrypted(item.CommentNbr.ToString())) + "&HistTS=" + HttpUtility.UrlEncode(serviceUtil.getCelticEncrypted(""));
                                // The script is stored on the comment for the view to use, with
                                // Inquiry as the second argument.
                                item.Popupscript = Constants.GiveJavascriptStringForPopupWithoutScriptTag(comHistUrl, "Inquiry");
                            }
                        }
                        else
                        {
                            item.IsHistory = false;
                        }
                    }
                }
            }
            // Provides the user id for the view, or a single space when there is no session
            // context.
            if (webContext != null)
            {
                ViewData["userid"] = webContext.UserId;
            }
            else
            {
                ViewData["userid"] = " ";
            }

            return PartialView("~/Views/Shared/PartialView/_CommentView.cshtml", commentsVM);
        }

        /// <summary>
        /// It is not marked NonAction, so MVC treats it as an action. It returns the current local
        /// server time formatted by StringUtil.DateTimeToString.
        /// </summary>
        public ActionResult GetTimeStamp()
        {
            return Json(StringUtil.DateTimeToString(DateTime.Now));
        }


        private List<SelectListItem> GetSelectedListAccessLevel(string DefaultAccessLevel = "I")
        {

            // Loads the ACSLVL codes in the user's preferred language, keyed by code. Entries are
            // removed from this map before the list is built.
            Dictionary<string, string> codeTableMap = codeTableQueryService.getAllCodeTable("ACSLVL", webContext.UserLanguagePref);

            //External users may not pick the internal or restricted access levels; only restricted users may pick the restricted one.
            if (!webContext.IsInternal)
            {
                // Dictionary.Remove on an absent key just returns false, so a code missing from
                // the table causes no error.
                codeTableMap.Remove("I");
                codeTableMap.Remove("R");
            }
            else
            {
                String restrictedAccessLevelUsersString = utilSettings.RestrictedUser;
                string[] restrictedAccessLevelUsersArray = restrictedAccessLevelUsersString.Split(',');
                if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, restrictedAccessLevelUsersArray))
                {
                    codeTableMap.Remove("R");
                }
            }

            // DefaultAccessLevel is passed along for the selected item; if that code was removed
            // above, the map no longer contains it.
            List<SelectListItem> items = appUtil.getSelectListItemsWithCode(codeTableMap, false, DefaultAccessLevel).ToSelectListItems();
            return items;
        }

        /// <summary>
        /// Also NonAction; it is reached through ProcessRequest with CommentHistory, as in the
        /// popup URL built by CommentView.
        /// </summary>
        [NonAction]
        public ActionResult CommentView_History()
        {
            // Convert.ToInt32 returns 0 for a null string and throws FormatException for text that
            // is not numeric.
            int commentNbr = Convert.ToInt32(serviceUtil.getCelticDecrypted(appUtil.getQueryStringValue("commentNbr")));
            DateTime histTs = DateTime.MinValue;
            // HistTS is decoded for each check and again for the conversion. When the result is
            // null or empty, histTs stays DateTime.MinValue.
            if (serviceUtil.getCelticDecrypted(appUtil.getQueryStringValue("HistTS")) != null && serviceUtil.getCelticDecrypted(appUtil.getQueryStringValue("HistTS")) != "")
            {
                histTs = StringUtil.ConvertToDateTime(serviceUtil.getCelticDecrypted(appUtil.getQueryStringValue("HistTS")));
            }
            // pageCount starts at -1 and is passed by ref, while hasMoreResults comes back as an
            // out value. The call also passes 1, COMMENT_NBR with SortDirection.ASC, and BlockSize
            // parsed from the BLOCK_SIZE setting.
            int pageCount = -1;
            bool hasMoreResults = false;
            int BlockSize = StringUtil.ConvertToInt(utilSettings.BLOCK_SIZE);
            DataSet commentHistDataSet = commentQueryService.getDsCommentHistDtosForInquiry(commentNbr, string.Empty, 1, "COMMENT_NBR", SortDirection.ASC, BlockSize, ref pageCount, out hasMoreResults, webContext.ToSessionContext());
            CommentsVM commentsVM = new CommentsVM();
            List<CommentsModel> editcomment = new List<CommentsModel>();
            // Only the first table of the DataSet is read. Field<DateTime> throws if LAST_UPD_TS
            // is DBNull, and DEL_ALLOWED maps to true only for Y in either case.
            foreach (var row in commentHistDataSet.Tables[0].AsEnumerable())
            {
                var commentList = new CommentsModel()
                {
                    CommentTxt = row.Field<string>("COMMENT_TXT"),
                    LastUpdTs = StringUtil.DateTimeToString(row.Field<DateTime>("LAST_UPD_TS")),
                    LastUpdUserid = row.Field<string>("LAST_UPD_USERID"),
                    DelAllowed = StringUtil.equalsIgnoreCase(row.Field<string>("DEL_ALLOWED"), "Y") ? true : false
                };
                editcomment.Add(commentList);
            }
            commentsVM.CommentList = editcomment;

            // Uses View rather than PartialView, so a layout applies if one is configured. The
            // file name is built from the CommentHistory enum name.
            return View("~/Views/Shared/PartialView/" + ControllerConstants.DisplayPage.CommentHistory.ToString() + ".cshtml", commentsVM);
        }

    }
}
