/*
 * Sets per-field flags for the vehicle details form based on base jurisdiction and fleet type,
 * copies AppErrors into ModelState, URL-encodes and decodes query strings, builds document and
 * override event-log objects, and computes a percentage tax rounded to cents. The helpers are
 * independent private members of the partial controller and share only controller state:
 * IdDictionary, DisabledDictionary, webContext, ModelState, _CoreUtil and _VehicleDetailsVMHelper.
 * SetQueryString and GetQueryString work as a pair: the whole query is encoded as one value, so
 * GetQueryString decodes it once before splitting it into keys and values.
 */
using System;
using System.Collections.Generic;
using IRPMvc.Core.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Core.Models;
using Utility.Standard.Vo;

using System.Web;
using Microsoft.Extensions.Primitives;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants.CMVFleetTypes;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Writes flags keyed by each form field's id, where the id comes from cIdForController
        /// applied to the property named in the lambda. Most fields get true in IdDictionary and
        /// false in DisabledDictionary. Later blocks add fields according to fleetDto.FltType, and
        /// every fleet-type comparison ignores case. Any value already stored under a key is
        /// overwritten, not merged.
        /// </summary>
        private void disableEnableForIntrastate(VehicleDetailsVM vehicleDetailsVM, FleetDto fleetDto)
        {
           
            // These unconditional IdDictionary entries apply to every fleet type. The block at 58
            // gives the same fields false in DisabledDictionary.
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlWeightGroupNo).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlAxles).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlCombinedAxles).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlSeats).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlColor).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.Luggage).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlUnladenWeight).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.MSRPPrice).ToString()] = true;

            // PurchaseDate is skipped when BaseJuris equals "ID", ignoring case. Its entries then
            // keep whatever they held before this call, or stay absent.
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
                IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PurchaseDate).ToString()] = true;
            }
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PurchasePrice).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.FactoryPrice).ToString()] = true;
            // SetEffectiveDateToPurchaseDate is a bool property, so the bool overload of
            // cIdForController is used. It is still flagged when PurchaseDate is skipped.
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, bool>(_VehicleDetailsVMHelper, m => m.SetEffectiveDateToPurchaseDate).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.OwnerPhoneNo).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.LeaseOrOwner).ToString()] = true;

            // The safety group (USDOT, TIN, change during year, USDOT address change) is flagged
            // for every fleet type, the same as the vehicle fields above.
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlSafetyUsdot).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlSafetyTin).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.SaftyChangeDuringYear).ToString()] = true;
            IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, bool>(_VehicleDetailsVMHelper, m => m.VehDtlIsChangeUsdotAddress).ToString()] = true;

            // This block mirrors the IdDictionary block field for field. Any field added or
            // removed above must change here too, or the two dictionaries will cover different
            // keys.
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlWeightGroupNo).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlAxles).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlCombinedAxles).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlSeats).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlColor).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.Luggage).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlUnladenWeight).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.MSRPPrice).ToString()] = false;

            // This repeats the check at 43, so PurchaseDate gets an entry in both dictionaries or
            // in neither.
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PurchaseDate).ToString()] = false;
            }
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PurchasePrice).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.FactoryPrice).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, bool>(_VehicleDetailsVMHelper, m => m.SetEffectiveDateToPurchaseDate).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.OwnerPhoneNo).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.LeaseOrOwner).ToString()] = false;

            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlSafetyUsdot).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlSafetyTin).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.SaftyChangeDuringYear).ToString()] = false;
            DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, bool>(_VehicleDetailsVMHelper, m => m.VehDtlIsChangeUsdotAddress).ToString()] = false;

            // This runs for any fleet type except Full_Fee_Fleet and Full_Fee_Power. For example,
            // an Annual_Trailer_Fleet vehicle enters this block, while a Full_Fee_Power vehicle
            // does not.
            if (!StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, Full_Fee_Fleet, Full_Fee_Power))
            {
                IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlFuleType).ToString()] = true;
                IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.CountyPlateExpiration).ToString()] = true;
                IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlCountyPlate).ToString()] = true;
                IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.CountyFee).ToString()] = true;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlFuleType).ToString()] = false;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.CountyPlateExpiration).ToString()] = false;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlCountyPlate).ToString()] = false;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.CountyFee).ToString()] = false;

                // The three permit number, amount and issue date fields get only a
                // DisabledDictionary false here. No IdDictionary entry is written for them in this
                // method.
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PermitNo1).ToString()] = false;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.CreditPermitAmount1).ToString()] = false;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PermitIssueDate1).ToString()] = false;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PermitNo2).ToString()] = false;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.CreditPermitAmount2).ToString()] = false;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PermitIssueDate2).ToString()] = false;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PermitNo3).ToString()] = false;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.CreditPermitAmount3).ToString()] = false;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PermitIssueDate3).ToString()] = false;
            }

            // MaxDesiredWeight is flagged for every fleet type outside these four. So
            // Full_Fee_Power skips it, while Annual_Trailer_Fleet and Logo_Fleet_Type get it.
            if (!StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, Full_Fee_Fleet, Full_Fee_Power, Foreign_Power_Fleet, Rental_Trailer_Fleet))
            {
                IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlMaxDesiredWeight).ToString()] = true;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlMaxDesiredWeight).ToString()] = false;
            }

            // Only Full_Fee_Fleet skips the model field. Full_Fee_Power, unlike in the block at
            // 82, does get it.
            if (!StringUtil.equalsIgnoreCase(fleetDto.FltType, Full_Fee_Fleet))
            {
                IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlModel).ToString()] = true;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlModel).ToString()] = false;
            }
            // The title number is enabled only for these three fleet types.
            if (StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, Foreign_Power_Fleet, Logo_Fleet_Type, Permanent_Trailer_Fleet))
            {
                IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlTitleNo).ToString()] = true;
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlTitleNo).ToString()] = false;
            }
            // For trailer and logo fleets, Distance and DistanceType get only IdDictionary
            // entries. Their DisabledDictionary values are left untouched.
            if (StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, Annual_Trailer_Fleet, Rental_Trailer_Fleet, Permanent_Trailer_Fleet, Logo_Fleet_Type))
            {
                IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.Distance).ToString()] = true;
                IdDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.DistanceType).ToString()] = true;
            }
            // This is the only place this method stores true in DisabledDictionary.
            // Annual_Trailer_Fleet is not in the list at 115, so for that type the title id gets
            // no IdDictionary entry here, just this true.
            if (StringUtil.equalsIgnoreCase(fleetDto.FltType, Annual_Trailer_Fleet))
            {
                DisabledDictionary[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.VehDtlTitleNo).ToString()] = true;
            }
        }

        /// <summary>
        /// Copies appErrors into ModelState when any of errors, messages or overridable errors
        /// extracts as non-null. By De Morgan the first clause reads "errors != null or messages !=
        /// null". When all three are null, ModelState is left as it was.
        /// </summary>
        private void SetErrors(AppErrors appErrors)
        {
            if (!(Constants.AppUtil.extractErrors(appErrors) == null
                && Constants.AppUtil.extractMessages(appErrors) == null) || Constants.AppUtil.extractOverridableErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
        }

        /// <summary>
        /// Method to set query string in urlencode
        /// </summary>
        /// <param name="queryString"></param>
        /// <returns></returns>
        private string SetQueryString(QueryString queryString)
        {
            // The whole query string, including any leading '?', is encoded as one value. For
            // example "?a=1&b=2" becomes "%3fa%3d1%26b%3d2", so its '&' and '=' survive as part of
            // a single parameter.
            string url = string.Empty;
            url = HttpUtility.UrlEncode(queryString.Value);
            return url;
        }

        /// <summary>
        /// Method to decode the query string
        /// </summary>
        /// <param name="querystring"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetQueryString(string querystring)
        {
            // A null querystring returns an empty dictionary. A new dictionary is built on every
            // call.
            Dictionary<string, string> queryDict = new Dictionary<string, string>();
            if (querystring != null)
            {
                querystring = StringUtil.trimToEmpty(querystring);
                // This decode undoes the single-value encoding made by SetQueryString. It must
                // happen before the split, or the separators would still be escaped.
                querystring = HttpUtility.UrlDecode(querystring);
                // querySeperator is a field of the controller. Empty pieces, such as those from a
                // trailing separator, are dropped.
                string[] strArr = querystring.Split(querySeperator, StringSplitOptions.RemoveEmptyEntries);
                foreach (string qry in strArr)
                {
                    // The key is the text before the first '=', with '?' stripped from both ends.
                    // Each piece must contain '=': without one, IndexOf returns -1 and
                    // Substring(0, -1) throws.
                    string sKey = qry.Substring(0, qry.IndexOf("=")).Trim('?');
                    // The value is everything after the first '=', so "k=a=b" yields key "k" and
                    // value "a=b".
                    string sValue = qry.Substring(qry.IndexOf("=") + 1);

                    if (webContext.IrpFunction == "XFF")
                    {
                        // The '?' in front of the first key is already stripped above for every
                        // function.
                        sKey = sKey.Trim('?');
                        // For the XFF function the value is decoded a second time, which handles
                        // values encoded twice. For example "%2520" becomes "%20" after the first
                        // decode and a space after this one.
                        sValue = HttpUtility.UrlDecode(qry.Substring(qry.IndexOf("=") + 1));
                    }

                    // Add throws if the same key appears twice in the query.
                    queryDict.Add(sKey, sValue);
                }
            }
            return queryDict;
        }

        /// <summary>
        /// Builds one DocumentsVo from string form values. hfValue is not assigned to any property.
        /// </summary>
        private DocumentsVo getListofDocumetVo(string documentDesc, string docCode, string status, string hfValue, string docRefNbr, string docNbr)
        {

            var documentsVo = new DocumentsVo();

            documentsVo.DocumentCode = docCode;
            documentsVo.DocumentDesc = documentDesc;

            documentsVo.Status = status;
            // A blank docNbr gives DocNo 0. Otherwise StringUtil.ConvertToInt parses it.
            documentsVo.DocNo = StringUtil.isNotBlank(docNbr) ? StringUtil.ConvertToInt(docNbr) : 0;
            // DocumentRefNo is a string and defaults to "0" when docRefNbr is blank.
            documentsVo.DocumentRefNo = (StringUtil.isNotBlank(docRefNbr)) ? docRefNbr : "0";

            return documentsVo;
        }

        /// <summary>
        /// Returns a separate list containing each entry of vehicleDetailsVM.documents in order.
        /// When documents is null, the list is empty.
        /// </summary>
        private List<DocumentsVo> getDocumentVos(VehicleDetailsVM vehicleDetailsVM)
        {
            List<DocumentsVo> documents = new List<DocumentsVo>();
            var documentsList = getDocumentStatues();


            if (vehicleDetailsVM.documents != null)
            {
                foreach (var doc in vehicleDetailsVM.documents)
                {
                    documents.Add(doc);
                }
            }
            return documents;
           

        }


        /// <summary>
        /// To build the object for event Log
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        /// <returns></returns>
        private McsEventLogDto makeEventLogForOverride(VehicleDetailsVM vehicleDetailsVM)
        {
            // Builds an override-reason event row from the view model's account, expiration and
            // fleet strings plus the current supplement context. No null check is made: a null
            // AccountNo, ExpirationYear, ExpirationMonth or FleetNo throws when Trim is called.
            McsEventLogDto eventLogDto = new McsEventLogDto();
            // Trim removes surrounding whitespace before parsing, so " 1234 " parses as 1234.
            // Non-numeric text makes Convert throw a FormatException.
            eventLogDto.AccountNbr = Convert.ToInt32(vehicleDetailsVM.AccountNo.Trim());
            eventLogDto.ApplicationType = "IRP";
            // Year, month and fleet number go through Convert.ToInt16. Any of them above 32767
            // throws an OverflowException.
            eventLogDto.FlExpCcyy = Convert.ToInt16(vehicleDetailsVM.ExpirationYear.Trim());
            eventLogDto.FlExpMm = Convert.ToInt16(vehicleDetailsVM.ExpirationMonth.Trim());
            eventLogDto.FlNbr = Convert.ToInt16(vehicleDetailsVM.FleetNo.Trim());
            // SupplementNbr is cast explicitly to int. SupType records the IRP function active in
            // webContext.
            eventLogDto.SupNbr = (int)webContext.SupplementNbr;
            eventLogDto.SupType = webContext.IrpFunction;
            eventLogDto.Eventdata = vehicleDetailsVM.OverrideReason;
            // The timestamp is local server time from DateTime.Now, not UTC.
            eventLogDto.EventTs = DateTime.Now;
            eventLogDto.EventType = Constants.EventLog.OVERRIDE_REASON;
            return eventLogDto;
        }

        /// <summary>
        /// Treats stateTax as a percentage and returns that share of taxableAmount, rounded to two
        /// decimals. A stateTax of zero or below returns 0. For example, 6.5 and 123.45 gives 0.065
        /// × 123.45 = 8.02425, which rounds to 8.02.
        /// </summary>
        private static decimal GenerateTaxableAmount(decimal stateTax, decimal taxableAmount)
        {
            decimal taxPerGross = 0.0m;
            if (stateTax > decimal.Zero)
                taxPerGross = Math.Round((stateTax / 100) * taxableAmount, 2, MidpointRounding.AwayFromZero);
            return taxPerGross;
        }


    }
}
