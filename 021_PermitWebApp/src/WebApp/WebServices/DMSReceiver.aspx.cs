/*
 * Handles the return request from a document window: it checks that request against the signed-in
 * session and records the chosen document types and numbers in the session. Identity, token and
 * time fields arrive encrypted and are opened with ServiceUtil.getCelticDecrypted. The selection
 * arrays, idType and the decrypted idNumber are then Base64-decoded. Only when user id, password,
 * token and time window all match does it store the pairs and register a script that closes the
 * window; otherwise it shows the resource error message in red.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using GenUtil.Util;
using GenServiceLayer.service;
using GenServiceLayer.Util;

using GenServiceLayer;
using GenUtil.Dto;

namespace WebApp.WebServices
{
    public class DMSReceiver : GenUtil.Util.McsPublicPage
    {
        /// <summary>
        /// html is the page's root element, handed to AppUtil.setLangAttribute on first load. The
        /// labels show the error text.
        /// </summary>
        protected HtmlGenericControl html;
        protected HtmlForm form1;
        protected Label lblMessage;
        protected Label lblDocs;

        protected void Page_Load(object sender, EventArgs e)
        {
            SessionContext SessionContext = UtilSettings.SessionContext;
            Base64Decoder b64d = new Base64Decoder();

            String documentTypeSelectionArray = Request.QueryString["documentTypeSelectionArray"];
            String documentNbrSelectionArray = Request.QueryString["documentNbrSelectionArray"];
            String idType = Request.QueryString["idType"];
            String idNumber = ServiceUtil.getCelticDecrypted(Request.QueryString["idNumber"]);
            String tokenId = ServiceUtil.getCelticDecrypted(Request.QueryString["tokenId"]);
            String uId = ServiceUtil.getCelticDecrypted(Request.QueryString["uId"]);
            String pId = ServiceUtil.getCelticDecrypted(Request.QueryString["pId"]);
            // If either time parameter is missing, both stay at MinValue. The window check later
            // then fails, because the current time is after MinValue, and the error path runs.
            DateTime startTime = DateTime.MinValue;
            DateTime endTime = DateTime.MinValue;
            if (Request.QueryString["startTime"] != null && Request.QueryString["endTime"] != null)
            {
                startTime = GenUtil.Util.StringUtil.ConvertToDateTimeForDMSUrl(ServiceUtil.getCelticDecrypted(Request.QueryString["startTime"]));
                endTime = GenUtil.Util.StringUtil.ConvertToDateTimeForDMSUrl(ServiceUtil.getCelticDecrypted(Request.QueryString["endTime"]));
            }

            string tokenValue = string.Empty;
            // The expected token is the TableE value of the ENCKEY/TOKEN code-table row. It is
            // Base64-decoded before being compared with the decrypted tokenId.
            CodeTableDto codeTableCode = GenServiceFactory.getCodeTableService().getCodeTableDesc("ENCKEY", "TOKEN");
            if (codeTableCode != null)
            {
                tokenValue = codeTableCode.TableE;
            }

            //Check if the userid, pass and the request time are all valid. if not valid close the window.
            if (string.Equals(SessionContext.UserId.ToUpper().Trim(), uId.ToUpper().Trim(), StringComparison.OrdinalIgnoreCase) && string.Equals(SessionContext.UserPass, pId) && string.Equals(tokenId, b64d.GetDecoded(tokenValue)) && startTime <= AppUtil.getCanadianTime() && AppUtil.getCanadianTime() <= endTime)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                if (documentTypeSelectionArray != null)
                {
                    //decode documentTypeSelectionArray and documentNbrSelectionArray.
                    String permitCode = "";
                    String documentTypeCode = "";

                    if (StringUtil.isNotBlank(idType))
                    {
                        documentTypeCode = b64d.GetDecoded(idType);
                    }

                    if (StringUtil.isNotBlank(idNumber))
                    {
                        permitCode = b64d.GetDecoded(idNumber);
                    }

                    // The two decoded lists pair up by position. The number list must have at
                    // least as many entries as the type list, or indexing it below throws.
                    String[] docStrArray = b64d.GetDecoded(documentTypeSelectionArray).Split(new Char[] { ',' });
                    String[] docNbrArray = b64d.GetDecoded(documentNbrSelectionArray).Split(new Char[] { ',' });

                    // For VIN requests, the pairs are also kept per permit in
                    // DocumentNameMultiple, keyed by the decoded idNumber. That permit's
                    // dictionary is created on first use and reused afterwards.
                    if (documentTypeCode == "VIN")
                    {
                        Dictionary<string, string> docs = null;
                        if (SessionContext.DocumentNameMultiple.ContainsKey(permitCode))
                        {
                            docs = SessionContext.DocumentNameMultiple[permitCode];
                        }
                        else
                        {
                            docs = new Dictionary<string, string>();
                            SessionContext.DocumentNameMultiple.Add(permitCode, docs);
                        }
                        for (int i = 0; i < docStrArray.Length; i++)
                        {
                            // Pairs with a blank type or a number of "0" are skipped. For example,
                            // types "A,B" with numbers "3,0" store only A=3, and a later request
                            // for A overwrites it.
                            if (docStrArray[i].Trim() != "" && docNbrArray[i].Trim() != "0")
                            {
                                if (docs.ContainsKey(docStrArray[i]))
                                {
                                    docs[docStrArray[i]] = docNbrArray[i];
                                }
                                else
                                {
                                    docs.Add(docStrArray[i], docNbrArray[i]);
                                }
                            }
                        }
                    }

                    for (int i = 0; i < docStrArray.Length; i++)
                    {
                        if (docStrArray[i].Trim() != "" && docNbrArray[i].Trim() != "0")
                        {
                            // Every valid pair, VIN or not, is merged into the session's
                            // document-name map, adding new types and overwriting existing ones.
                            if (SessionContext.getDocumentNameArray().ContainsKey(docStrArray[i]))
                            {
                                SessionContext.getDocumentNameArray()[docStrArray[i]] = docNbrArray[i];
                            }
                            else
                            {
                                SessionContext.getDocumentNameArray().Add(docStrArray[i], docNbrArray[i]);
                            }
                        }
                        sb.Append(docStrArray[i].Trim() + ": " + docNbrArray[i].Trim() + "<br />");
                    }
                }

                //After saving the values, the page is closed. The session context has those doc type and numbers, so they are used when saving.
                Page.ClientScript.RegisterStartupScript(typeof(Page), "closePage", "window.close();", true);
            }
            else
            {
                lblMessage.Text = Resources.Text.lblErrorMessageTxt;
                lblMessage.ForeColor = System.Drawing.Color.Red;
            }

            //Set the page language attribute
            if (!Page.IsPostBack)
            {
                AppUtil.setLangAttribute(html);
            }

        }

    }
}
