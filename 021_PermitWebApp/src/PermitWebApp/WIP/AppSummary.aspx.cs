/*
 * Shows an application summary in a popup: on first load it decrypts the "para" query value and
 * passes its account, year and sequence numbers to the summary user control.
 */
using GenServiceLayer.Util;
using GenUtil.Util;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PermitWebApp.WIP
{
    public partial class AppSummary : McsPageForPopUps
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Assigned on every request, postbacks included, so the control always reports through
            // this page's validator.
            UCApplicationSummary1.ParentCustomValidator = CustomValidator2;
            if (!Page.IsPostBack)
            {
                if (!String.IsNullOrEmpty(Request.QueryString["para"]))
                {
                    // Expects at least three comma-separated values in the order account, year,
                    // sequence; fewer throws IndexOutOfRangeException, and extra ones are ignored.
                    String[] parameter = ServiceUtil.getCelticDecrypted(Request.QueryString["para"].ToString()).Split(',');
                    int accountNbr = StringUtil.ConvertToInt(parameter[0]);
                    int permitYear = StringUtil.ConvertToInt(parameter[1]);
                    int sequenceNbr = StringUtil.ConvertToInt(parameter[2]);
                    UCApplicationSummary1.FillApplicationSummary(accountNbr, permitYear, sequenceNbr);
                }
      
            }
        }
    }
}
