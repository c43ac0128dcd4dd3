/*
 * Builds the onclick handler of a help button so that a click opens a help page in a new window
 * and cancels the button's default action. setHelpLink gets the page path from getHelpFile, which
 * chooses it from the session's application type and language. It then appends a Content query
 * value from getHelpContentByHelpModule, which reads ~/Xml/HelpVo.xml, deserializes it into a
 * HelpVo, and asks it for content by module, function name and language.
 */
using GenUtil.Dto.vo;
using GenUtil.Util.OO;
using System;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;

namespace GenUtil.Util
{
	public class HelpUtil
	{
		/// <summary>
		/// A null context falls back to the Enterprise page. An application type that matches no
		/// branch leaves the path empty, and the French step still runs on that empty string.
		/// </summary>
		private static string getHelpFile(SessionContext context)
		{
			string helpFile = string.Empty;
			if (context != null)
			{
				if ("IRP".Equals(context.ApplicationType))
				{
					helpFile = Constants.GiveRootAppPath() + "/OpenFiles/Help/IRP Help.htm";
				}
				else if ("ENT".Equals(context.ApplicationType) || context.ApplicationType == string.Empty || context.ApplicationType == null)
				{
					helpFile = Constants.GiveRootAppPath() + "/OpenFiles/Help/Enterprise Help.htm";
				}
				else if (context.ApplicationType.Equals("O/O"))
				{
					helpFile = ODOWSettings.PermitUrl + "/OpenFiles/Help/OO Help.htm";
				}
				else if (context.ApplicationType.Equals("ROUTING"))
				{
					helpFile = ODOWSettings.RoutingUrl + "/OpenFiles/Help/OO Help.htm";
				}
				if (context.UserLanguagePref != null && context.UserLanguagePref.Equals(Constants.LanguagePreferences.FRENCH))
				{
					// For example, ".../IRP Help.htm" becomes ".../IRP Help_fr.htm".
					helpFile = helpFile.Replace(".htm", "_fr.htm");
				}
			}
			else
			{
				helpFile = Constants.GiveRootAppPath() + "/OpenFiles/Help/Enterprise Help.htm";
			}
			return helpFile;
		}

		public static void setHelpLink(System.Web.UI.WebControls.Button helpButton, SessionContext context, string helpModule)
		{
			string helpFile = getHelpFile(context);
			string helpContentByHelpModule = getHelpContentByHelpModule(context, helpModule);
			helpFile = helpFile + "?Content=" + helpContentByHelpModule;
			helpButton.Attributes.Add("onclick", "window.open('" + helpFile + "','','height=600,width=1050,status=yes,left=125,top=20,toolbar=no,menubar=no,scrollbars=yes,location=center,resizable=yes');return false");
		}

		private static string getHelpContentByHelpModule(SessionContext context, string moduleName)
		{
			// The file is read and deserialized on every call and depends on HttpContext.Current,
			// so this runs only during a web request.
			string xml = File.ReadAllText(HttpContext.Current.Server.MapPath("~/Xml/HelpVo.xml"));
			HelpVo helpVo = AppUtil.DeSerializeObject<HelpVo>(xml, new HelpVo());
			string functionName;
			if (context.ApplicationType.Trim().Equals("O/O") || context.ApplicationType.Trim().Equals("ROUTING"))
			{
				// For O/O and ROUTING, a blank PermitCd falls back to the trimmed IrpFunction.
				functionName = (context.PermitCd.Trim().Equals(string.Empty) ? context.IrpFunction.Trim() : context.PermitCd.Trim());
			}
			else
			{
				functionName = context.IrpFunction;
			}
			if (moduleName == "TransactionSearch" && context.CurrentAction == "BULK_CPR")
			{
				functionName = context.CurrentAction;
			}
			else if (moduleName == "TransactionSearch" && context.CurrentAction == "BULK_HPT")
			{
				functionName = context.CurrentAction;
			}
			return helpVo.getContent(moduleName, functionName, context.UserLanguagePref);
		}
	}
}
