/*
 * Builds two lists of fleet form field identifiers, one for fields that must be filled and one for
 * fields to lock, and stores both on the fleet model. The lists depend on the configured base
 * jurisdiction, the IRP function code in webContext, async and internal flags, and stored account
 * and customer data. It starts with baseline locks, then follows either the CFN/CFF branch or the
 * general branch, which holds a nested update_fleet block. An RWC block then empties and rebuilds
 * only the lock list, and a set of common rules runs last. The model's own data changes only when
 * CommodityClass is cleared for CFN.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Serilog;
using System.Linq.Expressions;
using Utility.Core.MVC;
using Utility.Standard.Util;
using Utility.Core;
using Utility.Standard.Dto.IRP;
using Utility.Core.Util;
using Utility.Core.Models.Account;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models;
using Utility.Core.Models.Fleet;
using System.Collections.Generic;
using System.Linq;
namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Apply, Create, Renew, Delete Fleet, Fleet Lookup,
    /// </summary>
    public partial class FleetController : BaseController
    {
        /// <summary>
        /// Returns the same model instance it was given. The lists are plain List&lt;string&gt;, so
        /// one name can appear more than once. Remove drops only the first matching entry. Field
        /// names come either from nameof, from the helper's cNameFor or cIdForController results,
        /// or from literal "Addressess[n].Field" strings, and these are mixed freely in both lists.
        /// </summary>
        private FleetModel diasableFields(FleetModel model, IFormCollection incomingFormCollection)
        {
            // The account is read by the context's account number. Its Can selects the customer
            // record, and its EmailInd and FaxInd flags decide whether Email and FaxNo become
            // required further down.
            var account = _iAccountQueryService.getAccount(webContext.AccountNumber);
            List<string> requiredFieldsList = new List<string>();
            List<string> disableFieldsList = new List<string>();
            // The customer record supplies carrierType and usdotNo, which feed the
            // ChangeVehUsdotTin rules, and bussClient.MobileIND, which feeds the MobileIND rule at
            // the end.
            EntClientDto ents = _iCustomerQueryService.getEntClientDtoByCan(account.Can);
            // The base jurisdiction comparisons throughout use StringUtil's case-insensitive
            // checks against the Constants jurisdiction values.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.WY))
            {
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.WyIntraStF).ToString());
            }
            // CustomerType and GRATISCustomerId are locked for every function. The RWC rebuild
            // adds them again after clearing the list, so they end up locked in every path.
            disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.CustomerType).ToString());
            disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.GRATISCustomerId).ToString());

            // CountyDistribution is locked in demo mode or for the listed base jurisdictions. The
            // RWC block repeats this rule because it clears the list.
            if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { Constants.WV, Constants.ID, Constants.DC, Constants.CT, Constants.AB, Constants.BC, Constants.MO}))
            {
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.CountyDistribution).ToString());
            }
            // rwc is true only when IrpFunction is CFN, compared case-insensitively.
            var rwc = StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CFN" });
            // ChangeVehUsdotTin is locked for every function other than CFN. For CFN it is locked
            // only when the customer's carrier type is "O" and usdotNo is below 1. For example,
            // AFL is locked outright, while CFN with carrier "O" and usdotNo 0 is also locked.
            if (!rwc || ((StringUtil.equalsIgnoreCase(ents.carrierType, "O")) && ents.usdotNo < 1))
            {
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.ChangeVehUsdotTin).ToString());
            }

            // This rule applies only to AFL or AAC in async mode, and only when the model itself
            // is flagged intrastate. The later intrastate rules read webContext.IsIntrastateFleet
            // instead.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AFL", "AAC" }) && webContext.IsAync)
            {
                if (model.IsIntrastateFleet)
                {
                    FleetDto? cfleetDto = null;
                    // The stored fleet is looked up only when both the expiry year and the expiry
                    // month are positive. Otherwise cfleetDto stays null.
                    if (webContext.FleetExpCcYy > 0 && webContext.FleetExpMm > 0)
                        cfleetDto = _iFleetQueryService.fetchFleetDto(model.AccountNo.Value, StringUtil.ConvertToShort(model.FleetNbr), webContext.FleetExpCcYy, webContext.FleetExpMm);
                    // FltType is locked unless FromProgram is ACCOUNT and no stored fleet was
                    // found. For example, FromProgram FLEET locks it, and ACCOUNT with an existing
                    // fleet also locks it.
                    if (!StringUtil.equalsIgnoreCaseOr(webContext.FromProgram, new string[] { "ACCOUNT" }) || cfleetDto != null)
                        disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FltType).ToString());
                }
            }
            // This branch covers CFN and CFF. Every other function code, including RWC, AFL, AAC
            // and update_fleet, goes to the else branch.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CFN", "CFF"}))
            {
                requiredFieldsList.Add(nameof(model.PhoneNumber));
                requiredFieldsList.Add(nameof(model.FltType));
                requiredFieldsList.Add(nameof(model.CommodityClass));
                // Email is required only when the account's EmailInd is "Y", compared
                // case-insensitively.
                if (StringUtil.equalsIgnoreCase(account.EmailInd, "Y"))
                {
                    requiredFieldsList.Add(nameof(model.Email));
                }
                requiredFieldsList.Add(nameof(model.FltEffDate));
                requiredFieldsList.Add(nameof(model.FltExpDate));
                requiredFieldsList.Add(nameof(model.InsuranceCompName));
                // Identity and status fields and the effective and expiry dates are locked for
                // both CFN and CFF.
                disableFieldsList.Add(nameof(model.AccountNo));
                disableFieldsList.Add(nameof(model.FleetNbr));
                disableFieldsList.Add(nameof(model.FltStatus));
                disableFieldsList.Add(nameof(model.CarrierType));
                disableFieldsList.Add(nameof(model.EMailID));
                disableFieldsList.Add(nameof(model.RegistrantName));
                disableFieldsList.Add(nameof(model.FltEffDate));
                disableFieldsList.Add(nameof(model.FltExpDate));
                disableFieldsList.Add(nameof(model.WyIntraStF));
                // Literal entries address rows of the Addressess collection by position. Here only
                // the first row's country, county, jurisdiction and type are locked.
                disableFieldsList.Add("Addressess[0].Country");
                disableFieldsList.Add("Addressess[0].County");
                disableFieldsList.Add("Addressess[0].Jur");
                disableFieldsList.Add("Addressess[0].AddressType");
                disableFieldsList.Add(nameof(model.FlFleetRin));
                disableFieldsList.Add(_FleetModelHelper.cIdForController(m => m.BN).ToString());
                // CFF additionally locks all fields of address rows 0 to 2 and the contact,
                // insurance, fax and service location fields.
                if(StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CFF" }))
                {
                    disableFieldsList.Add("Addressess[0].AddrLine1");
                    disableFieldsList.Add("Addressess[0].AddrLine2");
                    disableFieldsList.Add("Addressess[0].City");
                    disableFieldsList.Add("Addressess[0].Zip");
                    disableFieldsList.Add("Addressess[1].AddrLine1");
                    disableFieldsList.Add("Addressess[1].AddrLine2");
                    disableFieldsList.Add("Addressess[1].City");
                    disableFieldsList.Add("Addressess[1].Country");
                    disableFieldsList.Add("Addressess[1].County");
                    disableFieldsList.Add("Addressess[1].Zip");
                    disableFieldsList.Add("Addressess[1].Jur");
                    disableFieldsList.Add("Addressess[1].AddressType");
                    disableFieldsList.Add("Addressess[2].AddrLine1");
                    disableFieldsList.Add("Addressess[2].AddrLine2");
                    disableFieldsList.Add("Addressess[2].City");
                    disableFieldsList.Add("Addressess[2].Country");
                    disableFieldsList.Add("Addressess[2].County");
                    disableFieldsList.Add("Addressess[2].Zip");
                    disableFieldsList.Add("Addressess[2].Jur");
                    disableFieldsList.Add("Addressess[2].AddressType");
                    disableFieldsList.Add(nameof(model.FirstOperationDate));
                    disableFieldsList.Add(nameof(model.PhoneNumber));
                    disableFieldsList.Add(_FleetModelHelper.cIdForController(m => m.FlCellNbr).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cIdForController(m => m.ExtensionNumber).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cIdForController(m => m.FlCvor).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cIdForController(m => m.InsuranceCompany).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cIdForController(m => m.PolicyNbr).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cIdForController(m => m.InsuranceExpiryDate).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cIdForController(m => m.FaxNo).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cIdForController(m => m.SrvcLocation).ToString());
                    requiredFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FirstOperationDate).ToString());
                }
                // TinNbr is locked for both CFN and CFF.
                disableFieldsList.Add(nameof(model.TinNbr));
                // For CFN, FltType, CommodityClass and IftaMileageChk are locked, while contact,
                // insurance, first-address and status fields are required.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CFN" }))
                {
                    requiredFieldsList.Add(nameof(model.ContactName));
                    disableFieldsList.Add(nameof(model.FltType));
                    disableFieldsList.Add(nameof(model.CommodityClass));
                    disableFieldsList.Add(nameof(model.IftaMileageChk));
                    // This clears the model's CommodityClass when CMVFleetType is exactly "R". It
                    // is the one place the method changes model data. The comparison uses Equals
                    // and is case-sensitive, unlike the StringUtil checks.
                    if (model.CMVFleetType != null && model.CMVFleetType.Equals("R"))
                    {
                        model.CommodityClass = null;
                    }
                    requiredFieldsList.Add(_FleetModelHelper.cNameFor(m => m.InsuranceCompany).ToString());
                    requiredFieldsList.Add(_FleetModelHelper.cNameFor(m => m.PolicyNbr).ToString());
                    requiredFieldsList.Add(_FleetModelHelper.cNameFor(m => m.InsuranceExpiryDate).ToString());
                    requiredFieldsList.Add("Addressess[0].AddrLine1");
                    requiredFieldsList.Add("Addressess[0].City");
                    requiredFieldsList.Add("Addressess[0].Jur");
                    requiredFieldsList.Add("Addressess[0].Zip");
                    requiredFieldsList.Add(nameof(model.FltStatus)); 
                    // In async mode CFN locks ChangeVehUsdotTin even when the customer has a USDOT
                    // number. The name may already be in the list from the baseline rule.
                    if (webContext.IsAync) disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.ChangeVehUsdotTin).ToString());
                } else
                {

                     // This path is CFF only. It locks IftaMileageChk, ChangeVehUsdotTin and
                     // ContactName, and locks changeAddrOnUsdot as well for external users.
                     disableFieldsList.Add(nameof(model.IftaMileageChk));
                    disableFieldsList.Add(nameof(model.ChangeVehUsdotTin));
                    disableFieldsList.Add(nameof(model.ContactName));
                    if (!webContext.IsInternal)
                    {
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.changeAddrOnUsdot).ToString());
                    }
                }
                
                // For external users in CFN or CFF, the power of attorney dates on
                // reportingServices are locked.
                if (!webContext.IsInternal)
                {
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.reportingServices.PowerOfAttEffDate).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.reportingServices.PowerOfAttExpDate).ToString());
                }
            }
            else
            {
                // The general branch applies to every function code except CFN and CFF. Its
                // required list survives the RWC block, which clears only the lock list.
                requiredFieldsList.Add(nameof(model.ContactName));
                requiredFieldsList.Add(nameof(model.PhoneNumber));
                requiredFieldsList.Add(nameof(model.FltType));
                requiredFieldsList.Add(nameof(model.CommodityClass));
                if (StringUtil.equalsIgnoreCase(account.EmailInd, "Y"))
                {
                    requiredFieldsList.Add(nameof(model.Email));
                }
                // FaxNo is required only when the account's FaxInd is "Y".
                if (StringUtil.equalsIgnoreCase(account.FaxInd, "Y"))
                {
                    requiredFieldsList.Add(nameof(model.FaxNo));
                }
                requiredFieldsList.Add(nameof(model.FltEffDate));
                requiredFieldsList.Add(nameof(model.FltExpDate));
                requiredFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FltStatus).ToString());
                requiredFieldsList.Add(_FleetModelHelper.cNameFor(m => m.InsuranceExpiryDate).ToString());
                requiredFieldsList.Add(_FleetModelHelper.cNameFor(m => m.PolicyNbr).ToString());
                requiredFieldsList.Add(_FleetModelHelper.cNameFor(m => m.InsuranceCompany).ToString());
                requiredFieldsList.Add(_FleetModelHelper.cNameFor(m => m.IftaAcctNbr).ToString());
                requiredFieldsList.Add(nameof(model.InsuranceCompName));
                requiredFieldsList.Add(nameof(model.InsurancePolicyNo));
                requiredFieldsList.Add(nameof(model.InsurancePolEffDt));
                requiredFieldsList.Add(nameof(model.InsurancePolExpDt));
                requiredFieldsList.Add("Addressess[0].AddrLine1");
                requiredFieldsList.Add("Addressess[0].City");
                requiredFieldsList.Add("Addressess[0].Country");
                requiredFieldsList.Add("Addressess[0].Zip");
                requiredFieldsList.Add("Addressess[0].Jur");
                // PlaceofBusQuesDoc is required only for AFL when the context's FleetNumber is 1.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AFL" }) && webContext.FleetNumber == 1)
                    requiredFieldsList.Add(nameof(model.PlaceofBusQuesDoc));

                disableFieldsList.Add(nameof(model.AccountNo));
                disableFieldsList.Add(nameof(model.FleetNbr));
                disableFieldsList.Add(nameof(model.FltStatus));
                disableFieldsList.Add("RegistrantNamSrvcLocatione");
                disableFieldsList.Add(nameof(model.RegistrantName));
                disableFieldsList.Add(nameof(model.CarrierType));
                
                // FlFleetRin is locked here only for external users.
                if (!webContext.IsInternal)
                {
                    disableFieldsList.Add(nameof(model.FlFleetRin));
                }
                
                disableFieldsList.Add("Addressess[0].Jur");
                disableFieldsList.Add(nameof(model.TinNbr));
                // The loop builds row names from each address's own index property, not from the
                // loop position. For example, an address at list position 0 whose index is 2
                // produces "Addressess[2].AddrLine1". Rows are locked only for type "P", with an
                // MO base, for external users.
                for (int i = 0; i <= model.Addressess.Count - 1; i++)
                {
                    if (StringUtil.equalsIgnoreCase(model.Addressess[i].AddressType, "P"))
                    {
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.MO) && !webContext.IsInternal)
                        {
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].AddrLine1");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].AddrLine2");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].City");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].Country");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].County");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].Zip");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].Jur");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].AddressType");
                        }
                    }
                }
                if (!webContext.IsInternal)
                {
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FltStatus).ToString());
                }
                // IftaMileageChk is locked in this branch for every base jurisdiction except MO.
                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.MO))
                {
                    disableFieldsList.Add(nameof(model.IftaMileageChk));
                }

                // update_fleet adds a further set of rules, compared case-insensitively, on top of
                // the general branch.
                if(StringUtil.equalsIgnoreCase(webContext.IrpFunction, "update_fleet")) {

                    // SuperRoles is a comma-separated setting. AuditFlag is locked unless the
                    // user's Role matches one of its entries.
                    List<string> list = Constants.UtilSettings.SuperRoles.Split(',').ToList();
                    if (list.Count > 0 && !StringUtil.equalsIgnoreCaseOr(webContext.Role, list)) {
                        disableFieldsList.Add(_FleetModelHelper.cIdForController(m => m.AuditFlag).ToString());
                    }
                        disableFieldsList.Remove(nameof(model.FltStatus));
                    disableFieldsList.Add(nameof(model.TinNbr));
                    disableFieldsList.Add(nameof(model.UsdotNbr));
                    disableFieldsList.Add(nameof(model.CustomerType));
                    disableFieldsList.Add(nameof(model.FltType));
                    disableFieldsList.Add(nameof(model.CommodityClass));
                    disableFieldsList.Add(nameof(model.FltEffDate));
                    disableFieldsList.Add(nameof(model.FltExpDate));
                    disableFieldsList.Add(nameof(model.FirstOperationDate));
                    disableFieldsList.Add(nameof(model.ChangeVehUsdotTin));
                    disableFieldsList.Add(nameof(model.WyIntraStF));
                    disableFieldsList.Add(nameof(model.DBA));
                    disableFieldsList.Add(_FleetModelHelper.cIdForController(m => m.FlCvor).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cIdForController(m => m.BN).ToString());
                    int NumberOfGasVehicle = 0;
                    // This counts gas vehicles for the account, fleet and expiry year from the
                    // context, which are converted to int and short for the query.
                    NumberOfGasVehicle = _iFleetQueryService.FetchedGasVehiclesForFleet(StringUtil.ConvertToInt(webContext.AccountNumber), StringUtil.ConvertToShort(webContext.FleetNumber), StringUtil.ConvertToShort(webContext.FleetExpCcYy));
                    // IftaMileageChk is locked when the fleet has no gas vehicles or the base is
                    // ID. For example, a count of 3 with a WY base leaves it alone at this step.
                    if (NumberOfGasVehicle == 0 || StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.ID))
                    {
                        disableFieldsList.Add(nameof(model.IftaMileageChk));
                    }

                    // Address rows of type P, M or S have every field locked, including AttnTo.
                    // Rows of any other type stay editable.
                    for (int i = 0; i <= model.Addressess.Count - 1; i++)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(model.Addressess[i].AddressType, new string[] { "P", "M", "S" }))
                        {
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].AddrLine1");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].AddrLine2");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].City");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].Country");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].County");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].Zip");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].Jur");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].AddressType");
                            disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].AttnTo");
                        }

                    }
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.changeAddrOnUsdot).ToString());
                    if (!webContext.IsInternal) {
                        disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FltStatus).ToString());
                    }
                }

            }
            // RWC is matched with a case-sensitive == comparison, unlike the other function
            // checks. Clearing discards every lock added so far, and the rules below rebuild the
            // list for RWC.
            if (webContext.IrpFunction == "RWC")
            {
                disableFieldsList.Clear();
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.CustomerType).ToString());
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.GRATISCustomerId).ToString());
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.AccountNo).ToString());
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FleetNbr).ToString());
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FltStatus).ToString());
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.RegistrantName).ToString());
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.TinNbr).ToString());
                // UsdotNbr is locked in RWC only for internal users.
                if (webContext.IsInternal)
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.UsdotNbr).ToString());
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FltExpDate).ToString());
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FltEffDate).ToString());
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FirstOperationDate).ToString());
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.CarrierType).ToString());
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.WY))
                {
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.WyIntraStF).ToString());
                }
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { Constants.WV, Constants.ID, Constants.DC, Constants.CT, Constants.AB, Constants.BC, Constants.MO }))
                {
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.CountyDistribution).ToString());
                }
                // External users have the listed fields locked. Internal users go through the else
                // path and keep WyIntraStF, changeAddrOnUsdot and IftaMileageChk editable, apart
                // from the ID and final RWC rules.
                if (!webContext.IsInternal)
                {
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.WyIntraStF).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FlFleetRin).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.changeAddrOnUsdot).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.ChangeVehUsdotTin).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.IftaMileageChk).ToString());
                }
                else
                {
                    // For internal users, ChangeVehUsdotTin is locked when the carrier is "O"
                    // without a USDOT number, and otherwise whenever the context is async.
                    if (StringUtil.equalsIgnoreCase(ents.carrierType, "O") && ents.usdotNo < 1)
                    {
                        disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.ChangeVehUsdotTin).ToString());
                    } else if (webContext.IsAync)
                    {
                        disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.ChangeVehUsdotTin).ToString());
                    }
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FlFleetRin).ToString());
                }
                // In RWC, "P" address rows lock only country, county, jurisdiction and type.
                // Street lines, city and zip stay editable.
                for (int i = 0; i <= model.Addressess.Count - 1; i++)
                {
                    if (StringUtil.equalsIgnoreCase(model.Addressess[i].AddressType, "P"))
                    {
                        disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].Country");
                        disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].County");
                        disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].Jur");
                        disableFieldsList.Add("Addressess[" + model.Addressess[i].index.ToString() + "].AddressType");
                    }
                }
                if (!webContext.IsInternal)
                {
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.reportingServices.checkedPwrattoony).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FltStatus).ToString());
                }
                // The stored fleet for the context's account, fleet and expiry is fetched once. It
                // decides the async document locks below and the expiry date rule.
                var cFleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                if (webContext.IsAync && cFleetDto != null)
                {
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.HVUTForm2290).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.OwnerPermissionToRegister).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.SafetyResponsibilityForm).ToString());
                }
                // For intrastate fleets, FltType is locked. The expiry date may then be unlocked
                // again.
                if (webContext.IsIntrastateFleet)
                {
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FltType).ToString());
                    // Rental trailer, annual trailer, logo and permanent trailer fleet types skip
                    // the expiry date rule and keep FltExpDate locked.
                    if (!StringUtil.equalsIgnoreCaseOr(model.FltType, new string[] { Constants.CMVFleetTypes.Rental_Trailer_Fleet,
                                                                                   Constants.CMVFleetTypes.Annual_Trailer_Fleet,
                                                                                   Constants.CMVFleetTypes.Logo_Fleet_Type,
                                                                                   Constants.CMVFleetTypes.Permanent_Trailer_Fleet }))
                    {
                        // The renewal check runs when the context is not async. It also runs when
                        // no stored fleet exists and FromProgram is ACCOUNT or FLEET.
                        if (!webContext.IsAync || (cFleetDto == null && StringUtil.equalsIgnoreCaseOr(webContext.FromProgram, new string[] { "ACCOUNT", "FLEET" })))
                        {
                            var renExstValue = _iSupplementQueryService.isRenewalExist(webContext.AccountNumber, webContext.FleetNumber);
                            if (renExstValue == false)
                            {
                                disableFieldsList.Remove(_FleetModelHelper.cNameFor(m => m.FltExpDate).ToString());
                            }
                        }
                    }
                }
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.ID))
                {
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.IftaMileageChk).ToString());
                }
            }

            // AAC and AFL in async mode lock both fleet dates after all the branches have run.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AAC", "AFL" }))
            {
                if (webContext.IsAync)
                {
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.FltEffDate).ToString());
                    disableFieldsList.Add(nameof(model.FltExpDate));
                }
            }

                    // btnCancel is not a model property. It is a control identifier added to the
                    // lock list only for AFL outside async mode.
                    if (!webContext.IsAync)
            {
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AFL" }))
                {
                    disableFieldsList.Add("btnCancel");
                }
            }
            // For external users, FltEffDate and NumberOfVehicle are locked under every function
            // code, including RWC after its rebuild.
            if (!webContext.IsInternal)
            {
                disableFieldsList.Add(nameof(model.FltEffDate));
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.NumberOfVehicle).ToString());
            }
            // For intrastate fleets under RWC, AFL, update_fleet or CFN, the IRP requirements and
            // statement of understanding fields are locked.
            if (webContext.IsIntrastateFleet)
            {
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC", "AFL", "update_fleet", "CFN" }))
                {
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.IRPRequirementsForm).ToString());
                    disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.StatementOfUnderstanding).ToString());

                }
            }
            // RWC always locks IftaMileageChk, so the name can appear more than once in the list
            // for that function.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC" }))
            {
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.IftaMileageChk).ToString());
            }
            // MobileIND is locked when the customer's business client flag is not "Y" or when the
            // MobileIntegration setting is off. Both conditions must hold for it to stay editable.
            if (!StringUtil.equalsIgnoreCase(ents.bussClient.MobileIND, "Y") || !Constants.UtilSettings.MobileIntegration)
                disableFieldsList.Add(_FleetModelHelper.cNameFor(m => m.MobileIND).ToString());
            // The finished lists are handed to the model, whose setters are what the form reads.
            // Any change to the lists after this point would not reach the model.
            model.setRequiredProps(requiredFieldsList);
            model.setDisableProp(disableFieldsList);
            return model;
        }
    }
}
