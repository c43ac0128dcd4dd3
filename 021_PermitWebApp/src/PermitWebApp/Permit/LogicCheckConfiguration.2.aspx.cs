/*
 * On a first load, sets the help link and adapts a logic-check configuration page to the
 * configuration function held in the session context. A chain of string comparisons on IrpFunction
 * chooses the sub-module caption and hides the panels and rows that do not apply to that function.
 * After the branches, PopulateSaveXml runs with the same session context. Each section panel then
 * gets a caption that joins its label with a logic-checks or authority-issue-threshold suffix.
 * Postbacks skip all of this, so these settings must survive between requests on the controls
 * themselves.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GenUtil.Util;
using Resources;
using System.Xml.Serialization;
using GenServiceLayer;
using GenUtil.Util.OO;

namespace PermitWebApp.Permit
{
    public partial class LogicCheckConfiguration : McsPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything below runs only on the first request. Moving any of it outside this check
            // would redo the layout and call PopulateSaveXml again on every postback.
            if (!Page.IsPostBack)
            {
                SessionContext sessionContext = ODOWSettings.SessionContext;
                HelpUtil.setHelpLink(btnHelp, sessionContext, "Configurability");
                // The comparisons are exact and case-sensitive. A value that matches no branch
                // hides nothing and keeps the default captions, yet still reaches PopulateSaveXml
                // and the caption code below.
                if (sessionContext.IrpFunction == "SINGLE_TRIP_PERMIT_CONF")
                {
                    lblConfSubModule.Text = Resources.Text.lblSingleConf;
                    // Single-trip configuration hides the length, width, weight and overhang
                    // sections, which every VCE branch below also hides, but it keeps the height
                    // section.
                    pnlLengthSec.Visible=false;
                    pnlWidthSec.Visible = false;
                    pnlWgtSec.Visible = false;
                    pnlOverhangSec.Visible = false;
                    
                    lblIntAxlSpc.Text = Text.lblIntAxlSpcWithinHta;
                    
                    // For single trip, the reduced-load and exceptional-load rows are swapped for
                    // the reduced-load period header and details. No other branch sets those two
                    // panels visible, so elsewhere they keep their markup setting.
                    trReducedLoad.Visible = false;
                    trExceptionalLoad.Visible = false;
                    pnlReducedLoadperiodHdr.Visible = true;
                    pnlReducedLoadperiodDetails.Visible = true;
                    

                }
                else if (sessionContext.IrpFunction == "PROJECT_PERMIT_CONF")
                {
                    lblConfSubModule.Text = Resources.Text.lblProjectConf; 
                    // The project, conventional, mobile-crane and road-building branches all use
                    // this requested-weight caption; single trip keeps the label's default text.
                    lblReqWgtNormal.Text = Resources.Text.lblUCRequestedWeightN; // UC - Requested
                           
                    // Project configuration keeps length, width, height and overhang, and drops
                    // the weight, load-destined and distance sections along with the
                    // exceptional-load and height-for-FBT rows.
                    pnlWeightSec.Visible = false;
                    pnlLdDestinedSec.Visible = false;
                    trIntrAxlSpcExceedHta.Visible = false;
                    pnlTDist.Visible = false;
                    pnlTotalDist.Visible = false;
                    pnlTotalDistBorder.Visible = false;
                    trExceptionalLoad.Visible = false;
                    trHeightForFbt.Visible = false;
                   
                }
                else if (sessionContext.IrpFunction == "CONVENTIONAL_VCE_CONF")
                {
                    lblConfSubModule.Text = Resources.Text.lblConVceConf;
                    lblReqWgtNormal.Text = Resources.Text.lblUCRequestedWeightN; // UC - Requested
                    // The three VCE branches are identical apart from the sub-module caption. All
                    // three hide the same sixteen panels and rows, and they leave the weight-chart
                    // section shown, so a change to one usually has to be copied into the other
                    // two.
                    ModuleLbl.Text = Text.lblLogicChecks;

                    pnlLengthSec.Visible = false;
                    pnlWidthSec.Visible = false;
                    pnlHeightSec.Visible = false;
                    pnlWgtSec.Visible = false;
                    pnlWeightSec.Visible = false;
                    pnlOverhangSec.Visible = false;
                    pnlLdDestinedSec.Visible = false;
                    pnlBFHeader.Visible = false;
                    pnlAGVWRSec.Visible = false;
                    pnlPvmtFactSec.Visible = false;
                    pnlAxleUnitLoadingSec.Visible = false;
                    pnlAxleGroupLoadingSec.Visible = false;
                    pnlTDist.Visible = false;
                    pnlTotalDist.Visible = false;
                    pnlTotalDistBorder.Visible = false;
                    trIntrAxlSpcExceedHta.Visible = false;
                }

                else if (sessionContext.IrpFunction == "MOBILE_CRANE_VCE_CONF")
                {
                    // Same layout as the conventional VCE branch, with the mobile-crane caption.
                    lblConfSubModule.Text = Resources.Text.lblMobCraneVceConf;
                    lblReqWgtNormal.Text = Resources.Text.lblUCRequestedWeightN; // UC - Requested
                    ModuleLbl.Text = Text.lblLogicChecks;

                    pnlLengthSec.Visible = false;
                    pnlWidthSec.Visible = false;
                    pnlHeightSec.Visible = false;
                    pnlWgtSec.Visible = false;
                    pnlWeightSec.Visible = false;
                    pnlOverhangSec.Visible = false;
                    pnlLdDestinedSec.Visible = false;
                    pnlBFHeader.Visible = false;
                    pnlAGVWRSec.Visible = false;
                    pnlPvmtFactSec.Visible = false;
                    pnlAxleUnitLoadingSec.Visible = false;
                    pnlAxleGroupLoadingSec.Visible = false;
                    pnlTDist.Visible = false;
                    pnlTotalDist.Visible = false;
                    pnlTotalDistBorder.Visible = false;
                    trIntrAxlSpcExceedHta.Visible = false;
                }

                else if (sessionContext.IrpFunction == "ROAD_BUILDING_MACHINE_VCE_CONF")
                {
                    // Same layout as the conventional VCE branch, with the road-building-machine
                    // caption.
                    lblConfSubModule.Text = Resources.Text.lblRoadBulMachineVceConf;
                    lblReqWgtNormal.Text = Resources.Text.lblUCRequestedWeightN; // UC - Requested
                    ModuleLbl.Text = Text.lblLogicChecks;

                    pnlLengthSec.Visible = false;
                    pnlWidthSec.Visible = false;
                    pnlHeightSec.Visible = false;
                    pnlWgtSec.Visible = false;
                    pnlWeightSec.Visible = false;
                    pnlOverhangSec.Visible = false;
                    pnlLdDestinedSec.Visible = false;
                    pnlBFHeader.Visible = false;
                    pnlAGVWRSec.Visible = false;
                    pnlPvmtFactSec.Visible = false;
                    pnlAxleUnitLoadingSec.Visible = false;
                    pnlAxleGroupLoadingSec.Visible = false;
                    pnlTDist.Visible = false;
                    pnlTotalDist.Visible = false;
                    pnlTotalDistBorder.Visible = false;
                    trIntrAxlSpcExceedHta.Visible = false;
                }

                // Called once per first load, after visibility is decided and whichever branch
                // matched, including none.
                PopulateSaveXml(sessionContext, true);


                // Captions are set for every panel, even ones hidden above, so showing a panel
                // again later needs no extra caption work. Each takes the form section label, a
                // spaced dash, then the suffix.
                pnlLengthSec.GroupingText = Text.lblLength + " - " + Text.lblLogicChecks;
                pnlWidthSec.GroupingText = Text.lblWidth + " - " + Text.lblLogicChecks;
                pnlHeightSec.GroupingText = Text.lblHeight + " - " + Text.lblLogicChecks;
                pnlWgtSec.GroupingText = Text.lblWgt + " - " + Text.lblLogicChecks;
                pnlWeightSec.GroupingText = Text.lblWeight + " - " + Text.lblLogicChecks;
                pnlWgtChartSec.GroupingText = Text.lblWgtChart + " - " + Text.lblLogicChecks;
                pnlOverhangSec.GroupingText = Text.lblOverhang + " - " + Text.lblLogicChecks;
                // The load-destined, AGVWR, pavement, axle-unit and axle-group sections use the
                // authority-issue-threshold suffix. The remaining sections use the logic-checks
                // suffix.
                pnlLdDestinedSec.GroupingText = Text.lblLdDestined + " - " + Text.lblAuthIssuThreshold;
                pnlAGVWRSec.GroupingText = Text.lbAGVWR + " - " + Text.lblAuthIssuThreshold;
                pnlPvmtFactSec.GroupingText = Text.lblPvmtConsideration + " - " + Text.lblAuthIssuThreshold;
                pnlAxleUnitLoadingSec.GroupingText = Text.lblAxleUnitLoading + " - " + Text.lblAuthIssuThreshold;
                pnlAxleGroupLoadingSec.GroupingText = Text.lblAxleGrpLoading + " - " + Text.lblAuthIssuThreshold;
                // The two total-distance panels get captions here, but the enclosing pnlTDist is
                // not captioned in this method.
                pnlTotalDist.GroupingText = Text.lblWithinElreria + " - " + Text.lblLogicChecks;
                pnlTotalDistBorder.GroupingText = Text.lblBorderCrossing + " - " + Text.lblLogicChecks;
            }
        }
    }
}
