/*
 * Builds a permit's special input fields during page initialisation from the definitions a service
 * returns for the current permit code. It lays them out three to a row in an entry panel and in a
 * matching read-only confirmation panel, and moves their values between controls, view state and
 * value objects. Controls are found again by walking the control tree and matching type names and
 * ID prefixes followed by the field id, such as txt_12, ddl_12, chk_12 and lblValue_12. Server
 * validation checks required and numeric range rules on text boxes, then copies every entry value
 * into a view-state dictionary keyed by field name. The confirmation labels and
 * getPermitSPFieldsValueList both read that dictionary, so they reflect what the last validation
 * collected, and ViewMode switches which panel is shown.
 */
using AjaxControlToolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using System.Runtime.CompilerServices;

namespace WebApp.UserControl
{
    public class PermitSpecialFields : System.Web.UI.UserControl
    {
        /// <summary>
        /// Holds the entry table built in Page_init and is shown when ViewMode is false.
        /// </summary>
        protected System.Web.UI.WebControls.Panel MainPnl;
        /// <summary>
        /// Its ServerValidate handler runs the special-field rules and carries their combined error
        /// text in ErrorMessage.
        /// </summary>
        protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
        /// <summary>
        /// Holds the read-only table of lblValue_ labels and is shown when ViewMode is true.
        /// </summary>
        protected System.Web.UI.WebControls.Panel ConfirmPnl;

        protected void Page_init(object sender, EventArgs e)
        {
            // Dynamic controls must exist again on every request before ASP.NET loads posted data,
            // so they are rebuilt here rather than in Page_Load; without this, the entered values
            // would not be restored on postback.
            initialLoadControls();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void fillMainPnlDynamicControls(SessionContext context)
        {
            int accountNbr = context.getPermitAccountNo();
            string permitCD = context.getPermitCd();
            short permitYear = context.getPermitCcYy();
            int seqNbr = context.getPermitSupSeqNo();
            short subNbr = context.getSupplementNbr();

            List<McsPermitSpecialFieldValueDto> List = new List<McsPermitSpecialFieldValueDto>();
            if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "CPR"))
            {

            }
            // Each stored value is written into whichever entry control ends with its special
            // field id; a value with no matching control is ignored.
            for (int i = 0; i < List.Count; i++)
            {
                setDynamicTextBoxValue(this,List[i].getSpecialFieldId(), List[i].getFieldValue());
            }
        }
        private void test(FilteredTextBoxExtender filter, string[] valType, TextBox txtCtrl)
        {
            for (int i = 0; i < valType.Length; i++)
            {
                if (valType[i].Equals("DataType=Numeric"))
                {

                    filter = new FilteredTextBoxExtender();
                    filter.ID = txtCtrl.ID + i.ToString();
                    filter.TargetControlID = txtCtrl.ID;
                    filter.FilterType = AjaxControlToolkit.FilterTypes.Numbers;
                    filter.Enabled = true;
                }
                string[] valTypeSplit = valType[i].Split('=');
                if (valTypeSplit[0] == "MaxLength")
                {
                    txtCtrl.MaxLength = Convert.ToInt32(valTypeSplit[1]);
                }
            }
        }
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            SessionContext context = ODOWSettings.SessionContext;
            AppErrors errors = new AppErrors();

            // With no special fields defined, nothing is checked and FieldDic keeps whatever it
            // held from an earlier request.
            if (specialFieldList.Count > 0)
            {
                for (int i = 0; i < specialFieldList.Count; i++)
                {
                    // Rules arrive as one string of name=value entries joined by '#', for example
                    // Required=Y#MinValue=1#MaxValue=99.
                    string[] valType = specialFieldList[i].getFieldValidations().Split('#');
                    validateControls(this, valType, errors, specialFieldList[i].getSpecialFieldId(), specialFieldList[i].getFieldName());
                }
                // The dictionary is emptied first so that Add in getDynamicTextBoxValue meets no
                // keys left from a previous postback; values are collected even when errors were
                // found.
                FieldDic.Clear();
                getDynamicTextBoxValue(this);
            }

            // Any collected error fails the validator and sets its ErrorMessage to the combined
            // message text.
            if (AppUtil.extractErrors(errors) != null)
            {
                CustomValidator1.ErrorMessage = AppUtil.extractString(errors);
                args.IsValid = false;
                return;
            }
        }

        /// <summary>
        /// Searches the whole subtree under parent for the TextBox whose ID, ignoring case, is txt_
        /// plus specialFl, and adds any rule failures to the errors object it was given, which it
        /// also returns. Drop-downs and check boxes are never checked here.
        /// </summary>
        private AppErrors validateControls(Control parent, string[] valType, AppErrors errors, int specialFl, string fieldName)
        {
            foreach (Control ctrl in parent.Controls)
            {
                // The type is compared by full name, so only plain TextBox instances match, not
                // subclasses.
                if (ctrl.GetType().ToString().Equals("System.Web.UI.WebControls.TextBox") && ctrl.ID.IndexOf("txt_") == 0)
                {
                    if (StringUtil.equalsIgnoreCase(ctrl.ID, "txt_" + specialFl.ToString()))
                    {
                        TextBox tCtrl = (TextBox)ctrl;
                        int maxVal = 0;
                        int minVal = 0;
                        for (int i = 0; i < valType.Length; i++)
                        {
                            // Required=Y fails only when the text is exactly empty; whitespace
                            // counts as a value.
                            if ((valType[i].Equals("Required=Y")) && (tCtrl.Text == ""))
                            {
                                errors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { fieldName }));
                            }
                            string[] valTypeSplit = valType[i].Split('=');
                            if (valTypeSplit[0] == "MaxValue")
                            {
                                maxVal = Convert.ToInt32(valTypeSplit[1]);
                            }
                            if (valTypeSplit[0] == "MinValue")
                            {
                                minVal = Convert.ToInt32(valTypeSplit[1]);
                            }
                            // The range check runs once, at the last rule, after every MinValue
                            // and MaxValue entry has been read, and only when a nonzero MaxValue
                            // was given. With Required=Y#MinValue=1#MaxValue=99 and the text 150,
                            // the check at index 2 sees min 1 and max 99 and reports GEN4273. A
                            // missing MinValue leaves the minimum at 0.
                            if ((maxVal != 0) && (i == valType.Length - 1))
                            {
                                // Text that is not a whole int, including empty text, skips the
                                // range check entirely.
                                bool val1 = int.TryParse(tCtrl.Text, out int val);
                                bool val2 = int.TryParse(tCtrl.Text, out int val3);
                                if (val1 && val2)
                                {
                                    if ((val < minVal) || (val3 > maxVal))
                                    {
                                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4273", new string[] { fieldName, minVal.ToString(), maxVal.ToString() }));
                                    }
                                }
                            }
                        }
                    }
                }
                // A match does not stop the walk; the rest of the tree is still searched.
                if (ctrl.Controls.Count > 0)
                {
                    validateControls(ctrl, valType, errors, specialFl, fieldName);
                }
            }
            return errors;
        }

        private bool viewMode;

        [Browsable(true)]
        public bool ViewMode
        {
            get { return viewMode; }
            // Setting the property switches the panels immediately, not at render time.
            set
            {
                viewMode = value;
                setvisibility(viewMode);
            }
        }
        /// <summary>
        /// true hides the entry panel and shows the confirmation panel; false does the reverse.
        /// </summary>
        private void setvisibility(bool viewMode)
        {// use this method if the panel visibility is to be changed.
            if (viewMode == true)
            {
                MainPnl.Visible = false;
                ConfirmPnl.Visible = true;
                // open panels for display only use
            }
            else
            {
                MainPnl.Visible = true;
                ConfirmPnl.Visible = false;
            }
        }

        /// <summary>
        /// Running index into specialFieldList used by getDynamicTextBoxValue; it advances once for
        /// each text box, drop-down or check box collected and is not reset inside that method.
        /// </summary>
        private int t;
        /// <summary>
        /// Pairs controls with field definitions purely by position: the n-th matching control met
        /// in a depth-first walk is stored under the name of the n-th field. This lines up because
        /// CreateMainPnlDynamicControls adds one control per field of type T, D or C in list order.
        /// A field name seen twice makes Dictionary.Add throw.
        /// </summary>
        private void getDynamicTextBoxValue(Control parent)
        {
            SessionContext context = ODOWSettings.SessionContext;
            foreach (Control ctrl in parent.Controls)
            {
                if (ctrl.GetType().ToString().Equals("System.Web.UI.WebControls.TextBox") && ctrl.ID.IndexOf("txt_") == 0)
                {
                    TextBox tCtrl = (TextBox)ctrl;
                    FieldDic.Add(specialFieldList[t].getFieldName(), tCtrl.Text);
                    t++;
                }
                else if (ctrl.GetType().ToString().Equals("System.Web.UI.WebControls.DropDownList") && ctrl.ID.IndexOf("ddl_") == 0)
                {
                    DropDownList ddlCtrl = (DropDownList)ctrl;
                    // Drop-down values are stored trimmed.
                    FieldDic.Add(specialFieldList[t].getFieldName(), ddlCtrl.SelectedValue.Trim());
                    t++;
                }
                else if (ctrl.GetType().ToString().Equals("System.Web.UI.WebControls.CheckBox") && ctrl.ID.IndexOf("chk_") == 0)
                {
                    CheckBox chkCtrl = (CheckBox)ctrl;
                    // A check box is stored as Y when ticked and N otherwise.
                    if (chkCtrl.Checked == true)
                    {
                        FieldDic.Add(specialFieldList[t].getFieldName(), "Y");
                    }
                    else
                    {
                        FieldDic.Add(specialFieldList[t].getFieldName(), "N");
                    }
                    t++;
                }
                if (ctrl.Controls.Count > 0)
                {
                    getDynamicTextBoxValue(ctrl);
                }

            }
        }

        /// <summary>
        /// Walks the whole tree and writes fieldValue into the entry control whose ID, ignoring
        /// case, is its prefix plus fieldId; every matching control anywhere under parent is set.
        /// </summary>
        private void setDynamicTextBoxValue(Control parent, int fieldId, string fieldValue)
        {
            SessionContext context = ODOWSettings.SessionContext;
            foreach (Control ctrl in parent.Controls)
            {
                if (ctrl.GetType().ToString().Equals("System.Web.UI.WebControls.TextBox") && ctrl.ID.IndexOf("txt_") == 0)
                {
                    if (StringUtil.equalsIgnoreCase(ctrl.ID, "txt_" + fieldId.ToString()))
                    {
                        TextBox tCtrl = (TextBox)ctrl;
                        tCtrl.Text = fieldValue;
                    }
                }
                else if (ctrl.GetType().ToString().Equals("System.Web.UI.WebControls.DropDownList") && ctrl.ID.IndexOf("ddl_") == 0)
                {
                    if (StringUtil.equalsIgnoreCase(ctrl.ID, "ddl_" + fieldId.ToString()))
                    {
                        DropDownList ddlCtrl = (DropDownList)ctrl;
                        ddlCtrl.SelectedValue = fieldValue;
                    }
                }
                else if (ctrl.GetType().ToString().Equals("System.Web.UI.WebControls.CheckBox") && ctrl.ID.IndexOf("chk_") == 0)
                {
                    if (StringUtil.equalsIgnoreCase(ctrl.ID, "chk_" + fieldId.ToString()))
                    {
                        CheckBox chkCtrl = (CheckBox)ctrl;
                        // Only an exact uppercase Y ticks the box; any other value, including y or
                        // null, clears it.
                        chkCtrl.Checked = fieldValue == "Y" ? true : false;
                    }
                }
                if (ctrl.Controls.Count > 0)
                {
                    setDynamicTextBoxValue(ctrl, fieldId, fieldValue);
                }
            }
        }

        /// <summary>
        /// Builds the entry table: each field takes three cells (name label, colon, input), and
        /// three fields share a row.
        /// </summary>
        private void CreateMainPnlDynamicControls(List<PermitSpecialFieldDto> specialFieldList)
        {
            int cntforEmptyRow = 0;
            int j = 1;
            Table table = new Table();
            table.CssClass = "myTable";
            TableRow TR = new System.Web.UI.WebControls.TableRow();
            for (int i = 0; i < specialFieldList.Count; i++)
            {
                string[] validationWithoutMaxLength = specialFieldList[i].getFieldValidations().Split('#');
                // Before the 4th, 7th, 10th field (j = 4, 7, 10), the filled row is added to the
                // table and a new one is started.
                if ((j - 1) % 3 == 0 && j != 1)
                {
                    table.Controls.Add(TR);
                    TR = new System.Web.UI.WebControls.TableRow();
                }
                TableCell TCLabel = new TableCell();
                TableCell TCColon = new TableCell();
                Label FieldLabel = new Label();
                // Label IDs use the list position, not the field id, so they stay unique only
                // within this table.
                FieldLabel.ID = i.ToString() + "Lbl";
                FieldLabel.Text = specialFieldList[i].getFieldName();
                TCLabel.Controls.Add(FieldLabel);
                TCColon.Text = ":";
                TR.Controls.Add(TCLabel);
                TR.Controls.Add(TCColon);

                TableCell TCntrl = new TableCell();
                // Only types T, D and C get an input cell; any other type leaves just the label
                // and colon cells, and getDynamicTextBoxValue then has no control for that field.
                if (specialFieldList[i].getFieldType() == "T")
                {
                    TextBox txt = new TextBox();
                    txt.ID = "txt_" + specialFieldList[i].getSpecialFieldId().ToString();

                    TCntrl.Controls.Add(txt);
                    TR.Controls.Add(TCntrl);

                    for (int k = 0; k < validationWithoutMaxLength.Length; k++)
                    {
                        // DataType=Numeric attaches a client-side filter that allows only digits;
                        // the rule's index is appended to the extender ID so it differs from the
                        // text box ID.
                        if (validationWithoutMaxLength[k].Equals("DataType=Numeric"))
                        {
                            FilteredTextBoxExtender filter = new FilteredTextBoxExtender();
                            filter.ID = txt.ID + k.ToString();
                            filter.TargetControlID = txt.ID;
                            filter.Enabled = true;
                            filter.FilterType = AjaxControlToolkit.FilterTypes.Numbers;
                            TCntrl.Controls.Add(filter);
                            TR.Controls.Add(TCntrl);
                        }
                        string[] valTypeSplit = validationWithoutMaxLength[k].Split('=');
                        // MaxLength=n limits the box to n characters; a non-numeric n makes
                        // Convert.ToInt32 throw while the page is built.
                        if (valTypeSplit[0] == "MaxLength")
                        {
                            txt.MaxLength = Convert.ToInt32(valTypeSplit[1]);
                        }
                    }

                }
                else if (specialFieldList[i].getFieldType() == "D")
                {
                    DropDownList ddl = new DropDownList();
                    ddl.ID = "ddl_" + specialFieldList[i].getSpecialFieldId().ToString();
                    // Options are split on commas without trimming, so "A, B" yields the items "A"
                    // and " B"; an empty option string leaves the list empty.
                    if (specialFieldList[i].getFieldOptions() != "")
                    {
                        string[] stringSeparators = specialFieldList[i].getFieldOptions().Split(',');
                        ddl.DataSource = stringSeparators;
                        ddl.DataBind();
                    }
                    TCntrl.Controls.Add(ddl);
                    TR.Controls.Add(TCntrl);
                }
                else if (specialFieldList[i].getFieldType() == "C")
                {
                    CheckBox chk = new CheckBox();
                    chk.ID = "chk_" + specialFieldList[i].getSpecialFieldId().ToString();
                    TCntrl.Controls.Add(chk);
                    TR.Controls.Add(TCntrl);
                }
                j++;
                cntforEmptyRow++;
            }

            // The single row is padded only when there are three fields or fewer: with 2 fields
            // the loop runs once and adds two empty cells, and with 3 it adds none. With more than
            // three fields, the last row is left as built.
            if (cntforEmptyRow <= 3)
            {
                for (int i = 0; i != 3 - cntforEmptyRow; i++)
                {
                    TableCell emptyLbl = new TableCell();
                    TableCell emptyTxtbox = new TableCell();
                    TR.Controls.Add(emptyLbl);
                    TR.Controls.Add(emptyTxtbox);
                }
            }
            // The last row is added here because the loop only adds a row when the next one
            // starts.
            table.Controls.Add(TR);
            MainPnl.Controls.Add(table);
        }

        /// <summary>
        /// Builds the confirmation table with the same three-per-row layout, putting an empty value
        /// label where the entry table has an input.
        /// </summary>
        private void CreateConfirmPnlDynamicControls(List<PermitSpecialFieldDto> specialFieldList)
        {
            int cntforEmptyRow = 0;
            int j = 1;
            Table table = new Table();
            table.CssClass = "myTable";
            TableRow TR = new System.Web.UI.WebControls.TableRow();

            for (int i = 0; i < specialFieldList.Count; i++)
            {
                if ((j - 1) % 3 == 0 && j != 1)
                {
                    table.Controls.Add(TR);
                    TR = new System.Web.UI.WebControls.TableRow();
                }
                TableCell TCLabel = new TableCell();
                TableCell TCColon = new TableCell();
                Label FieldLabel = new Label();
                FieldLabel.ID = i.ToString() + "ViewLbl";
                FieldLabel.Text = specialFieldList[i].getFieldName();
                TCLabel.Controls.Add(FieldLabel);
                TCLabel.CssClass = "confirmPageLabel";
                TCColon.Text = ":";
                TR.Controls.Add(TCLabel);
                TR.Controls.Add(TCColon);

                TableCell TCntrl = new TableCell();
                Label lblValue = new Label();
                // The value label ID ends with the field id, so FillConfirmPnl and
                // getvalueforInquiry can find it by id.
                lblValue.ID = "lblValue_" + specialFieldList[i].getSpecialFieldId().ToString();
                TCntrl.Controls.Add(lblValue);
                TR.Controls.Add(TCntrl);

                j++;
                cntforEmptyRow++;
            }

            if (cntforEmptyRow <= 3)
            {
                int k;
                // Each pass adds two cells, so with 2 fields k is 2 and four empty cells are
                // added; with 3 fields none are added.
                k = (3 - cntforEmptyRow) * 2;
                for (int i = 0; i != k; i++)
                {
                    TableCell emptyLbl = new TableCell();
                    TableCell emptyValue = new TableCell();
                    TR.Controls.Add(emptyLbl);
                    TR.Controls.Add(emptyValue);
                }
            }
            table.Controls.Add(TR);
            ConfirmPnl.Controls.Add(table);
        }

        /// <summary>
        /// Rebuilt in Page_init on every request and not kept in view state; it stays empty when
        /// the permit type lookup returns null, so every loop over it then does nothing.
        /// </summary>
        private List<PermitSpecialFieldDto> specialFieldList = new List<PermitSpecialFieldDto>();
        /// <summary>
        /// Field name to entered value, kept in ViewState so it survives postbacks between
        /// validation and later confirmation or saving.
        /// </summary>
        private Dictionary<string, string> FieldDic
        {
            get
            {
                Dictionary<string, string> fieldDic = ViewState["FieldDic"] as Dictionary<string, string>;
                if (fieldDic == null)
                {
                    fieldDic = new Dictionary<string, string>();
                }
                // Writing the dictionary back makes a newly created one persist, so later
                // additions to it are saved with the view state.
                ViewState["FieldDic"] = fieldDic;
                return fieldDic;
            }
        }
        /// <summary>
        /// Copies the collected values into the confirmation labels, so it shows values only after
        /// validation has filled FieldDic on this or an earlier postback.
        /// </summary>
        public void FillConfirmPnl()
        {
            SessionContext context = ODOWSettings.SessionContext;
            for (int i = 0; i < specialFieldList.Count; i++)
            {
                setValuesForConfirmPanl(this,specialFieldList[i].getSpecialFieldId(), specialFieldList[i].getFieldName());
            }
        }

        private void setValuesForConfirmPanl(Control parent,int fieldId, string fieldName)
        {
            foreach (Control ctrl in parent.Controls)
            {
                if (ctrl.GetType().ToString().Equals("System.Web.UI.WebControls.Label") && ctrl.ID.IndexOf("lblValue_") == 0)
                {
                    if (StringUtil.equalsIgnoreCase(ctrl.ID, "lblValue_" + fieldId.ToString()))
                    {
                        Label tCtrl = (Label)ctrl;
                        // A field with no collected value shows an empty label.
                        tCtrl.Text = FieldDic.ContainsKey(fieldName) ? FieldDic[fieldName] : "";
                    }
                }
                if (ctrl.Controls.Count > 0)
                {
                    setValuesForConfirmPanl(ctrl, fieldId, fieldName);
                }
            }
        }
        
        public void fillInquiry(int accountNbr, string permitCD, short permitYear, int seqNbr, short subNbr)
        {
            SessionContext context = ODOWSettings.SessionContext;
        }
        /// <summary>
        /// Fills confirmation labels from stored values: each lblValue_ label under parent gets the
        /// first dto whose field id matches, and labels with no matching dto keep their text.
        /// </summary>
        public void getvalueforInquiry(Control parent, List<McsPermitSpecialFieldValueDto> splfieldValueDto)
        {
            foreach (Control ctrl in parent.Controls)
            {
                if (ctrl.GetType().ToString().Equals("System.Web.UI.WebControls.Label") && ctrl.ID.IndexOf("lblValue_") == 0)
                {
                    for (int Cnt = 0; Cnt < splfieldValueDto.Count; Cnt++)
                    {
                        if (StringUtil.equalsIgnoreCase(ctrl.ID, "lblValue_" + splfieldValueDto[Cnt].getSpecialFieldId().ToString()))
                        {
                            Label tCtrl = (Label)ctrl;
                            // Stored values are HTML-encoded before display, so markup in a value
                            // shows as text.
                            tCtrl.Text = HttpUtility.HtmlEncode(splfieldValueDto[Cnt].getFieldValue());
                            break;
                        }
                    }
                }
                if (ctrl.Controls.Count > 0)
                {
                    getvalueforInquiry(ctrl, splfieldValueDto);
                }
            }
        }

        /// <summary>
        /// Builds one value object per field definition, in definition order, combining the field's
        /// identifying codes with the value collected in FieldDic.
        /// </summary>
        public List<McsPermitSpecialFieldValueDto> getPermitSPFieldsValueList()
        {
            List<McsPermitSpecialFieldValueDto> List = new List<McsPermitSpecialFieldValueDto>();

            for (int i = 0; i < specialFieldList.Count; i++)
            {
                McsPermitSpecialFieldValueDto fvalueDto = new McsPermitSpecialFieldValueDto();
                fvalueDto.setPermitCd(specialFieldList[i].getPermitCd());
                fvalueDto.setScreenId(specialFieldList[i].getScreenId());
                fvalueDto.setUserControlId(specialFieldList[i].getUserControlId());
                fvalueDto.setSpecialFieldId(specialFieldList[i].getSpecialFieldId());
                // A field absent from FieldDic, for example before any validation ran, gets an
                // empty value.
                fvalueDto.setFieldValue(FieldDic.ContainsKey(specialFieldList[i].getFieldName()) ? FieldDic[specialFieldList[i].getFieldName()] : "");
                List.Add(fvalueDto);
            }
            return List;
        }


        /// <summary>
        /// Loads the field definitions for the session's permit code and builds both panels; it
        /// does nothing when the permit type record is not found.
        /// </summary>
        public void initialLoadControls()
        {
            SessionContext context = ODOWSettings.SessionContext;
            CdPermitTypesDto cdPermitTypeDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, context.getPermitCd());
            if (cdPermitTypeDto != null)
            {
                specialFieldList = odowServiceLocator.getPermitSpecialFieldService().getPermitSpecialFieldDtoList(ODOWSettings.BaseJuris, context.getPermitCd(), cdPermitTypeDto.getPermitSeqNbr(), "A");
                // Both tables are built from the same list in the same order, so entry and
                // confirmation IDs share the same field ids.
                if (specialFieldList.Count > 0)
                {
                    CreateMainPnlDynamicControls(specialFieldList);
                    CreateConfirmPnlDynamicControls(specialFieldList);
                }
            }           
        }
    }
}
