/*
 * Code-behind for the permit definition page covering several editing areas: the
 * authorized-movement grid, attachment deletion, role assignment, cancelling a definition, the
 * load panel radio options, and an advanced duration popup where the user writes C# logic. The
 * duration logic is checked by inserting a generated variable-declaration block (built from
 * Parameters) and the user's text into the template in the code field, then compiling it with
 * CSharpCodeProvider and turning compiler errors into AppErrors. The grids hold the working state:
 * add, update and delete read the rows back from the GridView, change the list and rebind it.
 * Parameters fills the per-request parameters list, and both declaration strings are built from it
 * and cached once built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenServiceLayer.Util;
using GenUtil.Util;
using GenUtil.Util.OO;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using GenUtil.Dto.OO.Vo;
using System.Text;
using System.Web.UI.HtmlControls;
using GenUtil.Dto;
using GenServiceLayer.service;
using GenUtil.Dto.OO;
using System.Data;
using PermitServiceLayer.Service;

namespace PermitWebApp.Permit
{
    public partial class PermitDefinitionGeneral : McsPage
    {

        #region AuthMvrOf
        /// <summary>
        /// Copies the selected row's English and French text into the edit textboxes and switches
        /// the buttons into update mode.
        /// </summary>
        protected void gvAuthMvrOf_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            GridViewRow row = gvAuthMvrOf.SelectedRow;
            Label lblAuthMvrOfFSVC = (Label)row.FindControl("lblAuthMvtOfF");
            LinkButton lblAuthMvrOfESVC = (LinkButton)row.FindControl("lnkbtnAuthMvtOfE");
            HiddenField hdfGenSvcPermitName = (HiddenField)row.FindControl("hdfGenSvcPermitName");
            CheckBox chkboxDelete = (CheckBox)row.FindControl("chkDelAuthMvtOf");

            txtAuthMvtOfESVC.Text = lblAuthMvrOfESVC.Text.Trim();
            txtAuthMvtOfFSVC.Text = lblAuthMvrOfFSVC.Text.Trim();

            // The permit name dropdown is synced only when the permit code matches a whole entry
            // of the comma-separated GenericSVC setting; with "A,B", code "B" matches but "AB"
            // does not.
            if (ODOWSettings.GenericSVC.Split(',').Contains(txtPermitCode.Text.Trim()))
            {
                ddlPermitNameAuthMvtOf.SelectedValue = hdfGenSvcPermitName.Value.Trim();
            }

            // Update mode stays on until clearAuthMvtof switches the buttons back after the next
            // bind.
            btnUpdateAuthMvtOf.Enabled = true;
            btnAddAuthMvtOf.Enabled = false;
        }

        /// <summary>
        /// For each data row, replaces the displayed permit name with its GENPMTNM code-table
        /// description: TableE when the user language is "E", TableF for any other value.
        /// </summary>
        protected void gvAuthMvrOf_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblGenSvcPermitName = e.Row.FindControl("lblGenSvcPermitName") as Label;
                HiddenField hdfGenSvcPermitName = e.Row.FindControl("hdfGenSvcPermitName") as HiddenField;
                // Rows whose template lacks either control are left as bound.
                if (lblGenSvcPermitName != null && hdfGenSvcPermitName != null)
                {
                    Object obj = GenServiceFactory.getCodeTableService().getCodeTableDesc("GENPMTNM", hdfGenSvcPermitName.Value.Trim());
                    // A code with no code-table entry keeps the label text from data binding.
                    if (obj != null)
                    {
                        CodeTableDto codeTabledesc = (CodeTableDto)obj;
                        lblGenSvcPermitName.Text = ODOWSettings.SessionContext.UserLanguagePref == "E" ? codeTabledesc.TableE : codeTabledesc.TableF;
                    }
                }
            }
        }

        /// <summary>
        /// Rebinds the grid, shows its panel only when the list has rows, and resets the edit
        /// inputs.
        /// </summary>
        private void bindGvAuthMvtOf(List<SvcAuthMvtOfDto> SvcAuthMvtOfDto)
        {
            gvAuthMvrOf.DataSource = SvcAuthMvtOfDto;
            gvAuthMvrOf.DataBind();
            if (SvcAuthMvtOfDto.Count > 0)
            {
                pnlAuthMvtOfGrid.Visible = true;
            }
            else
            {
                pnlAuthMvtOfGrid.Visible = false;
            }
            // Clearing after every bind returns the form to add mode, so an update never stays
            // armed against rebound rows.
            clearAuthMvtof();

        }

        private void clearAuthMvtof()
        {
            txtAuthMvtOfESVC.Text = string.Empty;
            txtAuthMvtOfFSVC.Text = string.Empty;
            btnAddAuthMvtOf.Enabled = true;
            btnUpdateAuthMvtOf.Enabled = false;

        }
        #endregion

        #region Flyer

        /*DeleteAttachments_Click method is used to Delete attachments from Flyer grid*/
        protected void btnDeleteAttachments_Click(object sender, System.EventArgs e)
        {
            // Reads the document rows back from the grid; rows whose IsDelete flag is set are
            // dropped and the rest rebound.
            List<CdPermitDefinitionDto> models = GetFileList(true);

            // When no row is flagged, a GEN4317 message is shown and the grid is left unchanged.
            if (models.Where(a => a.IsDelete).ToList().Count > 0)
            {
                models = models.Where(a => a.IsDelete == false).ToList();
                // The selection is cleared because row indices shift after removal and would point
                // at a different document.
                gvDocuments.SelectedIndex = -1;
                gvDocuments.DataSource = models;
                gvDocuments.DataBind();

                if (models.Count == 0)
                {
                    // With no documents left, the delete button is hidden as there is nothing to
                    // act on.
                    btnDeleteAttachments.Visible = false;
                }
            }
            else
            {
                AppErrors ie = new AppErrors();
                ie.addAppError(IrpSettings.ApplicationMessages("GEN4317", Resources.Text.lblPmtAttUpload));
                SetValidateMessage(ie);
            }
        }
        #endregion


        #region SpecialField Building

        /*btnAdvanceDuration_Click opens the AdvanceDuration PopUp for building the dynamic logic*/
        protected void btnAdvanceDuration_Click(object sender, EventArgs e)
        {
            // Binding Parameters here builds the parameter list for this request if it is still
            // empty.
            ddlParameters.DataSource = Parameters;
            ddlParameters.DataBind();

            // Wires the textbox focus and the insert button to client-side script using the
            // controls' client IDs, so the chosen parameter is inserted into this textbox.
            txtDynamicCode.Attributes.Add("onfocus", "updateDynamicFocus('" + txtDynamicCode.ClientID + "')");
            btnAddVariable.OnClientClick = "return InsertTagAdvance('" + ddlParameters.ClientID + "');";

            // The popup starts from the last saved logic in the hidden field, so edits are
            // discarded unless saved.
            txtDynamicCode.Text = hdfDurationEditLogic.Value;
            AdvanceDurationModalPopup.Show();
        }
        #endregion
        #region Cobertura code Propertised
        public List<PermitRuleParamVo> Parameters
        {
            // Builds the list once per request. If no permit type exists for this code at sequence
            // 1, fixed entries are used: BILINGUAL_F, plus VIN MODEL YEAR when the category's
            // English description equals the SVC constant. Otherwise the stored type "1" rule
            // parameters are loaded. Then AXLE entries are removed, active special fields from the
            // grid are appended as type "2", and each entry gets its ParamNameDisplay.
            get
            {
                /*Populated the Datasouce for the Parameter List from DB + Special Conditions*/
                if (parameters.Count == 0)
                {
                    List<SpecialFieldDtoVO> specialFields;

                    // A null permit type means nothing is saved for this code at sequence 1, so
                    // the fixed defaults are used instead of stored rows.
                    if (PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDto(ODOWSettings.BaseJuris, txtPermitCode.Text, 1) == null)
                    {
                        PermitRuleParamVo paramEstimatedDeliveryDate = new PermitRuleParamVo();
                        paramEstimatedDeliveryDate.ParamName = "BILINGUAL_F";
                        paramEstimatedDeliveryDate.ParamDesc = "BILINGUAL PERMIT";
                        paramEstimatedDeliveryDate.PermitCd = txtPermitCode.Text;
                        paramEstimatedDeliveryDate.PermitSeqNbr = 1;
                        paramEstimatedDeliveryDate.ParamType = "1";
                        paramEstimatedDeliveryDate.DataType = "TEXT";
                        paramEstimatedDeliveryDate.ParamCategory = "SC";
                        paramEstimatedDeliveryDate.Status = "A";
                        parameters.Add(paramEstimatedDeliveryDate);

                        if (GenServiceFactory.getCodeTableService().getCodeTableDesc("OOPMTCAT", ddlPermitCategory.SelectedValue.Trim()).TableE == ODOWConstants.PermitCategory.SVC)
                        {
                            PermitRuleParamVo paramVinModelYear = new PermitRuleParamVo();
                            paramVinModelYear.ParamName = "VIN MODEL YEAR";
                            paramVinModelYear.ParamDesc = "MODEL YEAR FROM VIN";
                            paramVinModelYear.PermitCd = txtPermitCode.Text;
                            paramVinModelYear.PermitSeqNbr = 1;
                            paramVinModelYear.ParamType = "1";
                            paramVinModelYear.DataType = "INT";
                            paramVinModelYear.ParamCategory = "SC";
                            paramVinModelYear.Status = "A";
                            parameters.Add(paramVinModelYear);
                        }
                    }
                    else
                    {
                        // Only rows with ParamType "1" are kept; each is wrapped in a new
                        // PermitRuleParamVo.
                        parameters = PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService().GetPermitRuleparamBypermit(txtPermitCode.Text, 1).Where(a => a.ParamType == "1").Select(a => new PermitRuleParamVo(a)).ToList();
                    }
                    var sessionContext = UtilSettings.SessionContext;

                    string excludeParamCategory = "AXLE";   //Remove Axle data from the "Duration Calculation Logic Parameters" list of popup box//
                    // The AXLE filter runs after both branches, so it applies to stored and
                    // default parameters alike.
                    parameters = parameters.Where(a => a.ParamCategory != excludeParamCategory).ToList();
                    // A special field qualifies only if its name, screen id and user control id
                    // are non-blank, it is active, and its type is neither "R" nor "G".
                    specialFields = GetRowsFromSpecialFieldGrid(false).Where(b => (((PermitSpecialFieldDto)b).FieldName.Trim() != "" && b.ScreenIdString.Trim() != string.Empty && b.UserControlIdString.Trim() != string.Empty)).ToList().Where(a => a.FieldStatInd == ODOWConstants.Status.ACTIVATE
                                        && a.FieldType != "R" && a.FieldType != "G").ToList();
                    parameters.AddRange(specialFields.Select(
                                     a =>
                                     {
                                         var pv = new PermitRuleParamVo();
                                         pv.ParamName = ((PermitSpecialFieldDto)a).FieldName;
                                         pv.ParamType = "2";
                                         // The data type here must be one of those the declaration
                                         // builders recognise, or they throw "Invalid ParamType".
                                         pv.DataType = PermitGenUtil.Util.SpecialFieldUtil.GetDataTypeFromPermitRuleParamVo((PermitSpecialFieldDto)a);
                                         pv.ParamCategory = "SC";
                                         pv.ParamDesc = ((PermitSpecialFieldDto)a).FieldDesc;

                                         return pv;

                                     }).ToList());

                    // Turns each name into a C# identifier: an underscore prefix, with every
                    // character other than letters, digits and underscore replaced by "_". For
                    // example, "VIN MODEL YEAR" becomes "_VIN_MODEL_YEAR" and "BILINGUAL_F"
                    // becomes "_BILINGUAL_F". The prefix keeps names that start with a digit
                    // valid. Items are changed in place.
                    parameters = parameters.Select(a => { a.ParamNameDisplay = "_" + Regex.Replace(a.ParamName, "[^0-9a-zA-Z_]", "_"); return a; }).ToList();

                }


                return parameters;
            }
        }


        /*VarDeclarationStringForHelp methodis used to build Definition for HTML display We need to use the HTML format Display emit if Before"<" after ">" character*/
        public string VarDeclarationStringForHelp
        {
            // Builds HTML list items showing each parameter's C# type, display name and
            // description, and caches the result. For example: "<li>Int32 _VIN_MODEL_YEAR; //MODEL
            // YEAR FROM VIN</li>". The type mapping must stay in step with VarDeclarationString so
            // the help matches what is compiled.
            get
            {
                if (_varDeclarationStringForHelp == null)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var param in Parameters)
                    {
                        // ToUpper makes the type match case-insensitive; DECIMAL and DOUBLE both
                        // map to decimal.
                        switch (param.DataType.ToUpper())
                        {

                            case "BOOLEAN":
                                sb.Append("<li>" + "bool " + param.ParamNameDisplay + ";" + " //" + param.ParamDesc + "</li>");
                                break;
                            case "DECIMAL":
                            case "DOUBLE":
                                sb.Append("<li>" + "decimal " + param.ParamNameDisplay + ";" + " //" + param.ParamDesc + "</li>");
                                break;
                            case "INT":
                                sb.Append("<li>" + "Int32 " + param.ParamNameDisplay + ";" + " //" + param.ParamDesc + "</li>");
                                break;
                            case "LONG":
                                sb.Append("<li>" + "Int64 " + param.ParamNameDisplay + ";" + " //" + param.ParamDesc + "</li>");
                                break;
                            case "SHORT":
                                sb.Append("<li>" + "Int16 " + param.ParamNameDisplay + ";" + " //" + param.ParamDesc + "</li>");
                                break;
                            case "TEXT":
                                sb.Append("<li>" + "string " + param.ParamNameDisplay + ";" + " //" + param.ParamDesc + "</li>");
                                break;
                            default:
                                // An unrecognised type throws, so one bad parameter stops the
                                // whole help text from being built.
                                throw new System.Exception("Invalid ParamType");
                        }
                    }
                    _varDeclarationStringForHelp = sb.ToString();
                }
                return _varDeclarationStringForHelp;
            }
        }

        /*btnVerifyDE_Click Calls various procedural methods to Verify Dynamic Editeds*/
        protected void btnVerifyDE_Click(object sender, System.EventArgs e)
        {

            AppErrors appErrors = new AppErrors();
            // On success the GEN4320 message is added as an entry, so messages are shown in both
            // outcomes.
            if (VerifyDE(txtDynamicCode.Text, appErrors))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4320"));
            }

            CustomValidator1.ErrorMessage = GenUtil.Util.AppUtil.extractString(appErrors);
            // The validator is forced invalid even on success, because that is how the message
            // reaches the popup.
            CustomValidator1.IsValid = false;
            AdvanceDurationModalPopup.Show();
        }

        /*btnSaveDE_Click Saves Dynamic Editeds by calling various methods*/
        protected void btnSaveDE_Click(object sender, System.EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            // On success the code is stored in the hidden field together with the names of the
            // parameters it uses, and the popup closes. On failure the compiler messages are shown
            // and the popup stays open.
            if (VerifyDE(txtDynamicCode.Text, appErrors))
            {
                hdfDurationEditLogic.Value = txtDynamicCode.Text;
                // The parameter list is worked out from the textbox text at this moment, so it
                // matches the code just saved.
                hdfDurationEditLogicParam.Value = DynamiceEditParamList;
                AdvanceDurationModalPopup.Hide();
            }
            else
            {


                CustomValidator1.ErrorMessage = GenUtil.Util.AppUtil.extractString(appErrors);
                CustomValidator1.IsValid = false;
                AdvanceDurationModalPopup.Show();
            }
        }

        /*btnClearDE_Click  Clears the Dynamic Editeds inside the Popup*/
        protected void btnClearDE_Click(object sender, System.EventArgs e)
        {
            // Only the textbox is cleared; the saved logic in the hidden field is kept until the
            // next successful save.
            txtDynamicCode.Text = string.Empty;
            AdvanceDurationModalPopup.Show();
        }

        /*btnCancelDE_Click  Cancel the Advnced Duration PopUp*/
        protected void btnCancelDE_Click(object sender, System.EventArgs e)
        {
            // Hiding without saving leaves hdfDurationEditLogic unchanged.
            AdvanceDurationModalPopup.Hide();
        }

        public string DynamiceEditParamList
        {
            // Lists the ParamName (not the display name) of each parameter whose display
            // identifier appears as a whole word in the code, each followed by the separator,
            // including after the last one. For example, the code "return
            // DateTime.Today.AddYears(_VIN_MODEL_YEAR);" yields "VIN MODEL YEAR" plus the
            // separator. Because of the word boundaries, "_INT" does not match inside "_INT2", and
            // Regex.Escape makes every character match literally.
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (PermitRuleParamVo paramVo in Parameters)
                {

                    if (Regex.IsMatch(txtDynamicCode.Text, @"\b" + Regex.Escape(paramVo.ParamNameDisplay) + @"\b"))
                    {
                        sb.Append(paramVo.ParamName + ODOWConstants.Seperator.ToString());
                    }
                }
                return sb.ToString();

            }
        }
        #endregion





        //VarDeclarationString Used to generate the Code Declaration to be used for Verfing the derived code
        private string VarDeclarationString
        {
            // Builds one compilable field declaration per parameter, with a default value, for the
            // generated class, and caches the result. For example: "Int32 _VIN_MODEL_YEAR=0;".
            // With these fields in place, user code that references a parameter compiles; the
            // values themselves are never used.
            get
            {
                if (_varDeclarationString == null)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var param in Parameters)
                    {
                        switch (param.DataType.ToUpper())
                        {
                            case "BOOLEAN":
                                sb.Append("bool " + param.ParamNameDisplay + "=false;\r\n");
                                break;
                            case "DECIMAL":
                            case "DOUBLE":
                                sb.Append("decimal " + param.ParamNameDisplay + "=0;\r\n");
                                break;
                            case "INT":
                                sb.Append("Int32 " + param.ParamNameDisplay + "=0;\r\n");
                                break;
                            case "LONG":
                                sb.Append("Int64 " + param.ParamNameDisplay + "=0;\r\n");
                                break;
                            case "SHORT":
                                sb.Append("Int16 " + param.ParamNameDisplay + "=0;\r\n");
                                break;
                            case "TEXT":
                                // String.Empty resolves because the template starts with using
                                // System.
                                sb.Append("string " + param.ParamNameDisplay + "=String.Empty;\r\n");
                                break;
                            default:
                                throw new System.Exception("Invalid ParamType");
                        }
                    }
                    _varDeclarationString = sb.ToString();
                }
                return _varDeclarationString;
            }
        }

        /*VerifyDe Th main method that Calls Verying  of Dynamic Editeds at the time of Saving the Permit Definition*/
        public bool VerifyDE(string DynamicCode, AppErrors appErrors)
        {
            // Blank code adds GEN4261 and returns false. Otherwise the template is filled in and
            // compiled. When compilation has errors, every entry in the collection, warnings
            // included, is added with the duration label as a prefix, and the method returns
            // false. A body such as "return DateTime.Today.AddDays(30);" passes; a body without a
            // return fails because Verify must return a DateTime.
            bool bRetVal = true;
            if (!StringUtil.isBlank(DynamicCode))
            {
                // Declarations are inserted before the user code, so a "func_var_declaration"
                // token typed inside the user code is not expanded.
                string fullCode = code.Replace("func_var_declaration", VarDeclarationString);
                fullCode = fullCode.Replace("func_code", DynamicCode);

                CSharpCodeProvider provider = new CSharpCodeProvider();
                CompilerParameters compilerparams = new CompilerParameters();
                // With GenerateInMemory false, the assembly is written to a file, which is removed
                // right after compiling.
                compilerparams.GenerateInMemory = false;
                compilerparams.GenerateExecutable = false;
                CompilerResults results = provider.CompileAssemblyFromSource(compilerparams, fullCode);
                provider.Dispose();
                // The file is deleted only when the compiler reported a path and that file exists.
                if (!string.IsNullOrEmpty(results.PathToAssembly) && System.IO.File.Exists(results.PathToAssembly))
                {
                    System.IO.File.Delete(results.PathToAssembly);
                }


                if (results.Errors.HasErrors)
                {

                    foreach (CompilerError error in results.Errors)
                    {
                        appErrors.addAppError(new AppError() { ErrorCode = error.ErrorNumber, Message = Resources.Text.lblDuration + ":" + error.ErrorText });

                    }
                    bRetVal = false;
                }
            }
            else
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", Resources.Text.lblDynamicRule));
                bRetVal = false;
            }

            return bRetVal;
        }


        #region RoleAssign
        /// <summary>
        /// Checks that a role is chosen (GEN4223) and is not already in the grid (GEN4204), then
        /// appends it and rebinds. With isUpdate true, the selected row is left out, so updating
        /// row "A" to "B" drops A and adds B at the end. Choosing the same role again passes the
        /// duplicate check because its row is skipped.
        /// </summary>
        private void fillRolesMvtOfGrid(bool isUpdate)
        {
            AppErrors appError = new AppErrors();
            if (ddlRoles.Text.Trim().Length == 0)
            {
                appError.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblRole));
            }

            List<RoleAssignedDto> roleAssignedDto = new List<RoleAssignedDto>();
            roleAssignedDto = GetRowsFromRolesGrid(isUpdate);

            // Role names are compared exactly, case-sensitively, after trimming the dropdown text.
            if (roleAssignedDto.Where(a => a.RoleName == ddlRoles.Text.Trim()).Count() > 0)
            {
                appError.addAppError(IrpSettings.ApplicationMessages("GEN4204", Resources.Text.lblRole));
            }

            // The role is added only when SetValidateMessage returns true for the collected
            // errors.
            if (SetValidateMessage(appError))
            {
                RoleAssignedDto roleAssignedDto1 = new RoleAssignedDto();
                roleAssignedDto1.RoleName = ddlRoles.Text.Trim();
                roleAssignedDto.Add(roleAssignedDto1);
                bindGvRolesOf(roleAssignedDto);

            }

        }
        /// <summary>
        /// Returns the data rows in grid order; when skipSelected is true, the row at SelectedIndex
        /// is left out. With SelectedIndex at -1, nothing is skipped.
        /// </summary>
        protected List<RoleAssignedDto> GetRowsFromRolesGrid(bool skipSelected)
        {
            List<RoleAssignedDto> roleAssignedDtos = new List<RoleAssignedDto>();
            foreach (GridViewRow row in gvUserRoles.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow && !(row.RowIndex == gvUserRoles.SelectedIndex && skipSelected))
                {
                    RoleAssignedDto roleAssignedDto = getRolesMvtOfDto(row);
                    roleAssignedDtos.Add(roleAssignedDto);
                }
            }
            return roleAssignedDtos;
        }

        /// <summary>
        /// The hidden field gives the role name; the delete checkbox state is carried in IsSelect.
        /// </summary>
        private RoleAssignedDto getRolesMvtOfDto(GridViewRow row)
        {
            RoleAssignedDto roleAssignedDto = new RoleAssignedDto();

            HiddenField hdfRoleName =
                (HiddenField)row.FindControl("hdfRoleName");
            CheckBox chkboxDelete = (CheckBox)row.FindControl("chkDelete");
            roleAssignedDto.RoleName = hdfRoleName.Value.Trim();
            roleAssignedDto.IsSelect = chkboxDelete.Checked;
            return roleAssignedDto;

        }
        /// <summary>
        /// Rebinds the grid, shows its panel only when the list has rows, then returns the inputs
        /// to add mode.
        /// </summary>
        private void bindGvRolesOf(List<RoleAssignedDto> roleAssignedDtos)
        {

            gvUserRoles.DataSource = roleAssignedDtos;
            gvUserRoles.DataBind();
            if (roleAssignedDtos.Count > 0)
            {
                pnlRolesMvtOfGrid.Visible = true;
            }
            else
            {
                pnlRolesMvtOfGrid.Visible = false;
            }
            clearRoles();

        }

        protected void btnRoleAddDoc_Click(object sender, System.EventArgs e)
        {
            fillRolesMvtOfGrid(false);
        }

        protected void btnRoleUpdate_Click(object sender, System.EventArgs e)
        {
            fillRolesMvtOfGrid(true);
        }

        private void clearRoles()
        {
            // Resets the dropdown to its first item and switches the buttons back to add mode.
            ddlRoles.SelectedIndex = 0;
            btnRoleAddDoc.Enabled = true;
            btnRoleUpdate.Enabled = false;
        }

        /*btnRoleDelete_Click method is used to Delete the selected roles from the Roles grid*/
        protected void btnRoleDelete_Click(object sender, System.EventArgs e)
        {
            // Keeps the unchecked rows and rebinds them; when nothing is checked, GEN4317 is shown
            // and the grid is left as is.
            List<RoleAssignedDto> roleAssignedDtos = new List<RoleAssignedDto>();
            roleAssignedDtos = GetRowsFromRolesGrid(false);

            if (roleAssignedDtos.Where(a => a.IsSelect).ToList().Count > 0)
            {
                roleAssignedDtos = roleAssignedDtos.Where(a => a.IsSelect == false).ToList();
                // The selection is cleared because row indices change after the removal.
                gvUserRoles.SelectedIndex = -1;
                gvUserRoles.DataSource = roleAssignedDtos;
                gvUserRoles.DataBind();

                if (roleAssignedDtos.Count == 0)
                {
                    pnlRolesMvtOfGrid.Visible = false;
                }
            }
            else
            {
                AppErrors ie = new AppErrors();
                ie.addAppError(IrpSettings.ApplicationMessages("GEN4317", Resources.Text.lblRole));
                SetValidateMessage(ie);
            }

        }
        #endregion

        protected void btnRoleClear_Click(object sender, EventArgs e)
        {
            clearRoles();
        }

        protected void gvUserRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads the selected row's role into the dropdown and switches to update mode; the
            // role must be one of the dropdown's values.
            string roleName = ((HiddenField)gvUserRoles.SelectedRow.FindControl("hdfRoleName")).Value;
            ddlRoles.SelectedValue = roleName;
            btnRoleUpdate.Enabled = true;
            btnRoleAddDoc.Enabled = false;
        }
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Backs out the permit definition through the service. When the page stays valid
            // afterwards, it sets the cancel message, clears the session permit code and current
            // action, and redirects to the main menu.
            SessionContext sessionContext = UtilSettings.SessionContext;
            int permitSeqNum;
            // If the hidden field does not parse, the sequence number stays 0.
            int.TryParse(hdfPermitSeqNbr.Value, out permitSeqNum);
            AppErrors ie = new AppErrors();
            ie.addAppErrors(PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().backoutPermitDefinition(txtPermitCode.Text, permitSeqNum, Resources.Text.hdrPermitDefinition));
            SetValidateMessage(ie);
            // The redirect happens only when the page is still valid after the backout messages
            // are applied.
            if (Page.IsValid == true)
            {
                sessionContext.IrpMessage = IrpSettings.ApplicationMessages("GEN4006", Resources.Text.hdrPermitDefinition, Resources.Text.lblCancelled).getMessage();
                sessionContext.setPermitCd("");
                ODOWSettings.SessionContext.CurrentAction = string.Empty;
                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
            }
        }
        protected void rdoLoadPanel_CheckedChanged(object sender, EventArgs e)
        {
            string selectedpanel = string.Empty;
            // The out value, "NONE", "OPT-1", "OPT-2", "OPT-3" or empty, drives the three list
            // bindings that follow.
            enableDisableLoadsection(out selectedpanel);
            bindLoadCategory(selectedpanel);
            bindLoadType(selectedpanel);
            bindLoadEquipmentType(selectedpanel);
            //Load details to get point of contacts setup and default values pre-populated from sub groups on change of load panel chceck box
            if (StringUtil.equalsIgnoreCase(PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefDto(Constants.BASEJURIS, txtPermitCode.Text, (int)ODOWConstants.OODEFINE.LOADING_OPTION).PropertyValue, selectedpanel))
            {
                CdPermitTypesDto cdPermitDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoLeatest(ODOWSettings.BaseJuris, txtPermitCode.Text);
                BindLoadDetailsGrid(cdPermitDto);
            }
        }
        protected void enableDisableLoadsection(out string SelectedPanel)
        {
            // Load detail editing and its grid are reset first, so nothing from the previous panel
            // carries over.
            enableDisableLoadDetails(true, false);
            BindLoadDetailsGridAll(null);
            btnUpdateLoadDetails.Enabled = false;
            /*default selections based on permit category and sub category*/
            SelectedPanel = string.Empty;
            // Defaults apply only when no option is checked, so the user's choice is kept.
            // Category defaults: SN gives option 1; CF gives option 1 for single-trip batch
            // certificate codes and option 0 otherwise; AN gives option 2; PR gives option 3; VC
            // gives option 0. Any other category leaves nothing checked and the panel value empty.
            if (rdoLoadPanelOpt0.Checked == false && rdoLoadPanelOpt1.Checked == false && rdoLoadPanelOpt2.Checked == false && rdoLoadPanelOpt3.Checked == false)
            {
                if (ddlPermitCategory.SelectedValue.Trim().Equals("SN"))
                {
                    rdoLoadPanelOpt1.Checked = true;
                }
                else if (ddlPermitCategory.SelectedValue.Trim().Equals("CF"))
                {
                    //Added to identify permits that are single trip batch certificates.
                    if (ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(txtPermitCode.Text))
                    {
                        rdoLoadPanelOpt1.Checked = true;
                    }
                    else
                    {
                        rdoLoadPanelOpt0.Checked = true;
                    }
                }
                else if (ddlPermitCategory.SelectedValue.Trim().Equals("AN"))
                {
                    rdoLoadPanelOpt2.Checked = true;
                }
                else if (ddlPermitCategory.SelectedValue.Trim().Equals("PR"))
                {
                    rdoLoadPanelOpt3.Checked = true;
                }
                //Pre-populate the Load Panel Radio button when permit category is VC
                else if (ddlPermitCategory.SelectedValue.Trim().Equals("VC"))
                {
                    rdoLoadPanelOpt0.Checked = true;
                }

            }
            // The options are tested in order, so if more than one is checked, the first one
            // decides the panel. Option 0 hides the whole load group.
            if (rdoLoadPanelOpt0.Checked == true)
            {
                pnlLoadGroup.Visible = false;
                SelectedPanel = "NONE";
            }

            else if (rdoLoadPanelOpt1.Checked == true)
            {
                pnlLoadGroup.Visible = true;
                pnlSingleLoadDtl.Visible = true;
                pnlAnnualLoadDtl.Visible = false;
                SelectedPanel = "OPT-1";
            }
            else if (rdoLoadPanelOpt2.Checked == true)
            {
                pnlLoadGroup.Visible = true;
                pnlSingleLoadDtl.Visible = false;
                pnlAnnualLoadDtl.Visible = true;
                SelectedPanel = "OPT-2";
                loadPanelVisibility();
            }
            else if (rdoLoadPanelOpt3.Checked == true)
            {
                pnlLoadGroup.Visible = true;
                pnlSingleLoadDtl.Visible = false;
                pnlAnnualLoadDtl.Visible = true;
                SelectedPanel = "OPT-3";
                //Multiple Months Visibility
                loadPanelVisibility();



            }
            EnableDisableLoadPanelRadio();
        }

        /// <summary>
        /// The load options can be changed only when the permit type is "N"; for any other type
        /// they stay fixed at their current state.
        /// </summary>
        protected void EnableDisableLoadPanelRadio()
        {
            if (ddlPermitType.SelectedValue.Trim().Equals("N"))
            {
                rdoLoadPanelOpt0.Enabled = true;
                rdoLoadPanelOpt1.Enabled = true;
                rdoLoadPanelOpt2.Enabled = true;
                rdoLoadPanelOpt3.Enabled = true;

            }
            else
            {
                rdoLoadPanelOpt0.Enabled = false;
                rdoLoadPanelOpt1.Enabled = false;
                rdoLoadPanelOpt2.Enabled = false;
                rdoLoadPanelOpt3.Enabled = false;
            }
        }


    }
}
