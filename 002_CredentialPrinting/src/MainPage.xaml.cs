/*
 * Each scriptable method creates a new COM automation object by its ProgID and passes its
 * arguments on to one of that object's popup methods. getDll reports to page script whether that
 * object can be created. The page registers itself with the browser, so page script reaches these
 * methods by name. The outlook field keeps only the object created by the latest call.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices.Automation;


namespace CredentialPrinting
{
    [System.Windows.Browser.ScriptableType]
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Late-bound so member names are resolved only at run time: a wrong or missing member
        /// fails when called, not at compile time.
        /// </summary>
        private dynamic outlook;

        public MainPage()
        {
            InitializeComponent();
            // This must run before script can reach any ScriptableMember method, and script finds
            // this instance under the name "Page".
            HtmlPage.RegisterScriptableObject("Page", this);

        }

        [ScriptableMember()]
        public void LoadDocuments(int accountNo, short fltNo, short FltExpYr, short fltExpMn, short suppNo, int vehId, string serviceUrl, string userId, string officeId, string langPref)
        {
            outlook = AutomationFactory.CreateObject("ActiveXUserControl.PrintCredentials");
            outlook.openPopupFormForPrintCredentials(accountNo, fltNo, FltExpYr, fltExpMn, suppNo, vehId, serviceUrl, userId, officeId, langPref);
        }

        /// <summary>
        /// The alias lets script call this four-argument overload by a name separate from the
        /// ten-argument LoadDocuments.
        /// </summary>
        [ScriptableMember(ScriptAlias = "LoadDocumentsForUser")]
        public void LoadDocuments(string serviceUrl, string userId, string officeId, string langPref)
        {
            outlook = AutomationFactory.CreateObject("ActiveXUserControl.PrintCredentials");
            outlook.openPopupFormForPrintCredentials(serviceUrl, userId, officeId, langPref);
        }

        [ScriptableMember()]
        public void LoadDocumentsForOO(int RequestNbr, string serviceUrl, string userId, string officeId, string langPref)
        {
            outlook = AutomationFactory.CreateObject("ActiveXUserControl.PrintCredentials");
            outlook.openPopupFormForPrintCredentialsForOO(RequestNbr, serviceUrl, userId, officeId, langPref);
        }

        [ScriptableMember()]
        public void LoadDocumentsForReprint(int accountNo, short fltNo, short FltExpYr, short fltExpMn, short suppNo, int vehId, string serviceUrl, string userId, string officeId, string documentType, string langPref)
        {
            outlook = AutomationFactory.CreateObject("ActiveXUserControl.PrintCredentials");
            outlook.openPopupFormForPrintCredentialsOverLoaded(accountNo, fltNo, FltExpYr, fltExpMn, suppNo, vehId, serviceUrl, userId, officeId, documentType, langPref);
        }

        /// <summary>
        /// Unlike LoadDocumentsForOO, the request number comes in here as a string.
        /// </summary>
        [ScriptableMember()]
        public void LoadDocumentsForReprintOO(string RequestNbr, bool fromReprint, string serviceUrl, string userId, string officeId, string langPref)
        {
            outlook = AutomationFactory.CreateObject("ActiveXUserControl.PrintCredentials");
            outlook.openPopupFormForPrintCredentialsReprintForOO(RequestNbr, fromReprint, serviceUrl, userId, officeId, langPref);
        }
        [ScriptableMember()]
        public void getDll()
        {
            // This stays empty if CreateObject returns null without throwing, so script then gets
            // an empty status.
            string strStatus = string.Empty;
            try
            {
                outlook = AutomationFactory.CreateObject("ActiveXUserControl.PrintCredentials");
                if (outlook != null)
                {
                    strStatus = "Client DLL is installed.";
                }
            }
            catch (Exception ex)
            {
                // Any exception from creating the object is reported as the component not being
                // installed.
                strStatus = "Client Dll is Not Installed";
            }
            finally
            {
                ((System.Windows.Browser.ScriptObject)HtmlPage.Window).Invoke("TalkToJavaScript", strStatus);
            }
        }
    }
}
