/*
 * Builds the data behind a permit fee screen and copies a client record into the permit view
 * model. PopulateFeesGrid is a JSON action: it looks up the chosen permit type, loads code tables
 * for body style, number of permits, GVW and weight increase, renders each list as option HTML
 * through GenerateDropDownHtml, and turns service fee rows into a fee grid with a summed total
 * due. BindNumOfPermits picks the number-of-permits table from the permit type's duration code.
 * setModelFromEntClientDto fills client identity, phone and contact fields, then calls
 * setClientAddress to copy addresses into address slots that must already exist on the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Serilog;
using Utility.Core.Extensions;
using Utility.Core.Models.Address;
using Utility.Core.Models.Permit;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using static Utility.Core.Models.Permit.BulkRenewalPermitDetailsVM;

namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        #region Populate Fees Grid and Huge Load (120 hours) permit additional fee

        /// <summary>
        /// Returns one JSON object holding both the select lists and the same lists as pre-rendered
        /// option HTML with the posted values selected. If no permit type matches, the lists stay
        /// null, the HTML strings stay empty, permitDur is empty and dur is 0, but the fee grid is
        /// still built.
        /// </summary>
        public ActionResult PopulateFeesGrid(string permitType, int numOfPermits, string gvw, string bodyType, bool isVendor, string gvwTxt, string wgtIncTo, string wgtIncToTxt)
        {
            PermitDetailsVM mdlPermitDetails = new PermitDetailsVM();
            // The weight-increase value sent to the fee lookup is the display text unless that
            // text equals the empty string, in which case the code value wgtIncTo is used.
            List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos = FillCdSrvcFeeTypeDtos(permitType, StringUtil.equalsIgnoreCase(wgtIncToTxt, string.Empty) ? wgtIncTo : wgtIncToTxt, isVendor, string.Empty);

            // Builds the permit number from the first three characters of the type, the session
            // permit number passed through PadNumbers with width 7, and the two-digit current
            // year. Substring(0, 3) throws ArgumentOutOfRangeException if permitType is shorter
            // than three characters.
            if (StringUtil.isNotBlank(webContext.PermitNo) && StringUtil.isNotBlank(permitType))
            {
                mdlPermitDetails.PermitNo = string.Format("{0}{1}{2}", permitType.Substring(0, 3), StringUtil.PadNumbers(webContext.PermitNo, 7), DateTime.Now.ToString("yy"));
            }

            CdPmtTypeDto[] cdPmtTypeDtos = GetPermitTypes(false, false);

            string permitDur = string.Empty;
            int dur = 0;
            string bodyTypeList = string.Empty;
            string noOfPermitList = string.Empty;
            string strGVW = string.Empty;
            string strWgtIncTo = string.Empty;
            if (cdPmtTypeDtos != null && cdPmtTypeDtos.Count() > 0)
            {
                // The lookup is an exact, case-sensitive match on PermitType, unlike the
                // case-insensitive comparisons used later in this method.
                CdPmtTypeDto cdPmtTypeDto = cdPmtTypeDtos.FirstOrDefault(p => p.PermitType == permitType);
                if (cdPmtTypeDto != null)
                {
                    permitDur = cdPmtTypeDto.DurationType;
                    dur = cdPmtTypeDto.Duration;

                    Dictionary<string, string> AllBodyStyles = _CodeTableQueryService.getAllCodeTable("BDYSTYL", webContext.UserLanguagePref);

                    // An AllowedBodyType of "P" or "T" narrows the body styles to those whose keys
                    // appear in the matching constant list; any other value keeps every body
                    // style.
                    if (cdPmtTypeDto.AllowedBodyType == "P")
                    {
                        AllBodyStyles = AllBodyStyles.Where(a => (Constants.PowerUnitFleetBodyTypes.Any(b => b.Equals(a.Key))))
                            .ToDictionary(t => t.Key, t => t.Value);
                    }
                    else if (cdPmtTypeDto.AllowedBodyType == "T")
                    {
                        AllBodyStyles = AllBodyStyles.Where(a => (Constants.TrailerFleetBodyTypes.Any(b => b.Equals(a.Key))))
                            .ToDictionary(t => t.Key, t => t.Value);
                    }

                    mdlPermitDetails.BodyTypeList = Constants.AppUtil.getSelectListItemsWithCode(AllBodyStyles, true, string.Empty).ToSelectListItems();
                    bodyTypeList = this.GenerateDropDownHtml(mdlPermitDetails.BodyTypeList.ToSelectListItemVos(), bodyType);

                    this.BindNumOfPermits(permitDur, mdlPermitDetails);
                    noOfPermitList = this.GenerateDropDownHtml(mdlPermitDetails.NumberOfPermitsList.ToSelectListItemVos(), Convert.ToString(numOfPermits));

                    Dictionary<string, string> gvwDictionaries = new Dictionary<string, string>();
                    // Every type except W30 gets the full GVW table ordered by its key as an
                    // integer, so "10000" sorts before "60000" rather than by text;
                    // Convert.ToInt32 throws FormatException if any key is not numeric. W30 gets
                    // only a single 60000 entry.
                    if (!StringUtil.equalsIgnoreCase(permitType, "W30"))
                    {
                        gvwDictionaries = _CodeTableQueryService.getAllCodeTable("GVW", webContext.UserLanguagePref);
                        gvwDictionaries = gvwDictionaries.OrderBy(a => Convert.ToInt32(a.Key)).ToDictionary(a => a.Key, a => a.Value);
                    }
                    else
                    {
                        gvwDictionaries.Add("60000", "60000");
                    }

                    // Only WIP, W30 and OTA get an "O" entry, and Dictionary.Add would throw if
                    // the GVW table already had that key. For every other type the posted gvw is
                    // cleared so no GVW option is marked selected.
                    if (StringUtil.equalsIgnoreCaseOr(permitType, "WIP", "W30", "OTA"))
                    {
                        gvwDictionaries.Add("O", "OTHER".ToUpper());
                    }
                    else
                    {
                        gvw = "";
                    }

                    Dictionary<string, string> wgtIncreaseDictionaries = new Dictionary<string, string>();
                    // WIP forces both GVW and weight increase to "O". W30 loads the
                    // weight-increase table sorted numerically, and every other type starts from
                    // an empty table.
                    if (StringUtil.equalsIgnoreCase(permitType, "WIP"))
                    {
                        gvw = "O";
                        wgtIncTo = "O";
                    }
                    else if (StringUtil.equalsIgnoreCase(permitType, "W30"))
                    {
                        wgtIncreaseDictionaries = _CodeTableQueryService.getAllCodeTable("WGTINCRSTO", webContext.UserLanguagePref);
                        wgtIncreaseDictionaries = wgtIncreaseDictionaries.OrderBy(a => Convert.ToInt32(a.Key)).ToDictionary(a => a.Key, a => a.Value);
                    }
                    // "O" is added for every type, so types other than W30 end up with a
                    // weight-increase list holding only that entry.
                    wgtIncreaseDictionaries.Add("O", "OTHER".ToUpper());
                    mdlPermitDetails.WgtIncreasedToList = Constants.AppUtil.getSelectListItemsWithOutCode(wgtIncreaseDictionaries, true, string.Empty).ToSelectListItems();
                    strWgtIncTo = this.GenerateDropDownHtml(mdlPermitDetails.WgtIncreasedToList.ToSelectListItemVos(), Convert.ToString(wgtIncTo));

                    mdlPermitDetails.GVWList = Constants.AppUtil.getSelectListItemsWithOutCode(gvwDictionaries, true, string.Empty).ToSelectListItems();
                    strGVW = this.GenerateDropDownHtml(mdlPermitDetails.GVWList.ToSelectListItemVos(), Convert.ToString(gvw));
                }
            }

            // A zero permit count becomes 1 unless the type is HSP or OTA: 0 with WIP becomes 1,
            // while 0 with HSP stays 0.
            if (!(numOfPermits != 0 || StringUtil.equalsIgnoreCaseOr(permitType, "HSP", "OTA")))
                numOfPermits = 1;

            decimal totalFeeAmount = 0;
            decimal feeAmount = 0.00m;
            mdlPermitDetails.FeeDetailRows = new List<PermitDetailsVM.FeeDetailRow>();
            PermitDetailsVM.FeeDetailRow feeDetailRow = null;
            // Each row shows the per-unit service fee, rounded by formatting it with
            // FEES_DISPLAY_FORMAT and parsing it back. Total amount due is the sum of those
            // rounded per-unit amounts, one per non-null fee type.
            if (cdSrvcFeeTypeDtos != null && cdSrvcFeeTypeDtos.Count > 0)
            {
                foreach (CdSrvcFeeTypeDto dto in cdSrvcFeeTypeDtos)
                {
                    if (StringUtil.IsNotNull(dto))
                    {
                        feeDetailRow = new PermitDetailsVM.FeeDetailRow();
                        feeAmount = dto.SrvcFeeAmt;
                        if (permitDur == "H")
                        {
                            totalFeeAmount = ((dur * numOfPermits) / 120m) * feeAmount;
                        }
                        else if (permitDur == "D")
                        {
                            totalFeeAmount = ((dur * numOfPermits) / 30m) * feeAmount;
                        }
                        else if (permitDur == "Y")
                        {
                            totalFeeAmount = (dur * numOfPermits) * feeAmount;
                        }
                        else if (permitDur == "N")
                        {
                            totalFeeAmount = feeAmount;
                        }

                        feeDetailRow.FeeCode = dto.FeeGlCd;
                        feeDetailRow.FeeAmount = StringUtil.ConvertToDecimal(feeAmount.ToString(Constants.FEES_DISPLAY_FORMAT));
                        feeDetailRow.OriginalFeeAmount = dto.SrvcFeeAmt;
                        feeDetailRow.FeeDescription = dto.CdDesc;
                        feeDetailRow.SrvFeeType = dto.SrvcFeeType;
                        feeDetailRow.WaiveF = false;
                        feeDetailRow.TotalDue = feeDetailRow.TotalDue + StringUtil.ConvertToDecimal(feeAmount.ToString(Constants.FEES_DISPLAY_FORMAT));
                        mdlPermitDetails.TotalAmtDue = mdlPermitDetails.TotalAmtDue + StringUtil.ConvertToDecimal(feeAmount.ToString(Constants.FEES_DISPLAY_FORMAT));

                        mdlPermitDetails.FeeDetailRows.Add(feeDetailRow);
                    }
                }
            }

            // Copies each grid row into a FeeDetail, turning both amounts into strings in the
            // display format for the JSON payload.
            List<FeeDetail> feeDetails = new List<FeeDetail>();
            if (mdlPermitDetails.FeeDetailRows != null && mdlPermitDetails.FeeDetailRows.Count > 0)
            {
                foreach (PermitDetailsVM.FeeDetailRow row in mdlPermitDetails.FeeDetailRows)
                {
                    FeeDetail feeDetail = new FeeDetail();
                    feeDetail.FeeAmount = row.FeeAmount.ToString(Constants.FEES_DISPLAY_FORMAT);
                    feeDetail.FeeDescription = row.FeeDescription;
                    feeDetail.SrvFeeType = row.SrvFeeType;
                    feeDetail.OriginalFeeAmount = row.OriginalFeeAmount.ToString(Constants.FEES_DISPLAY_FORMAT);
                    feeDetail.FeeCode = row.FeeCode;
                    feeDetail.WaiveF = row.WaiveF;
                    feeDetail.TotalDue = row.TotalDue;
                    feeDetails.Add(feeDetail);
                }
            }

            var lists = new
            {
                listOfBodyTypes = mdlPermitDetails.BodyTypeList,
                bodyTypeList = bodyTypeList,
                permitDur = permitDur,
                dur = dur,
                permitNo = mdlPermitDetails.PermitNo,
                feeDetail = feeDetails,
                totalAmtDue = mdlPermitDetails.TotalAmtDue.ToString(Constants.FEES_DISPLAY_FORMAT),
                noOfPermitList = mdlPermitDetails.NumberOfPermitsList,
                noOfPermitDropDownHtml = noOfPermitList,
                gvwList = mdlPermitDetails.GVWList,
                gvwHtml = strGVW,
                wgtIncToList = mdlPermitDetails.WgtIncreasedToList,
                wgtIncHtml = strWgtIncTo
            };
            return Json(lists);
        }

        /// <summary>
        /// Duration "H" uses 120HOURSPMT, "D" uses 30DAYSPMT, and both "Y" and "N" use NUMOFPMT.
        /// Any other duration, including the empty string when no permit type matched, leaves the
        /// dictionary empty, so NumberOfPermitsList is built from no entries.
        /// </summary>
        private void BindNumOfPermits(string durationType, PermitDetailsVM PermitDetailsVM)
        {
            Dictionary<string, string> noOfPermitDictionaries = new Dictionary<string, string>();
            switch (durationType)
            {
                case "H":
                    noOfPermitDictionaries = _CodeTableQueryService.getAllCodeTable("120HOURSPMT", webContext.UserLanguagePref);
                    break;

                case "D":
                    noOfPermitDictionaries = _CodeTableQueryService.getAllCodeTable("30DAYSPMT", webContext.UserLanguagePref);
                    break;

                case "Y":
                    noOfPermitDictionaries = _CodeTableQueryService.getAllCodeTable("NUMOFPMT", webContext.UserLanguagePref);
                    break;

                case "N":
                    noOfPermitDictionaries = _CodeTableQueryService.getAllCodeTable("NUMOFPMT", webContext.UserLanguagePref);
                    break;
            }

            PermitDetailsVM.NumberOfPermitsList = Constants.AppUtil.getSelectListItemsWithOutCode(noOfPermitDictionaries, false, string.Empty).ToSelectListItems();
        }

        /// <summary>
        /// Concatenates one option element per item in list order. Every item whose value matches
        /// selBodyType, ignoring case, gets selected='selected'. Values and texts are inserted as
        /// given. Although the parameters are named for body types, the method is also used for the
        /// permit count, GVW and weight-increase lists.
        /// </summary>
        private string GenerateDropDownHtml(List<SelectListItemVo> bodyTypeList, string selBodyType)
        {
            string list = string.Empty;
            foreach (var item in bodyTypeList)
            {
                if (StringUtil.equalsIgnoreCase(item.Value, selBodyType))
                    list = string.Format("{0}<option selected='selected' value='{1}'>{2}</option>", list, item.Value, item.Text);
                else
                    list = string.Format("{0}<option value='{1}'>{2}</option>", list, item.Value, item.Text);
            }
            return list;
        }

        #endregion Populate Fees Grid and Huge Load (120 hours) permit additional fee

        #region Fill Client Details

        /// <summary>
        /// Writes into the model that is passed in and returns that same instance. The webContext
        /// parameter shadows the controller field inside this method.
        /// </summary>
        public PermitDetailsVM setModelFromEntClientDto(WebSessionContext webContext, EntClientDto entClientDto, PermitDetailsVM mdlPermitDetails)
        {
            mdlPermitDetails.Can = entClientDto.can;
            // BN is formatted to nine digits, or left blank when the tin is zero.
            mdlPermitDetails.BN = (entClientDto.tin == 0 ? string.Empty : entClientDto.tin.ToString("000000000"));
            mdlPermitDetails.CvorRinType = entClientDto.RinCoveInd;
            // The parent RIN is always written as nine digits, so 1234 becomes "000001234" and 0
            // becomes "000000000", unlike BN, which is blanked for zero.
            mdlPermitDetails.CvorRin = entClientDto.getparentRin().ToString("000000000");
            mdlPermitDetails.LegalName = entClientDto.bussClient.BussName;
            mdlPermitDetails.DbaName = entClientDto.bussClient.dbaName;
            // Phone and extension are kept only when the business phone is exactly ten characters;
            // any other length blanks both. A null busPhone would throw NullReferenceException
            // here.
            if (entClientDto.bussClient.busPhone.Length == 10)
            {
                mdlPermitDetails.PhoneNo = entClientDto.bussClient.busPhone;
                mdlPermitDetails.Ext = entClientDto.bussClient.busPhoneExt;
            }
            else
            {
                mdlPermitDetails.PhoneNo = string.Empty;
                mdlPermitDetails.Ext = string.Empty;
            }

            mdlPermitDetails.RegistrantTypeID = entClientDto.regType;
            // The effective date is the current time converted by DateTimeToString, not a date
            // taken from the client record.
            mdlPermitDetails.EffDate = StringUtil.DateTimeToString(DateTime.Now);
            mdlPermitDetails.BN = (entClientDto.tin == 0 ? string.Empty : entClientDto.tin.ToString("000000000"));
            // A USDOT number above zero is left-padded to nine digits, so 12345 becomes
            // "000012345"; zero or a negative number gives an empty string.
            mdlPermitDetails.USDOTNo = entClientDto.usdotNo > 0 ? entClientDto.usdotNo.ToString().PadLeft(9, '0') : string.Empty;
            mdlPermitDetails.PrimaryContactName = entClientDto.bussClient.contactName;
            mdlPermitDetails.Email = entClientDto.bussClient.emailId;

            // Addresses are copied only when the model already has address slots. This method
            // never creates those slots.
            if (mdlPermitDetails.Addressess != null)
                setClientAddress(entClientDto, mdlPermitDetails);

            return mdlPermitDetails;
        }

        /// <summary>
        /// Foreach over entClientDto.address throws if that collection is null. When several client
        /// addresses share a type, each one overwrites the same slot and the last one wins. Only
        /// the first slot with a given type is ever filled.
        /// </summary>
        private void setClientAddress(EntClientDto entClientDto, PermitDetailsVM mdlPermitDetails)
        {
            foreach (EntClientAddressDto addrDto in entClientDto.address)
            {
                AddressVM addVo = new AddressVM();
                // The slot is matched by address type. A client address with no matching slot
                // makes addVo null and is skipped. The AddressVM created
                // above is discarded.
                addVo = mdlPermitDetails.Addressess.Where(x => x.AddressType == addrDto.addrType).FirstOrDefault();
                if (addVo == null)
                    continue;

                addVo.AddrLine1 = addrDto.addrlineOne;
                addVo.AddrLine2 = addrDto.addrlineTwo;
                addVo.City = addrDto.city;
                addVo.Country = addrDto.country;
                addVo.County = addrDto.county;
                addVo.CountyCode = addrDto.countyCd;
                addVo.Zip = addrDto.zip;
                addVo.AddressType = addrDto.addrType;
                addVo.Jur = addrDto.juris;
                addVo.AttnTo = addrDto.AttnTo;
                // A ValidAddressInd of "O" sets the override flag to "Y"; any other value, null
                // included, sets it to "N".
                addVo.addressOverridenFlag = addrDto.ValidAddressInd == "O" ? "Y" : "N";
                // The raw indicator is also copied into the hidden physical-address field for type
                // "P" or the hidden mailing-address field for type "M". Other address types set
                // neither field.
                if (addVo.AddressType == "P")
                    mdlPermitDetails.HdnPhyAddValidate = addrDto.ValidAddressInd;
                else if (addVo.AddressType == "M")
                    mdlPermitDetails.HdnMailAddValidate = addrDto.ValidAddressInd;
            }
        }
        #endregion Fill Client Details
    }
}
