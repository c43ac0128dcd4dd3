using System;
using System.Web.UI.WebControls;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace WebApp.UserControl
{
    /// <summary>
    /// The enquiry view of one permit definition: its general, fees-and-logic and conditions
    /// views, in tabs, with a Back button that returns to the search.
    /// </summary>
    public partial class InquiryPermitDefinitionView : System.Web.UI.UserControl
    {
        public delegate void BackBtnDelegate(object sender, EventArgs e);

        public event BackBtnDelegate BackBtnEvent;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// node.Value holds the kind of enquiry, the permit code and the definition sequence,
        /// separated by ODOWConstants.CmndStrSep.
        /// </summary>
        public void InquiryShowHidePnl(TreeNode node, String pageHeader)
        {
            char[] cmndStrSep = { ODOWConstants.CmndStrSep };
            this.DoShowHidePnls(Convert.ToString(node.Value).Split(cmndStrSep), pageHeader);
        }

        /// <summary>
        /// allvalues[1] is the permit code and allvalues[2] the definition sequence number.
        /// </summary>
        public void DoShowHidePnls(String[] allvalues, String pageHeader, bool async = false)
        {
            string permitCode = allvalues.Length > 1 ? allvalues[1].Trim() : string.Empty;
            int permitSeqNbr = allvalues.Length > 2 ? StringUtil.ConvertToInt(allvalues[2].Trim()) : -1;
            lblPageHeader.Text = pageHeader;

            PermitDefinitionGeneralView1.PermitCode = permitCode;
            PermitDefinitionGeneralView1.PermitSeqNbr = permitSeqNbr;
            PermitDefinitionGeneralView1.fillAllDetails(permitCode, permitSeqNbr);

            PermitDefinitionFeeLogicView1.PermitCode = permitCode;
            PermitDefinitionFeeLogicView1.PermitSeqNbr = permitSeqNbr;
            PermitDefinitionFeeLogicView1.fillFeeLogicDetails(permitCode, permitSeqNbr);

            PermitDefinitionConditionView1.PermitCode = permitCode;
            PermitDefinitionConditionView1.PermitSeqNbr = permitSeqNbr;
            PermitDefinitionConditionView1.fillConditionDetails(permitCode, permitSeqNbr);

            if (!async)
            {
                MainPnlContainer.ActiveTabIndex = 0;
            }
        }

        protected void BackBtn_Click(object sender, EventArgs e)
        {
            if (BackBtnEvent != null)
            {
                BackBtnEvent(sender, e);
            }
        }
    }
}
