/*
 * Serves a report in a popup: Page_Load takes a report URL from the session, downloads it and
 * writes the bytes as the whole PDF response.
 */
using System;
using System.Net;

using GenServiceLayer.Util;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Util;
using PermitServiceLayer.Util.framework;

namespace WebApp.Billing
{
    public class DisplayPage :PermitMcsPageForPopUps
    {
        static AppLogger logger = new AppLogger(typeof(DisplayPage));

        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in DisplayPage.Page_Load()");
            this.setPageTitle(Resources.Text.ttlDisplayPage);

            // The report URL is read once and the session value is cleared, so a later load
            // with no value returns without fetching a report.
            Object currentData = ODOWSettings.SessionContext.CurrentData;
            if (currentData == null)
            {
                logger.debug("Ending in DisplayPage.Page_Load()");
                return;
            }
            String reportUrl = currentData.ToString();
            ODOWSettings.SessionContext.CurrentData = null;            

            WebClient wClient = new WebClient();
            // The download runs on the server and blocks until the whole report is read; a failed
            // download throws instead of returning.
            Byte[] rptPdfOrDoc = wClient.DownloadData(reportUrl);
            if (rptPdfOrDoc != null)
            {
                // Buffered page output and headers are cleared so the response holds only the
                // report bytes, with their exact length.
                Response.Clear();
                Response.ClearContent();
                Response.ClearHeaders();
                Response.ContentType = "application/pdf";
                Response.AddHeader("content-length", rptPdfOrDoc.Length.ToString());
                Response.BinaryWrite(rptPdfOrDoc);
                Response.Flush();
                // Response.End stops the request here, so the closing debug log below runs only
                // when nothing was written.
                Response.End();
            }
            logger.debug("Ending in DisplayPage.Page_Load()");
            
        }
    }
}
