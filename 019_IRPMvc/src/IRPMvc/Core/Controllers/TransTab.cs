/*
 * Builds the strip of transaction tabs shown above each page and packages it into an
 * IRPTransectionTabVM for the view. The constructor picks one of three fixed nine-tab layouts from
 * IrpFunction: EOD or EOU, AUD, or anything else. It then runs Init before Select. Init gives each
 * tab a language-specific image URL and fills the confirm prompts; Select rewrites those URLs and
 * hides, numbers and narrows the tabs by the page sequence Constants returns for the function. The
 * image URL doubles as tab state, with the words Normal, Disabled, Glow or Selected swapped by
 * ReplaceUrl, and SetEnableTrueFalse and GetIRPTransectionTabVM work on the finished list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using IRPUICOutbound.Standard;
using Utility.Standard;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Utility.Core;
using Utility.Core.Models;
using Utility.Core.Util;
using System.Configuration;
using Serilog;
using Microsoft.Extensions.Logging;
using Utility.Standard.Util;
using Utility.Standard.Resources;

namespace IRPMvc.Core.Controllers
{
    public class TransTab : ITransactTabMenu
    {

        #region Variables
        /// <summary>
        /// Created with the tab strip and returned, with Links attached, by GetIRPTransectionTabVM;
        /// Init fills its image, prompt and census-link fields.
        /// </summary>
        private IRPTransectionTabVM iRPTransectionTabVM = new IRPTransectionTabVM();

        //Links of the tabs
        private List<Tab> links = null;

        #endregion

        /// <summary>
        /// Each Tab's CommandName starts as a comma-separated list of candidate page names, which
        /// Select later replaces with the one candidate found in the function's sequence. The order
        /// tabs are added here is the order in which Select numbers steps. It is also the index
        /// SetEnableTrueFalse uses: 0 for Account through 8 for the inquiry tab.
        /// </summary>
        public TransTab(string ModuleName, WebSessionContext webContext)
        {

            links = new List<Tab>();

            // EOD and EOU use the error-correction page names. In every layout the Inq tab starts
            // visible and Select leaves it untouched.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "EOD", "EOU"))
            {
                links.Add(new Tab() { ID = "AccountBtn", AlternateText = AppResources.lbtnAccount, CommandName = "ACCOUNT" });
                links.Add(new Tab() { ID = "FleetBtn", AlternateText = AppResources.lblFleet, CommandName = "ERROR_FLEET" });
                links.Add(new Tab() { ID = "MileageBtn", AlternateText = AppResources.lblDistance, CommandName = "ERROR_MILEAGE" });
                links.Add(new Tab() { ID = "WgtGroupBtn", AlternateText = AppResources.tbWgtGroup, CommandName = "ERROR_WEIGHT" });
                links.Add(new Tab() { ID = "VehicleBtn", AlternateText = AppResources.lblVeh, CommandName = "ERROR_VEHICLE,REPLACETAGVEHICLE,DELETE_VEHICLE,VEHICLE_RENEWAL,FROM_FLEET_VEHICLE_SELECTION,VIN_COR_VEH_SELECTION,VEHICLE_REINSTATEMENT,FLEET_VEHICLE" });
                links.Add(new Tab() { ID = "BillingBtn", AlternateText = AppResources.lblBilling, CommandName = "ERROR_BILLING" });
                links.Add(new Tab() { ID = "PaymentBtn", AlternateText = AppResources.lblPayment, CommandName = "ERROR_PAYMENT" });
                links.Add(new Tab() { ID = "CredentialsBtn", AlternateText = AppResources.tbCredentials, CommandName = "ERROR_CREDENTIAL" });
                links.Add(new Tab() { ID = "InqMenuBtn", AlternateText = AppResources.tbEnquiries, CommandName = "InqMenu", Visible = true, IsInquiry = true });
            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AUD"))
            {
                links.Add(new Tab() { ID = "AccountBtn", AlternateText = AppResources.lbtnAccount, CommandName = "ACCOUNT" });
                links.Add(new Tab() { ID = "FleetBtn", AlternateText = AppResources.lblFleet, CommandName = "ERROR_FLEET" });
                links.Add(new Tab() { ID = "MileageBtn", AlternateText = AppResources.lblDistance, CommandName = "ERROR_MILEAGE" });
                links.Add(new Tab() { ID = "FeeAdjustmentBtn", AlternateText = AppResources.lblFeeAdjustment, CommandName = "FEE_ADJUSTMENT" });
                if (webContext.IsIntrastateFleet)
                {
                    links.Add(new Tab() { ID = "VehicleBtn", AlternateText = AppResources.lblVeh, CommandName = "ERROR_VEHICLE_CMV" });
                }
                else
                {
                    links.Add(new Tab() { ID = "VehicleBtn", AlternateText = AppResources.lblVeh, CommandName = "ERROR_VEHICLE,REPLACETAGVEHICLE,DELETE_VEHICLE,VEHICLE_RENEWAL,FROM_FLEET_VEHICLE_SELECTION,VIN_COR_VEH_SELECTION,VEHICLE_REINSTATEMENT,FLEET_VEHICLE" });
                }
                links.Add(new Tab() { ID = "BillingBtn", AlternateText = AppResources.lblBilling, CommandName = "ERROR_BILLING" });
                links.Add(new Tab() { ID = "PaymentBtn", AlternateText = AppResources.lblPayment, CommandName = "ERROR_PAYMENT" });
                links.Add(new Tab() { ID = "CredentialsBtn", AlternateText = AppResources.tbCredentials, CommandName = "ERROR_CREDENTIAL" });
                links.Add(new Tab() { ID = "InqMenuBtn", AlternateText = AppResources.tbEnquiries, CommandName = "InqMenu", Visible = true, IsInquiry = true });
            }
            else
            {
                links.Add(new Tab() { ID = "AccountBtn", AlternateText = AppResources.lbtnAccount, CommandName = "ACCOUNT" });
                links.Add(new Tab() { ID = "FleetBtn", AlternateText = AppResources.lblFleet, CommandName = "FLEET" });
                links.Add(new Tab() { ID = "MileageBtn", AlternateText = AppResources.lblDistance, CommandName = "MILEAGE" });
                links.Add(new Tab() { ID = "WgtGroupBtn", AlternateText = AppResources.tbWgtGroup, CommandName = "WEIGHT_GROUP_DETAILS" });

                links.Add(new Tab() { ID = "VehicleBtn", AlternateText = AppResources.lblVeh, CommandName = "VEHICLE,REPLACETAGVEHICLE,DELETE_VEHICLE,VEHICLE_RENEWAL,FROM_FLEET_VEHICLE_SELECTION,VIN_COR_VEH_SELECTION,VEHICLE_REINSTATEMENT,FLEET_VEHICLE" });
                links.Add(new Tab() { ID = "BillingBtn", AlternateText = AppResources.lblBilling, CommandName = "BILLING" });
                links.Add(new Tab() { ID = "PaymentBtn", AlternateText = AppResources.lblPayment, CommandName = "PAYMENT" });
                links.Add(new Tab() { ID = "CredentialsBtn", AlternateText = AppResources.tbCredentials, CommandName = "CREDENTIAL_ASSIGNMENT" });

                links.Add(new Tab() { ID = "InqMenuBtn", AlternateText = AppResources.tbEnquiries, CommandName = "InqMenu", Visible = true, IsInquiry = true });
            }
            // Order matters: Select edits the image URLs that Init sets, so running Init
            // afterwards would overwrite the Selected image.
            Init(webContext);
            Select(ModuleName, webContext);
        }
        private TransTab()
        { }

        #region Implementation of abstract methods

        /// <summary>
        /// For Setting the URL of the tabs 
        /// depending on the Language Preference
        /// </summary>
        protected void Init(WebSessionContext webContext)
        {
            #region Variables

            // FeeAdjustmentBtn exists only in the AUD layout and WgtGroupBtn only outside it, so
            // lookups can return null; the null checks below skip absent tabs.
            Tab AccountBtn = links.Where(a => a.ID == "AccountBtn").FirstOrDefault();
            Tab FleetBtn = links.Where(a => a.ID == "FleetBtn").FirstOrDefault();
            Tab MileageBtn = links.Where(a => a.ID == "MileageBtn").FirstOrDefault(); //Prorate Distance
            Tab WgtGroupBtn = links.Where(a => a.ID == "WgtGroupBtn").FirstOrDefault();
            Tab VehicleBtn = links.Where(a => a.ID == "VehicleBtn").FirstOrDefault();
            Tab FeeAdjustmentBtn = links.Where(a => a.ID == "FeeAdjustmentBtn").FirstOrDefault();
            Tab BillingBtn = links.Where(a => a.ID == "BillingBtn").FirstOrDefault();
            Tab PaymentBtn = links.Where(a => a.ID == "PaymentBtn").FirstOrDefault();
            Tab CredentialsBtn = links.Where(a => a.ID == "CredentialsBtn").FirstOrDefault();
            Tab MainMenuBtn = links.Where(a => a.ID == "MainMenuBtn").FirstOrDefault();
            Tab InqBtn = links.Where(a => a.ID == "InqMenuBtn").FirstOrDefault();


            #endregion

            // Only the English and French preferences set images and prompts. Any other value
            // leaves each tab's ImageUrl as Tab gave it, and Select and SetEnableTrueFalse then
            // work on that value.
            if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
            {
                // Account, main menu and inquiry start as Normal and the rest as Disabled; Select
                // and SetEnableTrueFalse later swap these state words.
                if (AccountBtn != null)
                    AccountBtn.ImageUrl = "~/Content/Images/AccountNormal.png";

                if (FleetBtn != null)
                    FleetBtn.ImageUrl = "~/Content/Images/FleetDisabled.png";

                if (MileageBtn != null)
                    MileageBtn.ImageUrl = "~/Content/Images/MileageDisabled.png";

                if (WgtGroupBtn != null)
                    WgtGroupBtn.ImageUrl = "~/Content/Images/WgtGroupDisabled.png";

                if (VehicleBtn != null)
                    VehicleBtn.ImageUrl = "~/Content/Images/VehicleDisabled.png";

                if (FeeAdjustmentBtn != null)
                    FeeAdjustmentBtn.ImageUrl = "~/Content/Images/FeeAdjustDisabled.png";

                if (BillingBtn != null)
                    BillingBtn.ImageUrl = "~/Content/Images/BillingDisabled.png";

                if (PaymentBtn != null)
                    PaymentBtn.ImageUrl = "~/Content/Images/PaymentDisabled.png";

                if (CredentialsBtn != null)
                    CredentialsBtn.ImageUrl = "~/Content/Images/CredentialsDisabled.png";

                if (MainMenuBtn != null)
                    MainMenuBtn.ImageUrl = "~/Content/Images/MainMenuNormal.png";

                if (InqBtn != null)
                    InqBtn.ImageUrl = "~/Content/Images/EnqueriesNormal.png";

                iRPTransectionTabVM.InquiryImageUrl = "~/Content/Images/EnqueriesNormal.png";

                iRPTransectionTabVM.AccountOnClientClick = "";
                // The per-tab confirm prompts are set only when ShowErrorMessage is already true
                // on the view model at this point, while the main-menu prompt is set in either
                // language case. This branch also clears AccountOnClientClick first; the French
                // branch does not.
                if (iRPTransectionTabVM.ShowErrorMessage)
                {
                    iRPTransectionTabVM.AccountOnClientClick = "return confirm('Unsaved data can be lost.Would you like to proceed?');";
                    iRPTransectionTabVM.FleetOnClientClick = "return confirm('Unsaved data can be lost.Would you like to proceed?');";
                    iRPTransectionTabVM.MileageOnClientClick = "return confirm('Unsaved data can be lost.Would you like to proceed?');";
                    iRPTransectionTabVM.WgtGroupOnClientClick = "return confirm('Unsaved data can be lost.Would you like to proceed?');";
                    iRPTransectionTabVM.VehicleOnClientClick = "return confirm('Unsaved data can be lost.Would you like to proceed?');";
                    iRPTransectionTabVM.FeeAdjustmentOnClientClick = "return confirm('Unsaved data can be lost.Would you like to proceed?');";
                    iRPTransectionTabVM.BillingOnClientClick = "return confirm('Unsaved data can be lost.Would you like to proceed?');";
                    iRPTransectionTabVM.PaymentOnClientClick = "return confirm('Unsaved data can be lost.Would you like to proceed?');";
                    iRPTransectionTabVM.CredentialsOnClientClick = "return confirm('Unsaved data can be lost.Would you like to proceed?');";
                }
                iRPTransectionTabVM.MainMenuOnClientClick = "return confirm('Unsaved data can be lost.Would you like to proceed?');";
            }
            else if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
            {
                // Same steps as the English branch, using the _fr image files and French prompt
                // text.
                if (AccountBtn != null)
                    AccountBtn.ImageUrl = "~/Content/Images/AccountNormal_fr.png";

                if (FleetBtn != null)
                    FleetBtn.ImageUrl = "~/Content/Images/FleetDisabled_fr.png";

                if (MileageBtn != null)
                    MileageBtn.ImageUrl = "~/Content/Images/MileageDisabled_fr.png";

                if (WgtGroupBtn != null)
                    WgtGroupBtn.ImageUrl = "~/Content/Images/WgtGroupDisabled_fr.png";

                if (VehicleBtn != null)
                    VehicleBtn.ImageUrl = "~/Content/Images/VehicleDisabled_fr.png";
                if (FeeAdjustmentBtn != null)
                    FeeAdjustmentBtn.ImageUrl = "~/Content/Images/FeeAdjustDisabled_fr.png";

                if (BillingBtn != null)
                    BillingBtn.ImageUrl = "~/Content/Images/BillingDisabled_fr.png";

                if (PaymentBtn != null)
                    PaymentBtn.ImageUrl = "~/Content/Images/PaymentDisabled_fr.png";

                if (CredentialsBtn != null)
                    CredentialsBtn.ImageUrl = "~/Content/Images/CredentialsDisabled_fr.png";

                if (MainMenuBtn != null)
                    MainMenuBtn.ImageUrl = "~/Content/Images/MainMenuNormal_fr.png";

                if (InqBtn != null)
                    InqBtn.ImageUrl = "~/Content/Images/EnqueriesNormal_fr.png";

                iRPTransectionTabVM.InquiryImageUrl = "~/Content/Images/EnqueriesNormal_fr.png";

                if (iRPTransectionTabVM.ShowErrorMessage)
                {
                    iRPTransectionTabVM.AccountOnClientClick = "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');";
                    iRPTransectionTabVM.FleetOnClientClick = "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');";
                    iRPTransectionTabVM.MileageOnClientClick = "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');";
                    iRPTransectionTabVM.WgtGroupOnClientClick = "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');";
                    iRPTransectionTabVM.VehicleOnClientClick = "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');";
                    iRPTransectionTabVM.FeeAdjustmentOnClientClick = "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');";
                    iRPTransectionTabVM.BillingOnClientClick = "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');";
                    iRPTransectionTabVM.PaymentOnClientClick = "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');";
                    iRPTransectionTabVM.CredentialsOnClientClick = "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');";
                }
                iRPTransectionTabVM.MainMenuOnClientClick = "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');";
            }



            // Census link visibility follows IsInternal whatever the language.
            if (!webContext.IsInternal)
            {
                iRPTransectionTabVM.showCensusLink = false;
            }
            else
            {
                iRPTransectionTabVM.showCensusLink = true;
            }
        }

        /// <summary>
        /// Enables or Disables the Tab
        /// </summary>        
        public void SetEnableTrueFalse(int index, bool value)
        {
            // A tab whose image is Selected keeps both its image and its Enabled value. Otherwise
            // Enabled takes value, and the image's state word becomes Normal or Disabled; for
            // example, FleetDisabled.png with true becomes FleetNormal.png. index must lie within
            // 0 to Links.Count - 1, or the list indexer throws ArgumentOutOfRangeException.
            if (!Links[index].ImageUrl.Contains("Selected"))
            {
                if (value == true)
                {
                    Links[index].Enabled = value;
                    Links[index].ImageUrl = ReplaceUrl(Links[index].ImageUrl, "Normal");
                }
                else
                {
                    Links[index].Enabled = value;
                    Links[index].ImageUrl = ReplaceUrl(Links[index].ImageUrl, "Disabled");
                }
            }


        }

        /// <summary>
        /// Selects the tab image
        /// </summary>
        public void Select(string ModuleName, WebSessionContext webContext)
        {
            List<string> sequences = null;
            // EOD, EOU and AUD take their sequence from GiveIrpFunctionSeqError keyed by
            // OperationLevel, and every other function takes it from GiveIrpFunctionSeq keyed by
            // Role; both calls also receive the intrastate flag.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "EOD", "EOU", "AUD"))
            {
                sequences = Constants.GiveIrpFunctionSeqError(webContext.IrpFunction, webContext.OperationLevel, webContext.IsIntrastateFleet);
            }
            else
            {
                sequences = Constants.GiveIrpFunctionSeq(webContext.IrpFunction, webContext.Role, webContext.IsIntrastateFleet);
            }

            // Steps count only tabs that end up visible, and they are numbered in tab order, not
            // in sequence order.
            int step = 1;

            foreach (Tab tab in links)
            {
                if (!StringUtil.equalsIgnoreCaseOr(tab.CommandName, "MAIN MENU", "InqMenu"))
                {
                    // Candidates come from the current CommandName. After one Select call it holds
                    // a single name, so a later call can only match that name.
                    var options = tab.CommandName.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    tab.Visible = false;
                    // The first sequence entry that is one of the candidates becomes the tab's
                    // CommandName. Example: if the sequence held ACCOUNT, FLEET, VEHICLE_RENEWAL
                    // and BILLING, Account, Fleet, Vehicle and Billing would get steps 1 to 4 and
                    // Vehicle's CommandName would become VEHICLE_RENEWAL. Mileage, weight group,
                    // Payment and Credentials would be hidden.
                    foreach (string item in sequences)
                    {
                        if (options.Contains(item))
                        {
                            tab.CommandName = item;
                            tab.step = step++;
                            tab.Visible = true;
                            break;
                        }
                    }
                    // ModuleName is tested against all of the tab's candidates, not only the
                    // chosen one, with exact case-sensitive matching; a hidden tab is never marked
                    // Selected.
                    if (tab.Visible && options.Any(a => a == ModuleName))
                    {
                        tab.ImageUrl = ReplaceUrl(tab.ImageUrl, "Selected");
                    }
                }
            }
        }

        /// <summary>
        /// Gets the IRPTransectionTabVM Object
        /// </summary>
        public IRPTransectionTabVM GetIRPTransectionTabVM
        {
            get
            {
                // Links is reattached on every read, so the view model carries the current list.
                iRPTransectionTabVM.Links = Links;
                return iRPTransectionTabVM;
            }
        }

        #endregion

        #region PrivateMethods
        /// <summary>
        /// Replaces the URL for the tabs image
        /// </summary>
        /// <param name="src">Source URL</param>
        /// <param name="target">Target URL</param>
        /// <example>Switching from Normal to Selected inside the link are done from here</example>
        private string ReplaceUrl(string src, string target)
        {
            // Every occurrence of each state word is replaced, in this order; with target Normal,
            // AccountSelected.png becomes AccountNormal.png. A URL without any of the words comes
            // back unchanged, and a null src throws NullReferenceException.
            src = src.Replace("Normal", target);
            src = src.Replace("Glow", target);
            src = src.Replace("Disabled", target);
            src = src.Replace("Selected", target);
            return src;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets The list of Tabs available on the UI
        /// </summary>
        public List<Tab> Links
        {
            // Returns the live list rather than a copy, so changes made by callers show up in the
            // strip and in the view model.
            get { return links; }
        }
        #endregion

    }
}
