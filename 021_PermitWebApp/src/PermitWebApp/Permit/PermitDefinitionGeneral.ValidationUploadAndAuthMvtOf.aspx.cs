/*
 * Validates and edits the permit definition page. The Done button runs the field checks in
 * validateAll and validateCheck and shows the combined errors; only when the page is then valid
 * does it save through proceedPermit and redirect to the main menu. The document and
 * movement-authorization grids serve as working lists: each handler rebuilds DTOs from the current
 * rows (GetFileList, GetRowsFromAuthMvtOfGrid), changes that list and binds it back. Dropdown
 * handlers retarget calendar and filter extenders and lock or unlock text boxes to suit the chosen
 * data type or duration. Whether the permit code appears in the comma-separated GenericSVC setting
 * decides if rows carry a permit name and how duplicate entries are judged.
 */
using AjaxControlToolkit;
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web.UI.WebControls;

namespace PermitWebApp.Permit
{
    public partial class PermitDefinitionGeneral : McsPage
    {
        /// <summary>
        /// Adds an error to appErrors for each failed rule and does not stop at the first, so every
        /// problem is reported together. The rules cover the duration, both names, the permit code,
        /// date format and order, the application-form extension, and the load details when that
        /// panel is shown.
        /// </summary>
        private void validateAll(AppErrors appErrors , bool isUpdate)
        {
            // A renewable duration of type "D" must be above 31, so a value of 31 adds GEN4143 and
            // 32 passes.
            if (ddlDuration.SelectedValue == "D" && chkAllowRenewal.Checked
                 && StringUtil.ConvertToInt(txtDuration.Text.Trim()) <= 31)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4143"));
            }


            if (ddlDuration.SelectedValue == "M")
            {
                // Under "M" the limit is inclusive: 12 passes and 13 adds GEN4272.
                if (StringUtil.ConvertToInt(txtDuration.Text) > 12)

                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4272"));
                }
            }
            else if (ddlDuration.SelectedValue == "A")
            {
                 // Under "A" nothing is typed in the box, so VerifyDE checks the value held in
                 // hdfDurationEditLogic instead.
                 VerifyDE(hdfDurationEditLogic.Value, appErrors); 
            }

            if (txtPermitNameEn.Text.Trim().Length == 0)
            {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblPermitNameEN));
            }

            if (StringUtil.isBlank(txtPermitNameFr.Text.Trim()))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblPermitNameFR));
            }

            // Categories "VC" and "SN" skip both duration checks below. For other categories an
            // empty duration is an error unless the type is "N" or "A", since neither takes a
            // typed value.
            if (ddlPermitCategory.SelectedValue.Trim() != "VC"
                && ddlPermitCategory.SelectedValue.Trim() != "SN")
            {
                if (txtDuration.Text.Trim().Length == 0 && ddlDuration.SelectedValue != "N" && ddlDuration.SelectedValue != "A")
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblDuration));
                }
                else if (ddlDuration.SelectedValue.Trim().Equals("D"))
                {
                    // This branch is reached only with a non-empty box, because an empty one under
                    // "D" is caught above. The limit depends on the current year: 366 passes in a
                    // leap year but adds GEN4252 in any other year.
                    int year = DateTime.Now.Year;
                    if (GetDaysInAYear(year) < Convert.ToInt32(txtDuration.Text.Trim()))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4252"));
                    }               
                           
                }
            }
                
          

            if (txtPermitCode.Text.Trim().Length == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblPermitCode));
            }


            // Format checks run only on filled dates, so an empty date adds no format error here.
            if (!StringUtil.isBlank(txtEffDate.Text.Trim()))
            {
                appErrors.addAppErrors(OdowUtil.ValidateSmallDate(txtEffDate.Text.Trim(), Resources.Text.lblEffectiveDate));
            }

            if (!StringUtil.isBlank(txtExpDate.Text.Trim()))
            {
                appErrors.addAppErrors(OdowUtil.ValidateSmallDate(txtExpDate.Text.Trim(), Resources.Text.lblExpiryDate));
            }
     
            // An expiry date cannot stand without an effective date, but an effective date alone
            // is accepted.
            if (StringUtil.isBlank(txtEffDate.Text.Trim()) && !StringUtil.isBlank(txtExpDate.Text.Trim()))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblEffectiveDate));
            }

            // Dates are compared only when both are present and pass isDateInFormat, so conversion
            // is never tried on text already reported as malformed. Equal dates pass; only an
            // effective date later than the expiry date adds GEN4008.
            if (!StringUtil.isBlank(txtEffDate.Text.Trim()) && !StringUtil.isBlank(txtExpDate.Text.Trim())
                && StringUtil.isDateInFormat(txtEffDate.Text.Trim()) && StringUtil.isDateInFormat(txtExpDate.Text.Trim()))
            {
                if (StringUtil.ConvertToDateTime(txtEffDate.Text.Trim()).CompareTo(
                   StringUtil.ConvertToDateTime(txtExpDate.Text.Trim())) > 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4008",
                            Resources.Text.lblExpiration, Resources.Text.lblGreater, Resources.Text.lblEffective));
                }
            }


            if (fuAppForm.HasFile)
            {
                try
                {
                    // The extension is the text after the last dot and is compared
                    // case-sensitively with "pdf". A name with no dot is compared whole and adds
                    // GEN4265.
                    String FileName = Path.GetFileName(fuAppForm.FileName);
                    string[] splitName = FileName.Split('.');
                    if (!splitName[(splitName.Length - 1)].Equals("pdf"))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4265", Resources.Text.lblAppForm));

                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

            }

            // The load details are checked only while their panel is shown.
            if (pnlAnnualLoadDtl.Visible)
            {
                valiadateLoadDetailsOnProceed(appErrors);
            }


        }

        /// <summary>
        /// Sums DateTime.DaysInMonth over months 1 to 12, giving 366 for a leap year and 365
        /// otherwise.
        /// </summary>
        private int GetDaysInAYear(int year)
        {
            int daysInYear = 0;
            for(int i = 1; i <= 12; i++)
            {
                daysInYear += DateTime.DaysInMonth(year, i);
            }
            
            return daysInYear;

        }

        /// <summary>
        /// Errors from validateAll and validateCheck are merged into one collection before
        /// SetValidateMessage, so one click reports every problem.
        /// </summary>
        protected void btnDone_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            validateAll(appErrors,false);
            appErrors.addAppErrors(validateCheck());

            SetValidateMessage(appErrors);

            // Saving, the confirmation message and the redirect all happen only when the page is
            // valid after the messages are set. Otherwise the user stays on the page with the
            // errors shown.
            if (Page.IsValid)
            {
                proceedPermit(true);
                SessionContext sessionContext = ODOWSettings.SessionContext;
                sessionContext.IrpMessage = IrpSettings.ApplicationMessages("GEN4006", Resources.Text.hdrPermitDefinition, Resources.Text.lblCreatedUpdated).getMessage();

                // The message is stored and the permit code and current action are cleared in the
                // session before the redirect to the main menu.
                sessionContext.setPermitCd("");
                ODOWSettings.SessionContext.CurrentAction = string.Empty;
                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
            }
          
        }


        /// <summary>
        /// Checks each optional feature that is ticked. Its count box must be filled, otherwise
        /// GEN4223 is added, and then greater than zero, otherwise GEN4245. Because of the else-if,
        /// each box gives at most one error, and Convert.ToInt32 is never reached for a blank box.
        /// </summary>
        private AppErrors validateCheck()
        {
            AppErrors appErrors = new AppErrors();

            if (chkAllowAmendment.Checked && StringUtil.isBlank(txtNoOfAmendments.Text.Trim()))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4223", Resources.Text.NoOfAmendmentsLbl));
            }
            else if (chkAllowAmendment.Checked && Convert.ToInt32(txtNoOfAmendments.Text.Trim()) <= 0)
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4245", Resources.Text.NoOfAmendmentsLbl, "0"));
            }

            if (chkAutoIssuance.Checked && StringUtil.isBlank(txtNoOfElementsForAutoIss.Text.Trim()))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4223", lblNoElementsAutoIss.Text));
            }
            else if (chkAutoIssuance.Checked && Convert.ToInt32(txtNoOfElementsForAutoIss.Text.Trim()) <= 0)
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4245", lblNoElementsAutoIss.Text, "0"));
            }

            if (chkAllowReplace.Checked && StringUtil.isBlank(txtNoOfReplace.Text.Trim()))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4223", Resources.Text.NoOfRplcLbl));
            }
            else if (chkAllowReplace.Checked && Convert.ToInt32(txtNoOfReplace.Text.Trim()) <= 0)
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4245", Resources.Text.NoOfRplcLbl, "0"));
            }

            // The hold option needs two values. If either is blank, each blank one is reported.
            // Only when both are filled are both compared with zero, so a blank field is never
            // converted.
            if (chkAllowHold.Checked
                 && (StringUtil.isBlank(txtHoldDuration.Text.Trim()) || StringUtil.isBlank(txtNoOftimesHold.Text.Trim())))
            {
                if (StringUtil.isBlank(txtHoldDuration.Text.Trim()))
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4223", Resources.Text.HoldDurationLbl));
                }

                if (StringUtil.isBlank(txtNoOftimesHold.Text.Trim()))
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4223", Resources.Text.NoOftimesHoldLbl));
                }
            }
            else
            {
                if (chkAllowHold.Checked && Convert.ToInt32(txtHoldDuration.Text.Trim()) <= 0)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4245", Resources.Text.HoldDurationLbl, "0"));
                }

                if (chkAllowHold.Checked && Convert.ToInt32(txtNoOftimesHold.Text.Trim()) <= 0)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4245", Resources.Text.NoOftimesHoldLbl, "0"));
                }
            }

            if (chkAllowIdenticalPermits.Checked && StringUtil.isBlank(txtNoOfidenticalPermit.Text.Trim()))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4223", Resources.Text.lblNoOfIdenticalPermit));
            }
            else if (chkAllowIdenticalPermits.Checked && Convert.ToInt32(txtNoOfidenticalPermit.Text.Trim()) <= 0)
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4245", lblNoOfIdenticalPermit0.Text, "0"));
            }

            // The percentage rule governs two boxes, the percentage value and the allowed number
            // of permits, and each is checked separately with the same blank-then-positive
            // pattern.
            if (chkAllowPercentageRule.Checked && StringUtil.isBlank(txtPercentageValue.Text.Trim()))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4223", Resources.Text.lblPercentageValue));
            }
            else if (chkAllowPercentageRule.Checked && Convert.ToInt32(txtPercentageValue.Text.Trim()) <= 0)
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4245", lblPercentageValue.Text, "0"));
            }
           

            if (chkAllowPercentageRule.Checked && StringUtil.isBlank(txtAllowNoOfPermit.Text.Trim()))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4223", Resources.Text.lblAllowNoOfPermit));
            }
            else if (chkAllowPercentageRule.Checked && Convert.ToInt32(txtAllowNoOfPermit.Text.Trim()) <= 0)
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4245", lblAllowNoOfPermit.Text, "0"));
            }

            return (appErrors);
        }

        /// <summary>
        /// Clears the range and length boxes and unlocks the range boxes before the type-specific
        /// setup, which may lock them again. Values entered for the previous type therefore never
        /// carry over.
        /// </summary>
        protected void ddlFieldDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtMaxValue.Text = "";
            txtMinValue.Text = "";
            txtMaxLength.Text = "";

            txtMinValue.ReadOnly = false;
            txtMaxValue.ReadOnly = false;
           

            doFieldDataTypeChangeEvent();
        }

        /// <summary>
        /// Each branch moves the calendar and filter extenders by changing their TargetControlID.
        /// Pointing an extender at txttemp takes it off the real box, so each box gets only the
        /// helper that suits the selected data type.
        /// </summary>
        private void doFieldDataTypeChangeEvent()
        {
            if (ddlFieldDataType.SelectedValue == "D")
            {
                // Under "D" both range boxes get calendars, the filters are moved aside, and the
                // maximum length is fixed at 10 and locked.
                txtMinValue_CalendarExtender.TargetControlID = txtMinValue.ID;
                txtMaxValue_CalendarExtender.TargetControlID = txtMaxValue.ID;

                txtMinValue_FilteredTextBoxExtender.TargetControlID = txttemp.ID;
                txtMaxValue_FilteredTextBoxExtender.TargetControlID = txttemp.ID;

                txtMaxLength.Text = "10";
                txtMaxLength.ReadOnly = true;
            }
            else if (ddlFieldDataType.SelectedValue == "MTR")
            {
                // Under "MTR" the range boxes accept digits plus the "." set as a custom valid
                // character, and stay editable.
                txtMinValue_CalendarExtender.TargetControlID = txttemp.ID;
                txtMaxValue_CalendarExtender.TargetControlID = txttemp.ID;

                txtMinValue_FilteredTextBoxExtender.TargetControlID = txtMinValue.ID;
                txtMaxValue_FilteredTextBoxExtender.TargetControlID = txtMaxValue.ID;

                txtMinValue_FilteredTextBoxExtender.FilterType = FilterTypes.Custom | FilterTypes.Numbers;
                txtMinValue_FilteredTextBoxExtender.FilterMode = FilterModes.ValidChars;
                txtMinValue_FilteredTextBoxExtender.ValidChars = ".";

                txtMaxValue_FilteredTextBoxExtender.FilterType = FilterTypes.Custom | FilterTypes.Numbers;
                txtMaxValue_FilteredTextBoxExtender.FilterMode = FilterModes.ValidChars;
                txtMaxValue_FilteredTextBoxExtender.ValidChars = ".";

                txtMaxLength.ReadOnly = false;
            }
            else if (ddlFieldDataType.SelectedValue == "E")
            {
                // Under "E" the filters allow digits only, and both range boxes are locked.
                // Because the FilterType no longer includes Custom, any "." allowance left from
                // "MTR" is not used.
                txtMinValue_CalendarExtender.TargetControlID = txttemp.ID;
                txtMaxValue_CalendarExtender.TargetControlID = txttemp.ID;

                txtMinValue_FilteredTextBoxExtender.TargetControlID = txtMinValue.ID;
                txtMaxValue_FilteredTextBoxExtender.TargetControlID = txtMaxValue.ID;

                txtMinValue_FilteredTextBoxExtender.FilterType = FilterTypes.Numbers;
                txtMaxValue_FilteredTextBoxExtender.FilterType = FilterTypes.Numbers;

                txtMaxLength.ReadOnly = false;
                txtMinValue.ReadOnly = true;
                txtMaxValue.ReadOnly = true;
                
            }
            else if (ddlFieldDataType.SelectedValue == "T" || ddlFieldDataType.SelectedValue == "")
            {
                // "T" and an empty selection get the same setup as "E": digits only and locked
                // range boxes.
                txtMinValue_CalendarExtender.TargetControlID = txttemp.ID;
                txtMaxValue_CalendarExtender.TargetControlID = txttemp.ID;

                txtMinValue_FilteredTextBoxExtender.TargetControlID = txtMinValue.ID;
                txtMaxValue_FilteredTextBoxExtender.TargetControlID = txtMaxValue.ID;

                txtMinValue_FilteredTextBoxExtender.FilterType = FilterTypes.Numbers;
                txtMaxValue_FilteredTextBoxExtender.FilterType = FilterTypes.Numbers;

                txtMaxLength.ReadOnly = false;
                txtMinValue.ReadOnly = true;
                txtMaxValue.ReadOnly = true;
            }
            else
            {
                // Any other value keeps the digit filters but leaves the range boxes editable, as
                // the change handler unlocked them.
                txtMinValue_CalendarExtender.TargetControlID = txttemp.ID;
                txtMaxValue_CalendarExtender.TargetControlID = txttemp.ID;

                txtMinValue_FilteredTextBoxExtender.TargetControlID = txtMinValue.ID;
                txtMaxValue_FilteredTextBoxExtender.TargetControlID = txtMaxValue.ID;

                txtMinValue_FilteredTextBoxExtender.FilterType = FilterTypes.Numbers;
                txtMaxValue_FilteredTextBoxExtender.FilterType = FilterTypes.Numbers;

                txtMaxLength.ReadOnly = false;
            }
        }

        /// <summary>
        /// Enables and fills the duration controls to match the duration type; a category of "SN"
        /// is handled like type "N".
        /// </summary>
        protected void ddlDuration_selectedIndexChanged(object sender, EventArgs e)
        {
            string duration = ddlDuration.SelectedValue.Trim().ToString();
            // For "SN" or "N" the box is emptied and disabled, the advance button is disabled and
            // spanDurEst is hidden.
            if (ddlPermitCategory.SelectedValue.Trim().Equals("SN")
                || duration == "N")
            {
                spanDurEst.Visible = false;
                txtDuration.Text = string.Empty;
                txtDuration.Enabled = false;
                btnAdvanceDuration.Enabled = false;
            }
            else if (duration == "A")
            {
                // Under "A" the box is emptied and disabled and the advance button is enabled.
                // spanDurEst keeps whatever visibility it already had.
                btnAdvanceDuration.Enabled = true;
                txtDuration.Enabled = false;
                txtDuration.Text = string.Empty;
            }
            else
            {
                btnAdvanceDuration.Enabled = false;
                spanDurEst.Visible = true;
                txtDuration.Enabled = true;
            }

            // Renewal is disabled only for type "N"; an "SN" category with another type still
            // enables it.
            if (duration.Equals("N"))
            {
                chkAllowRenewal.Enabled = false;
            }
            else
            {
                chkAllowRenewal.Enabled = true;
            }
        }

        /// <summary>
        /// For each data row, looks up the document name in the "OODOCTYP" code table and fills the
        /// description label in the user's language. "E" selects TableE, and any other preference
        /// selects TableF.
        /// </summary>
        protected void grvDocCollection_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                //Server languge setting
                SessionContext sessionContext = UtilSettings.SessionContext;

                LinkButton lblDoc = e.Row.FindControl("lbtnDocName") as LinkButton;
                //Initial setting of label contol
                Label lblDesc = e.Row.FindControl("lblDocDesc") as Label;
                var codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("OODOCTYP", lblDoc.Text.Trim());

                // When the code table returns nothing, the description label keeps its current
                // text.
                if (codeTableDto != null)
                {
                    if (sessionContext.UserLanguagePref == "E")
                    {
                        lblDesc.Text = codeTableDto.TableE;
                    }
                    else
                    {
                        lblDesc.Text = codeTableDto.TableF;
                    }
                }
            }
        }

        /// <summary>
        /// An empty file is rejected just like a missing one, with GEN4072, because the content
        /// length must be above zero.
        /// </summary>
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            //To validate user selcted file or not
            if (fuPmtAtt.HasFile && fuPmtAtt.FileContent.Length > 0)
            {
                // Only the file name is kept; Path.GetFileName drops any folder part the browser
                // sent.
                string fileName = Path.GetFileName(fuPmtAtt.FileName);
                //Check file format PDF or not
                if (!Path.GetExtension(fuPmtAtt.FileName).ToUpper().Equals(ODOWConstants.CredentialFileSuffix.PDF.ToUpper()))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4265", Resources.Text.lblAttached));
                }
                else
                {
                    // A stored name is the uploaded name less 4 characters, plus "_", 15 timestamp
                    // characters and ".pdf", so it is 16 characters longer. For example,
                    // report.pdf (10) becomes report_yyyyMMdd_HHmmss.pdf (26). A name already
                    // present in either form adds GEN4081.
                    List<CdPermitDefinitionDto> fileList = GetFileList(false);
                    // The new name is compared with names already listed, both as given and with
                    // the timestamp that an upload adds to it.
                    if (fileList.Select(a => a.PropertyValue).ToList().Contains(fileName)
                        || fileList.Any(a => a.PropertyValue != null && a.PropertyValue.Length == fileName.Length + 16
                            && a.PropertyValue.StartsWith(fileName.Substring(0, fileName.Length - 4) + "_")
                            && a.PropertyValue.EndsWith(".pdf")))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4081"));
                    }
                    else
                    {
                        CdPermitDefinitionDto file = new CdPermitDefinitionDto();

                        // The temporary folder is created when it is missing, so SaveAs does not
                        // fail on a missing path.
                        if (!Directory.Exists(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath))
                        {
                            Directory.CreateDirectory(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath);
                        }

                        // The last four characters, the ".pdf" extension, are cut off and a
                        // timestamp is added, giving name_yyyyMMdd_HHmmss.pdf. HH is a 24-hour
                        // clock value.
                        fileName = fileName.Substring(0, fileName.Length - 4) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".pdf";
                        string FilePath = ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath + fileName;
                        // The file is written to disk before its row is added to the grid.
                        fuPmtAtt.SaveAs(FilePath);

                        file.PropertyValue = fileName;
                        // Each attachment row gets property id 141, the same value GetFileList
                        // gives rows read back from the grid.
                        file.PropertyId = 141;
                        //check the permit is genericSVC or not
                        if (ODOWSettings.GenericSVC.Split(',').Contains(txtPermitCode.Text.Trim()))
                        {
                            file.GenSvcPermitName = ddlPermitName.SelectedValue.Trim();
                        }
                        else
                        {
                            file.GenSvcPermitName = string.Empty;
                        }
                       
                        // The new row is added to the end of the list rebuilt from the grid, and
                        // the whole list is bound again, so earlier uploads stay listed.
                        fileList.Add(file);
                        gvDocuments.DataSource = fileList;
                        gvDocuments.DataBind();
                        btnDeleteAttachments.Visible = true;
                        // A successful upload also adds a message to appErrors, so
                        // SetValidateMessage shows the confirmation through the same path as
                        // errors.
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4073"));
                    }
                }
            }
            else
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4072"));
            }
            // Messages are shown only when extractErrors returns something.
            if (appErrors.extractErrors() != null)
            {
                SetValidateMessage(appErrors);
            }
        }

        /// <summary>
        /// To pull file list from grview
        /// </summary>
        /// <param name="skepselected">To check whether select row is added to list or not (skeped during delete row)</param>
        /// <returns>File list in conjuction with delete </returns>
        private List<CdPermitDefinitionDto> GetFileList(bool skepselected)
        {
            // The grid is read back into DTOs because its rows are the working list of attachments
            // between postbacks.
            List<CdPermitDefinitionDto> FileList = new List<CdPermitDefinitionDto>();
            CdPermitDefinitionDto file = null;
            int definitionSeqNbr = 0;
            foreach (GridViewRow row in gvDocuments.Rows)
            {
                // When skepselected is true, the selected row is left out; the delete handler uses
                // this to drop that row.
                if (!skepselected || row.RowIndex != gvDocuments.SelectedIndex)
                {
                    file = new CdPermitDefinitionDto();
                    string filename = ((Label)row.FindControl("lblFile")).Text;
                    //check the permit is genericSVC or not
                    if (ODOWSettings.GenericSVC.Split(',').Contains(txtPermitCode.Text.Trim()))
                    {
                        file.GenSvcPermitName = ((HiddenField)row.FindControl("hdfGenSvcPermitName")).Value;
                    }
                    else
                    {
                        file.GenSvcPermitName = string.Empty;
                    }
                    file.PropertyId = 141;
                    // Sequence numbers are given to kept rows only, counting from 0, so they close
                    // up after a removal. With rows A, B and C, B selected and skepselected true,
                    // A gets 0 and C gets 1.
                    file.DefinitionSeqNbr = definitionSeqNbr++;
                    file.PropertyValue = filename.Trim();
                    CheckBox chk = (CheckBox)(row.FindControl("chkDelete"));
                    // IsDelete is set only when the row template has a chkDelete box; otherwise it
                    // keeps its default.
                    if (chk != null)
                    {
                        file.IsDelete = chk.Checked;
                    }
                    FileList.Add(file);
                }
            }
            return FileList;
        }

        /// <summary>
        /// To delete the selected file and remove it from the list
        /// </summary>
        protected void gvDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads the selected row's file name and deletes that file from the AttachmentFiles
            // folder.
            string fullFileName = ((Label)gvDocuments.SelectedRow.FindControl("lblFile")).Text;
            // Only the name part of the label text is joined to the folder, so a path in the label
            // cannot point outside it.
            fullFileName = ODOWSettings.AttachmentFiles + System.IO.Path.GetFileName(fullFileName);
            System.IO.FileInfo toDelete = new System.IO.FileInfo(fullFileName);
            // FileInfo.Delete does not throw when the file does not exist.
            toDelete.Delete();
            // The list must be rebuilt before SelectedIndex is reset, because GetFileList compares
            // each row with SelectedIndex to skip the deleted one.
            List<CdPermitDefinitionDto> FileList = GetFileList(true);
            gvDocuments.SelectedIndex = -1;
            gvDocuments.DataSource = FileList;
            gvDocuments.DataBind();
        }

        /// <summary>
        /// Shows the generic permit name for each attachment row. It looks up the hidden code in
        /// the "GENPMTNM" code table and picks the description for the user's language.
        /// </summary>
        protected void gvDocuments_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblGenSvcPermitName = e.Row.FindControl("lblGenSvcPermitName") as Label;
                HiddenField hdfGenSvcPermitName = e.Row.FindControl("hdfGenSvcPermitName") as HiddenField;

                //To get codetable description of the permit name and fill the desc in Grid
                if (lblGenSvcPermitName != null && hdfGenSvcPermitName != null)
                {
                    // The lookup runs only when the row has both the label and the hidden field,
                    // and the label is left as it is when the lookup returns nothing.
                    var codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("GENPMTNM", hdfGenSvcPermitName.Value.Trim());

                    if (codeTableDto != null)
                    {
                        lblGenSvcPermitName.Text = (ODOWSettings.SessionContext.UserLanguagePref == "E" ? codeTableDto.TableE : codeTableDto.TableF);
                    }
                }
            }
        }

        /// <summary>
        /// Add and Update share fillAuthMvtOfGrid; the flag decides whether the selected row is
        /// replaced and whether the duplicate checks run.
        /// </summary>
        protected void btnAddAuthMvtOf_Click(object sender, EventArgs e)
        {
            fillAuthMvtOfGrid(false);
        }

        protected void btnUpdateAuthMvtOf_Click(object sender, EventArgs e)
        {
            fillAuthMvtOfGrid(true);
        }
        protected void btnClearAuthMvtOf_Click(object sender, EventArgs e)
        {
            clearAuthMvtof();
        }

        /// <summary>
        /// Removes every row whose chkDelAuthMvtOf box is ticked and binds what remains. An empty
        /// grid does nothing.
        /// </summary>
        protected void ibtnDelAuthMvtOf_Click(object sender, EventArgs e)
        {
            List<SvcAuthMvtOfDto> lstAuthMvtOfGrid = new List<SvcAuthMvtOfDto>();
            lstAuthMvtOfGrid = GetRowsFromAuthMvtOfGrid(false);
            if (lstAuthMvtOfGrid.Count > 0)
            {
                int iSelectedcnt = lstAuthMvtOfGrid.Where(a => a.IsSelect).Count();
                if (iSelectedcnt > 0)
                {
                    lstAuthMvtOfGrid = lstAuthMvtOfGrid.Where(a => !a.IsSelect).ToList();
                    bindGvAuthMvtOf(lstAuthMvtOfGrid);
                }
                else
                {
                    // With rows present but none ticked, nothing is removed and GEN4317 asks the
                    // user to pick at least one.
                    AppErrors appErrors = new AppErrors();
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4317", Resources.Text.lblAuthMvtOf));
                    SetValidateMessage(appErrors);
                }
            }
        }

        /// <summary>
        /// This fills the Movement Authorization of Grid and Validate when duplicate entries are added
        /// </summary> 
        private void fillAuthMvtOfGrid(bool isUpdate)
        {
            // Both language texts are required. All errors are collected first, and the entry is
            // added only when SetValidateMessage accepts them.
            AppErrors appErrors = new AppErrors();

            if (txtAuthMvtOfESVC.Text.Trim().Length == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblAuthMvtOfE));
            }

            if (txtAuthMvtOfFSVC.Text.Trim().Length == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblAuthMvtOfF));
            }
            List<SvcAuthMvtOfDto> lstAuthMvtOfGrid = new List<SvcAuthMvtOfDto>();
            // With isUpdate true the selected row is left out, so the new entry replaces it and is
            // appended at the end of the list.
            lstAuthMvtOfGrid = GetRowsFromAuthMvtOfGrid(isUpdate);

            if (!isUpdate)
            {
                // When adding to a generic-SVC permit, only one row is allowed per permit name. A
                // repeat name adds GEN4172 with that name's description in the user's language.
                if (ODOWSettings.GenericSVC.Split(',').Contains(txtPermitCode.Text.Trim()))
                {
                    if (lstAuthMvtOfGrid.Where(a => a.GenSvcPermitName == ddlPermitNameAuthMvtOf.SelectedValue).ToList().Count > 0)
                    {
                        //To get codetable description of the permit name for the message
                        var codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("GENPMTNM", ddlPermitNameAuthMvtOf.SelectedValue.Trim());

                        if (codeTableDto != null)
                        {
                            string genSvcPermitName = (ODOWSettings.SessionContext.UserLanguagePref == "E" ? codeTableDto.TableE : codeTableDto.TableF);

                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4172", genSvcPermitName));
                        }
                    }
                }
                else
                {
                    // Other permits may hold only one movement-authorization entry, so adding to a
                    // non-empty grid adds GEN4171.
                    if (lstAuthMvtOfGrid.Count > 0)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4171"));
                    }
                }
            }

            // The entry is added and the grid rebound only when SetValidateMessage returns true
            // for the collected errors.
            if (SetValidateMessage(appErrors))
            {
                var objAutMvOf = new SvcAuthMvtOfDto();
                objAutMvOf.AuthMvtOfE = txtAuthMvtOfESVC.Text.Trim();
                objAutMvOf.AuthMvtOfF = txtAuthMvtOfFSVC.Text.Trim();
                //check the permit is genericSVC or not
                if (ODOWSettings.GenericSVC.Split(',').Contains(txtPermitCode.Text.Trim()))
                {
                    objAutMvOf.GenSvcPermitName = ddlPermitNameAuthMvtOf.SelectedValue.Trim();
                }
                else
                {
                    objAutMvOf.GenSvcPermitName = string.Empty;
                }
                // The grid is rebound from the full list, the rows read back plus the new entry,
                // rather than appending a single row.
                lstAuthMvtOfGrid.Add(objAutMvOf);
                bindGvAuthMvtOf(lstAuthMvtOfGrid);
            }
        }

        /// <summary>
        /// This returns the rows from the grid
        /// </summary>        
        protected List<SvcAuthMvtOfDto> GetRowsFromAuthMvtOfGrid(bool skipSelected)
        {
            // Reads only data rows, skipping header and footer rows. The selected row is left out
            // only when skipSelected is true.
            List<SvcAuthMvtOfDto> lstAuthMvtOfGrid = new List<SvcAuthMvtOfDto>();
            foreach (GridViewRow row in gvAuthMvrOf.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow
                    && !(row.RowIndex == gvAuthMvrOf.SelectedIndex && skipSelected))
                {
                    var SvcAuthMvtOfDto = getSvcAuthMvtOfDto(row);
                    lstAuthMvtOfGrid.Add(SvcAuthMvtOfDto);
                }
            }
            return lstAuthMvtOfGrid;
        }

        private SvcAuthMvtOfDto getSvcAuthMvtOfDto(GridViewRow row)
        {
            // The row template must contain all four controls; a missing one gives a null
            // reference when its value is read. The English text comes from the link button and
            // the French text from the label.
            var objWebSrvOdfFaxDto = new SvcAuthMvtOfDto();
            Label lblAuthMvtOfF = (Label)row.FindControl("lblAuthMvtOfF");
            LinkButton lnkbtnAuthMvtOfE = (LinkButton)row.FindControl("lnkbtnAuthMvtOfE");
            HiddenField hdfGenSvcPermitName = (HiddenField)row.FindControl("hdfGenSvcPermitName");
            CheckBox chkDelAuthMvtOf = (CheckBox)row.FindControl("chkDelAuthMvtOf");
            objWebSrvOdfFaxDto.AuthMvtOfE = lnkbtnAuthMvtOfE.Text.Trim();
            objWebSrvOdfFaxDto.AuthMvtOfF = lblAuthMvtOfF.Text.Trim();
            objWebSrvOdfFaxDto.GenSvcPermitName = hdfGenSvcPermitName.Value.Trim();
            objWebSrvOdfFaxDto.IsSelect = chkDelAuthMvtOf.Checked;
            return objWebSrvOdfFaxDto;
        }
    }
}
