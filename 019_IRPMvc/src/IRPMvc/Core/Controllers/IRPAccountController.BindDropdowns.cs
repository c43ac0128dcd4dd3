/*
 * Fills the dropdown lists on an account detail view model before it is shown. The single method
 * reads the account status, document status and out-of-service message code tables in the user's
 * preferred language. It filters the account statuses by the current IRP function and the base
 * jurisdiction, and builds fleet-number/RIN options from the fleet query service. It then prepares
 * the "P" and "M" addresses with jurisdiction lists, index and parent property name, and marks
 * each stored jurisdiction as selected. Everything is written onto the model passed in, which is
 * also returned.
 */
#region Using Directives

using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models.IRPAccount;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Models.Address;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.MVC;

#endregion Using Directives

namespace IRPMvc.Core.Controllers
{
    #region IRPAccountController

    public partial class IRPAccountController : BaseController
    {
        #region Method to Bind Dropdowns

        /// <summary>
        /// Needs Addressess to hold exactly one "P" address, because Single throws when there is
        /// none or more than one. At most one "M" address may exist, and one is created if missing.
        /// </summary>
        private AccountDetailVM bindDropdownsForAccopuntDetail(AccountDetailVM mdlAccountDetail)
        {
            #region Get DropDown Values For DocumentStatus From Code Table

            // The account status table is loaded here but turned into a list only below, after it
            // has been filtered by function.
            Dictionary<string, string> _dicAccountStatus = _iCodeTableQueryService.getAllCodeTable("IACCSTS",
                                                           webContext.UserLanguagePref);

            Dictionary<string, string> _dicDocumentStatus = _iCodeTableQueryService.getAllCodeTable("DOCSTAT",
                                                           webContext.UserLanguagePref);

            mdlAccountDetail.DocumentStatusList = AppUtil.getSelectListItemsWithCode(_dicDocumentStatus, false, "")
                                          .ToSelectListItems();
            #endregion

            #region Get DropDown Values For Account Status From Code Table

            // Under the "RWC" function only status "A" is offered. Every other function gets all
            // statuses except "S" and "P".
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
            {
                mdlAccountDetail.AccountStatusList = AppUtil.getSelectListItemsWithCode(_dicAccountStatus.Where(m => (m.Key == "A"))
                                                      .ToDictionary(m => m.Key, m => m.Value), false, "")
                                                      .ToSelectListItems();

            }
            else
            {
                mdlAccountDetail.AccountStatusList = AppUtil.getSelectListItemsWithCode(_dicAccountStatus.Where(m => (m.Key != "S"
                  && m.Key != "P")).ToDictionary(m => m.Key, m => m.Value), false, "")
                .ToSelectListItems();
            }

            // For an "MO" base jurisdiction the closed status is removed, so only the
            // update_account function can choose it.
            if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "MO"))
            {
                if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "update_account"))
                    mdlAccountDetail.AccountStatusList.RemoveAll(x => x.Value == AccountStatus.AccountClosed);
            }
            #endregion

            #region Get DropDown Values For OoS And Messages From Code Table

            Dictionary<string, string> _dicOOSMessages = _iCodeTableQueryService.getAllCodeTable("IOOSMSGS",
                                                         webContext.UserLanguagePref);

            mdlAccountDetail.MCSIPLevelList = AppUtil.getSelectListItemsWithCode(_dicOOSMessages, true, "")
                                          .ToSelectListItems();
            #endregion

            #region Get DropDown Values For Fleet for Account Status From Fleet

            // Convert.ToInt32 throws FormatException if the account number text is not numeric.
            List<FleetDto> fleets = _iFleetQueryService.getFleetWithMaxYear(Convert.ToInt32(webContext.AccountNumber));
            if (StringUtil.IsNotNull(fleets))
            {
                // Text and value are the same: the fleet number padded to three digits, a dash,
                // then the RIN. For example, fleet 7 with RIN 12 gives "007-12".
                mdlAccountDetail.FleetnRinList = fleets.Select(x => new SelectListItem
                {
                    Text = Convert.ToString(x.FleetNbr.ToString("000") + "-" + x.FlFleetRin.ToString()),
                    Value = Convert.ToString(x.FleetNbr.ToString("000") + "-" + x.FlFleetRin.ToString()),
                }).ToList();
            }
            // The blank first option is always added. When fleets is null, this relies on
            // FleetnRinList already existing on the model.
            mdlAccountDetail.FleetnRinList.Insert(0, new SelectListItem { Text = "", Value = "" });
            #endregion

            #region Fill Jurisdiction Values for Address

            //PP
            mdlAccountDetail.Addressess.Where(a => a.AddressType == "P").Single().JurList = fillPPJurisdiction("C");
            // The "P" address gets index 0 and the "M" address index 1, both under the
            // "Addressess" parent name.
            mdlAccountDetail.Addressess.Where(a => a.AddressType == "P").Single().ParentPropertyName = "Addressess";
            mdlAccountDetail.Addressess.Where(a => a.AddressType == "P").Single().index = 0;

            // The stored jurisdiction is marked selected only if it matches a value in the list;
            // otherwise nothing is selected.
            if (mdlAccountDetail.Addressess.Find(m1 => m1.AddressType == "P").JurList.
            Find(m => m.Value == mdlAccountDetail.Addressess.Where(x => x.AddressType == "P").Single().Jur) != null)
            {
                mdlAccountDetail.Addressess.Find(m1 => m1.AddressType == "P").JurList.
                 Find(m => m.Value == mdlAccountDetail.Addressess.Where(x => x.AddressType == "P").Single().Jur).Selected = true;
            }

            //PM

            if (mdlAccountDetail.Addressess.Find(m => m.AddressType == "M") == null)
            {
                // A missing mailing address is added as an empty "M" entry with Jur "".
                mdlAccountDetail.Addressess.Add(new AddressVM
                {
                    index = 1,
                    ParentPropertyName = "Addressess",
                    AddressType = "M",
                    Jur = ""
                });
                mdlAccountDetail.Addressess.Where(a => a.AddressType == "M").Single().JurList = fillPMJurisdiction();

                // Unlike the else branch, there is no null check here. This relies on
                // fillPMJurisdiction returning an item whose Value is "", since Find would
                // otherwise return null and setting Selected would throw.
                mdlAccountDetail.Addressess.Where(a => a.AddressType == "M").Single().JurList.
                Find(m => m.Value == mdlAccountDetail.Addressess.Where(x => x.AddressType == "M").Single().Jur).Selected = true;

            }

            else
            {
                // An existing "M" address is given the same list, index and parent name as a newly
                // created one.
                mdlAccountDetail.Addressess.Where(a => a.AddressType == "M").Single().JurList = fillPMJurisdiction();
                mdlAccountDetail.Addressess.Where(a => a.AddressType == "M").Single().index = 1;
                mdlAccountDetail.Addressess.Where(a => a.AddressType == "M").Single().ParentPropertyName = "Addressess";

                if (mdlAccountDetail.Addressess.Where(a => a.AddressType == "M").Single().JurList.
                Find(m => m.Value == mdlAccountDetail.Addressess.Where(x => x.AddressType == "M").Single().Jur) != null)
                {

                    mdlAccountDetail.Addressess.Where(a => a.AddressType == "M").Single().JurList.
                Find(m => m.Value == mdlAccountDetail.Addressess.Where(x => x.AddressType == "M").Single().Jur).Selected = true;
                }
            }
            #endregion

            // The caller receives the same instance it passed in, now with its lists filled.
            return mdlAccountDetail;
        }
        #endregion
    }
    #endregion

}
