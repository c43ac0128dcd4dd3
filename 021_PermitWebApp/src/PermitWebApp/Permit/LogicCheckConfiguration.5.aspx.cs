/*
 * Helpers for the page's rule checks: one reads a rule's value from a numbered rule group, and the
 * others validate entered text, adding messages to the shared AppErrors collection instead of
 * throwing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GenUtil.Util;
using GenServiceLayer;
using PermitServiceLayer;
using GenUtil.Dto.OO.Vo;


namespace PermitWebApp.Permit
{
  public partial class LogicCheckConfiguration : GenUtil.Util.McsPage
  {
      private string getValue(XMLEditBusinessRuleVO xMLEditBusinessRuleVO, string paraName, int groupNo, string opr)
      {
          // groupNo indexes XMLRuleGroups directly.
          XMLRuleVO[] XmlRuleVo = xMLEditBusinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups[groupNo].XMLRules;
          string value = string.Empty;
          foreach (var item in XmlRuleVo)
          {
              if (item.ParamName == paraName)
              {
                  // opr is a comma-separated list of operator names; the first rule matching both
                  // name and operator wins, otherwise an empty string is returned.
                  if (opr.Trim().Split(',').Contains(item.Operator.ToString()))
                  {
                      value = item.value;
                      break;
                  }

              }
          }

          return value;
      }

      private void isRequired(string value, string label, AppErrors appErrors)
      {
          // Whitespace-only text counts as missing.
          if (value.Trim().Length == 0)
          {
              appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", label));
          }
      }

      private void validateMinMaxValue(string minValue, string MaxValue, string label, AppErrors appErrors)
      {
          // If either value is not a number, no error is added; min "10" with max "5" reports one.
          if (minValue.Trim().IsNumber() && MaxValue.Trim().IsNumber())
          {
              if (Convert.ToDouble(MaxValue) < Convert.ToDouble(minValue))
              {
                  appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4245", label+" - "+Resources.Text.lblMaxValue, Resources.Text.lblMinValue));
              }
          }
      }

   }
}
