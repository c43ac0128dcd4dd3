/*
 * Serves a document whose location is kept in one of two session slots, chosen by the "no" query
 * value, by downloading its bytes and writing them straight into the response. The slot that was
 * read is cleared after the download, so a stored location is served only once. The file extension
 * picks the content type, and spreadsheet and Word files are sent as attachments. Other extensions
 * get no content type set here.
 */
using GenUtil.Util;
using GenUtil.Util.OO;
using System;
using System.IO;
using System.Net;

namespace WebApp
{
    //LF602
    /// <summary>
    /// Helper for displaying documents.
    /// </summary>
    public partial class DisplayPage : System.Web.UI.Page
    {
        private static AppLogger logger = new AppLogger(typeof(DisplayPage));

        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// Sends attached document.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguement</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in DisplayPage.Page_Load()");

            SessionContext sessionContext = ODOWSettings.SessionContext;
            string pValue = string.Empty;
            // A "no" value of "1", or no value at all, reads CurrentData; "2" reads CurrentData2;
            // any other value leaves pValue empty, so the page returns without output.
            string numberValue = Request.QueryString["no"];
            bool isCurrentD1 = false;
            bool isCurrentD2 = false;

            if (numberValue != null)
            {
                if (numberValue.Equals("1"))
                {
                    // Convert.ToString turns a null CurrentData into an empty string, which the
                    // empty check below then catches.
                    pValue = Convert.ToString(ODOWSettings.SessionContext.CurrentData);
                    isCurrentD1 = true;
                }
                else if (numberValue.Equals("2"))
                {
                    // When slot 2 is empty, pValue stays empty and the page returns below.
                    if (ODOWSettings.SessionContext.CurrentData2 != null)
                    {
                        pValue = ODOWSettings.SessionContext.CurrentData2.ToString();
                        isCurrentD2 = true;
                    }
                }
            }
            else
            {
                pValue = Convert.ToString(ODOWSettings.SessionContext.CurrentData);
                isCurrentD1 = true;
            }

            // A slot already served (cleared below) or never filled gives no document: a refresh
            // returns without fetching one.
            if (pValue == string.Empty)
            {
                logger.debug("Ending in DisplayPage.Page_Load()");
                return;
            }

            WebClient webClient = new WebClient();
            // If DownloadData throws, the slot-clearing steps below are never reached, so the
            // stored location stays in the session.
            byte[] file = webClient.DownloadData(pValue);
            // The extension is taken from the location string itself, for example ".PDF" from
            // ".../report.PDF"; the comparisons below ignore case, so this still matches ".pdf".
            string extension = Path.GetExtension(pValue);

            if (isCurrentD2)
            {
                ODOWSettings.SessionContext.CurrentData2 = null;
            }

            if (isCurrentD1)
            {
                ODOWSettings.SessionContext.CurrentData = null;
            }

            if (file != null)
            {
                // Buffered page output and headers are dropped so that only the file bytes and the
                // headers set below reach the client.
                Response.Clear();
                Response.ClearContent();
                Response.ClearHeaders();

                if (StringUtil.equalsIgnoreCase(extension, ".txt"))
                {
                    Response.ContentType = "text/plain";
                }
                else if (StringUtil.equalsIgnoreCase(extension, ".pdf"))
                {
                    Response.ContentType = "application/pdf";
                }
                else if (StringUtil.equalsIgnoreCaseOr(extension, ".xls", ".xlsx"))
                {
                    Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    // The attachment name is the last segment of the location, for example
                    // "a.xlsx" from ".../docs/a.xlsx".
                    Response.AddHeader("content-disposition", "attachment;filename=" + Path.GetFileName(pValue));
                }
                else if (StringUtil.equalsIgnoreCaseOr(extension, ".jpg", ".jpeg"))
                {
                    Response.ContentType = "image/JPEG";
                }
                else if (StringUtil.equalsIgnoreCase(extension, ".doc"))
                {
                    Response.ContentType = "application/msword";
                    Response.AddHeader("content-disposition", "attachment;filename=" + Path.GetFileName(pValue));
                }
                else if (StringUtil.equalsIgnoreCase(extension, ".docx"))
                {
                    Response.ContentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                    Response.AddHeader("content-disposition", "attachment;filename=" + Path.GetFileName(pValue));
                }

                // Response.End stops the page once the bytes are flushed, so the closing debug
                // line below runs only when no file is written.
                Response.AddHeader("content-length", file.Length.ToString());
                Response.BinaryWrite(file);
                Response.Flush();
                Response.End();
            }
            logger.debug("Ending in DisplayPage.Page_Load()");
        }
    }
}
