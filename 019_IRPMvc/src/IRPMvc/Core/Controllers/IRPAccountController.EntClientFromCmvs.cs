/*
 * Private helpers on the account controller that turn outside customer data into an EntClientDto
 * holding a business-client part and a list of addresses. FillEntClientDtoFromCmvs builds it from
 * CMVS customer, address, individual and organisation responses. FillFromInfoVo builds it from an
 * AccountDetailVM and adds county names and codes. For those it calls GetCityRelated on the
 * code-table query service and looks up counties through the county query service.
 * MceCustInquirySearchTypes picks one search key from an AccountSearchVM for an MCE customer
 * inquiry. Every builder reads the current user, and FillFromInfoVo also reads the account number,
 * from webContext.
 */
#region Namespace directives
#region System framework namespaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Linq.Expressions;
#endregion
#region ThirdParty libraries
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Html;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
#endregion
#region Application specific namespaces
using Utility.Core.Models;
using Utility.Core.Models.IRPAccount;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models.Address;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.CMVS;
using Utility.Standard.Dto.IRP;
using System.Web;
using Serilog;
using IRPUICOutbound.Standard.Service;





using System.Xml.Serialization;
using System.Security.Cryptography;
using Utility.Standard.Vo.MCE;
using Microsoft.AspNetCore.Http.Features;
using Utility.Standard.Dto;
#endregion
#endregion
namespace IRPMvc.Core.Controllers
{
    public partial class IRPAccountController : BaseController
    {
        /// <summary>
        /// Fills the ent client dto from cmvs.
        /// </summary>
        /// <param name="cmvsCustomerDto"></param>
        /// <param name="cmvsMvCustAddrDtos"></param>
        /// <param name="cmvsCustomerIndividualResponseDto"></param>
        /// <param name="cmvsCustomerOrganisationResponseDto"></param>
        /// <returns></returns>
        private EntClientDto FillEntClientDtoFromCmvs(CmvsCustomerDto cmvsCustomerDto, List<CmvsMvCustAddrDto> cmvsMvCustAddrDtos, CmvsCustomerIndividualResponseDto cmvsCustomerIndividualResponseDto, CmvsCustomerOrganisationResponseDto cmvsCustomerOrganisationResponseDto)
        {
            // Builds a new client DTO from CMVS data. cmvsCustomerDto and cmvsMvCustAddrDtos must
            // be non-null, because both are read before any null check. Each address that passes
            // its checks is added to the returned list.
            EntClientDto entClientDto = new EntClientDto();
            // A single space, not an empty string, is what gets passed to setClientAppType further
            // down.
            string clientAppType = " ";
            List<EntClientAddressDto> entClientAddressDtos = new List<EntClientAddressDto>();
            // Each address record starts out empty. The physical one is filled in and added only
            // when CMVS supplies a physical address.
            EntClientAddressDto entClientAddressPhysical = new EntClientAddressDto();
            EntClientAddressDto entClientAddressMailing = new EntClientAddressDto();
            // One timestamp is taken here so that the physical and mailing addresses get the same
            // effective and expiry dates.
            DateTime now = DateTime.Now;
            //General Information

            entClientDto.setCan(cmvsCustomerDto.Can);
            // The last-update user is always the signed-in user from webContext, never a value
            // from CMVS.
            entClientDto.setLastUpdUserId(webContext.UserId);
            entClientDto.ESCROW_ALLOWED_F = cmvsCustomerDto.EscrowAllowed;
            // From here down to the tin line, fixed defaults are set for fields that CMVS does not
            // supply: flags "N" or empty, and dates DateTime.MinValue.
            entClientDto.CredLangPref = Constants.LanguagePreferences.ENGLISH;
            entClientDto.irpLegacyNbr = 0;
            entClientDto.setRefundToEscrow_F("");
            entClientDto.setPenalty_YR_QTR("");
            entClientDto.BankRPTCY_F = "N";
            entClientDto.BankRPCT_StartDate = DateTime.MinValue;
            entClientDto.setBankRPCT_EndDate(DateTime.MinValue);
            entClientDto.setRecordRetentionF("N");
            entClientDto.setBadCheckLastDate(DateTime.MinValue);
            entClientDto.setClientType("");
            entClientDto.RinCoveInd = "";
            entClientDto.NscNo = string.Empty;
            entClientDto.NscExempCode = "N";
            entClientDto.UsdotTypeF = "";
            entClientDto.PrePaidF = "N";
            entClientDto.CashOnly_F = "N";
            entClientDto.setINFO_FRM_GRATIS_F("Y");
            entClientDto.bussClient.setEfiler("");
            entClientDto.setComment("");
            entClientDto.ContactSupervisorF = "";
            entClientDto.setDupCan(0);
            entClientDto.setRetentionDate(DateTime.Now);
            // This "A" is temporary. setClientStatus further down replaces it with the CMVS
            // CustStatInd.
            entClientDto.clientStatus = "A";
            entClientDto.tinType = "";
            entClientDto.tin = 0;
            // tin was set to 0 on the line before, so tin <= 0 is true and carrierType comes out
            // "O" on this path.
            entClientDto.carrierType = !(entClientDto.usdotNo <= 0 || entClientDto.tin <= 0) ? "C" : "O";
            // Customer type "B", matched case-insensitively, gives registration type "C". Any
            // other value, including null, gives "I".
            entClientDto.regType = Utility.Standard.Util.StringUtil.equalsIgnoreCase(cmvsCustomerDto.CustType, "B") ? "C" : "I";
            entClientDto.Bond_Nbr = "0";
            // The business-client object is replaced here, so every bussClient field has to be set
            // after this line.
            entClientDto.bussClient = new Utility.Standard.Dto.Enterprise.BusinessClientDto();
            var legalOrBussiness = string.Empty;
            var dbaOrTradement = string.Empty;
            var contactName = string.Empty;
            // The organisation names are used only when the customer type is "B" and an
            // organisation response exists. Otherwise the else branch reads the individual
            // response, so that object must be non-null.
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(cmvsCustomerDto.CustType, "B") && Utility.Standard.Util.StringUtil.IsNotNull(cmvsCustomerOrganisationResponseDto))
            {
                // Business, DBA and contact names each come from their own organisation field
                // after trimming.
                legalOrBussiness = Utility.Standard.Util.StringUtil.trimToEmpty(cmvsCustomerOrganisationResponseDto.BusName);
                dbaOrTradement = Utility.Standard.Util.StringUtil.trimToEmpty(cmvsCustomerOrganisationResponseDto.DbaName);
                contactName = Utility.Standard.Util.StringUtil.trimToEmpty(cmvsCustomerOrganisationResponseDto.ContactName);
            }
            else
            {
                // The full name is built from the first, middle and last parts, skipping blank
                // ones. A space goes in only when some text is already there. For example, first
                // "ANN", blank middle and last "LEE" gives "ANN LEE". Blank first and middle "B"
                // give just "B".
                if (Utility.Standard.Util.StringUtil.isNotBlank(cmvsCustomerIndividualResponseDto.FirstName))
                {
                    legalOrBussiness = cmvsCustomerIndividualResponseDto.FirstName;
                }
                if (Utility.Standard.Util.StringUtil.isNotBlank(cmvsCustomerIndividualResponseDto.MidName))
                {
                    legalOrBussiness += Utility.Standard.Util.StringUtil.isNotBlank(legalOrBussiness) ? " " + cmvsCustomerIndividualResponseDto.MidName : cmvsCustomerIndividualResponseDto.MidName;
                }
                if (Utility.Standard.Util.StringUtil.isNotBlank(cmvsCustomerIndividualResponseDto.LastName))
                {
                    legalOrBussiness += Utility.Standard.Util.StringUtil.isNotBlank(legalOrBussiness) ? " " + cmvsCustomerIndividualResponseDto.LastName : cmvsCustomerIndividualResponseDto.LastName;
                }
                // An individual has no separate DBA or contact name, so the built full name is
                // used for all three.
                dbaOrTradement = legalOrBussiness;
                contactName = legalOrBussiness;
            }
            // Each name is cut to fit a length limit: business 55, short business 20, DBA 55,
            // short DBA 30, contact 60. For example, a 25-character name is stored whole as
            // BussName but only its first 20 characters as busShortName.
            entClientDto.bussClient.BussName = legalOrBussiness;
            if (entClientDto.bussClient.BussName.Length > 55)
            {
                entClientDto.bussClient.BussName = entClientDto.bussClient.BussName.Substring(0, 55);
            }
            // The short business name takes the same text as the full name and is only cut down,
            // not shortened to an acronym.
            entClientDto.bussClient.busShortName = legalOrBussiness;
            if (entClientDto.bussClient.busShortName.Length > 20)
            {
                entClientDto.bussClient.busShortName = entClientDto.bussClient.busShortName.Substring(0, 20);
            }
            entClientDto.bussClient.dbaName = dbaOrTradement;
            if (entClientDto.bussClient.dbaName.Length > 55)
            {
                entClientDto.bussClient.dbaName = entClientDto.bussClient.dbaName.Substring(0, 55);
            }
            entClientDto.bussClient.DbaShortName = dbaOrTradement;
            if (entClientDto.bussClient.DbaShortName.Length > 30)
            {
                entClientDto.bussClient.DbaShortName = entClientDto.bussClient.DbaShortName.Substring(0, 30);
            }
            entClientDto.bussClient.contactName = contactName;
            if (entClientDto.bussClient.contactName.Length > 60)
            {
                entClientDto.bussClient.contactName = entClientDto.bussClient.contactName.Substring(0, 60);
            }
            entClientDto.bussClient.IrpJur = "";
            entClientDto.bussClient.IftaJur = "";
            // The mobile indicator depends only on the global MobileIntegration setting, not on
            // the customer.
            entClientDto.bussClient.MobileIND = Utility.Standard.Util.Constants.UtilSettings.MobileIntegration ? "Y" : "N";
            entClientDto.bussClient.ApVendorId = "";
            if (cmvsCustomerDto != null)
            {
                // Phone, Cell and Fax can be absent. The null-conditional access then passes null
                // to trimToEmpty instead of throwing.
                entClientDto.bussClient.busPhone = Utility.Standard.Util.StringUtil.trimToEmpty(cmvsCustomerDto.Phone?.Number);
                entClientDto.bussClient.busPhoneExt = Utility.Standard.Util.StringUtil.trimToEmpty(cmvsCustomerDto.Phone?.Ext);
                entClientDto.bussClient.cellNo = Utility.Standard.Util.StringUtil.trimToEmpty(cmvsCustomerDto.Cell?.Number);
                entClientDto.bussClient.busFax = Utility.Standard.Util.StringUtil.trimToEmpty(cmvsCustomerDto.Fax?.Number);
                entClientDto.bussClient.emailId = Utility.Standard.Util.StringUtil.trimToEmpty(cmvsCustomerDto.Email);
            }
            entClientDto.setClientAppType(clientAppType);
            // tin and tinType are reset to 0 and empty again after the business fields, so CMVS
            // data never sets a TIN.
            entClientDto.tin = 0;
            entClientDto.setTinType("");
            // This replaces the "A" set earlier, so the final client status is whatever CMVS
            // reports.
            entClientDto.setClientStatus(cmvsCustomerDto.CustStatInd);
            // Only the first address of each type code is used, compared case-insensitively, and
            // any later duplicates are ignored. If no entry matches, the result is null and that
            // address is skipped.
            var cmvsPhysicalAddress = cmvsMvCustAddrDtos.FirstOrDefault(i => Utility.Standard.Util.StringUtil.equalsIgnoreCase(i.AddrType, Utility.Standard.Util.Constants.AddressTypeCode.PHYSICAL_ADDRESS));
            var cmvsMailingAddress = cmvsMvCustAddrDtos.FirstOrDefault(i => Utility.Standard.Util.StringUtil.equalsIgnoreCase(i.AddrType, Utility.Standard.Util.Constants.AddressTypeCode.MAILING_ADDRESS));
            if (cmvsPhysicalAddress != null)
            {
                entClientAddressPhysical.addrType = "P";
                entClientAddressPhysical.setAddrlineOne(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsPhysicalAddress.AddrLine1));
                entClientAddressPhysical.setAddrlineTwo(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsPhysicalAddress.AddrLine2));
                // A null jurisdiction becomes empty. A present one is stored without trimming,
                // while the other physical fields are trimmed.
                string jur = cmvsPhysicalAddress.Jur == null ? string.Empty : cmvsPhysicalAddress.Jur;
                entClientAddressPhysical.setJuris(jur);
                entClientAddressPhysical.setCity(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsPhysicalAddress.City));
                entClientAddressPhysical.setZip(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsPhysicalAddress.PostCd));
                entClientAddressPhysical.setCounty(Utility.Standard.Util.StringUtil.trimToEmpty((cmvsPhysicalAddress.CountyNm)));
                // The physical county name comes from CountyNm, and the county code is CntyCd
                // converted to text.
                entClientAddressPhysical.setCountyCd(cmvsPhysicalAddress.CntyCd.ToString());
                entClientAddressPhysical.setCountry(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsPhysicalAddress.Country));

                entClientAddressPhysical.ValidAddressInd = "V";
                entClientAddressPhysical.setAddEffDate(now);
                // The expiry date is the same timestamp as the effective date.
                entClientAddressPhysical.setAddExpDate(now);
                entClientAddressDtos.Add(entClientAddressPhysical);
            }
            // A mailing address is added only if at least one of AddrLine1, City, Jur, PostCd or
            // Country is not blank. A mailing entry with only AddrLine2 filled is dropped.
            if (cmvsMailingAddress != null && (Utility.Standard.Util.StringUtil.isNotBlank(cmvsMailingAddress.AddrLine1) == true ||
                Utility.Standard.Util.StringUtil.isNotBlank(cmvsMailingAddress.City) == true ||
                Utility.Standard.Util.StringUtil.isNotBlank(cmvsMailingAddress.Jur) == true ||
                Utility.Standard.Util.StringUtil.isNotBlank(cmvsMailingAddress.PostCd) == true
                || Utility.Standard.Util.StringUtil.isNotBlank(cmvsMailingAddress.Country) == true))
            {
                // A fresh instance is created so the mailing record is a separate object from the
                // physical one.
                entClientAddressMailing = new EntClientAddressDto();
                entClientAddressMailing.addrType = "M";
                entClientAddressMailing.setAddrlineOne(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsMailingAddress.AddrLine1));
                entClientAddressMailing.setAddrlineTwo(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsMailingAddress.AddrLine2));
                entClientAddressMailing.setJuris(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsMailingAddress.Jur));
                entClientAddressMailing.setCity(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsMailingAddress.City));
                entClientAddressMailing.setZip(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsMailingAddress.PostCd));
                // The mailing county comes from Cnty, while the physical county comes from
                // CountyNm.
                entClientAddressMailing.setCounty(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsMailingAddress.Cnty));
                entClientAddressMailing.setCountyCd(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsMailingAddress.CntyCd.ToString()));
                entClientAddressMailing.AttnTo = string.Empty;
                entClientAddressMailing.setCountry(Utility.Standard.Util.StringUtil.trimToEmpty(cmvsMailingAddress.Country));

                entClientAddressMailing.ValidAddressInd = "V";
                entClientAddressMailing.setAddEffDate(now);
                entClientAddressMailing.setAddExpDate(now);
                entClientAddressDtos.Add(entClientAddressMailing);
            }
            // The address list can hold zero, one or two entries. When both are present, the
            // physical one comes first.
            entClientDto.setAddress(entClientAddressDtos);
            return entClientDto;
        }


        /// <summary>
        /// UI Vo to MCE Vo type conversion
        /// </summary>
        /// <param name="accountSearch"></param>
        /// <returns></returns>
        private MCECustomerInquirySearch MceCustInquirySearchTypes(AccountSearchVM accountSearch)
        {
            // Only one search key is kept, in this order of priority: NSC number, then MVID, then
            // MCE customer ID. If none passes the IsNotNull check, the returned object keeps its
            // default type and value.
            MCECustomerInquirySearch mdlCustomerInquirySearch = new MCECustomerInquirySearch();

            if (StringUtil.IsNotNull(accountSearch.NSCNu))
            {
                mdlCustomerInquirySearch.custSearchType = MCECustomerInquirySearchTypes.NscNo;
                // The NSC number is turned into a string, while MVID and the MCE customer ID are
                // used as given.
                mdlCustomerInquirySearch.custSearchValue = Convert.ToString(accountSearch.NSCNu);
            }
            else if (StringUtil.IsNotNull(accountSearch.MVID))
            {
                mdlCustomerInquirySearch.custSearchType = MCECustomerInquirySearchTypes.RIN;
                mdlCustomerInquirySearch.custSearchValue = accountSearch.MVID;
            }
            else if (StringUtil.IsNotNull(accountSearch.MCECustomerID))
            {
                mdlCustomerInquirySearch.custSearchType = MCECustomerInquirySearchTypes.MCENumber;
                mdlCustomerInquirySearch.custSearchValue = accountSearch.MCECustomerID;
            }
            return mdlCustomerInquirySearch;

        }

        /// <summary>
        /// GetCityRelated
        /// </summary>
        /// <param name="term"></param>
        /// <param name="jur"></param>
        /// <returns></returns>
        private string GetCityRelated(string term, string jur)
        {
            // Returns the element at index 3 of the array that the code-table service returns for
            // this term and jurisdiction. FillFromInfoVo stores that element as the county name.
            string[] liStr = null;
            liStr = _iCodeTableQueryService.getCityRelated(term, jur);

            // The array needs at least four elements. A null array, or one with three or fewer,
            // gives an empty string.
            if ((null != liStr) && (liStr.Count() > 3))
                return liStr[3];
            else
                return string.Empty;
        }

        /// <summary>
        /// Creates EntClientDto From Info Res
        /// </summary>
        /// <param name="mdlAccountDetail"></param>
        /// <returns></returns>
        private EntClientDto FillFromInfoVo(AccountDetailVM mdlAccountDetail)
        {
            // Builds a client DTO from the account-detail view model. mdlAccountDetail and its
            // Addressess collection must be non-null, because both are read without a check.
            EntClientDto entClientDto = new EntClientDto();
            string clientAppType = " ";
            List<EntClientAddressDto> entClientAddressDtos = new List<EntClientAddressDto>();
            EntClientAddressDto entClientAddressPhysical = new EntClientAddressDto();
            EntClientAddressDto entClientAddressMailing = new EntClientAddressDto();
            DateTime now = DateTime.Now;
            //General Information
            if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MB"))
            {
                entClientDto.setCan(webContext.AccountNumber);
            }
            else if (mdlAccountDetail.MCECustomerID.ToString().Trim().Length != 0)
            {
                entClientDto.setCan(webContext.AccountNumber);
                entClientDto.OwnerRin = StringUtil.ConvertToInt(mdlAccountDetail.MCECustomerID);
            }

            // The USDOT number is set only when it has text after trimming. It is written both
            // through the field and through setUsdotNo.
            if (mdlAccountDetail.USDOTNo != null && mdlAccountDetail.USDOTNo.ToString().Trim().Length != 0)
            {
                entClientDto.usdotNo = StringUtil.ConvertToInt(mdlAccountDetail.USDOTNo.ToString().Trim());
                entClientDto.setUsdotNo(StringUtil.ConvertToInt(mdlAccountDetail.USDOTNo.ToString().Trim()));
            }
            entClientDto.setLastUpdUserId(webContext.UserId);
            // Escrow is always allowed on this path, unlike the CMVS path, which copies
            // EscrowAllowed from the customer.
            entClientDto.ESCROW_ALLOWED_F = "Y";
            entClientDto.CredLangPref = Constants.LanguagePreferences.ENGLISH;

            entClientDto.irpLegacyNbr = 0;
            entClientDto.setRefundToEscrow_F("");
            entClientDto.setPenalty_YR_QTR("");
            entClientDto.BankRPTCY_F = "N";
            entClientDto.BankRPCT_StartDate = DateTime.MinValue;
            entClientDto.setBankRPCT_EndDate(DateTime.MinValue);
            entClientDto.setRecordRetentionF("N");
            entClientDto.setBadCheckLastDate(DateTime.MinValue);
            entClientDto.setClientType("");
            entClientDto.RinCoveInd = "";
            entClientDto.NscNo = string.Empty;
            entClientDto.NscExempCode = "N";
            entClientDto.UsdotTypeF = "";
            entClientDto.PrePaidF = "N";
            entClientDto.CashOnly_F = "N";
            entClientDto.setINFO_FRM_GRATIS_F("Y");
            entClientDto.bussClient.setEfiler("");
            entClientDto.setComment("");
            entClientDto.ContactSupervisorF = "";
            entClientDto.setDupCan(0);
            entClientDto.setRetentionDate(DateTime.Now);
            entClientDto.clientStatus = "A";
            entClientDto.tinType = "";
            // TIN is null → 0. Otherwise the trimmed text goes through Convert.ToInt32, which
            // throws FormatException for text that is not numeric and OverflowException for values
            // outside the int range.
            entClientDto.tin = mdlAccountDetail.TIN == null ? 0 : Convert.ToInt32(mdlAccountDetail.TIN.ToString().Trim());
            // The carrier type is "C" only when both usdotNo and tin are positive. For example,
            // USDOT 1234 with TIN 5678 gives "C", and USDOT 1234 with TIN 0 gives "O". This line
            // must stay after both values are set.
            entClientDto.carrierType = !(entClientDto.usdotNo <= 0 || entClientDto.tin <= 0) ? "C" : "O";
            // The registration type is always "C" here, whatever kind of account it is.
            entClientDto.regType = "C";
            entClientDto.Bond_Nbr = "0";
            // The business-client object is replaced here, so all bussClient values have to be set
            // after this line.
            entClientDto.bussClient = new Utility.Standard.Dto.Enterprise.BusinessClientDto();
            entClientDto.bussClient.BussName = mdlAccountDetail.LegalName == null ? string.Empty : mdlAccountDetail.LegalName.ToString().Trim();
            entClientDto.bussClient.dbaName = mdlAccountDetail.DBA == null ? string.Empty : mdlAccountDetail.DBA.ToString().Trim();
            entClientDto.bussClient.IrpJur = "";
            entClientDto.bussClient.IftaJur = "";
            entClientDto.bussClient.MobileIND = Utility.Standard.Util.Constants.UtilSettings.MobileIntegration ? "Y" : "N";
            entClientDto.bussClient.ApVendorId = "";
            // The legal name is split on commas. Each part goes through Acronym.getAcronymOf, the
            // parts are joined with commas again, and the result is cut to 20 characters.
            entClientDto.bussClient.busShortName = mdlAccountDetail.LegalName == null ? string.Empty : StringUtil.join(mdlAccountDetail.LegalName.ToString().Trim().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(), ',');
            if (entClientDto.bussClient.busShortName.Length > 20)
            {
                entClientDto.bussClient.busShortName = entClientDto.bussClient.busShortName.Substring(0, 20);
            }
            // Underscores and hyphens are removed from the phone, cell and fax numbers. For
            // example, "555-123-4567" becomes "5551234567".
            entClientDto.bussClient.busPhone = mdlAccountDetail.PrimaryPhone == null ? string.Empty : mdlAccountDetail.PrimaryPhone.Replace("_", "").Replace("-", "").ToString().Trim();
            entClientDto.bussClient.cellNo = mdlAccountDetail.AlternatePhone == null ? string.Empty : mdlAccountDetail.AlternatePhone.Replace("_", "").Replace("-", "").ToString().Trim();
            entClientDto.bussClient.busFax = mdlAccountDetail.FaxNo == null ? string.Empty : mdlAccountDetail.FaxNo.Replace("_", "").Replace("-", "").ToString().Trim();
            entClientDto.bussClient.contactName = mdlAccountDetail.ConatactName == null ? string.Empty : mdlAccountDetail.ConatactName.ToString().Trim();
            entClientDto.bussClient.emailId = mdlAccountDetail.EmailAddress == null ? string.Empty : mdlAccountDetail.EmailAddress.ToString().Trim();
            // The DBA short name is built the same way as the legal short name, but without
            // trimming before the split, and it is cut to 30 characters.
            entClientDto.bussClient.DbaShortName = mdlAccountDetail.DBA == null ? string.Empty : StringUtil.join(mdlAccountDetail.DBA.ToString().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(), ',');
            if (entClientDto.bussClient.DbaShortName.Length > 30)
            {
                entClientDto.bussClient.DbaShortName = entClientDto.bussClient.DbaShortName.Substring(0, 30);
            }
            entClientDto.setClientAppType(clientAppType);
            // tin is computed again, replacing the value set above. Empty TIN text gives 0.
            // Otherwise the untrimmed text is converted, with the same exceptions as before.
            entClientDto.tin = StringUtil.isEmpty(mdlAccountDetail.TIN) ? 0 : Convert.ToInt32(mdlAccountDetail.TIN.ToString());
            entClientDto.setTinType("");
            // The status is fixed to "A" on this path.
            entClientDto.setClientStatus("A");
            // Only the first "P" and the first "M" entries are used, matched case-insensitively.
            // If there is no match, the result is null and that address is skipped.
            var physicalAddress = mdlAccountDetail.Addressess.FirstOrDefault<AddressVM>((Func<AddressVM, bool>)(i => StringUtil.equalsIgnoreCase(i.AddressType, "P")));
            var mailingAddress = mdlAccountDetail.Addressess.FirstOrDefault<AddressVM>((Func<AddressVM, bool>)(i => StringUtil.equalsIgnoreCase(i.AddressType, "M")));
            if (physicalAddress != null)
            {
                entClientAddressPhysical.addrType = "P";
                entClientAddressPhysical.setAddrlineOne((physicalAddress.AddrLine1 == null ? string.Empty : physicalAddress.AddrLine1.ToString()));
                // The second address line is always left empty, because the view model's second
                // line is not read.
                entClientAddressPhysical.setAddrlineTwo(string.Empty);
                string jur = physicalAddress.Jur == null ? string.Empty : physicalAddress.Jur;
                entClientAddressPhysical.setJuris(jur);
                // Both branches set city, zip and the county from GetCityRelated. They differ in
                // where the county code starts: the view model's CountyCode when the jurisdiction
                // matches the base jurisdiction, and empty otherwise.
                if (StringUtil.equalsIgnoreCaseOr(jur, Utility.Standard.Util.Constants.UtilSettings.BaseJuris))
                {
                    entClientAddressPhysical.setCity(physicalAddress.City == null ? string.Empty : physicalAddress.City.ToString().Trim());
                    entClientAddressPhysical.setZip(physicalAddress.Zip == null ? string.Empty : physicalAddress.Zip.ToString().Trim());
                    entClientAddressPhysical.setCounty(GetCityRelated(physicalAddress.City, physicalAddress.Jur));
                    entClientAddressPhysical.countyCd = physicalAddress.CountyCode == null ? string.Empty : physicalAddress.CountyCode.ToString().Trim();
                    // When Country is not null, the county service is asked for that name. A match
                    // replaces countyCd with its FIPS code, and no match clears it to empty.
                    if (physicalAddress.Country != null)
                    {
                        CdCountyDto itemFound = _cdCountyQueryService.getCdCountyDtoByName(physicalAddress.Country);
                        if (itemFound != null)
                            entClientAddressPhysical.countyCd = itemFound.FipsCntyCd.ToString();
                        else
                        {
                            entClientAddressPhysical.countyCd = string.Empty;
                        }
                    }
                }
                else
                {
                    entClientAddressPhysical.setCity(physicalAddress.City == null ? string.Empty : physicalAddress.City.ToString().Trim());
                    entClientAddressPhysical.setZip(physicalAddress.Zip == null ? string.Empty : physicalAddress.Zip.ToString().Trim());
                    entClientAddressPhysical.setCounty(GetCityRelated(physicalAddress.City, physicalAddress.Jur));
                    entClientAddressPhysical.countyCd = string.Empty;
                    if (physicalAddress.Country != null)
                    {
                        CdCountyDto itemFound = _cdCountyQueryService.getCdCountyDtoByName(physicalAddress.Country);
                        if (itemFound != null)
                            entClientAddressPhysical.countyCd = itemFound.FipsCntyCd.ToString();
                        else entClientAddressPhysical.countyCd = string.Empty;
                    }
                }
                entClientAddressPhysical.setCountry((physicalAddress.Country == null ? string.Empty : physicalAddress.Country));

                entClientAddressPhysical.ValidAddressInd = "V";
                // With base jurisdiction "ID", a first line of "**NO PHYSICAL ADDRESS**" marks the
                // address as not valid ("N"). This reads addrlineOne, so it has to come after
                // setAddrlineOne.
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(entClientAddressPhysical.addrlineOne, "**NO PHYSICAL ADDRESS**"))
                {
                    entClientAddressPhysical.ValidAddressInd = "N";
                }
                entClientAddressPhysical.setAddEffDate(now);
                // The expiry date is the same timestamp as the effective date.
                entClientAddressPhysical.setAddExpDate(now);
                entClientAddressDtos.Add(entClientAddressPhysical);
            }
            // Same check as in the CMVS path: the mailing address is kept only if at least one of
            // AddrLine1, City, Jur, Zip or Country is not blank.
            if (mailingAddress != null && (StringUtil.isNotBlank(mailingAddress.AddrLine1) == true ||
                StringUtil.isNotBlank(mailingAddress.City) == true ||
                StringUtil.isNotBlank(mailingAddress.Jur) == true ||
                StringUtil.isNotBlank(mailingAddress.Zip) == true
                || StringUtil.isNotBlank(mailingAddress.Country) == true))
            {
                // A new instance is created so the mailing record is not the same object as the
                // physical one.
                entClientAddressMailing = new EntClientAddressDto();
                entClientAddressMailing.addrType = "M";
                entClientAddressMailing.setAddrlineOne((mailingAddress.AddrLine1 == null ? string.Empty : mailingAddress.AddrLine1.ToString()));
                entClientAddressMailing.setAddrlineTwo(string.Empty);
                string jur = mailingAddress.Jur == null ? string.Empty : mailingAddress.Jur;
                // In the base-jurisdiction branch, a failed county lookup keeps the CountyCode
                // from the view model. The physical address clears countyCd in that case.
                if (StringUtil.equalsIgnoreCaseOr(jur, Utility.Standard.Util.Constants.UtilSettings.BaseJuris))
                {
                    entClientAddressMailing.setCity(mailingAddress.City == null ? string.Empty : mailingAddress.City.ToString().Trim());
                    entClientAddressMailing.setZip(mailingAddress.Zip == null ? string.Empty : mailingAddress.Zip.ToString().Trim());
                    entClientAddressMailing.county = GetCityRelated(mailingAddress.City, mailingAddress.Jur);
                    entClientAddressMailing.countyCd = mailingAddress.CountyCode == null ? string.Empty : mailingAddress.CountyCode.ToString().Trim();
                    entClientAddressMailing.AttnTo = string.Empty;
                    if (mailingAddress.Country != null)
                    {
                        CdCountyDto itemFound = _cdCountyQueryService.getCdCountyDtoByName(mailingAddress.Country);
                        if (itemFound != null)
                            entClientAddressMailing.countyCd = itemFound.FipsCntyCd.ToString();
                    }
                }
                else
                {
                    entClientAddressMailing.setCity(mailingAddress.City == null ? string.Empty : mailingAddress.City.ToString().Trim());
                    entClientAddressMailing.setZip(mailingAddress.Zip == null ? string.Empty : mailingAddress.Zip.ToString().Trim());
                    // Outside the base jurisdiction, countyCd starts empty and is set only by a
                    // successful lookup on the Country value.
                    entClientAddressMailing.county = GetCityRelated(mailingAddress.City, mailingAddress.Jur);
                    entClientAddressMailing.countyCd = string.Empty;
                    entClientAddressMailing.AttnTo = string.Empty;
                    if (mailingAddress.Country != null)
                    {
                        CdCountyDto itemFound = _cdCountyQueryService.getCdCountyDtoByName(mailingAddress.Country);
                        if (itemFound != null)
                            entClientAddressMailing.countyCd = itemFound.FipsCntyCd.ToString();
                        else
                            entClientAddressMailing.countyCd = string.Empty;
                    }
                }
                // The jurisdiction is stored after the branches and without trimming. Null has
                // already been turned into an empty string.
                entClientAddressMailing.setJuris(jur);
                entClientAddressMailing.setCountry((mailingAddress.Country == null ? string.Empty : mailingAddress.Country));

                // Mailing addresses are always marked valid here. The "ID" placeholder check
                // applies only to the physical address.
                entClientAddressMailing.ValidAddressInd = "V";
                entClientAddressMailing.setAddEffDate(now);
                entClientAddressMailing.setAddExpDate(now);
                entClientAddressDtos.Add(entClientAddressMailing);
            }
            // When both addresses are present, the physical one comes first in the list. The list
            // is empty when neither passed its checks.
            entClientDto.setAddress(entClientAddressDtos);
            return entClientDto;
        }
    }
}
