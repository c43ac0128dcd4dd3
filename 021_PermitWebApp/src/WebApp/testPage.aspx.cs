/*
 * Builds a fixed set of SQL template definitions on every load of this page, serializes them as
 * XML to a file on the C drive, and on the first (non-postback) load asks the browser to refresh
 * the page widgets for the current user. The definitions are one general entry with an empty
 * TemplateId plus entries keyed AB001 and AB002, each holding one query. The static lock is shared
 * by every request in the application domain, so only one request at a time writes the file.
 */
using GenUtil.Util.OO;
using Newtonsoft.Json;
using PermitGenUtil.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Serialization;

namespace WebApp
{
    public class testPage : System.Web.UI.Page
    {
        protected HtmlForm form1;

        /// <summary>
        /// Static so that one lock object serves every instance of this page; it guards the file
        /// write further down.
        /// </summary>
        private static readonly object xmlFileLock = new object();

        protected void Page_Load(object sender, EventArgs e)
        {

            {
                // Every request, postback or not, rebuilds the templates and overwrites the XML
                // file; the lock below keeps concurrent requests from writing it at the same time.
                CorrSQLs corrsql = new CorrSQLs();
                corrsql.GeneralSQL = new TemplateSQL()
                {
                    TemplateId = "",
                    SQLs = new List<SQLFields>()
                {
                    new SQLFields()
                    {
                        // Each label matches a column alias in the query, and @CU_CUSTOMER_NO is a
                        // named parameter for whatever reads the XML; no value is bound to it
                        // here.
                        FieldLabels = new List<string>() { "CU_CUSTOMER_NAME", "CU_PHONE_NO" },
                        Query = "Select BUS_NAME as CU_CUSTOMER_NAME, BUS_PHONE as CU_PHONE_NO from MCS_BUS_CLIENT where CAN=@CU_CUSTOMER_NO"
                    }

                }
                };
                // AB001 and AB002 carry the same label list and query as the general entry; only
                // the TemplateId differs.
                corrsql.TemplateSQLs.Add(new TemplateSQL()
                {
                    TemplateId = "AB001",
                    SQLs = new List<SQLFields>()
                {
                    new SQLFields()
                    {
                        FieldLabels = new List<string>() { "CU_CUSTOMER_NAME", "CU_PHONE_NO" },
                        Query = "Select BUS_NAME as CU_CUSTOMER_NAME, BUS_PHONE as CU_PHONE_NO from MCS_BUS_CLIENT where CAN=@CU_CUSTOMER_NO"
                    }

                }
                });
                corrsql.TemplateSQLs.Add(new TemplateSQL()
                {
                    TemplateId = "AB002",
                    SQLs = new List<SQLFields>()
                {
                    new SQLFields()
                    {
                        FieldLabels = new List<string>() { "CU_CUSTOMER_NAME", "CU_PHONE_NO" },
                        Query = "Select BUS_NAME as CU_CUSTOMER_NAME, BUS_PHONE as CU_PHONE_NO from MCS_BUS_CLIENT where CAN=@CU_CUSTOMER_NO"
                    }

                }
                });


                lock (xmlFileLock)
                {
                // XmlWriter.Create replaces any existing file at this path, and the writer is
                // closed inside the lock so the next request can open the file.
                XmlWriter myWriter = XmlWriter.Create("C://a.xml");

                XmlSerializer _serializer = new XmlSerializer(typeof(CorrSQLs));
                _serializer.Serialize(myWriter, corrsql);
                myWriter.Close();
                }
            }



            if (!IsPostBack)
            {
                // The IsPostBack check limits the startup script to the first request, so
                // postbacks do not run the widget update again.
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "NewScript", "updateWidgetsInPage('" + ODOWSettings.SessionContext.getUserId() + "');", true);
            }
        }
    }
}
