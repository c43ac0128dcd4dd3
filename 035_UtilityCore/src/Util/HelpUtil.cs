/*
 * Finds help for a web session. One method builds the help page path from the application type and
 * the internal flag, adding the user's language code before the .htm extension. The other loads
 * help sections from an XML file, choosing the lookup key from the session's function, action,
 * fleet flags and operation level.
 */
using System.IO;
using System.Collections.Generic;

using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Util
{
    public class HelpUtil
    {
        #region public properties

        /// <summary>
        /// A null context or null type gives the internal enterprise page. A non-null type other
        /// than IRP, ENT, empty, O/O, IFTA or FTAX leaves the path empty.
        /// </summary>
        public static string getHelpFile(WebSessionContext context)
        {
            string enterpriseHelpFile = "";

            if (context != null && context.ApplicationType != null)
            {
                if (context.ApplicationType.Equals("IRP"))
                {
                    enterpriseHelpFile = Constants.GiveRootAppPath() + (context.IsInternal ? Constants.Urls.HELP_FILE_IRP : Constants.Urls.HELP_FILE_EXTERNAL_IRP);

                }
                else if (context.ApplicationType.Equals("ENT") || context.ApplicationType.Equals(string.Empty) || context.ApplicationType == null)
                {
                    enterpriseHelpFile = Constants.GiveRootAppPath() + (context.IsInternal ? Constants.Urls.HELP_FILE_ENTERPRISE : Constants.Urls.HELP_FILE_EXTERNAL_ENTERPRISE);

                }
                else if (context.ApplicationType.Equals("O/O"))
                {
                    enterpriseHelpFile = Constants.GiveRootAppPath() + (context.IsInternal ? Constants.Urls.HELP_FILE_PRMT : Constants.Urls.HELP_FILE_EXTERNAL_PRMT);

                }
                else if (context.ApplicationType.Equals("IFTA"))
                {
                    enterpriseHelpFile = Constants.GiveRootAppPath() + (context.IsInternal ? Constants.Urls.HELP_FILE_IFTA : Constants.Urls.HELP_FILE_EXTERNAL_IFTA);

                }
                else if (context.ApplicationType.Equals("FTAX"))
                {
                    enterpriseHelpFile = Constants.GiveRootAppPath() + (context.IsInternal ? Constants.Urls.HELP_FILE_FTAX : Constants.Urls.HELP_FILE_EXTERNAL_FTAX);

                }
            }
            else
            {
                enterpriseHelpFile = Constants.GiveRootAppPath() + Constants.Urls.HELP_FILE_ENTERPRISE;
            }

            // A language other than E, in any case, is added as a suffix, and only to paths ending
            // in .htm; help.htm with language S becomes help_S.htm.
            if (context != null && StringUtil.isNotEmpty(context.UserLanguagePref) && !StringUtil.equalsIgnoreCase(context.UserLanguagePref, "E")
                && enterpriseHelpFile.EndsWith(".htm"))
            {
                enterpriseHelpFile = enterpriseHelpFile.Substring(0, enterpriseHelpFile.Length - 4) + '_' + context.UserLanguagePref + ".htm";
            }

            return enterpriseHelpFile;
        }



        #endregion

        #region Help Starts

        /// <summary>
        /// Unlike getHelpFile, this needs a non-null context. Returns what HelpVo.getContent gives
        /// for the module, the chosen page key and the user's language.
        /// </summary>
        public static List<string> getHelpContentByHelpModule(WebSessionContext context, string moduleName)
        {
            List<string> helpSectionList = new List<string>();

            // The XML is read and deserialized on every call, and the session's internal flag is
            // copied onto it before any lookup.
            TextReader reader = new StreamReader(Constants.AppUtil.getPhysicalPath("~/Xml/HelpVo.xml"));
            HelpVo helpVo = SerializationUtil.DeSerializeObject<HelpVo>(reader.ReadToEnd(), new HelpVo());
            helpVo.IsInternal = context.IsInternal;
            reader.Close();

            //Setting the function to PaymentCollection in order to be in parity with E
            string pageFunction = context.IrpFunction;
            // The payment collection action replaces the function key, and the action is then
            // cleared on the shared context, so a later call with the same context uses
            // IrpFunction.
            if ("PaymentCollection" == context.Action)
            {
                pageFunction = context.Action;
                context.Action = "";
            }

            // A blank application type counts as ENT, as in getHelpFile.
            string appType = StringUtil.isBlank(context.ApplicationType) ? "ENT" : context.ApplicationType;

            // For trailer or intrastate fleets, AAC, AFL and AVE get the restricted fleet suffix,
            // which gives them their own help entries.
            if (appType.Equals("IRP") && (context.IsTrailerFleet || context.IsIntrastateFleet))
            {
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "AAC", "AFL", "AVE"))
                {
                    pageFunction = context.IrpFunction + Constants.CMV_FLEET_TYPES.RESTRICTED;
                }
            }

            if (appType.Equals("ENT") && context.IrpFunction == "UPDATE_BUSINESS_DAY")
            {
                if (StringUtil.equalsIgnoreCaseOr(context.SupplementDescHeader, "Manage Office"))
                {
                    // An update-business-day page whose header is Manage Office shows the
                    // open-business-day help.
                    pageFunction = "OPEN_BUSINESS_DAY";
                }
            }

            //IRP Error Correction doesn't use the unique splash screen.
            if (appType.Equals("IRP") && (context.OperationLevel == Constants.ErrorCorrectionModule.Mileage && context.IrpFunction == "EOD"))
            {
                // IRP end-of-day error correction maps to EOD for mileage and EODV for vehicle,
                // replacing any key set above.
                pageFunction = "EOD";
            }
            else if (appType.Equals("IRP") && (context.OperationLevel == Constants.ErrorCorrectionModule.Vehicle && context.IrpFunction == "EOD"))
            {
                pageFunction = "EODV";
            }

            if (StringUtil.equalsIgnoreCaseOr(appType, "PRMT", "O/O"))
            {
                if (pageFunction == "APR")
                {
                    // Permit applications look up help by permit code instead of the function key.
                    helpSectionList = helpVo.getContent(moduleName, context.PermitCd, context.UserLanguagePref);
                }
                else
                {
                    helpSectionList = helpVo.getContent(moduleName, pageFunction, context.UserLanguagePref);
                }
            }
            else
            {
                helpSectionList = helpVo.getContent(moduleName, pageFunction, context.UserLanguagePref);
            }
            return helpSectionList;


        }

        #endregion
    }
}
