/*
 * A user control that lets a user write a boolean rule as a C# method body over a permit's
 * parameters, then checks that it compiles and runs it. Parameters are loaded per permit code and
 * sequence from the special-condition service, renamed to legal identifiers, and turned into typed
 * field declarations. Those declarations and the user's text are spliced into a fixed class
 * template. VerifyDE compiles the template to a temporary file only to collect errors, while
 * Execute compiles it in memory, caches the type by source text and calls its Verify method.
 * DataBind copies Data into the form and GetPermitDynamicRuleDtoVO reads the form back into a new
 * DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GenUtil.Util.OO;
using GenUtil.Util;
using GenUtil.Dto.OO.Vo;
using PermitServiceLayer.Service;
using StringUtil = GenUtil.Util.StringUtil;
using System.Web.UI;
using System.Text.RegularExpressions;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// Carries the rule text, the names of the parameters it uses, the generated declarations and
    /// an enabled flag between this control and its callers.
    /// </summary>
    public class PermitDynamicRuleDtoVO
    {
        private string _dynamicCode;

        public string DynamicCode
        {
            set { _dynamicCode = value; }
            get { return _dynamicCode; }
        }

        private string _dynamicCodeParams;

        public string DynamicCodeParams
        {
            set { _dynamicCodeParams = value; }
            get { return _dynamicCodeParams; }
        }

        private string _variableDeclaration;

        public string VariableDeclaration
        {
            set { _variableDeclaration = value; }
            get { return _variableDeclaration; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        /// <summary>
        /// Defaults to true, so a new DTO binds the checkbox as checked.
        /// </summary>
        private bool _isEnabled = true;
    }

    public class UCPermitDynamicRule : System.Web.UI.UserControl
    {
        /// <summary>
        /// Caches VarDeclarationString; null means not built yet. These caches are plain fields, so
        /// they are rebuilt on each request.
        /// </summary>
        private string _varDeclarationString = null;
        private string _varDeclarationStringForHelp = null;
        private PermitDynamicRuleDtoVO _data = null;
        public bool IsScriptRegistered = false;
        /// <summary>
        /// An empty list means the parameters are not loaded yet. It is not kept in ViewState, so
        /// it is reloaded on each request, and an empty service result is fetched again on every
        /// read.
        /// </summary>
        private List<PermitRuleParamVo> parameters = new List<PermitRuleParamVo>();

        protected Label lblDynamicRule;
        protected DropDownList ddlParameters;
        protected Button btnAddVariable;
        protected CheckBox chkIsEnabled;
        protected CustomValidator CustomValidator1;
        protected Image imgDynamicRuleHelp;
        protected TextBox txtDynamicCode;
        protected HtmlGenericControl divDynamicCode;

        /// <summary>
        /// func_var_declaration becomes one field per parameter and func_code becomes the body of
        /// Verify, so the user's text must return a bool. Example: an INT parameter "MAX-LEN" gives
        /// the field "Int32 _MAX_LEN=0;", and the text "return _MAX_LEN &gt; 0;" becomes Verify's
        /// body.
        /// </summary>
        private string code = @"
                using System;

                namespace Dynamic.Code
                {
                    public class DynamicCode
                    {
                        func_var_declaration
                        public bool Verify()
                        {
                            func_code
                        }
                    }
                }
            ";

        /// <summary>
        /// Returns the raw ParamName, each followed by the separator, for every parameter whose
        /// display name occurs as a whole word in the code text. If none match, it returns an empty
        /// string.
        /// </summary>
        public string DynamiceEditParamList
        {
            get {
                StringBuilder sbParamList = new StringBuilder();
                foreach(PermitRuleParamVo param in Parameters)
                {
                    // The \b anchors stop partial matches: with the code "return _A_B2;", the
                    // display name "_A_B" does not match.
                    if (Regex.IsMatch(txtDynamicCode.Text, @"\b" + Regex.Escape(param.ParamNameDisplay) + @"\b"))
                    {
                        sbParamList.Append(param.ParamName + ODOWConstants.Seperator);
                    }
                }
                return sbParamList.ToString();
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string PermitCode
        {
            // Assigning a different permit code clears the cached parameter list, so the next read
            // of Parameters fetches the new permit's list. Assigning the same value keeps the
            // list. The value lives in ViewState so it survives postbacks.
            set { if (Convert.ToString(ViewState["permitcd"]) != value) parameters = new List<PermitRuleParamVo>(); ViewState["permitcd"] = value; }
            get { return Convert.ToString(ViewState["permitcd"]); }
        }
        [System.ComponentModel.Browsable(true)]
        public int PermitSequence
        {
            set { if (Convert.ToInt32(ViewState["permitSeqNo"]) != value) parameters = new List<PermitRuleParamVo>(); ViewState["permitSeqNo"] = value; }
            // An unset sequence reads as -1, and that value is written to ViewState on the first
            // read.
            get { if (ViewState["permitSeqNo"] == null) { ViewState["permitSeqNo"] = -1; } return Convert.ToInt32(ViewState["permitSeqNo"]); }
        }

        [System.ComponentModel.Browsable(true)]
        public string ExcludeParamCategory
        {
            set { ViewState["ExcludeParamCategory"] = value; }
            // A missing entry becomes an empty string. Parameters whose category equals that empty
            // string are then filtered out, while a null category is kept.
            get { if (ViewState["ExcludeParamCategory"] == null) { ViewState["ExcludeParamCategory"] = String.Empty; } return ViewState["ExcludeParamCategory"].ToString(); }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(false)]
        public bool IsReadOnly { set; get; }

        public List<PermitRuleParamVo> Parameters
        {
            get
            {
                if (parameters.Count == 0)
                {
                    // Fetches only parameters with ACTIVATE status for the current PermitCode and
                    // PermitSequence and wraps each one in a PermitRuleParamVo.
                    parameters = odowServiceLocator.GetSpecialConditionService().GetPermitRuleparamBypermit(PermitCode, PermitSequence, ODOWConstants.Status.ACTIVATE).Select(a => new PermitRuleParamVo(a)).ToList();
                    //replace invalid char in parameter name to allow param can be declare as variable.
                    parameters = parameters.Select(a =>
                    {
                        // Every character outside letters, digits and underscore becomes "_", and
                        // a leading "_" is added, so "3rd axle" becomes "_3rd_axle". Names that
                        // differ only in such characters, like "A-B" and "A B", both become
                        // "_A_B".
                        a.ParamNameDisplay = "_" + Regex.Replace(a.ParamName, "[^0-9a-zA-Z_]", "_");
                        return a;
                    }
                        ).ToList<PermitRuleParamVo>();
                    // Read into a local once so the filter lambda does not go back to ViewState
                    // for each element.
                    string excludeParamCategory = ExcludeParamCategory;
                    parameters = parameters.Where(a => a.ParamCategory != excludeParamCategory).ToList<PermitRuleParamVo>();
                }
                return parameters;
            }
        }

        private string VarDeclarationString
        {
            get
            {
                // Built once per control instance from Parameters, and reused by VerifyDE, Execute
                // and GetPermitDynamicRuleDtoVO.
                if (_varDeclarationString == null)
                {
                    StringBuilder sbVarDeclaration = new StringBuilder() ;
                    foreach (PermitRuleParamVo var in Parameters)
                    {
                        // DataType is matched without regard to case. DOUBLE is declared as
                        // decimal, the same as DECIMAL. Each field starts at false, 0 or
                        // String.Empty.
                        switch (var.DataType.ToUpper())
                        {
                            case "BOOLEAN":
                                sbVarDeclaration.Append("bool " + var.ParamNameDisplay + "=false;\r\n");
                                break;
                            case "DECIMAL":
                                sbVarDeclaration.Append("decimal " + var.ParamNameDisplay + "=0;\r\n");
                                break;
                            case "DOUBLE":
                                sbVarDeclaration.Append("decimal " + var.ParamNameDisplay + "=0;\r\n");
                                break;
                            case "INT":
                                sbVarDeclaration.Append("Int32 " + var.ParamNameDisplay + "=0;\r\n");
                                break;
                            case "LONG":
                                sbVarDeclaration.Append("Int64 " + var.ParamNameDisplay + "=0;\r\n");
                                break;
                            case "SHORT":
                                sbVarDeclaration.Append("Int16 " + var.ParamNameDisplay + "=0;\r\n");
                                break;
                            case "TEXT":
                                sbVarDeclaration.Append("string " + var.ParamNameDisplay + "=String.Empty;\r\n");
                                break;
                            default:
                                // One parameter with an unknown type makes the whole declaration
                                // string fail, so no rule for that permit can be built.
                                throw new Exception("Invalid ParamType");
                        }
                    }

                    _varDeclarationString = sbVarDeclaration.ToString();
                }
                return _varDeclarationString;
            }
        }

        /// <summary>
        /// Uses the same type mapping as VarDeclarationString, rendered as HTML list items with the
        /// parameter description after "//" for the help display.
        /// </summary>
        public string VarDeclarationStringForHelp
        {
            get
            {
                if (_varDeclarationStringForHelp == null)
                {
                    StringBuilder sbVarDeclaration = new StringBuilder();
                    foreach (PermitRuleParamVo var in Parameters)
                    {
                        switch (var.DataType.ToUpper())
                        {
                            case "BOOLEAN":
                                sbVarDeclaration.Append("<li>bool " + var.ParamNameDisplay + "; //" + var.ParamDesc + "</li>");
                                break;
                            case "DECIMAL":
                                sbVarDeclaration.Append("<li>decimal " + var.ParamNameDisplay + "; //" + var.ParamDesc + "</li>");
                                break;
                            case "DOUBLE":
                                sbVarDeclaration.Append("<li>decimal " + var.ParamNameDisplay + "; //" + var.ParamDesc + "</li>");
                                break;
                            case "INT":
                                sbVarDeclaration.Append("<li>Int32 " + var.ParamNameDisplay + "; //" + var.ParamDesc + "</li>");
                                break;
                            case "LONG":
                                sbVarDeclaration.Append("<li>Int64 " + var.ParamNameDisplay + "; //" + var.ParamDesc + "</li>");
                                break;
                            case "SHORT":
                                sbVarDeclaration.Append("<li>Int16 " + var.ParamNameDisplay + "; //" + var.ParamDesc + "</li>");
                                break;
                            case "TEXT":
                                sbVarDeclaration.Append("<li>string " + var.ParamNameDisplay + "; //" + var.ParamDesc + "</li>");
                                break;
                            default:
                                throw new Exception("Invalid ParamType");
                        }
                    }

                    _varDeclarationStringForHelp = sbVarDeclaration.ToString();
                }
                return _varDeclarationStringForHelp;
            }
        }

        [System.ComponentModel.Bindable(true)]
        public PermitDynamicRuleDtoVO Data
        {
            set { _data = value; }
            get
            {
                if (_data == null)
                {
                    _data = new PermitDynamicRuleDtoVO();
                }
                return _data;
            }
        }
       

        private void initvalue()
        {
            // Only forces Parameters to load. The list it returns is discarded.
            this.Parameters.ToList();
        }

        override public void DataBind()
        {
            // The base binding runs before BindForm, and _data is cleared afterwards. Later reads
            // of Data then yield a fresh default DTO instead of the bound one.
            base.DataBind();
            this.BindForm();
            this._data = null;
        }


        private void BindForm()
        {
            initvalue();

            PermitDynamicRuleDtoVO data = this.Data;
            this.txtDynamicCode.Text = data.DynamicCode;
            // The same code is also shown as HTML-encoded preformatted text, so markup in the rule
            // displays literally.
            this.divDynamicCode.InnerHtml = "<pre>" + Server.HtmlEncode(data.DynamicCode) + "</pre>";
            this.chkIsEnabled.Checked = data.IsEnabled;
        }

        /// <summary>
        /// Blank code counts as valid and returns true. Otherwise the code is compiled to a file
        /// rather than into memory, so checking it loads no assembly into the process. Each
        /// compiler error is added to appErrors with its number and text.
        /// </summary>
        public bool VerifyDE(AppErrors appErrors)
        {
            bool retValue = true;
            if (!StringUtil.isBlank(txtDynamicCode.Text))
            {
                //combine the variable declaration and main code
                string codeActual = code.Replace("func_var_declaration", VarDeclarationString);
                codeActual = codeActual.Replace("func_code", txtDynamicCode.Text);
                CSharpCodeProvider provider = new CSharpCodeProvider();
                CompilerParameters compileParams = new CompilerParameters();
                compileParams.GenerateInMemory = false;
                compileParams.GenerateExecutable = false;
                CompilerResults results = provider.CompileAssemblyFromSource(compileParams, codeActual);
                provider.Dispose();
                // Compiling to a file leaves an assembly on disk, so it is deleted whether or not
                // there were errors.
                if (!string.IsNullOrEmpty(results.PathToAssembly) && System.IO.File.Exists(results.PathToAssembly))
                {
                    System.IO.File.Delete(results.PathToAssembly);
                }
                if (results.Errors.HasErrors)
                {
                    foreach (CompilerError error in results.Errors)
                    {
                        appErrors.addAppError(new AppError() { ErrorCode = error.ErrorNumber, Message = error.ErrorText });
                    }
                    retValue = false;
                }
            }
            return retValue;
        }
        /// <summary>
        /// Static, so it is shared by every instance and request. The key is the full generated
        /// source, so a change to the code or to any parameter declaration compiles a new type. Two
        /// concurrent first calls may both compile, and the last one written is kept.
        /// </summary>
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Type> compiledTypes = new System.Collections.Concurrent.ConcurrentDictionary<string, Type>();
        /// <summary>
        /// Throws InvalidOperationException listing all compiler errors, one per line. Nothing here
        /// assigns the parameter fields, so Verify runs with their default values.
        /// </summary>
        public bool Execute()
        {
            string codeActual = code.Replace("func_var_declaration", VarDeclarationString);
            codeActual = codeActual.Replace("func_code", txtDynamicCode.Text);
            // Each code text is compiled once; its in-memory assembly cannot be unloaded.
            Type compiledType;
            if (!compiledTypes.TryGetValue(codeActual, out compiledType))
            {
                CSharpCodeProvider provider = new CSharpCodeProvider();
                CompilerParameters compileParams = new CompilerParameters();
                compileParams.GenerateInMemory = true;
                compileParams.GenerateExecutable = false;
                CompilerResults results = provider.CompileAssemblyFromSource(compileParams, codeActual);
                provider.Dispose();
                if (results.Errors.HasErrors)
                {
                    StringBuilder errorMessage = new StringBuilder();
                    foreach (CompilerError error in results.Errors)
                    {
                        errorMessage.AppendLine(String.Format("Error ({0}): {1}", error.ErrorNumber, error.ErrorText));
                    }
                    throw new InvalidOperationException(errorMessage.ToString());
                }
                // This name must match the namespace and class in the code template.
                compiledType = results.CompiledAssembly.GetType("Dynamic.Code.DynamicCode");
                compiledTypes[codeActual] = compiledType;
            }
            var evalMethod = compiledType.GetMethod("Verify");
            // A new instance is created on every call, so field values never carry over between
            // executions.
            object instance = Activator.CreateInstance(compiledType);

            // Binding Verify to the instance as Func<bool> requires it to take no arguments and
            // return bool.
            Func<bool> getResult = (Func<bool>)Delegate.CreateDelegate(typeof(Func<bool>), instance, evalMethod);
            return (bool)getResult();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // On focus, the client-side handler is given this textbox's client id. The button
            // returns the result of the insert function, so a false result cancels the postback.
            txtDynamicCode.Attributes.Add("onfocus", "updateDynamicFocus('" + txtDynamicCode.ClientID + "')");
            btnAddVariable.OnClientClick = "return InsertTagAdvance('" + ddlParameters.ClientID + "');";
            ClientScriptManager cs = Page.ClientScript;
            // The key is per control type, so only the first instance on a page registers the
            // script, and only that instance gets IsScriptRegistered set.
            if (!cs.IsStartupScriptRegistered(this.GetType(), "AddVariable"))
            {
                cs.RegisterStartupScript(this.GetType(), "AddVariable", "", true);
                this.IsScriptRegistered = true;
            }
        }

        /// <summary>
        /// Builds a new DTO from the current form. VariableDeclaration and DynamicCodeParams are
        /// computed from the current parameters and code text, not taken from Data.
        /// </summary>
        public PermitDynamicRuleDtoVO GetPermitDynamicRuleDtoVO()
        {
            PermitDynamicRuleDtoVO  vo = new PermitDynamicRuleDtoVO()
            {
                DynamicCode = txtDynamicCode.Text,
                IsEnabled = chkIsEnabled.Checked,
                VariableDeclaration = VarDeclarationString,
                DynamicCodeParams = DynamiceEditParamList
            };
            return vo;
        }
    }
}
