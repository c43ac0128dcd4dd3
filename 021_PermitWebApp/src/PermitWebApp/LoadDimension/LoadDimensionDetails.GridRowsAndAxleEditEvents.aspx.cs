/*
 * Reads load rows from the load-details grid into value objects and handles the events of the
 * page's axle panels. The grid reader takes every field from hidden controls in each row. It turns
 * "N/A" sizes into zero and blank axle counts into null. The two bridge-formula handlers send
 * those rows to the load-dimension service's axle validation, together with axle rows and
 * special-field parameters from the user controls and the supplement fetched by permit keys from
 * the session. When the page stays valid, they store the axle rows and a switch array as JSON in
 * the session context and emit client script that opens the bridge-formula page in a new window.
 * The other handlers reset the SVceNO boxes, adjust axle counts or values when radio selections
 * change, and lock or unlock the vehicle-group text boxes.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Data;
using GenUtil.Util;
using GenUtil.Dto.OO.Vo;
using System.Web.UI;
using GenUtil.Util.OO;
using System.Linq;
using GenUtil.Dto.OO;
using PermitWebApp.UserControl;
using System.ComponentModel;
namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        /// <summary>
        /// Builds one value object per data row, in grid order, through getMcsPermitLoadChartDtoVo.
        /// With skipSelected true, the row whose index equals the grid's SelectedIndex is left out.
        /// When nothing is selected, SelectedIndex is -1, no row matches and every data row is
        /// returned.
        /// </summary>
        protected List<PermitLoadChartValDtoVo> GetRowsFromLoadDetailsGrid(Boolean skipSelected)
        {
            List<PermitLoadChartValDtoVo> lstPermitLoadChartValDtoVo = new List<PermitLoadChartValDtoVo>();
            foreach (GridViewRow drv in this.gvLoadDetails.Rows)
            {
                if (drv.RowType == DataControlRowType.DataRow)
                {
                    // A row is skipped only when both conditions hold. For example, with three
                    // rows, row 1 selected and skipSelected true, rows 0 and 2 are returned; with
                    // skipSelected false, all three are returned.
                    if (!((drv.RowIndex == this.gvLoadDetails.SelectedIndex) && (skipSelected)))
                    {
                        PermitLoadChartValDtoVo dvoVo = getMcsPermitLoadChartDtoVo(drv);
                        lstPermitLoadChartValDtoVo.Add(dvoVo);
                    }
                }
            }
            return lstPermitLoadChartValDtoVo;
        }

        /// <summary>
        /// Returns the value object for the row at SelectedIndex. If no data row matches, it
        /// returns the empty object constructed on the first line rather than null, so a caller
        /// cannot test for null to detect that nothing is selected.
        /// </summary>
        protected PermitLoadChartValDtoVo GetselectedFromLoadDetailsGrid()
        {
            PermitLoadChartValDtoVo dvoVo = new PermitLoadChartValDtoVo();
            foreach (GridViewRow drv in this.gvLoadDetails.Rows)
            {
                if (drv.RowType == DataControlRowType.DataRow)
                {
                    if ((drv.RowIndex == this.gvLoadDetails.SelectedIndex))
                    {
                        dvoVo = getMcsPermitLoadChartDtoVo(drv);
                    }
                }
            }
            return dvoVo;
        }

        /// <summary>
        /// Maps one grid row to a value object by finding each hidden field by its ID and copying
        /// its Value. Each FindControl result is cast and dereferenced directly, so every listed
        /// control ID must exist in the row template or a NullReferenceException follows. Numeric
        /// fields go through Convert or Parse and throw on non-numeric text, except RearOverhang,
        /// which uses TryParse.
        /// </summary>
        private PermitLoadChartValDtoVo getMcsPermitLoadChartDtoVo(GridViewRow row)
        {
            PermitLoadChartValDtoVo dvoVo = new PermitLoadChartValDtoVo();
            HiddenField hfServiceType = (HiddenField)row.FindControl("hfLoadCategory");
            dvoVo.LoadCategory = hfServiceType.Value;
            HiddenField hfOtherLdCat = (HiddenField)row.FindControl("hdfOtherLdCat");
            dvoVo.OtherLdCat = hfOtherLdCat.Value;
            HiddenField hfAuthMvtOfE = (HiddenField)row.FindControl("hfAuthMvtOfE");
            dvoVo.AuthorizingLoadDescE = hfAuthMvtOfE.Value;
            HiddenField hfAuthMvtOfF = (HiddenField)row.FindControl("hfAuthMvtOfF");
            dvoVo.AuthorizingLoadDescF = hfAuthMvtOfF.Value;
            HiddenField hfLoadSubType = (HiddenField)row.FindControl("hfLoadSubType");
            dvoVo.LoadSubCategory = hfLoadSubType.Value;
            HiddenField hfLoadType = (HiddenField)row.FindControl("hfLoadType");
            dvoVo.ALoadType = hfLoadType.Value;
            HiddenField hfEquipType = (HiddenField)row.FindControl("hfEquipType");
            // For a free-text equipment type, the user's own text goes to VehicleType. The hidden
            // field itself is then overwritten with the word for the current language preference,
            // so a row holding "AUTRES" reads back as "OTHER" in an English session. EquipType
            // receives this rewritten value, and the control keeps it for the rest of the request.
            if (hfEquipType.Value == "OTHER" || hfEquipType.Value == "AUTRES")
            {
                HiddenField hfOtherEquip = (HiddenField)row.FindControl("hfOtherEquipValue");
                dvoVo.VehicleType = hfOtherEquip.Value;
                if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    hfEquipType.Value = "OTHER";
                }
                else
                {
                    hfEquipType.Value = "AUTRES";
                }
            }
            dvoVo.EquipType = hfEquipType.Value;
            HiddenField hfWidthHtaOnly = (HiddenField)row.FindControl("hfWidthHtaOnly");
            dvoVo.WidthHtaOnly = hfWidthHtaOnly.Value;
            HiddenField hfAllwdWidthMultiLane = (HiddenField)row.FindControl("hfAllwdWidthMultiLane");
            // Each allowed-size field holds either the exact, case-sensitive text "N/A", which
            // maps to 0m, or a number in text, which Convert.ToDecimal parses with the current
            // culture. A blank value is neither, so it reaches Convert.ToDecimal.
            if (hfAllwdWidthMultiLane.Value == "N/A")
            {
                dvoVo.AllwdWidthMultiLane = 0m;
            }
            else
            {
                dvoVo.AllwdWidthMultiLane = Convert.ToDecimal(hfAllwdWidthMultiLane.Value);
            }
            HiddenField hfAllwdWidthTwoLane = (HiddenField)row.FindControl("hfAllwdWidthTwoLane");
            // Same "N/A"-to-zero rule as the multi-lane width; the height and length fields below
            // follow it too.
            if (hfAllwdWidthTwoLane.Value == "N/A")
            {
                dvoVo.AllwdWidthTwoLane = 0m;
            }
            else
            {
                dvoVo.AllwdWidthTwoLane = Convert.ToDecimal(hfAllwdWidthTwoLane.Value);
            }
            HiddenField hfHeightHtaOnly = (HiddenField)row.FindControl("hfHeightHtaOnly");
            dvoVo.HeightHtaOnly = hfHeightHtaOnly.Value;
            HiddenField hfAllwdHeight = (HiddenField)row.FindControl("hfAllwdHeight");
            if (hfAllwdHeight.Value == "N/A")
            {
                dvoVo.AllwdHeight = 0m;
            }
            else
            {
                dvoVo.AllwdHeight = Convert.ToDecimal(hfAllwdHeight.Value);
            }
            HiddenField hfLengthHtaOnly = (HiddenField)row.FindControl("hfLengthHtaOnly");
            dvoVo.LengthHtaOnly = hfLengthHtaOnly.Value;
            HiddenField hfAllwdLength = (HiddenField)row.FindControl("hfAllwdLength");
            if (hfAllwdLength.Value == "N/A")
            {
                dvoVo.AllwdLength = 0m;
            }
            else
            {
                dvoVo.AllwdLength = Convert.ToDecimal(hfAllwdLength.Value);
            }
            HiddenField hfWeightHtaOnly = (HiddenField)row.FindControl("hfWeightHtaOnly");
            dvoVo.WeightHtaOnly = hfWeightHtaOnly.Value;
            HiddenField hfWeightStdOnly = (HiddenField)row.FindControl("hfWeightStdOnly");
            dvoVo.WeightStdOnly = hfWeightStdOnly.Value;
            HiddenField hfWeightSpcOnly = (HiddenField)row.FindControl("hfWeightSpcOnly");
            dvoVo.WeightSpcOnly = hfWeightSpcOnly.Value;
            HiddenField hdfWeightEnhOnly = (HiddenField)row.FindControl("hdfWeightEnhOnly");
            dvoVo.WeightEnhOnly = hdfWeightEnhOnly.Value;
            // ChkDelete carries the row's delete checkbox, so a caller that receives every row can
            // still tell which ones the user marked.
            CheckBox cBox = (CheckBox)row.FindControl("chkDelLoadDetails");
            dvoVo.ChkDelete = cBox.Checked;
            HiddenField hdfLoadId = (HiddenField)row.FindControl("hdfLoadId");
            // LoadId is required: Int32.Parse throws on blank or non-numeric text, unlike the axle
            // counts below, which accept blank.
            dvoVo.LoadId = Int32.Parse(hdfLoadId.Value.Trim());
            HiddenField hdfMake = (HiddenField)row.FindControl("hdfMake");
            dvoVo.Make = hdfMake.Value.Trim();
            HiddenField hdfModelNbr = (HiddenField)row.FindControl("hdfModelNbr");
            dvoVo.ModelNbr = hdfModelNbr.Value.Trim();
            HiddenField hdfSerialNbr = (HiddenField)row.FindControl("hdfSerialNbr");
            dvoVo.SerialNbr = hdfSerialNbr.Value.Trim();
            HiddenField hdfUnitNbr = (HiddenField)row.FindControl("hdfUnitNbr");
            dvoVo.UnitNbr = hdfUnitNbr.Value.Trim();
            HiddenField hdfVin = (HiddenField)row.FindControl("hdfVin");
            dvoVo.Vin = hdfVin.Value.Trim();
            HiddenField hdfNbrOfAxle = (HiddenField)row.FindControl("hdfNbrOfAxle");
            HiddenField hdfVCENO = (HiddenField)row.FindControl("hdfVCENo");
            dvoVo.VceFileNbr = hdfVCENO.Value.Trim();
            // A blank or whitespace-only axle count becomes null rather than zero, so "not
            // entered" stays distinct from an entered 0. For example, "  " trims to empty and
            // gives null, while " 4 " gives 4.
            if (hdfNbrOfAxle.Value.Trim() == string.Empty)
            {
                dvoVo.NbrOfAxle = null;
            }
            else
            {

                dvoVo.NbrOfAxle = Convert.ToInt32(hdfNbrOfAxle.Value.Trim());
            }
            HiddenField hfRearOverhang = (HiddenField)row.FindControl("hfRearOverhang");
            // Blank also maps to null here, but non-blank text is parsed with TryParse, so
            // unparseable text becomes 0 instead of throwing. For example, "12" gives 12m and
            // "abc" gives 0m.
            if (hfRearOverhang.Value.Trim() == string.Empty)
            {
                dvoVo.RearOverhang = null;
            }
            else
            {
                decimal lfRearOverhang = 0.000m;
                decimal.TryParse(hfRearOverhang.Value.Trim(), out lfRearOverhang);
                dvoVo.RearOverhang = lfRearOverhang;
            }
            HiddenField hfNbrOfAxleBoomDly = (HiddenField)row.FindControl("hdfNbrOfAxleBoomDly");
            // The boom-dolly axle count follows the same blank-to-null rule as the axle count, and
            // Convert.ToInt32 throws on other non-numeric text.
            if (hfNbrOfAxleBoomDly.Value.Trim().Equals(string.Empty))
            {
                dvoVo.NbrOfAxleBoomDly = null;
            }
            else
            {
                dvoVo.NbrOfAxleBoomDly = Convert.ToInt32(hfNbrOfAxleBoomDly.Value.Trim());
            }
            HiddenField hfSpcWgtNbr = (HiddenField)row.FindControl("hdfSpcWgtNbr");
            dvoVo.SpcWgtNbr = hfSpcWgtNbr.Value.Trim();

            HiddenField hfCommercialVehicle = (HiddenField)row.FindControl("hdfCVI");
            dvoVo.IsCommercialVehicle = hfCommercialVehicle.Value.Trim();

            return dvoVo;
        }


        /// <summary>
        /// Counts grid rows whose special-weight flag is exactly "Y". The selected row is included,
        /// since GetRowsFromLoadDetailsGrid is called with false, and "y" is not counted.
        /// </summary>
        private int GetSpecilWeightCount()
        {
            int count = GetRowsFromLoadDetailsGrid(false).Where(a => a.WeightSpcOnly == "Y").Count();
            return count;
        }

        /// <summary>
        /// Validates the first axle panel's data. If the page stays valid, it passes the axle rows
        /// to the bridge-formula page through the session context and opens that page in a new
        /// browser window.
        /// </summary>
        void UCAxleDescriptionEdit_BridgeFormulaClicked(object sender, EventArgs e)
        {

            AppErrors lifetimeErrorList = new AppErrors();
            AppErrors overrideMsgList = new AppErrors();
            AppErrors warningMsgList = new AppErrors();

            SessionContext sessionContext = UtilSettings.SessionContext;
            String StrAxlOrLoad = string.Empty;
            // The validator receives the first axle-description label as its prefix only for OPT-2
            // and OPT-3 panel types, compared case-insensitively; for any other type the prefix
            // stays empty.
            if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-2", "OPT-3"))
            {
                StrAxlOrLoad = Resources.Text.lblAxleDescription1 + " : ";
            }
            int noOfAxlesPowerUnit = this.UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
            int noOfRows = this.UCAxleDescriptionEdit.NoOfRows;
            // Index 1 identifies this first axle panel to ValidateAxleDetails; the second panel's
            // handler passes 2.
            int axleLineNameIndex = 1;
            // All load rows, including the selected one, take part in axle validation.
            List<PermitLoadChartValDtoVo> lstPermitLoadChartValDtoVo = GetRowsFromLoadDetailsGrid(false);
            string grossWeightRad = UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value;
            string SVceNo = this.txtSVceNO.Text.Trim();
            string sLoadType = this.UCSingleLoadDetailsEdit.SLoadType.Trim();
            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos = this.UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(false);
            // Special-field parameters from the axle, load and dimension sections are merged into
            // one list, in that order, before validation.
            List<PermitRuleParamVo> lstpermitRuleParamVoList = new List<PermitRuleParamVo>();
            lstpermitRuleParamVoList.AddRange(UCSpecialFieldViewEditAXLDET.GetPermitRuleParamVoList());
            lstpermitRuleParamVoList.AddRange(UCSpecialFieldViewEditLDDET.GetPermitRuleParamVoList());
            lstpermitRuleParamVoList.AddRange(UCSpecialFieldViewEditDimDET.GetPermitRuleParamVoList());

            // The current supplement is looked up with the permit keys held in the session and is
            // passed to the validator with the page data.
            ODSupplementDto odSupplementDtoRes = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo, sessionContext.SupplementNbr, sessionContext.PermitMm);
            // ValidateAxleDetails is called as a statement, so this handler reads its outcome only
            // from the three message lists passed in.
            PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().ValidateAxleDetails(lifetimeErrorList, overrideMsgList, warningMsgList, false, StrAxlOrLoad, noOfAxlesPowerUnit, axleLineNameIndex, lstPermitLoadChartValDtoVo, grossWeightRad, SVceNo, sLoadType, lstpermitRuleParamVoList, noOfRows, permitAxleWgtDtoVos, odSupplementDtoRes);

            //Check for minimum no of axle
            if (permitAxleWgtDtoVos.Count < 2)
            {
                // The rule of at least two axle rows is added as a lifetime error after service
                // validation. Its prefix is the first panel's label whatever the panel type, so
                // the message is labelled even when StrAxlOrLoad is empty.
                lifetimeErrorList.addAppError(IrpSettings.ApplicationMessages("GEN4080", Resources.Text.lblAxleDescription1 + " : "));
            }

            // SetErrorAndOverrideMessage sets page validity from all three lists. Session state is
            // written and script is emitted only when it returns true.
            IsValid = SetErrorAndOverrideMessage(overrideMsgList, lifetimeErrorList, warningMsgList);
            if (IsValid)
            {
                SessionContext sessionContext2 = ODOWSettings.SessionContext;

                foreach (PermitAxleWgtDtoVo permitAxleWgtDtoVo in permitAxleWgtDtoVos)
                {
                    // Each axle row gets the current server time as its last-update stamp before
                    // serialization, so the stamp travels inside the JSON.
                    permitAxleWgtDtoVo.LastUpdTs = System.DateTime.Now;
                }
                // The axle rows go to CurrentData2 as JSON. CurrentData is cleared before the
                // branches so that a switch array from an earlier click does not survive when no
                // branch below sets one.
                sessionContext2.CurrentData2 = GenUtil.Util.SerializationUtil.JsonSerializeObject(permitAxleWgtDtoVos);
                sessionContext2.CurrentData = null;
                // The switch array depends on permit category and user. For VCE permits, internal
                // users get N, R, E, and external users get N, R only when the permit code appears
                // in either comma-separated setting; otherwise CurrentData stays null. For other
                // categories, OPT-1 panels get N alone and every other panel type gets N, R.
                if (sessionContext2.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    if (sessionContext2.IsInternal == false)
                    {


                        // Split(',') with LINQ Contains matches each entry exactly and
                        // case-sensitively, so a setting written "A, B" does not match code "B"
                        // because of the leading space.
                        if (GenUtil.Util.OO.ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext2.PermitCd) || GenUtil.Util.OO.ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(sessionContext2.PermitCd))
                        {
                            char[] switches = new char[2] { 'N', 'R' };
                            sessionContext2.CurrentData = GenUtil.Util.SerializationUtil.JsonSerializeObject(switches);
                        }
                    }
                    else
                    {
                        char[] switches = new char[3] { 'N', 'R', 'E' };
                        sessionContext2.CurrentData = GenUtil.Util.SerializationUtil.JsonSerializeObject(switches);
                    }
                }
                else
                {
                    if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
                    {
                        char[] switches = new char[1] { 'N' };
                        sessionContext2.CurrentData = GenUtil.Util.SerializationUtil.JsonSerializeObject(switches);
                    }
                    else
                    {
                        char[] switches = new char[2] { 'N', 'R' };
                        sessionContext2.CurrentData = GenUtil.Util.SerializationUtil.JsonSerializeObject(switches);
                    }
                }
                // The client script sizes the window from the viewport: height minus 100 and width
                // minus 10, or height minus 85 in the Netscape branch. It positions the window
                // from the parent window's screen offset where the browser exposes one, and opens
                // BridgeFormula.aspx after 1000 ms. For example, a 900 by 1280 viewport in neither
                // named browser gives an 800 by 1270 window at left 0, top 0.
                string redirURL = UtilSettings.AppUrl + "LoadDimension/BridgeFormula.aspx";
                string scriptsInternal = "";
                string getBrowser = "var browser = navigator.appName; var viewportheight = window.parent.document.documentElement.clientHeight; if (typeof window.innerHeight != 'undefined') { viewportheight = window.innerHeight; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.offsetHeight != 'undefined' && window.parent.document.documentElement.offsetHeight != 0) { viewportheight = window.parent.document.documentElement.offsetHeight-40; } else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";
                string getViewport = "var viewportwidth = window.parent.document.documentElement.clientWidth; if (typeof window.innerWidth != 'undefined') { viewportwidth = window.innerWidth; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.clientWidth != 'undefined' && window.parent.document.documentElement.clientWidth != 0) { viewportwidth = window.parent.document.documentElement.clientWidth; } else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";
                scriptsInternal = "<script language='javascript' type='text/javascript'>" + getBrowser + " " + getViewport + " " + scriptsInternal;
                scriptsInternal = scriptsInternal + "var vH = viewportheight - 100; var vW = viewportwidth - 10;  var vT = 0; var vL = 0;";
                scriptsInternal = scriptsInternal + "if (browser == 'Netscape') { var vH = viewportheight - 85; vT = window.parent.document.defaultView.screenY + 185; vL = window.parent.document.defaultView.screenX; } else if (browser == 'Microsoft Internet Explorer') { vT = document.parentWindow.screenTop + 25; vL = document.parentWindow.screenLeft; }";
                scriptsInternal = scriptsInternal + "setTimeout(function(){window.open('" + redirURL + "','_blank','height='+ vH +',width='+ vW +',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes').focus();},1000);</script>";
                // Passing false adds no script tags, which is why the string wraps itself in its
                // own script element. Both bridge-formula handlers use the same type and key, and
                // ScriptManager emits only one block per type and key in a response.
                ScriptManager.RegisterClientScriptBlock(
                                                       this.Page,
                                                       this.Page.GetType(),
                                                       "NewScriptForReport",
                                                       scriptsInternal,
                                                       false);
            }
        }

        /// <summary>
        /// Same flow as the first panel's handler, but it reads the second axle panel, passes line
        /// index 2 and prefixes the minimum-axle error with the second label. It does not stamp
        /// LastUpdTs on the axle rows, and for non-VCE permits it sets no switch array, so
        /// CurrentData stays null in that case.
        /// </summary>
        void UCAxleDescriptionEdit2_BridgeFormulaClicked(object sender, EventArgs e)
        {
            AppErrors lifetimeErrorList = new AppErrors();
            AppErrors overrideMsgList = new AppErrors();
            AppErrors warningMsgList = new AppErrors();
            SessionContext sessionContext = UtilSettings.SessionContext;
            String StrAxlOrLoad = string.Empty;
            if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-2", "OPT-3"))
            {
                StrAxlOrLoad = Resources.Text.lblAxleDescription1 + " : ";
            }
            int noOfAxlesPowerUnit = this.UCAxleDescriptionEdit2.NoOfAxlesPowerUnit;
            int noOfRows = this.UCAxleDescriptionEdit2.NoOfRows;
            int axleLineNameIndex = 2;
            List<PermitLoadChartValDtoVo> lstPermitLoadChartValDtoVo = GetRowsFromLoadDetailsGrid(false);
            string grossWeightRad = UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value;
            string SVceNo = this.txtSVceNO.Text.Trim();
            string sLoadType = this.UCSingleLoadDetailsEdit.SLoadType.Trim();
            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos = this.UCAxleDescriptionEdit2.getPermitAxleWgtDtoVosConfirm(false);
            List<PermitRuleParamVo> lstpermitRuleParamVoList = new List<PermitRuleParamVo>();
            lstpermitRuleParamVoList.AddRange(UCSpecialFieldViewEditAXLDET.GetPermitRuleParamVoList());
            lstpermitRuleParamVoList.AddRange(UCSpecialFieldViewEditLDDET.GetPermitRuleParamVoList());
            lstpermitRuleParamVoList.AddRange(UCSpecialFieldViewEditDimDET.GetPermitRuleParamVoList());

            ODSupplementDto odSupplementDtoRes = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo, sessionContext.SupplementNbr, sessionContext.PermitMm);
            PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().ValidateAxleDetails(lifetimeErrorList, overrideMsgList, warningMsgList, false, StrAxlOrLoad, noOfAxlesPowerUnit, axleLineNameIndex, lstPermitLoadChartValDtoVo, grossWeightRad, SVceNo, sLoadType, lstpermitRuleParamVoList, noOfRows, permitAxleWgtDtoVos, odSupplementDtoRes);
            //Check for minimum no of axle
            if (permitAxleWgtDtoVos.Count < 2)
            {
                lifetimeErrorList.addAppError(IrpSettings.ApplicationMessages("GEN4080", Resources.Text.lblAxleDescription2 + " : "));
            }
            IsValid = SetErrorAndOverrideMessage(overrideMsgList, lifetimeErrorList, warningMsgList);

            if (IsValid)
            {
                SessionContext sessionContext2 = ODOWSettings.SessionContext;
                sessionContext2.CurrentData2 = GenUtil.Util.SerializationUtil.JsonSerializeObject(permitAxleWgtDtoVos);
                sessionContext2.CurrentData = null;
                if (sessionContext2.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    if (sessionContext2.IsInternal == false)
                    {

                        if (GenUtil.Util.OO.ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext2.PermitCd) || GenUtil.Util.OO.ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(sessionContext2.PermitCd))
                        {
                            char[] switches = new char[2] { 'N', 'R' };
                            sessionContext2.CurrentData = GenUtil.Util.SerializationUtil.JsonSerializeObject(switches);
                        }
                    }
                    else
                    {
                        char[] switches = new char[3] { 'N', 'R', 'E' };
                        sessionContext2.CurrentData = GenUtil.Util.SerializationUtil.JsonSerializeObject(switches);
                    }
                }

                string redirURL = UtilSettings.AppUrl + "LoadDimension/BridgeFormula.aspx";
                string scriptsInternal = "";

                string getBrowser = "var browser = navigator.appName; var viewportheight = window.parent.document.documentElement.clientHeight; if (typeof window.innerHeight != 'undefined') { viewportheight = window.innerHeight; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.offsetHeight != 'undefined' && window.parent.document.documentElement.offsetHeight != 0) { viewportheight = window.parent.document.documentElement.offsetHeight-40; } else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";
                string getViewport = "var viewportwidth = window.parent.document.documentElement.clientWidth; if (typeof window.innerWidth != 'undefined') { viewportwidth = window.innerWidth; } else if (typeof window.parent.document.documentElement != 'undefined' && typeof window.parent.document.documentElement.clientWidth != 'undefined' && window.parent.document.documentElement.clientWidth != 0) { viewportwidth = window.parent.document.documentElement.clientWidth; } else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";
                scriptsInternal = "<script language='javascript' type='text/javascript'>" + getBrowser + " " + getViewport + " " + scriptsInternal;
                scriptsInternal = scriptsInternal + "var vH = viewportheight - 100; var vW = viewportwidth - 10;  var vT = 0; var vL = 0;";
                scriptsInternal = scriptsInternal + "if (browser == 'Netscape') { var vH = viewportheight - 85; vT = window.parent.document.defaultView.screenY + 185; vL = window.parent.document.defaultView.screenX; } else if (browser == 'Microsoft Internet Explorer') { vT = document.parentWindow.screenTop + 25; vL = document.parentWindow.screenLeft; }";
                scriptsInternal = scriptsInternal + "setTimeout(function(){window.open('" + redirURL + "','_blank','height='+ vH +',width='+ vW +',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes').focus();},1000);</script>";
                ScriptManager.RegisterClientScriptBlock(
                                                       this.Page,
                                                       this.Page.GetType(),
                                                       "NewScriptForReport",
                                                       scriptsInternal,
                                                       false);
            }
        }


        /// <summary>
        /// Clears the first SVceNO hidden value and text box. The box is unlocked for any category
        /// other than ANNUAL, compared case-insensitively; for ANNUAL its read-only state is left
        /// as it was.
        /// </summary>
        void UCAxleDescriptionEdit_ClearbtnClicked(object sender, EventArgs e)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            hfSVceNo.Value = "";
            txtSVceNO.Text = "";
            if (!StringUtil.equalsIgnoreCase(sessionContext.PermitCategory, ODOWConstants.PermitCategory.ANNUAL))
            {
                txtSVceNO.ReadOnly = false;
            }
        }

        /// <summary>
        /// Same reset for the second panel's SVceNO controls, using the same ANNUAL rule.
        /// </summary>
        void UCAxleDescriptionEdit2_ClearbtnClicked(object sender, EventArgs e)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            hfSVceNo2.Value = "";
            txtSVceNO2.Text = "";
            if (!StringUtil.equalsIgnoreCase(sessionContext.PermitCategory, ODOWConstants.PermitCategory.ANNUAL))
            {
                txtSVceNO2.ReadOnly = false;
            }
        }

        /// <summary>
        /// When the load description is "O" and the first axle panel is enabled, every axle row
        /// counts toward the power unit because the row count is copied into NoOfAxlesPowerUnit;
        /// for example, 5 rows sets it to 5. Other selections leave the count unchanged.
        /// </summary>
        void UCSingleLoadDetailsEdit_rbtnListLoadDescription_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.UCSingleLoadDetailsEdit.LdDesc.Value == "O" && this.UCAxleDescriptionEdit.setEnable)
            {
                this.UCAxleDescriptionEdit.NoOfAxlesPowerUnit = UCAxleDescriptionEdit.NoOfRows;
            }
        }

        /// <summary>
        /// Re-reads the first panel's axle rows and rebinds them on every gross-weight change. When
        /// the gross-weight flag is "Y", six per-axle fields on each row are set to -1 before
        /// binding; for any other value the rows are rebound as read.
        /// </summary>
        void UCSingleDimensionDetailsEdit_rbtnListGrossWeigth_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<PermitAxleWgtDtoVo> vodtos = this.UCAxleDescriptionEdit.getPermitAxleWgtDtoVos(false);
            if (UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value == "Y")
            {
                vodtos.ForEach(a => { a.MfgRating = -1; a.NbrOfTires = -1; a.TireRating = -1; a.TireWidth = -1; a.ReqWgtPerAxle = -1; a.NormalLoad = -1; });
            }
            this.UCAxleDescriptionEdit.Data = vodtos;
            this.UCAxleDescriptionEdit.DataBind();
        }

        /// <summary>
        /// The vehicle-group boxes are editable only for special weight. Turning special weight off
        /// both locks them and blanks their text, so earlier entries are not kept.
        /// </summary>
        private void EnableDesableAxleVechicleDetails(Boolean IsSpecialWeight)
        {
            txtPlateNbrGroup.ReadOnly = !IsSpecialWeight;
            txtVinGroup.ReadOnly = !IsSpecialWeight;
            txtUnitNbrGroup.ReadOnly = !IsSpecialWeight;
            if (!IsSpecialWeight)
            {
                txtPlateNbrGroup.Text = string.Empty;
                txtVinGroup.Text = string.Empty;
                txtUnitNbrGroup.Text = string.Empty;
            }
        }
    }
}
