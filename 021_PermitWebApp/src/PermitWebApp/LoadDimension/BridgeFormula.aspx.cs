/*
 * Code-behind for a pop-up page that shows bridge-formula results for a vehicle's axle list and
 * lets the user rework and save the loads. On first load it reads the load-type flags and the axle
 * list from the shared session context, keeps both in ViewState and asks McsPermitAxleWgtService
 * for the per-row summary, the formula figures and the axle-group ratios, which fill two grids and
 * a set of text boxes. Calculate and Save & Close both go through reCalculate, which reads the
 * edited grid, spreads each row's loads back over its axles and runs the same service calls again.
 * Only Save & Close writes the reworked axle list back to the session context and runs the
 * client-side callParent() script. The session context comes from ChildSessionContext or
 * SessionContext depending on isFromEnquiry, so that flag must be set before anything reads the
 * context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using GenServiceLayer.Util;
using static PermitGenUtil.Util.OdowUtil;

using SettingsUtil = GenUtil.Util.IrpSettings;
using static GenUtil.Util.AppUtil;

using static GenServiceLayer.Util.ServiceUtil;

namespace PermitWebApp.LoadDimension
{
    public class BridgeFormula : GenUtil.Util.McsPageForPopUps
    {
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.GridView gvBridgeFormulaAxleSummary;
        protected System.Web.UI.HtmlControls.HtmlTableRow trButton;
        protected System.Web.UI.WebControls.Button btnCalculate;
        protected System.Web.UI.WebControls.Button btnSaveClose;
        protected System.Web.UI.WebControls.Label Label13;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.Label Label15;
        protected System.Web.UI.WebControls.Label Label16;
        protected System.Web.UI.WebControls.Label Label17;
        protected System.Web.UI.WebControls.Label Label18;
        protected System.Web.UI.WebControls.Label lblBaseLength;
        protected System.Web.UI.WebControls.TextBox txtBaseLength;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox txtNRSMoment;
        protected System.Web.UI.WebControls.TextBox txtRRSMoment;
        protected System.Web.UI.WebControls.TextBox txtERSMoment;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.TextBox txtNNearCOG;
        protected System.Web.UI.WebControls.TextBox txtRNearCOG;
        protected System.Web.UI.WebControls.TextBox txtENearCOG;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtWheelBaseWidth;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox txtNLSMoment;
        protected System.Web.UI.WebControls.TextBox txtRLSMoment;
        protected System.Web.UI.WebControls.TextBox txtELSMoment;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.TextBox txtNEccentricity;
        protected System.Web.UI.WebControls.TextBox txtREccentricity;
        protected System.Web.UI.WebControls.TextBox txtEEccentricity;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.TextBox txtNEquBendMoment;
        protected System.Web.UI.WebControls.TextBox txtREquBendMoment;
        protected System.Web.UI.WebControls.TextBox txtEEquBendMoment;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.TextBox txtNAllowGVW;
        protected System.Web.UI.WebControls.TextBox txtRAllowGVW;
        protected System.Web.UI.WebControls.TextBox txtEAllowGVW;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.Label Label14;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.TextBox txtNTotalGVW;
        protected System.Web.UI.WebControls.TextBox txtRTotalGVW;
        protected System.Web.UI.WebControls.TextBox txtETotalGVW;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.TextBox txtNAGVWR;
        protected System.Web.UI.WebControls.TextBox txtRAGVWR;
        protected System.Web.UI.WebControls.TextBox txtEAGVWR;
        protected System.Web.UI.WebControls.CustomValidator CustomValidatorBRG;
        protected System.Web.UI.WebControls.GridView gvAxleGroupRatio;

        /// <summary>
        /// Collects grid-read and validation messages during a request; appErrorsGlobal below is
        /// used only for the error raised when there is no axle data. Both are new per request
        /// because the page instance is.
        /// </summary>
        AppErrors appErrors = new AppErrors();
        AppErrors appErrorsGlobal = new AppErrors();

        /// <summary>
        /// Load-type flags kept in ViewState across postbacks; a 'R' shows the reduced-load columns
        /// and an 'E' the exceptional-load columns in SetGvBridgeFormulaAxleSummaryColumns. The
        /// first read with nothing stored saves and returns a one-element array holding 'N'.
        /// </summary>
        private char[] NormalReducedExeptionalF
        {
            get
            {
                if (ViewState["NormalReducedExeptionalF"] == null)
                {
                    char[] normalReducedExeptionalF = new[] { 'N' };
                    ViewState["NormalReducedExeptionalF"] = normalReducedExeptionalF;
                }
                return (char[])ViewState["NormalReducedExeptionalF"];
            }
            set
            {
                ViewState["NormalReducedExeptionalF"] = value;
            }
        }

        /// <summary>
        /// True when the query string flag decrypts to "Y"; it decides which session context every
        /// handler uses and whether the load boxes become editable. It defaults to false and is
        /// stored in ViewState on first read.
        /// </summary>
        private bool isFromEnquiry
        {
            get
            {
                if (ViewState["isFromEnquiry"] == null)
                {
                    ViewState["isFromEnquiry"] = false;
                }
                return (bool)ViewState["isFromEnquiry"];
            }
            set
            {
                ViewState["isFromEnquiry"] = value;
            }
        }

        /// <summary>
        /// The axle list received from the session context, kept in ViewState so postbacks can
        /// rebuild from it after CurrentData2 is cleared. It is never replaced by the reworked
        /// list, so each recalculation starts again from the axle data first received. The first
        /// read with nothing stored saves and returns an empty list.
        /// </summary>
        private List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVosGlobal
        {
            get
            {
                if (ViewState["PermitAxleWgtDtoVosGlobal"] == null)
                {
                    ViewState["PermitAxleWgtDtoVosGlobal"] = new List<PermitAxleWgtDtoVo>();
                }
                return (List<PermitAxleWgtDtoVo>)ViewState["PermitAxleWgtDtoVosGlobal"];
            }
            set
            {
                ViewState["PermitAxleWgtDtoVosGlobal"] = value;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {               
                setPageTitle(Resources.Text.ttlBridgeFormula);
                // Only an exact "Y" after decryption counts; a missing parameter or any other
                // value leaves the page in non-enquiry mode.
                isFromEnquiry = (Request.QueryString["isFromEnquiry"] != null && getCelticDecrypted(Request.QueryString["isFromEnquiry"].ToString().Trim()) == "Y") ? true : false;

                SessionContext sessionContext = null;
                if (isFromEnquiry)
                {
                    sessionContext = ODOWSettings.ChildSessionContext;
                }
                else
                {
                    sessionContext = ODOWSettings.SessionContext;
                }

                // CurrentData carries the load-type flags as JSON; when it deserializes to null
                // the default from NormalReducedExeptionalF is kept.
                char[] tmp = SerializationUtil.JsonDeSerializeObject<char[]>(sessionContext.CurrentData);
                if (tmp != null)
                {
                    this.NormalReducedExeptionalF = tmp;
                }

                if (sessionContext.CurrentData2 != null)
                {
                    PermitAxleWgtDtoVosGlobal = SerializationUtil.JsonDeSerializeObject<List<PermitAxleWgtDtoVo>>(sessionContext.CurrentData2);
                    
                }
                // CurrentData2 is consumed here and cleared, so later postbacks rely only on the
                // ViewState copy; reCalculate refills it only on save.
                sessionContext.CurrentData2 = null;

                var PermitAxleWgtDtoVos = PermitAxleWgtDtoVosGlobal;
                if (PermitAxleWgtDtoVos!=null && PermitAxleWgtDtoVos.Count>0)
                {
                    // Changes the ViewState list in place as well, since setMinusValuestoZero
                    // edits and returns the same list.
                    PermitAxleWgtDtoVos = setMinusValuestoZero(PermitAxleWgtDtoVos);
                    // With exactly one axle nothing is bound and no error is shown; the grids stay
                    // empty and btnCalculate keeps its markup visibility.
                    if (PermitAxleWgtDtoVos.Count>=2)
                    {
                        McsPermitAxleWgtService mcsPermitAxleWgtService = odowServiceLocator.getMcsPermitAxleWgtService();
                        List<BridgeFormulaAxleSummaryVo> bridgeFormulaAxleSummaryVos = mcsPermitAxleWgtService.getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos(PermitAxleWgtDtoVos, false);
                        // Reduced and exceptional results are requested only if at least one
                        // summary row has a positive load of that type.
                        bool allowreducedload = bridgeFormulaAxleSummaryVos.Where(a => a.ReducedLoad > 0).Count() > 0 ? true : false;
                        bool allowexceptionalload = bridgeFormulaAxleSummaryVos.Where(a => a.ExceptionalLoad > 0).Count() > 0 ? true : false;
                        List<BridgeFormulaSummaryCalcVo> bridgeFormulaSummaryCalcVos = odowServiceLocator.getMcsPermitAxleWgtService().computeNewBridgeFormula(bridgeFormulaAxleSummaryVos, PermitAxleWgtDtoVos, allowreducedload, allowexceptionalload);

                        // Column visibility is set before binding and follows the ViewState flags,
                        // not the two booleans passed in.
                        SetGvBridgeFormulaAxleSummaryColumns(allowreducedload,allowexceptionalload);
                        gvBridgeFormulaAxleSummary.DataSource = bridgeFormulaAxleSummaryVos;
                        gvBridgeFormulaAxleSummary.DataBind();

                        btnCalculate.Visible = true;
                        setBridgeCalcValue(bridgeFormulaSummaryCalcVos);

                        List<BridgeFormulaAxleGroupVo> bridgeFormulaAxleGroupVos = mcsPermitAxleWgtService.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos(PermitAxleWgtDtoVos, false);
                        mcsPermitAxleWgtService.computeAxleGroupRatio(bridgeFormulaAxleGroupVos);
                        gvAxleGroupRatio.DataSource = bridgeFormulaAxleGroupVos;
                        gvAxleGroupRatio.DataBind();
                    }                    
                }
                else
                {
                    // Reached when the session supplied no axles, including when CurrentData2 was
                    // null and the ViewState list is still empty.
                    appErrorsGlobal.addAppError(SettingsUtil.ApplicationMessages("GEN4088"));
                    SetValidateMessage(appErrorsGlobal);
                }

                // The button row appears only for the VCE permit category outside enquiry mode.
                if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.VCE && !isFromEnquiry)
                {
                    trButton.Visible = true;
                }
            }
        }


        protected void btnCalculate_Click(object sender, EventArgs e)
        {
            reCalculate(true);
        }

        /// <summary>
        /// Shared by both buttons: isFromCalculate true only redisplays the new figures, false also
        /// saves them to the session and notifies the parent window. Steps run in order: read the
        /// grid, spread its loads over the axles, check validity and normal loads, compute, rebind,
        /// then save if asked.
        /// </summary>
        private void reCalculate(bool isFromCalculate)
        {
            SessionContext sessionContext = null;
            if (isFromEnquiry)
            {
                sessionContext = ODOWSettings.ChildSessionContext;
            }
            else
            {
                sessionContext = ODOWSettings.SessionContext;
            }

            List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos = PermitAxleWgtDtoVosGlobal;
            if (PermitAxleWgtDtoVos != null && PermitAxleWgtDtoVos.Count>0)
            {
                PermitAxleWgtDtoVos = setMinusValuestoZero(PermitAxleWgtDtoVos);
                // Reading the grid can throw on non-numeric text and calls SetValidateMessage,
                // which can mark CustomValidatorBRG invalid before Page.IsValid is tested below.
                List<BridgeFormulaAxleSummaryVo> bridgeFormulaAxleSummaryVos = GetBridgeFormulaAxleSummaryVoFromGrid();
                List<PermitAxleWgtDtoVo> newPermitAxleWgtDtoVos = new List<PermitAxleWgtDtoVo>();
                // Built before the validity check so the reworked axle list matches exactly what
                // the grid showed at the click.
                newPermitAxleWgtDtoVos = sumvotoaxle(bridgeFormulaAxleSummaryVos, PermitAxleWgtDtoVos);
                // Page.IsValid reflects every validator on the page, including CustomValidatorBRG;
                // when false nothing is recomputed or saved and the old figures stay on screen.
                if (Page.IsValid)
                {
                    McsPermitAxleWgtService mcsPermitAxleWgtService = odowServiceLocator.getMcsPermitAxleWgtService();
                    bool allowreducedload = bridgeFormulaAxleSummaryVos.Where(a => a.ReducedLoad > 0).Count() > 0 ? true : false;
                    bool allowexceptionalload = bridgeFormulaAxleSummaryVos.Where(a => a.ExceptionalLoad > 0).Count() > 0 ? true : false;

                    //check if Normal load is greater than 0 then save otherwise not
                    if (bridgeFormulaAxleSummaryVos.Where(a => a.NormalLoad > 0).Count() <= 0)
                    {
                        appErrors.addAppError(SettingsUtil.ApplicationMessages("GEN4151", new[] { string.Empty }));
                        SetValidateMessage(appErrors);
                        return;
                    }

                    List<BridgeFormulaSummaryCalcVo> bridgeFormulaSummaryCalcVos = null;

                    bridgeFormulaSummaryCalcVos = mcsPermitAxleWgtService.computeNewBridgeFormula(bridgeFormulaAxleSummaryVos, newPermitAxleWgtDtoVos, allowreducedload, allowexceptionalload);

                    // Rebinding raises gvBridgeFormulaAxleSummary_RowDataBound again, which
                    // reapplies editability and the equipment-type text for each row.
                    gvBridgeFormulaAxleSummary.DataSource = bridgeFormulaAxleSummaryVos;
                    gvBridgeFormulaAxleSummary.DataBind();

                    setBridgeCalcValue(bridgeFormulaSummaryCalcVos);

                    List<BridgeFormulaAxleGroupVo> bridgeFormulaAxleGroupVos = mcsPermitAxleWgtService.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos(newPermitAxleWgtDtoVos, false);
                    mcsPermitAxleWgtService.computeAxleGroupRatio(bridgeFormulaAxleGroupVos);
                    gvAxleGroupRatio.DataSource = bridgeFormulaAxleGroupVos;
                    gvAxleGroupRatio.DataBind();
                    if (!isFromCalculate)
                    {
                        // The saved axle list is the per-axle split of the grid values, not the
                        // ViewState list, so the parent page receives the user's edits.
                        sessionContext.CurrentData2 = SerializationUtil.JsonSerializeObject(newPermitAxleWgtDtoVos);

                        // The script runs after the page returns to the browser; callParent must
                        // exist in the page's client script.
                        ScriptManager.RegisterStartupScript(Page, GetType(), "Callmyfunction", "callParent();", true);
                    }
                }
            }
            else
            {
                appErrorsGlobal.addAppError(SettingsUtil.ApplicationMessages("GEN4088"));
                SetValidateMessage(appErrorsGlobal);
            }
        }

        /// <summary>
        /// Returns copies of the axles with loads rebuilt from the summary rows; each row covers
        /// the next NoOfAxlePerVehicle axles in order, and each of those axles gets the row's load
        /// divided by that count. For rows of 2 and 3 axles with normal loads 10000 and 9000, axles
        /// 0 and 1 get 5000 and axles 2 to 4 get 3000. Axles past the rows' total keep their copied
        /// values.
        /// </summary>
        private List<PermitAxleWgtDtoVo> sumvotoaxle(List<BridgeFormulaAxleSummaryVo> BridgeFormulaAxleSummaryVos, List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos)
        {
            List<PermitAxleWgtDtoVo> newvo = new List<PermitAxleWgtDtoVo>();
            int i = 0;
            foreach (var item in PermitAxleWgtDtoVos)
            {
                // Copying through the PermitAxleWgtDtoVo constructor keeps the loads of the input
                // list unchanged by the assignments below.
                newvo.Add(new PermitAxleWgtDtoVo(item));
            }
            i = 0;
            foreach (var vo in BridgeFormulaAxleSummaryVos)
            {
                int nextStop = vo.NoOfAxlePerVehicle + i;
                int noOfAxlePerVehicle = vo.NoOfAxlePerVehicle;

                // i is not reset per row, so it carries across rows and marks where the next row's
                // axles begin.
                for (; i < nextStop; i++)
                {
                    // The division is decimal, and Convert.ToInt32 rounds it to the nearest
                    // integer with halves going to the even value: 1000 over 3 axles gives 333.33
                    // and stores 333, 5 over 2 gives 2.5 and stores 2. ReqWgtPerAxle is set to the
                    // same normal-load share.
                    newvo[i].NormalLoad = Convert.ToInt32(vo.NormalLoad / noOfAxlePerVehicle);
                    newvo[i].ReqWgtPerAxle = Convert.ToInt32(vo.NormalLoad / noOfAxlePerVehicle);
                    newvo[i].ReducedLoad = Convert.ToInt32(vo.ReducedLoad / noOfAxlePerVehicle);
                    newvo[i].ExceptionalLoad = Convert.ToInt32(vo.ExceptionalLoad / noOfAxlePerVehicle);

                }

            }
            return newvo;
        }

        /// <summary>
        /// Only turns columns on: columns 6 to 8 of the summary grid and 5 to 6 of the ratio grid
        /// for 'R', columns 9 to 11 and 7 to 8 for 'E'. Columns hidden in markup stay hidden when
        /// the flag is absent.
        /// </summary>
        private void SetGvBridgeFormulaAxleSummaryColumns(bool allowreducedload, bool allowexceptionalload)
        {
            char[] np = NormalReducedExeptionalF;
            if (np != null)
            {
                if (np.Contains('R'))
                {
                    gvBridgeFormulaAxleSummary.Columns[6].Visible = true;
                    gvBridgeFormulaAxleSummary.Columns[7].Visible = true;
                    gvBridgeFormulaAxleSummary.Columns[8].Visible = true;

                    gvAxleGroupRatio.Columns[5].Visible = true;
                    gvAxleGroupRatio.Columns[6].Visible = true;
                }
                if (np.Contains('E'))
                {
                    gvBridgeFormulaAxleSummary.Columns[9].Visible = true;
                    gvBridgeFormulaAxleSummary.Columns[10].Visible = true;
                    gvBridgeFormulaAxleSummary.Columns[11].Visible = true;

                    gvAxleGroupRatio.Columns[7].Visible = true;
                    gvAxleGroupRatio.Columns[8].Visible = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds one summary row per data row of gvBridgeFormulaAxleSummary from its labels and
        /// text boxes, in grid order, which sumvotoaxle relies on to line rows up with axles.
        /// </summary>
        private List<BridgeFormulaAxleSummaryVo> GetBridgeFormulaAxleSummaryVoFromGrid()
        {
            List<BridgeFormulaAxleSummaryVo> vos = new List<BridgeFormulaAxleSummaryVo>();
            int rowIndex = 1;

            foreach (GridViewRow row in gvBridgeFormulaAxleSummary.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    Label lblNoAxlePerVechcle = (Label)row.FindControl("lblNoAxlePerVechcle");
                    Label lblEquipmentType = (Label)row.FindControl("lblEquipmentType");
                    Label lblGAWR = (Label)row.FindControl("lblGAWR");
                    TextBox txtNormalLoad = (TextBox)row.FindControl("txtNormalLoad");
                    TextBox txtReducedLoad = (TextBox)row.FindControl("txtReducedLoad");
                    TextBox txtExceptionalLoad = (TextBox)row.FindControl("txtExceptionalLoad");
                    // decimal.Parse uses the current culture and throws on blank or non-numeric
                    // text; GAWR has no blank-to-zero fallback, unlike the three load boxes.
                    Decimal gawr = decimal.Parse(lblGAWR.Text.Trim());
                    // A blank load box counts as 0, so a row left empty adds nothing to the
                    // allow-reduced or allow-exceptional checks.
                    Decimal normalLoadTxt = decimal.Parse(txtNormalLoad.Text.Trim() == string.Empty ? "0" : txtNormalLoad.Text.Trim());
                    Decimal reducedLoadTxt = decimal.Parse(txtReducedLoad.Text.Trim() == string.Empty ? "0" : txtReducedLoad.Text.Trim());
                    Decimal exceptionalLoadTxt = decimal.Parse(txtExceptionalLoad.Text.Trim() == string.Empty ? "0" : txtExceptionalLoad.Text.Trim());

                    BridgeFormulaAxleSummaryVo vo = new BridgeFormulaAxleSummaryVo();
                    vo.NoOfAxlePerVehicle = int.Parse(lblNoAxlePerVechcle.Text);
                    // After binding the label shows the equipment-type description set in
                    // RowDataBound, so that text rather than the table code is what goes into
                    // EquipmentType.
                    vo.EquipmentType = lblEquipmentType.Text;
                    // Math.Round on decimal rounds halves to even by default, so 12.345 becomes
                    // 12.34 and 12.355 becomes 12.36.
                    vo.GAWR = Math.Round(gawr, 2);
                    vo.NormalLoad = Math.Round(normalLoadTxt, 2);
                    vo.ReducedLoad = Math.Round(reducedLoadTxt, 2);
                    vo.ExceptionalLoad = Math.Round(exceptionalLoadTxt, 2);

                    vos.Add(vo);
                    rowIndex++;
                }
            }

            // Whatever appErrors holds so far is pushed to the validator here, before the caller
            // tests Page.IsValid.
            SetValidateMessage(appErrors);
            return vos;
        }

        private List<BridgeFormulaAxleGroupVo> GetBridgeFormulaAxleGroupVoFromGrid()
        {
            List<BridgeFormulaAxleGroupVo> vos = new List<BridgeFormulaAxleGroupVo>();
            var users = GenUtil.Util.UtilSettings.SessionContext;

            foreach (GridViewRow row in gvAxleGroupRatio.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {

                    HiddenField hdfAxleGroup = (HiddenField)row.FindControl("hdfAxleGroup");
                    HiddenField hdfNoOfAxle = (HiddenField)row.FindControl("hdfNoOfAxle");
                    HiddenField hdfCummulativeInterAxleSpacing = (HiddenField)row.FindControl("hdfCummulativeInterAxleSpacing");
                    Label lblNormalLoad = (Label)row.FindControl("lblNormalLoad");
                    Label lblReducedLoad = (Label)row.FindControl("lblReducedLoad");
                    Label lblExceptionalLoad = (Label)row.FindControl("lblExceptionalLoad");
                    Label lblNoAxlePerVehicle = (Label)row.FindControl("lblNoAxlePerVehicle");
                    Label lblAllowableGroupWeigth = (Label)row.FindControl("lblAllowableGroupWeigth");
                    Int32 normalLoad = int.Parse(lblNormalLoad.Text.Trim() == string.Empty ? "0" : lblNormalLoad.Text.Trim());
                    Int32 reducedLoad = int.Parse(lblReducedLoad.Text.Trim() == string.Empty ? "0" : lblReducedLoad.Text.Trim());
                    Int32 exceptionalLoad = int.Parse(lblExceptionalLoad.Text.Trim() == string.Empty ? "0" : lblExceptionalLoad.Text.Trim());
                    Decimal cummulativeInterAxleSpacing = Convert.ToDecimal(hdfCummulativeInterAxleSpacing.Value.Trim());
                    BridgeFormulaAxleGroupVo vo = new BridgeFormulaAxleGroupVo(users.UserLanguagePref);
                    vo.AxleGroup = Convert.ToInt16(hdfAxleGroup.Value);
                    vo.NoOfAxle = Convert.ToInt32(hdfNoOfAxle.Value);
                    vo.NTotalWeightRequest = normalLoad;
                    vo.RTotalWeightRequest = reducedLoad;
                    vo.ETotalWeightRequest = exceptionalLoad;
                    vo.CummulativeInterAxleSpacing = cummulativeInterAxleSpacing;
                    vos.Add(vo);
                }
            }
            SetValidateMessage(appErrors);
            return vos;
        }

        /// <summary>
        /// Fills the result text boxes by matching each summary row's PropertiesLable against
        /// localized resource text, so row order does not matter and a row with no match is
        /// ignored. Base length fills only the single normal-load box; every other match fills the
        /// normal, reduced and exceptional boxes.
        /// </summary>
        private void setBridgeCalcValue(List<BridgeFormulaSummaryCalcVo> bridgeFormulaSummaryCalcVos)
        {
            foreach (BridgeFormulaSummaryCalcVo vo in bridgeFormulaSummaryCalcVos)
            {
                // The comparison is against getResource output, so the labels produced by the
                // service must be in the same language as this page's resources for any box to be
                // filled.
                if (vo.PropertiesLable == getResource(AppUtil.ResourceKeys.ttlBaseLengthW2))
                {
                    txtBaseLength.Text = vo.NormalLoadValue.Trim();

                    continue;
                }
                if (vo.PropertiesLable == getResource(AppUtil.ResourceKeys.ttlResisSummary))
                {
                    txtNRSMoment.Text = vo.NormalLoadValue.Trim();
                    txtRRSMoment.Text = vo.ReducedLoadValue.Trim();
                    txtERSMoment.Text = vo.ExceptionalLoadValue.Trim();
                    continue;
                }
                if (vo.PropertiesLable == getResource(AppUtil.ResourceKeys.ttlLoadingSummary) )
                {
                    txtNLSMoment.Text = vo.NormalLoadValue.Trim();
                    txtRLSMoment.Text = vo.ReducedLoadValue.Trim();
                    txtELSMoment.Text = vo.ExceptionalLoadValue.Trim();
                    continue;
                }
                if (vo.PropertiesLable == getResource(AppUtil.ResourceKeys.ttlEquBendingMoment) )
                {
                    txtNEquBendMoment.Text = vo.NormalLoadValue.Trim();
                    txtREquBendMoment.Text = vo.ReducedLoadValue.Trim();
                    txtEEquBendMoment.Text = vo.ExceptionalLoadValue.Trim();
                    continue;
                }
                if (vo.PropertiesLable == getResource(AppUtil.ResourceKeys.ttlDistFromNearCOG))
                {
                    txtNNearCOG.Text = vo.NormalLoadValue.Trim();
                    txtRNearCOG.Text = vo.ReducedLoadValue.Trim();
                    txtENearCOG.Text= vo.ExceptionalLoadValue.Trim();
                    continue;
                }
                if (vo.PropertiesLable == getResource(AppUtil.ResourceKeys.ttlEccentricity))
                {
                    txtNEccentricity.Text = vo.NormalLoadValue.Trim();
                    txtREccentricity.Text = vo.ReducedLoadValue.Trim();
                    txtEEccentricity.Text = vo.ExceptionalLoadValue.Trim();
                    continue;
                }
                if (vo.PropertiesLable == getResource(AppUtil.ResourceKeys.ttlAllowGVW))
                {
                    txtNAllowGVW.Text = vo.NormalLoadValue.Trim();
                    txtRAllowGVW.Text = vo.ReducedLoadValue.Trim();
                    txtEAllowGVW.Text = vo.ExceptionalLoadValue.Trim();
                    continue;
                }
                if (vo.PropertiesLable == getResource(AppUtil.ResourceKeys.ttlValueForGVW))
                {
                    txtNTotalGVW.Text = vo.NormalLoadValue.Trim();
                    txtRTotalGVW.Text = vo.ReducedLoadValue.Trim();
                    txtETotalGVW.Text = vo.ExceptionalLoadValue.Trim();
                    continue;
                }
                if (vo.PropertiesLable == getResource(AppUtil.ResourceKeys.ttlAllAxleGroupWtRatio))
                {
                    txtNAGVWR.Text = vo.NormalLoadValue.Trim();
                    txtRAGVWR.Text = vo.ReducedLoadValue.Trim();
                    txtEAGVWR.Text = vo.ExceptionalLoadValue.Trim();
                }
            }
        }

        /// <summary>
        /// Errors are checked first, then plain messages; either one marks CustomValidatorBRG
        /// invalid with the same combined text. With neither it leaves the validator's state as it
        /// was and returns it.
        /// </summary>
        private Boolean SetValidateMessage(AppErrors appErrors)
        {
            if (extractErrors(appErrors) != null)
            {
                CustomValidatorBRG.IsValid = false;
                CustomValidatorBRG.ErrorMessage = extractString(appErrors);
            }
            else if (extractMessages(appErrors) != null)
            {
                CustomValidatorBRG.IsValid = false;
                CustomValidatorBRG.ErrorMessage = extractString(appErrors);
            }
            return CustomValidatorBRG.IsValid;
        }

        /// <summary>
        /// Runs for each data row during binding: for VCE permits it attaches changeWeight client
        /// handlers to the three load boxes and makes them editable outside enquiry mode, then
        /// replaces the equipment-type code with its description.
        /// </summary>
        protected void gvBridgeFormulaAxleSummary_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                SessionContext sessionContext = null;
                if (isFromEnquiry)
                {
                    sessionContext = ODOWSettings.ChildSessionContext;
                }
                else
                {
                    sessionContext = ODOWSettings.SessionContext;
                }
                if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    TextBox txtNormalLoad = (TextBox)e.Row.FindControl("txtNormalLoad");
                    TextBox txtReducedLoad = (TextBox)e.Row.FindControl("txtReducedLoad");
                    TextBox txtExceptionalLoad = (TextBox)e.Row.FindControl("txtExceptionalLoad");
                    if (!isFromEnquiry)
                    {
                        txtNormalLoad.ReadOnly = false;
                        txtReducedLoad.ReadOnly = false;
                        txtExceptionalLoad.ReadOnly = false;
                    }
                    // The normal-load box triggers changeWeight on blur, the reduced and
                    // exceptional boxes on change; changeWeight has to be defined in the page's
                    // client script.
                    txtNormalLoad.Attributes.Add("onblur", " return changeWeight(this);");
                    txtReducedLoad.Attributes.Add("onchange", "return changeWeight(this);");
                    txtExceptionalLoad.Attributes.Add("onchange", "return changeWeight(this);");                    
                }

                Label lblEquipmentType = (Label)e.Row.FindControl("lblEquipmentType");
                string eqpType = lblEquipmentType.Text.Trim();
                // The code table is fetched again for every data row, so a grid with many rows
                // makes as many calls to the code table service.
                List<CodeTableDto> vos = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
                if (vos.Where(a => a.TableCode == eqpType).Count() > 0)
                {
                    // Only the exact preference "E" selects TableE; any other value, including
                    // null, selects TableF.
                    if (sessionContext.UserLanguagePref == "E")
                    {
                        eqpType = vos.Find(a => a.TableCode == eqpType).TableE;
                    }
                    else
                    {
                        // When the code has no entry in the table the label keeps the raw code
                        // text.
                        eqpType = vos.Find(a => a.TableCode == eqpType).TableF;
                    }                    
                }
                lblEquipmentType.Text = eqpType;
            }
        }

        protected void btnSaveClose_Click(object sender, EventArgs e)
        {
            reCalculate(false);
        }

        /// <summary>
        /// Turns -1 into 0 for each of the nine listed numeric fields of every axle, so the service
        /// calls see zero instead of -1. It edits the list's items in place and returns the same
        /// list, so callers see the change through either reference.
        /// </summary>
        public List<PermitAxleWgtDtoVo> setMinusValuestoZero(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos)
        {
            foreach (var item in PermitAxleWgtDtoVos)
            {
                item.ExceptionalLoad = item.ExceptionalLoad == -1 ? 0 : item.ExceptionalLoad;
                item.InterAxleSpacing = item.InterAxleSpacing == -1 ? 0 : item.InterAxleSpacing;
                item.MfgRating = item.MfgRating == -1 ? 0 : item.MfgRating;
                item.NbrOfTires = item.NbrOfTires == -1 ? 0 : item.NbrOfTires;
                item.NormalLoad = item.NormalLoad == -1 ? 0 : item.NormalLoad;
                item.ReducedLoad = item.ReducedLoad == -1 ? 0 : item.ReducedLoad;
                item.ReqWgtPerAxle = item.ReqWgtPerAxle == -1 ? 0 : item.ReqWgtPerAxle;
                item.TireRating = item.TireRating == -1 ? 0 : item.TireRating;
                item.TireWidth = item.TireWidth == -1 ? 0 : item.TireWidth;


            }
            return PermitAxleWgtDtoVos;
        }
    }
}
