/*
 * Holds part of the permit definition page: clearing of the four load-panel radio buttons, a
 * per-instance rule parameter list, a C# source template and a fixed load code.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using GenUtil.Util;
using GenUtil.Dto.OO.Vo;

namespace PermitWebApp.Permit
{
    public partial class PermitDefinitionGeneral : McsPage
    {
        private static AppLogger logger = new AppLogger(typeof(PermitDefinitionGeneral));

        List<PermitRuleParamVo> parameters = new List<PermitRuleParamVo>();


        /// <summary>
        /// Unchecks all four options, leaving no load-panel choice selected.
        /// </summary>
        protected void ResetLoadPanel()
        {
            rdoLoadPanelOpt0.Checked = false;
            rdoLoadPanelOpt1.Checked = false;
            rdoLoadPanelOpt2.Checked = false;
            rdoLoadPanelOpt3.Checked = false;
        }

        /// <summary>
        /// The tokens func_var_declaration and func_code mark where field declarations and the
        /// Verify body go; that body must return a DateTime.
        /// </summary>
        private string code = @"
                using System;

                namespace Dynamic.Code
                {
                    public class DynamicCode
                    {
                        func_var_declaration
                        public DateTime Verify()
                        {
                            func_code
                        }
                    }
                }
            ";

        private static readonly string OtherLoadCode = "OTR";
    }
}
