/*
 * Drives the load-details grid of the permit definition page. BindLoadDetailsGrid fetches the load
 * chart rows for a permit type, resolves each row's English descriptions to codes and to display
 * text in the user's language, and hands the list to BindLoadDetailsGridAll for binding.
 * grvLoadDetails_RowCreated adds a grouping header above the grid's own header, with cell spans
 * that depend on the load-panel radio option and the permit category. Selecting a row reads its
 * template controls back into a McsPermitLoadChartDtoVo through getMcsPermitLoadChartDtoVo and
 * copies the values into the edit form, switching the form from add to update. The lookups, the
 * header layout and the read-back all branch on whether rdoLoadPanelOpt2 or rdoLoadPanelOpt3 is
 * checked, so that choice must be the same when the grid is bound and when a row is read back.
 */
using AjaxControlToolkit;
using System;
using System.Data;
using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenServiceLayer.service;
using PermitServiceLayer.Service;
using System.Collections.Generic;
using GenUtil.Util.OO;
using GenUtil.Util;
using System.Transactions;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using System.Data;
using System.Web.Configuration;
using System.Web.UI.WebControls;

namespace PermitWebApp.Permit
{
    public partial class PermitDefinitionGeneral : GenUtil.Util.McsPage
    {
        /// <summary>
        /// Fills the edit form from the selected grid row. The values come from the row's own
        /// controls, not from a fresh service call, so the form shows what the grid held when it
        /// was last bound.
        /// </summary>
        protected void grvLoadDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridViewRow row = grvLoadDetails.SelectedRow;
            SessionContext sessionContext = UtilSettings.SessionContext;
            // The category lookup inside this call depends on which load-panel radio option is
            // checked right now.
            McsPermitLoadChartDtoVo loadChartVo = getMcsPermitLoadChartDtoVo(row);

            // The category is set and its change handler is run before the sub-category value is
            // assigned. The handler is called directly with a null sender and null arguments, so
            // it must not read them.
            ddlLoadCategory.SelectedValue = loadChartVo.LoadCategoryCd;
            ddlLoadCategory_SelectedIndexChanged(null, null);
            // An empty sub-category code, as copied from the row's hidden field, leaves
            // ddlSubCategory and its handler untouched.
            if (loadChartVo.LoadSubCategoryCd.Trim() != string.Empty)
            {
                ddlSubCategory.SelectedValue = loadChartVo.LoadSubCategoryCd;
                ddlSubCategory_SelectedIndexChanged(null, null);
            }
            ddlLoadType.SelectedValue = loadChartVo.LoadTypeCd;
            ddlEquipmentType.SelectedValue = loadChartVo.EquipTypeCd;

            // A flag string of exactly "Y" checks the box. Any other value, including an empty
            // string, unchecks it.
            chkAutoIssuanceLD.Checked = loadChartVo.AllwAutoIssuance == "Y" ? true : false; ;
            chkAutoSelected.Checked = loadChartVo.AllwAutoSelected == "Y" ? true : false; ;
            // Trim throws if the hidden field yields null, so both authorizing descriptions must
            // at least be empty strings.
            txtAuthMvtOfE.Text = loadChartVo.AuthorizingLoadDescE.Trim();
            txtAuthMvtOfF.Text = loadChartVo.AuthorizingLoadDescF.Trim();

            chkWidthFillable.Checked = loadChartVo.WidthFillableF == "Y" ? true : false;
            chkHtaWidth.Checked = loadChartVo.WidthHtaOnly == "Y" ? true : false;

            // The width, height and length boxes are filled from the row labels, not from the
            // decimals in loadChartVo. A label of "N/A" therefore gives an empty box instead of
            // the 0.0m that getMcsPermitLoadChartDtoVo stores, while "4.2" is copied as "4.2".
            Label twoLanelbl = (Label)row.FindControl("lblAllwdWidthTwoLane");
            if (twoLanelbl.Text == "N/A")
            {
                txtTwoLane.Text = "";
            }
            else
            {
                txtTwoLane.Text = twoLanelbl.Text;
            }

            Label multiLanelbl = (Label)row.FindControl("lblAllwdWidthMultiLane");
            if (multiLanelbl.Text == "N/A")
            {
                txtMultiLane.Text = "";
            }
            else
            {
                txtMultiLane.Text = multiLanelbl.Text;
            }

            chkHeightFillable.Checked = loadChartVo.HeightFillableF == "Y" ? true : false;
            // The HTA-only height flag, and the length flag below, are read from their labels
            // directly. loadChartVo carries the same label text in HeightHtaOnly and
            // LengthHtaOnly.
            Label hightHtaOnly = (Label)row.FindControl("lblHeightHtaOnly");
            chkHtaHeight.Checked = hightHtaOnly.Text == "Y" ? true : false;
            Label lblMaxHeight = (Label)row.FindControl("lblAllwdHeight");
            if (lblMaxHeight.Text == "N/A")
            {
                txtMaxHeight.Text = "";
            }
            else
            {
                txtMaxHeight.Text = lblMaxHeight.Text;
            }

            chkLengthFillable.Checked = loadChartVo.LengthFillableF == "Y" ? true : false;
            Label lengthHtaOnly = (Label)row.FindControl("lblLengthHtaOnly");
            chkHtaLength.Checked = lengthHtaOnly.Text == "Y" ? true : false;
            Label lblMaxLength = (Label)row.FindControl("lblAllwdLength");
            if (lblMaxLength.Text == "N/A")
            {
                txtMaxLoadLength.Text = "";
            }
            else
            {
                txtMaxLoadLength.Text = lblMaxLength.Text;
            }

            // The weight flags compare against Constants.YES, unlike the other flags in this
            // method, which compare against the literal "Y".
            Label weightHtaOnly = (Label)row.FindControl("lblWeightHtaOnly");
            chkHtaWeight.Checked = weightHtaOnly.Text == Constants.YES ? true : false;
            Label weightStdOnly = (Label)row.FindControl("lblWeightStdOnly");
            chkStdAnnual.Checked = weightStdOnly.Text == Constants.YES ? true : false;
            Label weightSpcOnly = (Label)row.FindControl("lblWeightSpcOnly");
            chkSpecialWts.Checked = weightSpcOnly.Text == Constants.YES ? true : false;
            Label weightEnhOnly = (Label)row.FindControl("lblWeightEnhOnly");
            chkEnhancedWgt.Checked = weightEnhOnly.Text == Constants.YES ? true : false;

            // Enabling update and disabling add puts the form into edit mode for the selected row.
            btnUpdateLoadDetails.Enabled = true;
            btnAddLoadDetails.Enabled = false;
        }

        /// <summary>
        /// Rebuilds a McsPermitLoadChartDtoVo from the controls of one grid row, finding each
        /// control by its template ID. Every cast assumes a control of that type exists under that
        /// ID in the row template, so an ID renamed in the markup must be renamed here too.
        /// </summary>
        private McsPermitLoadChartDtoVo getMcsPermitLoadChartDtoVo(GridViewRow row)
        {
            McsPermitLoadChartDtoVo mcsPermitLoadChartDtoVo = new McsPermitLoadChartDtoVo();

            //Load Category
            HiddenField loadCategoryCdHf = (HiddenField)row.FindControl("hfLoadCategoryCd");
            LinkButton loadCategoryStringlnkBtn = (LinkButton)row.FindControl("lnkbtnLoadCategoryString");
            // The category is looked up by the code in the hidden field: in ALOADCAT when option 2
            // is checked and in LOADDESC when option 3 is. If neither is checked, no category
            // field is set here. LoadCategoryCd comes from the lookup's TableCode, not from the
            // hidden field.
            if (this.rdoLoadPanelOpt2.Checked)
            {
                CodeTableDto tableCodeDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("ALOADCAT", loadCategoryCdHf.Value);
                mcsPermitLoadChartDtoVo.LoadCategoryE = tableCodeDto.TableE;
                mcsPermitLoadChartDtoVo.LoadCategoryF = tableCodeDto.TableF;
                mcsPermitLoadChartDtoVo.LoadCategoryCd = tableCodeDto.TableCode;
                mcsPermitLoadChartDtoVo.LoadCategoryString = loadCategoryStringlnkBtn.Text;
            }
            else if (this.rdoLoadPanelOpt3.Checked)
            {

                CodeTableDto tableCodeDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("LOADDESC", loadCategoryCdHf.Value);
                mcsPermitLoadChartDtoVo.LoadCategoryE = tableCodeDto.TableE;
                mcsPermitLoadChartDtoVo.LoadCategoryF = tableCodeDto.TableF;
                mcsPermitLoadChartDtoVo.LoadCategoryCd = tableCodeDto.TableCode;
                mcsPermitLoadChartDtoVo.LoadCategoryString = loadCategoryStringlnkBtn.Text;
            }
            
            
            //Load Sub Category
            HiddenField loadSubCategoryCdHf = (HiddenField)row.FindControl("hdfLoadSubCategoryCd");
            // Unlike the category, the sub-category, load type and equipment type are copied
            // straight from hidden fields and labels, with no code table lookup.
            HiddenField loadSubCategoryEHf = (HiddenField)row.FindControl("hdfLoadSubCategoryE");
            HiddenField loadSubCategoryFHf = (HiddenField)row.FindControl("hdfLoadSubCategoryF");
            Label loadSubCategoryStringTxt = (Label)row.FindControl("lblLoadSubCategoryString");
            mcsPermitLoadChartDtoVo.LoadSubCategoryCd = loadSubCategoryCdHf.Value;
            mcsPermitLoadChartDtoVo.LoadSubCategoryE = loadSubCategoryEHf.Value;
            mcsPermitLoadChartDtoVo.LoadSubCategoryF = loadSubCategoryFHf.Value;
            mcsPermitLoadChartDtoVo.LoadSubCategoryString = loadSubCategoryStringTxt.Text;

            //Load Type
            HiddenField loadTypeCdHf = (HiddenField)row.FindControl("hfLoadTypeCd");
            HiddenField loadTypeEHf = (HiddenField)row.FindControl("hfLoadTypeE");
            HiddenField loadTypeFHf = (HiddenField)row.FindControl("hfLoadTypeF");
            Label loadTypeStringTxt = (Label)row.FindControl("lblLoadTypeString");
            mcsPermitLoadChartDtoVo.LoadTypeCd = loadTypeCdHf.Value;
            mcsPermitLoadChartDtoVo.LoadTypeE = loadTypeEHf.Value;
            mcsPermitLoadChartDtoVo.LoadTypeF = loadTypeFHf.Value;
            mcsPermitLoadChartDtoVo.LoadTypeString = loadTypeStringTxt.Text;

            //Equipment Type
            HiddenField equipTypeCdHf = (HiddenField)row.FindControl("hfEquipTypeCd");
            HiddenField equipTypeEHf = (HiddenField)row.FindControl("hfEquipTypeE");
            HiddenField equipTypeFHf = (HiddenField)row.FindControl("hfEquipTypeF");
            Label equipTypeStringTxt = (Label)row.FindControl("lblEquipTypeString");
            mcsPermitLoadChartDtoVo.EquipTypeCd = equipTypeCdHf.Value;
            mcsPermitLoadChartDtoVo.EquipTypeE = equipTypeEHf.Value;
            mcsPermitLoadChartDtoVo.EquipTypeF = equipTypeFHf.Value;
            mcsPermitLoadChartDtoVo.EquipTypeString = equipTypeStringTxt.Text;

            //Width
            Label widthfillableFLbl = (Label)row.FindControl("lblWidthFillableF");
            // Fillable and HTA-only flags are kept as raw label text, for example "Y", and are
            // compared later in grvLoadDetails_SelectedIndexChanged.
            mcsPermitLoadChartDtoVo.WidthFillableF = widthfillableFLbl.Text;
            Label widthHtaOnlyLbl = (Label)row.FindControl("lblWidthHtaOnly");
            mcsPermitLoadChartDtoVo.WidthHtaOnly = widthHtaOnlyLbl.Text;
            // "N/A" is stored as 0.0m, so after this point a real zero and not-applicable look the
            // same. Other text goes through Convert.ToDecimal in the current culture, so "3.5"
            // becomes 3.5m and non-numeric text throws a FormatException. The width texts are
            // trimmed before parsing; height and length are passed as they stand.
            Label allwdWidthMultiLaneLbl = (Label)row.FindControl("lblAllwdWidthMultiLane");
            if (allwdWidthMultiLaneLbl.Text == "N/A") { mcsPermitLoadChartDtoVo.AllwdWidthMultiLane = 0.0m; }
            else { mcsPermitLoadChartDtoVo.AllwdWidthMultiLane = Convert.ToDecimal(allwdWidthMultiLaneLbl.Text.Trim()); }
            Label allwdWidthTwoLaneLbl = (Label)row.FindControl("lblAllwdWidthTwoLane");
            if (allwdWidthTwoLaneLbl.Text == "N/A") { mcsPermitLoadChartDtoVo.AllwdWidthTwoLane = 0.0m; }
            else { mcsPermitLoadChartDtoVo.AllwdWidthTwoLane = Convert.ToDecimal(allwdWidthTwoLaneLbl.Text.Trim()); }

            //Height
            Label heightFillableFLbl = (Label)row.FindControl("lblHeightFillableF");
            mcsPermitLoadChartDtoVo.HeightFillableF = heightFillableFLbl.Text;
            Label heightHtaOnlyLbl = (Label)row.FindControl("lblHeightHtaOnly");
            mcsPermitLoadChartDtoVo.HeightHtaOnly = heightHtaOnlyLbl.Text;
            Label allwdHeightLbl = (Label)row.FindControl("lblAllwdHeight");
            // Uses the same "N/A" to 0.0m rule as width. The grid must render either "N/A" or a
            // number here, or the conversion throws.
            if (allwdHeightLbl.Text == "N/A") { mcsPermitLoadChartDtoVo.AllwdHeight = 0.0m; }
            else { mcsPermitLoadChartDtoVo.AllwdHeight = Convert.ToDecimal(allwdHeightLbl.Text); }

            //Length
            Label lengthFillableFLbl = (Label)row.FindControl("lblLengthFillableF");
            mcsPermitLoadChartDtoVo.LengthFillableF = lengthFillableFLbl.Text;
            Label lengthHtaOnlyLbl = (Label)row.FindControl("lblLengthHtaOnly");
            mcsPermitLoadChartDtoVo.LengthHtaOnly = lengthHtaOnlyLbl.Text;
            Label allwdLengthLbl = (Label)row.FindControl("lblAllwdLength");
            if (allwdLengthLbl.Text == "N/A") { mcsPermitLoadChartDtoVo.AllwdLength = 0.0m; }
            else { mcsPermitLoadChartDtoVo.AllwdLength = Convert.ToDecimal(allwdLengthLbl.Text); }

            //Weight
            Label weightHtaOnlyLbl = (Label)row.FindControl("lblWeightHtaOnly");
            // The four weight flags are stored as raw label text. The edit form later compares
            // them with Constants.YES.
            mcsPermitLoadChartDtoVo.WeightHtaOnly = weightHtaOnlyLbl.Text;
            Label weightStdOnlyLbl = (Label)row.FindControl("lblWeightStdOnly");
            mcsPermitLoadChartDtoVo.WeightStdOnly = weightStdOnlyLbl.Text;
            Label weightSpcOnlyLbl = (Label)row.FindControl("lblWeightSpcOnly");
            mcsPermitLoadChartDtoVo.WeightSpcOnly = weightSpcOnlyLbl.Text;
            Label weightEnhOnlyLbl = (Label)row.FindControl("lblWeightEnhOnly");
            mcsPermitLoadChartDtoVo.WeightEnhOnly = weightEnhOnlyLbl.Text;

            Label allwAutoIssuanceLbl = (Label)row.FindControl("lblAllwAutoIssuance");
            mcsPermitLoadChartDtoVo.AllwAutoIssuance = allwAutoIssuanceLbl.Text;
            // The label ID "lblAutoSelecte" must match the row template exactly.
            Label autoSelectedLbl = (Label)row.FindControl("lblAutoSelecte");
            mcsPermitLoadChartDtoVo.AllwAutoSelected = autoSelectedLbl.Text;
            HiddenField authMvtOfE = (HiddenField)row.FindControl("hfAuthMvtOfE");
            mcsPermitLoadChartDtoVo.AuthorizingLoadDescE = authMvtOfE.Value;
            HiddenField authMvtOfF = (HiddenField)row.FindControl("hfAuthMvtOfF");
            mcsPermitLoadChartDtoVo.AuthorizingLoadDescF = authMvtOfF.Value;

            //Check Boxes
            CheckBox chk = (CheckBox)row.FindControl("chkDelLoadDetails");
            // Carries the row's delete check box state into ChkDeleDte.
            mcsPermitLoadChartDtoVo.ChkDeleDte = chk.Checked ? true : false;
            return mcsPermitLoadChartDtoVo;
        }

        /// <summary>
        /// Loads the load chart rows for one permit type, keyed by BaseJur, PermitCd and
        /// PermitSeqNbr. It fills in each row's codes and display strings in place before binding.
        /// </summary>
        private void BindLoadDetailsGrid(CdPermitTypesDto cdPermitTypesDto)
        {
            List<McsPermitLoadChartDtoVo> mcsPermitLoadChartDtoVos = odowServiceLocator.getMcsPermitLoadChartService()
                                                    .getMcsPermitLoadChartDtoVos(cdPermitTypesDto.BaseJur, cdPermitTypesDto.PermitCd, cdPermitTypesDto.PermitSeqNbr);
            // Code tables are fetched only when at least one row exists. An empty list goes
            // straight to BindLoadDetailsGridAll, which hides the grid container.
            if (mcsPermitLoadChartDtoVos.Count > 0)
            {
                List<CodeTableDto> loadCats = new List<CodeTableDto>();
                List<CodeTableDto> loadSubCats = new List<CodeTableDto>();
                List<CodeTableDto> loadTypes = new List<CodeTableDto>();
                List<CodeTableDto> equipTypes = new List<CodeTableDto>();

                List<CodeTableDto> permitLoadCats = new List<CodeTableDto>();
                List<CodeTableDto> permitLoadTypes = new List<CodeTableDto>();
                List<CodeTableDto> permitEquipTypes = new List<CodeTableDto>();


                SessionContext sc = ODOWSettings.SessionContext;

                // Option 2 loads four tables, including sub-categories. Option 3 loads three and
                // has no sub-category table, which is why the sub-category step below runs only
                // for option 2.
                if (rdoLoadPanelOpt2.Checked)
                {
                    loadCats = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADCAT");
                    loadSubCats = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");
                    loadTypes = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADTYP");
                    equipTypes = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADETP");
                }
                else if (rdoLoadPanelOpt3.Checked)
                {
                    permitLoadCats = GenServiceFactory.getCodeTableService().getAllCodeTable("LOADDESC");
                    permitLoadTypes = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADTYP");
                    permitEquipTypes = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADETP");
                }

                // Each row is matched to its code table entry by English description, trimmed and
                // upper-cased on both sides, so " abc" and "ABC " match. If a description appears
                // more than once, the first entry wins. Every description must have a match in the
                // table for the checked option, because the result is dereferenced without a null
                // check.
                foreach (McsPermitLoadChartDtoVo mcsPermitLoadChartDtoVo in mcsPermitLoadChartDtoVos)
                {
                    CodeTableDto loadCode = null;
                    if (rdoLoadPanelOpt2.Checked)
                    {
                        loadCode = loadCats.Where(a => a.TableE.Trim().ToUpper() == mcsPermitLoadChartDtoVo.LoadCategoryE.Trim().ToUpper()).FirstOrDefault();
                    }
                    else if (rdoLoadPanelOpt3.Checked)
                    {
                        loadCode = permitLoadCats.Where(a => a.TableE.Trim().ToUpper() == mcsPermitLoadChartDtoVo.LoadCategoryE.Trim().ToUpper()).FirstOrDefault();
                    }
                    mcsPermitLoadChartDtoVo.LoadCategoryCd = loadCode.TableCode;
                    // A language preference of exactly "F" picks the French text in TableF. Any
                    // other value falls back to TableE.
                    if (sc.UserLanguagePref.Equals("F"))
                    {
                        mcsPermitLoadChartDtoVo.LoadCategoryString = loadCode.TableF;
                    }
                    else
                    {
                        mcsPermitLoadChartDtoVo.LoadCategoryString = loadCode.TableE;
                    }

                    // Rows with an empty English sub-category, and every row under option 3, keep
                    // the sub-category code and string as the service returned them.
                    if (mcsPermitLoadChartDtoVo.LoadSubCategoryE.Trim() != string.Empty && rdoLoadPanelOpt2.Checked)
                    {
                        CodeTableDto subLoadCode = loadSubCats.Where(a => a.TableE.Trim().ToUpper() == mcsPermitLoadChartDtoVo.LoadSubCategoryE.Trim().ToUpper()).FirstOrDefault();
                        mcsPermitLoadChartDtoVo.LoadSubCategoryCd = subLoadCode.TableCode;
                        if (sc.UserLanguagePref.Equals("F"))
                        {
                            mcsPermitLoadChartDtoVo.LoadSubCategoryString = subLoadCode.TableF;
                        }
                        else
                        {
                            mcsPermitLoadChartDtoVo.LoadSubCategoryString = subLoadCode.TableE;
                        }
                    }

                    // An empty English load type, or equipment type below, leaves that row's code
                    // and display string as the service returned them.
                    if (mcsPermitLoadChartDtoVo.LoadTypeE.Trim() != string.Empty)
                    {
                        CodeTableDto loadTypeCode = null;
                        if (rdoLoadPanelOpt2.Checked)
                        {
                            loadTypeCode = loadTypes.Where(a => a.TableE.Trim().ToUpper() == mcsPermitLoadChartDtoVo.LoadTypeE.Trim().ToUpper()).FirstOrDefault();
                        }
                        else if (rdoLoadPanelOpt3.Checked)
                        {
                            loadTypeCode = permitLoadTypes.Where(a => a.TableE.Trim().ToUpper() == mcsPermitLoadChartDtoVo.LoadTypeE.Trim().ToUpper()).FirstOrDefault();
                        }
                        mcsPermitLoadChartDtoVo.LoadTypeCd = loadTypeCode.TableCode;
                        if (sc.UserLanguagePref.Equals("F"))
                        {
                            mcsPermitLoadChartDtoVo.LoadTypeString = loadTypeCode.TableF;
                        }
                        else
                        {
                            mcsPermitLoadChartDtoVo.LoadTypeString = loadTypeCode.TableE;
                        }
                    }
                    if (mcsPermitLoadChartDtoVo.EquipTypeE.Trim() != string.Empty)
                    {
                        CodeTableDto equipTypeCode = null;
                        if (rdoLoadPanelOpt2.Checked)
                        {
                            equipTypeCode = equipTypes.Where(a => a.TableE.Trim().ToUpper() == mcsPermitLoadChartDtoVo.EquipTypeE.Trim().ToUpper()).FirstOrDefault();
                        }
                        else if (rdoLoadPanelOpt3.Checked)
                        {
                            equipTypeCode = permitEquipTypes.Where(a => a.TableE.Trim().ToUpper() == mcsPermitLoadChartDtoVo.EquipTypeE.Trim().ToUpper()).FirstOrDefault();
                        }
                        mcsPermitLoadChartDtoVo.EquipTypeCd = equipTypeCode.TableCode;
                        if (sc.UserLanguagePref.Equals("F"))
                        {
                            mcsPermitLoadChartDtoVo.EquipTypeString = equipTypeCode.TableF;
                        }
                        else
                        {
                            mcsPermitLoadChartDtoVo.EquipTypeString = equipTypeCode.TableE;
                        }
                    }


                }

                // Both Collapsed and ClientState are set, so the collapsible panel renders
                // expanded on the server and the toolkit extender also starts expanded on the
                // client.
                pnlLoadDetailsCollapsiblePnl.Collapsed = false;
                pnlLoadDetailsCollapsiblePnl.ClientState = "false";
            }
            // Binding runs for an empty list too, so rows from an earlier permit type are cleared
            // and the container is hidden.
            BindLoadDetailsGridAll(mcsPermitLoadChartDtoVos);
        }

        /// <summary>
        /// Shows the grid container only for a non-null, non-empty list, then binds whatever was
        /// passed. A null or empty list therefore renders no data rows.
        /// </summary>
        private void BindLoadDetailsGridAll(List<McsPermitLoadChartDtoVo> mcsPermitLoadChartDtoVos)
        {
            if (mcsPermitLoadChartDtoVos != null && mcsPermitLoadChartDtoVos.Count > 0)
            {
                pnLoadDetailsGridContainer.Visible = true;
            }
            else
            {
                pnLoadDetailsGridContainer.Visible = false;
            }
            grvLoadDetails.DataSource = mcsPermitLoadChartDtoVos;
            grvLoadDetails.DataBind();
        }

        /// <summary>
        /// Adds a grouping header row above the grid's own header each time the header row is
        /// created, both when binding and when the grid is rebuilt from view state on postback. The
        /// spans must total the grid's column count for the current mode. Option 2 gives 5 blanks,
        /// Width 4, Height 3, Length 3, Weight 4 and 2 blanks, which is 21 columns, or 22 for
        /// permit category "AN". Other modes give 4 blanks and Width 3, which is 19 or 20.
        /// </summary>
        protected void grvLoadDetails_RowCreated(object sender, GridViewRowEventArgs e)
        {
            GridView gridView = (GridView)sender;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                GridViewRow gridViewHeaderRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);

                TableCell cell1 = null;

                cell1 = new TableCell();
                cell1.Text = string.Empty;
                gridViewHeaderRow.Cells.Add(cell1);

                cell1 = new TableCell();
                cell1.Text = string.Empty;
                gridViewHeaderRow.Cells.Add(cell1);

                cell1 = new TableCell();
                cell1.Text = string.Empty;
                gridViewHeaderRow.Cells.Add(cell1);

                cell1 = new TableCell();
                cell1.Text = string.Empty;
                gridViewHeaderRow.Cells.Add(cell1);
                // Only option 2 gets the fifth leading blank cell and, below, the four-column
                // Width group.
                if (rdoLoadPanelOpt2.Checked)
                {
                    cell1 = new TableCell();
                    cell1.Text = string.Empty;
                    gridViewHeaderRow.Cells.Add(cell1);
                }
                if (rdoLoadPanelOpt2.Checked)
                {
                    cell1 = new TableCell();
                    cell1.Text = Resources.Text.lblWidth;
                    cell1.ColumnSpan = 4;
                    cell1.HorizontalAlign = HorizontalAlign.Center;
                    gridViewHeaderRow.Cells.Add(cell1);
                }
                else
                {
                    cell1 = new TableCell();
                    cell1.Text = Resources.Text.lblWidth;
                    cell1.ColumnSpan = 3;
                    cell1.HorizontalAlign = HorizontalAlign.Center;
                    gridViewHeaderRow.Cells.Add(cell1);
                }
                cell1 = new TableCell();
                cell1.Text = Resources.Text.lblHeight;
                cell1.ColumnSpan = 3;
                cell1.HorizontalAlign = HorizontalAlign.Center;
                gridViewHeaderRow.Cells.Add(cell1);

                cell1 = new TableCell();
                cell1.Text = Resources.Text.lblLength;
                cell1.ColumnSpan = 3;
                cell1.HorizontalAlign = HorizontalAlign.Center;
                gridViewHeaderRow.Cells.Add(cell1);

                cell1 = new TableCell();
                cell1.Text = Resources.Text.lblWeight;
                cell1.ColumnSpan = 4;
                cell1.HorizontalAlign = HorizontalAlign.Center;
                gridViewHeaderRow.Cells.Add(cell1);

                cell1 = new TableCell();
                cell1.Text = string.Empty;
                gridViewHeaderRow.Cells.Add(cell1);

                cell1 = new TableCell();
                cell1.Text = string.Empty;
                gridViewHeaderRow.Cells.Add(cell1);

                // The permit category is trimmed before the comparison with "AN", which adds one
                // trailing blank cell.
                if (ddlPermitCategory.SelectedValue.Trim().Equals("AN"))
                {
                    cell1 = new TableCell();
                    cell1.Text = string.Empty;

                    gridViewHeaderRow.Cells.Add(cell1);
                }
                // Controls[0] is the table the GridView renders. Inserting at index 0 places this
                // row before the standard header row.
                gridView.Controls[0].Controls.AddAt(0, gridViewHeaderRow);
            }
        }
    }
}
