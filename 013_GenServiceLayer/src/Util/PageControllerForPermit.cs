/*
 * Routes an encrypted menu or link action to where it should go in a permit web application. The
 * result is a local page reached by server redirect, a returned URL, or a form post to another
 * application that carries the session through a stored token. redirectToPage decrypts the action
 * into a key, checks service-provider access through validateServiveProvider and looks up the
 * key's function URL. Special keys can then override that URL or hand off through
 * ServiceUtil.RedirectBydb and RemotePost. Unless a branch clears callRemoveToDo, the shared
 * SessionContext is reset to the key as the new current action before the redirect.
 */
using GenUtil;
using GenUtil.Util;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Security;

namespace GenServiceLayer.Util
{
    public class PageControllerForPermit
    {
        private static AppLogger logger = new AppLogger(typeof(PageControllerForPermit));

        /// <summary>
        /// Resolves action and then does one of three things: it redirects when isPopup and
        /// getRedirectUrl are both false, returns the URL when getRedirectUrl is true, or does
        /// neither for a popup. The return value is the resolved URL only when getRedirectUrl is
        /// true and a URL was found; in every other case it is an empty string. setChildIrpFunction
        /// controls whether a tilde key also primes the child session context.
        /// </summary>
        public static string redirectToPage(string action, bool isPopup, bool getRedirectUrl = false, bool setChildIrpFunction = true)
        {
            logger.info("Entering PageControllerForPermit.redirectToPage() ");
           
            string url2 = string.Empty;
            // Image URL passed as the second argument to every RemotePost.Post call below; it is
            // not a redirect target.
            string Remoteurl = GenUtil.Util.OO.ODOWSettings.PermitUrl + "/OpenFiles/Images/ajax-loader-big.gif";
            // The cast requires the current handler to be a Page; any other handler throws
            // InvalidCastException here.
            string theme = ((Page)HttpContext.Current.Handler).Theme;

            SessionContext sessionContext = GenUtil.Util.UtilSettings.SessionContext;

            // Every later decision uses this decrypted key, not action. A blank action decrypts to
            // an empty string, which matches no lookup, no case and no branch below.
            string key = ServiceUtil.getCelticDecrypted(action);

            //ODOW-1048
            if (HttpContext.Current.Request.QueryString["MCSToken"] != null && StringUtil.isNotBlank(sessionContext.CurrentAction))
            {
                // On a request that arrived with a session token in the query string, the function
                // is restored from the current action held in that session.
                sessionContext.IrpFunction = sessionContext.CurrentAction;
            }

            // True means the session context is reset to this key near the end of the method.
            // Tilde keys, the bulk keys and the listed inquiry and queue cases set it false, so
            // the existing session state stays in place.
            bool callRemoveToDo = true;

            // Never assigned again, so the operation level is always set to an empty string.
            string queueNbr = string.Empty;
            
            String url = string.Empty;

            string pageName = string.Empty;

            // Any application type other than exactly "O/O" after trimming, including null or
            // blank, becomes "O/O". The null test comes first, so Trim is never called on null.
            if (sessionContext.ApplicationType == null || sessionContext.ApplicationType.Trim().Equals(string.Empty)
                      || !sessionContext.ApplicationType.Trim().Equals("O/O"))
            {
                sessionContext.ApplicationType = "O/O";
            }

            // A leading tilde marks a page key: the text after one tilde becomes pageName, and the
            // key keeps one tilde for the function lookup. Example: "~~Billing" becomes key
            // "~Billing" with pageName "Billing", and "~Billing" keeps its key and gives the same
            // pageName. Both forms disable the final session reset.
            if (key != null && key.Trim() != string.Empty && key.Substring(0, 1).Equals("~"))
            {

                if (key.Substring(1, 1).Equals("~"))
                {
                    key = key.Substring(1);
                    callRemoveToDo = false;

                }
                else
                {
                    callRemoveToDo = false;
                }
                pageName = key.Substring(1);
                // The child session context is reset and then given the tilde key, the parent's
                // internal flag and language, and the "O/O" type, so it holds these values instead
                // of what it held before.
                if (setChildIrpFunction)
                {
                    SessionContext childSessionContext = GenUtil.Util.UtilSettings.ChildSessionContext;
                    childSessionContext.reset();
                    childSessionContext.IrpFunction = key;
                    childSessionContext.IsInternal = sessionContext.IsInternal;
                    childSessionContext.UserLanguagePref = sessionContext.UserLanguagePref;
                    if (childSessionContext.ApplicationType == null || childSessionContext.ApplicationType.Trim().Equals(string.Empty)
                              || !childSessionContext.ApplicationType.Trim().Equals("O/O"))
                    {
                        childSessionContext.ApplicationType = "O/O";
                    }
                }
            }

            // For any non-blank key exactly one of this block and the next runs, because a
            // non-blank pageName implies a non-blank key. Both validate access and then take the
            // function's URL as the default target. A key with no function row leaves url2 empty,
            // which a redirect later turns into the default page.
            if (StringUtil.isNotBlank(key) && StringUtil.isBlank(pageName))
            {
                validateServiveProvider(sessionContext, key);
                GenUtil.Dto.Enterprise.CdFunctionDto funcDto = GenServiceLayer.service.GenServiceFactory.
                                                      getCdFunctionService().getCdFunctionDto(key);
                if (funcDto != null)
                {
                    url2 = funcDto.FunctionUrl;
                }
            }

            if (StringUtil.isNotBlank(pageName))
            {
                validateServiveProvider(sessionContext, key);
                GenUtil.Dto.Enterprise.CdFunctionDto funcDto = GenServiceLayer.service.GenServiceFactory.
                                                      getCdFunctionService().getCdFunctionDto(key);
                if (funcDto != null)
                {
                    url2 = funcDto.FunctionUrl;
                    
                }
            }


            // Keys with exactly one hyphen bypass the switch and the branch chain. "NewPermit-X"
            // forces the permit search page, while any other "A-B" keeps the looked-up URL; in
            // both, the key is cut to the part after the hyphen for the final reset. A key with
            // two hyphens, such as "a-b-c", splits into three parts and goes through the switch
            // whole.
            if (key.Split('-').Length == 2)
            {
                if (key.Split('-')[0] == "NewPermit")
                {
                    url2 = "~/Permit/PermitSearchPage.aspx";
                }
                key = key.Split('-')[1];
            }

            else
            {
                // Cases that only clear callRemoveToDo keep the session and go to the function URL
                // found above, and cases that set url2 override that URL. The hand-off cases stamp
                // a token window, adjust session fields, store the session through RedirectBydb
                // and post to another application. The branch chain after the switch runs for
                // every key that reaches here.
                switch (key)
                {
                    case "search_client":
                        callRemoveToDo = false;
                        break;

                    case "ReprintPermitSearch":
                        url2 = "~/Reprint/ReprintPermit.aspx";
                        break;
                    

                    case "ReprintShippingDocSearch":
                        url2 = "~/Reprint/ReprintPermit.aspx";
                        break;
                   

                    case "ReprintRenewalNoticeSearch":
                        url2 = "~/Reprint/ReprintPermit.aspx";
                        break;
                    

                    case "ConstructionInquirySearch":
                        callRemoveToDo = false;
                        break;

                    case "Billing":
                        callRemoveToDo = false;
                        break;

                    case "VehInquirySearch":
                        callRemoveToDo = false;
                        break;
                    case "BondInquirySearch":
                        callRemoveToDo = false;
                        break;
                    case "InsuranceInquirySearch":
                        callRemoveToDo = false;
                        break;
                    case "SupplementInquiry":
                        callRemoveToDo = false;
                        break;
                    case "MainMenu":
                        url2 = "~/ODOW_Default.aspx";
                        break;

                    //ODOW-1048 START
                    case "ODOWEnterprise":
                        RemotePost myremotepost = new RemotePost();
                        // The window runs from now to now plus RequestTimeOut seconds.
                        // ServiceUtil.ValidateCommunicationString accepts a stored session only
                        // while the current time lies between these two values.
                        sessionContext.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                        sessionContext.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));

                        sessionContext.ApplicationType = "O/O";
                        sessionContext.IrpFunction = "FORWARD_TO_PERMIT";
                        sessionContext.ScriptToOpenActiveXForCredential = null;
                        //ODOW-2578 START
                        Base64Encoder base64Encoder = new Base64Encoder();
                        string remoteurl = GenUtil.Util.OO.ODOWSettings.PermitUrl + "/ODOWEnterprise.aspx";
                        // Every session field must be set before this call, because RedirectBydb
                        // serializes the session into the database at that moment. The last
                        // argument travels encrypted as the url parameter.
                        myremotepost.Url = ServiceUtil.RedirectBydb(sessionContext, myremotepost, remoteurl, "~/ODOW_Default.aspx");
                        //ODOW-2578 END
                        myremotepost.Post(theme, Remoteurl, true);

                        break;
                    //ODOW-1048 END

                    case "MonthlyBillingInquiry":
                        callRemoveToDo = false;
                        break;

                    case "PermitRequestQueue":
                        callRemoveToDo = false;
                        break;

                    case "PaymentCollectino":
                        callRemoveToDo = false;
                        break;

                    case "ENTERPRISE":

                        // The post target is EntPath with its last path segment replaced by "ENT":
                        // "x/y/Home" gives "x/y/ENT", and a path with no slash gives just "ENT".
                        // The full EntPath is passed as the url parameter.
                        RemotePost entremotepost = new RemotePost();
                        // The function becomes "DEFAULT" and the type "ENT", and both current-data
                        // slots are emptied so they are not serialized with the session.
                        sessionContext.IrpFunction = "DEFAULT";
                        sessionContext.ApplicationType = "ENT";
                        // Start ODOW-1048 
                        sessionContext.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                        sessionContext.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));
                        sessionContext.CurrentData = null;
                        sessionContext.CurrentData2 = null;
                        // Sets DefaultTabId from the tab linked to the ENTERPRISE function before
                        // the session is serialized.
                        ServiceUtil.setDefaultTabIdByFunctionText("ENTERPRISE", sessionContext, false);
                        // End ODOW-1048 
                        entremotepost.Url = ServiceUtil.RedirectBydb(sessionContext,
                                    //ODOW-2578 START
                                     entremotepost, GenUtil.Util.UtilSettings.EntPath.Substring(0,
                            GenUtil.Util.UtilSettings.EntPath.LastIndexOf('/') + 1) + "ENT", GenUtil.Util.UtilSettings.EntPath);
                        //ODOW-2578 END
                        entremotepost.Post(theme, Remoteurl, true);
                        break;

                    case "TIMEOUT":
                        // This is the only hand-off that stores the session without stamping a new
                        // token window or changing its fields.
                        RemotePost TimeOutRemotePost = new RemotePost();
                        TimeOutRemotePost.Url = ServiceUtil.RedirectBydb(sessionContext, TimeOutRemotePost, GenUtil.Util.UtilSettings.TimeOutUrl, "~/ODOW_Default.aspx");
                        TimeOutRemotePost.Post(theme, Remoteurl, true);

                        break;
                    case "CartPayment":
                        RemotePost CartPaymentPost = new RemotePost();
                        // Same hand-off as ENTERPRISE, but with function "CART_PAYMENT" and the
                        // direct-payment flag set. The url parameter is the enterprise cart
                        // payment route built from StartUrl and _EntPath.
                        sessionContext.IrpFunction = "CART_PAYMENT";
                        sessionContext.ApplicationType = "ENT";
                        //ODOW-1048 START
                        sessionContext.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                        sessionContext.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));
                        sessionContext.CurrentData = null;
                        sessionContext.CurrentData2 = null;
                        ServiceUtil.setDefaultTabIdByFunctionText("ENTERPRISE", sessionContext, false);
                        //ODOW-1048 END
                        // Direct Payment
                        sessionContext.IsDirectPayment = "Y";
                        Base64Encoder base64Encoder1 = new Base64Encoder();
                        CartPaymentPost.Url = ServiceUtil.RedirectBydb(sessionContext,
                                //ODOW-2578 START
                                CartPaymentPost, GenUtil.Util.UtilSettings.EntPath.Substring(0,
                        GenUtil.Util.UtilSettings.EntPath.LastIndexOf('/') + 1) + "ENT", GenUtil.Util.UtilSettings.StartUrl + GenUtil.Util.UtilSettings._EntPath + "/CartPayment/ProcessRequest/cartPayment");
                        //ODOW-2578 END
                        CartPaymentPost.Post(theme, Remoteurl, true);
                        break;
                    
                    case "PostPayment":
                        RemotePost postPaymentPost = new RemotePost();
                        // Unlike the other hand-offs, both the post target and the url parameter
                        // are the session's ReturnPath, so the post goes wherever that value
                        // points.
                        sessionContext.IrpFunction = "PostPayment";
                        sessionContext.ApplicationType = "ENT";
                        //ODOW-1048 START
                        sessionContext.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                        sessionContext.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));
                       
                        sessionContext.CurrentData = null;
                        sessionContext.CurrentData2 = null;
                        // Direct Payment
                        sessionContext.IsDirectPayment = "Y";
                        
                        //ODOW-1048 END
                        Base64Encoder base64Encoder2 = new Base64Encoder();
                        ServiceUtil.setDefaultTabIdByFunctionText("ENTERPRISE", sessionContext, false);
                        postPaymentPost.Url = ServiceUtil.RedirectBydb(sessionContext,
                           //2578 START
                            postPaymentPost, sessionContext.ReturnPath, sessionContext.ReturnPath);
                         //2578 END
                        postPaymentPost.Post(theme, Remoteurl, true);
                        break;

                    case "ROUTING_AUTOMATED":
                        RemotePost RoutingPost = new RemotePost();
                        // Posts to the routing application's main page. ApplicationType keeps the
                        // value set earlier in this method, and ReturnPath becomes the url
                        // parameter.
                        sessionContext.IrpFunction = "ROUTING_AUTOMATED";
                        // ODOW-1048  START 
                        sessionContext.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                        sessionContext.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));
                        sessionContext.CurrentData = null;
                        sessionContext.CurrentData2 = null;
                        ServiceUtil.setDefaultTabIdByFunctionText("ENTERPRISE", sessionContext, false);
                        string routingUrl = GenUtil.Util.OO.ODOWSettings.RoutingUrl  + "/RoutingMain.aspx";
                        RoutingPost.Url = ServiceUtil.RedirectBydb(sessionContext,RoutingPost,
                            routingUrl ,sessionContext.ReturnPath);
                        RoutingPost.Post(theme, Remoteurl, true);
                        break;
                    //ODOW-1048 END
                    case "LogOff":
                        //ODOW-1715 START
                        HttpContext.Current.Session.Abandon();
                        // The ASP.NET session is abandoned before anything is posted. The
                        // SessionContext object held in this method keeps its values, and it is
                        // this object that is serialized on the path without a web token.
                        RemotePost LogOffPost = new RemotePost();
                        //ODOW-1715 END
                        sessionContext.IrpFunction = "LOGIN";
                        //ODOW-1048 START
                        sessionContext.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                        sessionContext.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));
                        //ODOW-1048 END
                        Base64Encoder base64Encoder3 = new Base64Encoder();
                        //ODOW-2578 START
                        if (!StringUtil.isBlank(sessionContext.WebTokenPsuid))
                        {
                            // With a stored web token, the user is signed out at the authorization
                            // server instead. The logout URL carries the token as id_token_hint
                            // and the configured post-logout redirect, and the break skips
                            // RedirectBydb, so no session row is stored.
                            String idToken = sessionContext.WebTokenPsuid;
                            String postLogOutRedirectUri = GenUtil.Util.UtilSettings.PSSignOutRedirectUriPath;
                            String logOutUrl = GenUtil.Util.UtilSettings.PSAuthorizationServerId + "/v1/logout?id_token_hint=" + idToken + "&post_logout_redirect_uri=" + postLogOutRedirectUri;
                            LogOffPost.Url = logOutUrl;
                            LogOffPost.Post(theme, Remoteurl, true);
                            break;
                        }
                        //ODOW-2578 END
                        //ENT-575
                        string permitEntPath = GenUtil.Util.UtilSettings.EntPath.Substring(0, GenUtil.Util.UtilSettings.EntPath.Length - 30);
                        // The post target is EntPath with its last segment replaced by "ENT", as
                        // in the ENTERPRISE case.
                        LogOffPost.Url = ServiceUtil.RedirectBydb(sessionContext,
                        //2578 START
                         LogOffPost, GenUtil.Util.UtilSettings.EntPath.Substring(0,
                        GenUtil.Util.UtilSettings.EntPath.LastIndexOf('/') + 1) + "ENT", permitEntPath);
                        //2578 END
                        //ENT-575
                        LogOffPost.Post(theme, Remoteurl, true);
                        break;

                    case "LOAD_AND_DIMENSION":
                        // Stays in this application: the session is kept, and the load and
                        // dimension details page replaces the looked-up URL.
                        callRemoveToDo = false;
                        url2 = "~/LoadDimension/LoadDimensionDetails.aspx";
                        break;

                    // OOA-2466/OOA-2542 START
                    case "FORWARD_TO_PERMIT_CONDITIONS":
                        // This forwarding key keeps the session, while PERMIT_CONDITIONS below
                        // reaches the same page but lets the final reset run.
                        callRemoveToDo = false;
                        url2 = "~/Permit/PermitConditions.aspx";
                        break;
                    //OOA-2466/OOA-2542 END
                    case "PERMIT_CONDITIONS":
                        url2 = "~/Permit/PermitConditions.aspx";
                        break;
                    case "O/O":
                        url2 = "~/ODOW_Default.aspx";
                        break;

                }
                // This is an exact match on pageName, so pageName must still start with a tilde.
                // Only a key that began with three tildes, "~~~AccInquirySearch", leaves this
                // pageName after the stripping above.
                if (pageName == "~AccInquirySearch")
                {
                    callRemoveToDo = false;

                }

               else if (StringUtil.equalsIgnoreCaseOr(key, new string[] { "ENVELOPE_CREATE","TempRestrictionReport" }))
                {

                    //Start OOA-1736
                    RemotePost CreatePsCheckPost = new RemotePost();
                    // Create and report keys post to the routing main page with the plain key as
                    // the function, using that page as both the target and the url parameter.
                    sessionContext.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                    sessionContext.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));
                    sessionContext.IrpFunction = key;
                    Base64Encoder base64Encoder4 = new Base64Encoder();
                    sessionContext.CurrentData = null;
                    sessionContext.CurrentData2 = null;
                    //ODOW-2578 START
                    string remoteUrlEnvelope = GenUtil.Util.OO.ODOWSettings.RoutingUrl + "/RoutingMain.aspx";
                    CreatePsCheckPost.Url = ServiceUtil.RedirectBydb(sessionContext,
                     CreatePsCheckPost,  remoteUrlEnvelope, remoteUrlEnvelope);
                    //ODOW-2578 END
                    CreatePsCheckPost.Post(theme, Remoteurl, true);
                    //End OOA-1736
                }

                else if (StringUtil.equalsIgnoreCaseOr(key, new string[] { "ENVELOPE_DELETE", "ENVELOPE_INQUIRY","RESTRICTION_ENQUIRY" }))
                {

                    //Start OOA-1736
                    RemotePost ViewEnvelopePost = new RemotePost();
                    sessionContext.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                    sessionContext.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));
                    // Unlike the create branch, the function stored for the routing side is the
                    // key with a tilde in front.
                    sessionContext.IrpFunction = "~" + key;
                    Base64Encoder base64Encoder5 = new Base64Encoder();
                    sessionContext.CurrentData = null;
                    sessionContext.CurrentData2 = null;
                    //ODOW-2578 START
                    string remoteUrlEnvDelete = GenUtil.Util.OO.ODOWSettings.RoutingUrl + "/RoutingMain.aspx";
                    ViewEnvelopePost.Url = ServiceUtil.RedirectBydb(sessionContext,
                     ViewEnvelopePost, remoteUrlEnvDelete, remoteUrlEnvDelete);
                    //ODOW-2578 END
                    ViewEnvelopePost.Post(theme, Remoteurl, true);
                    //End OOA-1736

                }

                else if (StringUtil.equalsIgnoreCaseOr(pageName, new string[] { "ENVELOPE_DELETE", "ENVELOPE_INQUIRY", "RESTRICTION_ENQUIRY" }))
                {
                    //Start OOA-1736
                    url2 = ServiceUtil.GiveOOPopupPageController(key, false);
                    // Drops the leading "~/" so the path becomes relative. "../" is then prepended
                    // once per folder depth of the current page. Example: "~/a/b.aspx" splits into
                    // 3 parts, which gives one "../".
                    url2 = url2.Substring(2);
                    // The tilde form of these keys stays local: the popup controller link carries
                    // the full tilde key, encrypted, in its action parameter, and here it becomes
                    // a path relative to the current page.
                    url2 = StringUtil.repeat("../", HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath.Split
                                   ('/').Length - 2) + url2;
                    //End OOA-1736
                }
              
                else if (StringUtil.equalsIgnoreCaseOr(key, new string[] { "FORWARD_TO_ROUTING_AUTOMATED" }))
                {
                    RemotePost PermitForwardPost = new RemotePost();
                    sessionContext.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                    sessionContext.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));
                    Base64Encoder base64Encoder6 = new Base64Encoder();
                    sessionContext.CurrentData = null;
                    sessionContext.CurrentData2 = null;
                    // This routing hand-off also switches the application type to "ROUTING"; the
                    // function is "ROUTING_AUTOMATED", as in the switch case.
                    sessionContext.ApplicationType = "ROUTING";
                    sessionContext.IrpFunction = "ROUTING_AUTOMATED";
                    //ODOW-2578 START
                    string forwardUrl = GenUtil.Util.OO.ODOWSettings.RoutingUrl + "/RoutingMain.aspx";
                    PermitForwardPost.Url = ServiceUtil.RedirectBydb(sessionContext,
                     PermitForwardPost, forwardUrl, forwardUrl);
                    //ODOW-2578 END
                    PermitForwardPost.Post(theme, Remoteurl, true);

                }

                else if (StringUtil.equalsIgnoreCaseOr(key, new string[] { "RESTRICTION_MANAGEMENT" }))
                {
                    RemotePost remostpost = new RemotePost();
                    sessionContext.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                    sessionContext.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));
                    // The function sent to the routing page is "FORWARD_TO_RESTRICTION", not the
                    // key itself.
                    sessionContext.IrpFunction = "FORWARD_TO_RESTRICTION";
                    Base64Encoder base64Encoder7 = new Base64Encoder();
                    sessionContext.CurrentData = null;
                    sessionContext.CurrentData2 = null;
                    //ODOW-2578 START
                    string restrictionUrl = GenUtil.Util.OO.ODOWSettings.RoutingUrl + "/RoutingMain.aspx";
                    remostpost.Url = ServiceUtil.RedirectBydb(sessionContext,
                     remostpost, restrictionUrl, restrictionUrl);
                    //ODOW-2578 END
                    remostpost.Post(theme, Remoteurl, true);

                }

                else if (StringUtil.equalsIgnoreCase(key, "BULK_CPR"))
                {
                    // Bulk keys start a fresh session with CurrentAction set to the bulk key and
                    // the function set to "CPR". callRemoveToDo is cleared so the final reset does
                    // not replace the function with the key.
                    sessionContext.reset();
                    sessionContext.IsAync = false;
                    sessionContext.CurrentAction = "BULK_CPR";
                    sessionContext.setIrpFunction("CPR");
                    sessionContext.setToProgram(string.Empty);
                    sessionContext.setFromProgram(string.Empty);
                    sessionContext.setOperationLevel(queueNbr);
                    if (sessionContext.IsInternal)
                    {
                        //created the dummy permit accout#, Ann-533 will need this from cics screen (SQ 52)
                        sessionContext.setPermitAccountNo(0);
                    }
                    callRemoveToDo = false;
                }
                else if (StringUtil.equalsIgnoreCase(key, "BULK_HPT"))
                {
                    // Same as BULK_CPR, with "HPT" as the function.
                    sessionContext.reset();
                    sessionContext.IsAync = false;
                    sessionContext.CurrentAction = "BULK_HPT";
                    sessionContext.setIrpFunction("HPT");
                    sessionContext.setToProgram(string.Empty);
                    sessionContext.setFromProgram(string.Empty);
                    sessionContext.setOperationLevel(queueNbr);
                    if (sessionContext.IsInternal)
                    {
                        //created the dummy permit accout#, Ann-533 will need this from cics screen (SQ 52)
                        sessionContext.setPermitAccountNo(0);
                    }
                    callRemoveToDo = false;

                }

                else if (StringUtil.equalsIgnoreCase(sessionContext.CurrentAction, "BULK_CPR"))
                {
                    // For any other key while a bulk action is current, the function points back
                    // at "CPR". This lasts only when the final reset is skipped, because that
                    // reset sets the function to the key.
                    sessionContext.IrpFunction = "CPR";
                }
                else if (StringUtil.equalsIgnoreCase(sessionContext.CurrentAction, "BULK_HPT"))
                {
                    sessionContext.IrpFunction = "HPT";
                }
            }

            // The generic reset runs only when nothing cleared callRemoveToDo and the caller wants
            // a redirect rather than a URL. The session then starts over with the key as current
            // action and function; for a hyphen key, that is the part after the hyphen.
            if (key != null & callRemoveToDo && (!getRedirectUrl))
            {
                sessionContext.reset();
                sessionContext.IsAync = false;
                sessionContext.CurrentAction = key;
                sessionContext.setToProgram(string.Empty);
                sessionContext.setFromProgram(string.Empty);
                sessionContext.setIrpFunction(key);
                sessionContext.setOperationLevel(queueNbr);
                if (sessionContext.IsInternal)
                {
                    //created the dummy permit accout#, Ann-533 will need this from cics screen (SQ 52)
                    sessionContext.setPermitAccountNo(0);
                }
            }
            // These per-page values are cleared on every call that reaches this point, whatever
            // the key.
            HttpContext.Current.Session["wpAccountNbr"] = null;
            HttpContext.Current.Session["wpPermitType"] = null;
            HttpContext.Current.Session["wpPermitYear"] = null;
            HttpContext.Current.Session["wpPermitMm"] = null;
            HttpContext.Current.Session["wpApplicationNbr"] = null;
            HttpContext.Current.Session["wpTransactionNbr"] = null;
            HttpContext.Current.Session["wpSeqNbr"] = null;
            HttpContext.Current.Session["wpStatusInd"] = null;
            HttpContext.Current.Session["wpPriorityInd"] = null;
            HttpContext.Current.Session["wpSrvcLocation"] = null; //SQ80
          
            // Popups and URL requests never redirect here, and an empty url2 falls back to the
            // default page.
            if (isPopup == false && !getRedirectUrl)
            {

                if (url2 != string.Empty)
                {
                    // Response.Redirect with one argument ends the response, so the return below
                    // is not reached on this path.
                    HttpContext.Current.Response.Redirect(url2);
                }
                else
                {
                    HttpContext.Current.Response.Redirect("~/ODOW_Default.aspx");
                }
            }
            //BUG_ID 560090
            if (StringUtil.isNotBlank(url2) & getRedirectUrl)
            {
                // url stays empty unless a URL was asked for and found, so a URL request with no
                // match returns an empty string.
                url = url2;
            }
            //BUG_ID 560090

            logger.info("Exiting PageControllerForPermit.redirectToPage() ");
            return url;
        }


        /// <summary>
        /// Sends an external user with a zero Can value and a service-provider role to the default
        /// page with message ENTCLT289, except for the keys ENTERPRISE, LogOff and SELECT_CLIENT.
        /// The role must equal one entry of the comma-separated ServiceProviderRole setting.
        /// Response.Redirect ends the request, so redirectToPage does not go on to the function
        /// lookup.
        /// </summary>
        private static void validateServiveProvider(SessionContext context, string temp)
        {
            if (!context.IsInternal &&
                                !StringUtil.equalsIgnoreCaseOr(temp, new string[] { "ENTERPRISE", "LogOff", "SELECT_CLIENT" }) &&
                                        (context.Can == 0) &&
                                        UtilSettings.ServiceProviderRole.ToString().Trim().Split(',')
                                        .Contains(context.Role)
                                        )
            {
                context.IrpMessage = UtilSettings.ApplicationMessages("ENTCLT289").getMessage();
                //ODOW-1048 START
                //ODOW-2578 START
                HttpContext.Current.Response.Redirect("~/ODOW_Default.aspx");
                //ODOW-2578 END
                //ODOW-1048 END

            }

        }


    }
}
