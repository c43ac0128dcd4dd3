/*
 * Shows the error details logged for the current session when the page is first requested. It
 * fills the session label, picks which exit control to show, loads the exception log record, binds
 * its deserialized exceptions to the result list and writes each one to the fatal log. The back
 * button goes to the routing controller's FINISH action, and the other button goes to the permit
 * controller's LogOff action. GiveErrorString joins a list of exceptions into one numbered string.
 */
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto.vo;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RoutingWebApp
{
    public partial class ErrorPage : GenUtil.Util.McsPublicPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // This work runs only on the first request; postbacks from the buttons skip the lookup
            // and the logging.
            if (!Page.IsPostBack)
            {

                if (Session != null && Session.SessionID != null)
                {
                    SessionNoLbl.Text = Session.SessionID;
                }
                AppLogger logger = new AppLogger(typeof(ErrorPage));

                // Only one exit control stays visible: sessions flagged IsFromPhoenixClient keep
                // the close link, and all others keep the log-off button.
                if (UtilSettings.SessionContext.IsFromPhoenixClient)
                {
                    HyperLink1.Visible = false;

                }
                else
                {
                    CloseLB.Visible = false;
                }

                // The lookup first matches on both user id and session id, and falls back to
                // session id alone when that returns nothing.
                var pageLog = GenServiceFactory.getExceptionLogsService().getExceptionLogsDto(UtilSettings.SessionContext.getUserId(), Session.SessionID);
                if (pageLog == null)
                {
                    pageLog = GenServiceFactory.getExceptionLogsService().getExceptionLogsDto(Session.SessionID);
                }
                if (pageLog != null)
                {
                    ExceptionIdlblView.Text = pageLog.LogId.ToString();
                    // The back button posts to the page URL stored with the log record.
                    BackLnkBtn.PostBackUrl = pageLog.LastPageUrl;
                    // LogDetail holds a serialized ExceptionLogDetailVo; its exception list is the
                    // data for the result list and the source of the fatal log entries.
                    var exceptions = SerializationUtil.DeSerializeObject<ExceptionLogDetailVo>(pageLog.LogDetail, new ExceptionLogDetailVo()).ExceptionVos;
                    ResultList.DataSource = exceptions;
                    ResultList.DataBind();
                    foreach (var ex in exceptions)
                    {
                        logger.fatal(ex.Message + ex.StackTrace);
                    }
                    // Stack details are hidden from any session not marked internal.
                    if (!UtilSettings.SessionContext.IsInternal)
                    {
                        ErrorStackpnl.Visible = false;

                    }
                }

            }

        }

        protected string GiveErrorString(List<System.Exception> exceptions)
        {
            StringBuilder builder = new StringBuilder();
            // Numbers the exceptions from 1; for example, two exceptions give sections "No -1" and
            // "No -2", each listing message, stack trace, help link, source and target site,
            // separated by commas.
            int count = 1;
            foreach (Exception e in exceptions)
            {
                builder.Append("####Exception Object No -" + count);
                builder.Append(",Message:" + e.Message);
                builder.Append(",Stack Trace:" + e.StackTrace);
                builder.Append(",Help Link:" + e.HelpLink);
                builder.Append(",Source:" + e.Source);
                builder.Append(",Target Site:" + e.TargetSite);
                count++;
            }
            return builder.ToString();
        }

        protected void BackLnkBtn_Click(object sender, EventArgs e)
        {
            PageControllerForAutomatedRouting.redirectToPage(ServiceUtil.getCelticEncrypted("FINISH"), false, false);
        }

        protected void HyperLink1_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("LogOff"), false, false, true);
        }

    }
}
