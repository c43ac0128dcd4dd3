/*
 * Builds data for the account screens in three independent ways. FillFromInfoModelAndCmvs turns
 * the account detail view model and a CMVS customer record into a new EntClientDto with fixed
 * defaults and up to two addresses. FleetnRinSelect answers a GET with a certification check date
 * taken from the chosen fleet's expiration. MapAccountRow turns one account data row into seven
 * display strings. The methods share only webContext, _iFleetQueryService and _serviceUtil, and
 * none needs another to run first.
 */
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core;
using Utility.Core.Models.Account;
using Utility.Core.Models.Address;
using Utility.Core.Models.Bond;
using Utility.Core.Models.Customer;
using Utility.Core.Models.IRPAccount;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Standard.Dto.CMVS;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static IRPMvc.Core.Controllers.IRPAccountController;
using static IRPServiceLayer.Standard.Service.Impl.QueryService.FleetQueryService;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    public partial class IRPAccountController : BaseController
    {
        //Fill ENTClientDto from InfoModel and CmvsCustomer
        private EntClientDto FillFromInfoModelAndCmvs(AccountDetailVM mdlAccountDetail, CmvsCustomerDto cmvsCustomerDto)
        {
            // The account number and user come from webContext, the escrow flag and customer type
            // come from the CMVS record, and names, phones, TIN and USDOT come from the model.
            // Every other field gets a fixed default.
            EntClientDto clientDto = new();
            string appType = " ";
            List<EntClientAddressDto> lstClientAddressDto = new();
            EntClientAddressDto physMstAddressDto = new();
            EntClientAddressDto mailMstAddressDto = new();
            // dt is read once so that both addresses get the same effective and expiration time.
            DateTime dt = DateTime.Now;

            clientDto.setCan(webContext.AccountNumber);
            // USDOT is set only when it is not blank, and Convert.ToInt32 throws a FormatException
            // on text that is not numeric.
            if (StringUtil.isNotBlank(mdlAccountDetail.USDOTNo))
            {
                clientDto.setUsdotNo(Convert.ToInt32(mdlAccountDetail.USDOTNo.ToString().Trim()));
            }
            clientDto.setLastUpdUserId(webContext.UserId);
            clientDto.ESCROW_ALLOWED_F = cmvsCustomerDto.EscrowAllowed;
            clientDto.CredLangPref = LanguagePreferences.ENGLISH;
            clientDto.irpLegacyNbr = 0;
            clientDto.setRefundToEscrow_F(string.Empty);
            clientDto.setPenalty_YR_QTR(string.Empty);
            clientDto.BankRPTCY_F = "N";
            clientDto.BankRPCT_StartDate = DateTime.MinValue;
            clientDto.setBankRPCT_EndDate(DateTime.MinValue);
            clientDto.setRecordRetentionF("N");
            clientDto.setBadCheckLastDate(DateTime.MinValue);
            clientDto.setClientType(string.Empty);
            clientDto.RinCoveInd = string.Empty;
            clientDto.NscNo = string.Empty;
            clientDto.NscExempCode = "N";
            clientDto.UsdotTypeF = string.Empty;
            clientDto.PrePaidF = "N";
            clientDto.CashOnly_F = "N";
            clientDto.setINFO_FRM_GRATIS_F("Y");
            clientDto.bussClient.setEfiler(string.Empty);
            clientDto.setComment(string.Empty);
            clientDto.ContactSupervisorF = string.Empty;
            clientDto.setDupCan(0);
            clientDto.setRetentionDate(DateTime.Now);
            clientDto.clientStatus = "A";
            clientDto.tinType = string.Empty;
            // A null TIN becomes 0. The TIN is parsed here so that carrierType on the next line
            // can test it. A usdotNo of 123 and a TIN of 456 give "C", and a zero in either gives
            // "O".
            clientDto.tin = mdlAccountDetail.TIN == null ? 0 : Convert.ToInt32(mdlAccountDetail.TIN.ToString().Trim());
            clientDto.carrierType = clientDto.usdotNo > 0 && clientDto.tin > 0 ? "C" : "O";
            // A CMVS customer type of "B", in any case, gives regType "C", and every other type
            // gives "I".
            clientDto.regType = StringUtil.equalsIgnoreCase(cmvsCustomerDto.CustType, "B") ? "C" : "I";
            clientDto.Bond_Nbr = "0";
            clientDto.bussClient = new BusinessClientDto();
            clientDto.bussClient.BussName = StringUtil.trimToEmpty(mdlAccountDetail.LegalName);
            clientDto.bussClient.dbaName = StringUtil.trimToEmpty(mdlAccountDetail.DBA);
            clientDto.bussClient.IrpJur = string.Empty;
            clientDto.bussClient.IftaJur = string.Empty;
            clientDto.bussClient.MobileIND = UtilSettings.MobileIntegration ? "Y" : "N";
            clientDto.bussClient.ApVendorId = string.Empty;
            // The trimmed legal name is split on commas. Each part goes through
            // Acronym.getAcronymOf, the parts are joined again with commas, and the next lines cut
            // the result to 20 characters. A null legal name gives an empty string.
            clientDto.bussClient.busShortName = mdlAccountDetail.LegalName == null ? string.Empty : String.Join(',', mdlAccountDetail.LegalName.ToString().Trim().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray());
            if (clientDto.bussClient.busShortName.Length > 20)
            {
                clientDto.bussClient.busShortName = clientDto.bussClient.busShortName.Substring(0, 20);
            }
            // Underscores and hyphens from the input mask are removed and the result is trimmed,
            // so "555-123-4567" becomes "5551234567". A null value gives an empty string.
            clientDto.bussClient.busPhone = mdlAccountDetail.PrimaryPhone == null ? string.Empty : mdlAccountDetail.PrimaryPhone.Replace("_", "").Replace("-", "").ToString().Trim();
            clientDto.bussClient.cellNo = mdlAccountDetail.AlternatePhone == null ? string.Empty : mdlAccountDetail.AlternatePhone.Replace("_", "").Replace("-", "").ToString().Trim();
            clientDto.bussClient.busFax = mdlAccountDetail.FaxNo == null ? string.Empty : mdlAccountDetail.FaxNo.Replace("_", "").Replace("-", "").ToString().Trim();
            clientDto.bussClient.contactName = StringUtil.trimToEmpty(mdlAccountDetail.ConatactName);
            clientDto.bussClient.emailId = StringUtil.trimToEmpty(mdlAccountDetail.EmailAddress);
            // The DBA name is handled like the legal name, except that it is not trimmed before
            // the split and the limit is 30 characters.
            clientDto.bussClient.DbaShortName = mdlAccountDetail.DBA == null ? string.Empty : String.Join(',', mdlAccountDetail.DBA.ToString().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray());
            if (clientDto.bussClient.DbaShortName.Length > 30)
            {
                clientDto.bussClient.DbaShortName = clientDto.bussClient.DbaShortName.Substring(0, 30);
            }
            clientDto.setClientAppType(appType);
            // tin is written a second time here, without trimming, and this value is the one the
            // DTO keeps. carrierType was already chosen from the earlier value.
            clientDto.tin = StringUtil.isEmpty(mdlAccountDetail.TIN) ? 0 : Convert.ToInt32(mdlAccountDetail.TIN.ToString());
            clientDto.setTinType(string.Empty);
            clientDto.setClientStatus("A");

            // The address type is matched case-insensitively and only the first address of each
            // type is used. A missing type gives null, and the blocks below skip it.
            AddressVM physFilledAddress = mdlAccountDetail.Addressess.FirstOrDefault(i => StringUtil.equalsIgnoreCase(i.AddressType, "P"));
            AddressVM mailFilledAddress = mdlAccountDetail.Addressess.FirstOrDefault(i => StringUtil.equalsIgnoreCase(i.AddressType, "M"));


            if (physFilledAddress != null)
            {
                physMstAddressDto.addrType = "P";
                physMstAddressDto.setAddrlineOne(physFilledAddress.AddrLine1 != null ? physFilledAddress.AddrLine1.ToString() : string.Empty);
                physMstAddressDto.setAddrlineTwo(string.Empty);
                physMstAddressDto.setJuris(StringUtil.trimToEmpty(physFilledAddress.Jur));
                physMstAddressDto.setCity(StringUtil.trimToEmpty(physFilledAddress.City));
                physMstAddressDto.setZip(StringUtil.trimToEmpty(physFilledAddress.Zip));
                physMstAddressDto.setCounty(StringUtil.trimToEmpty(physFilledAddress.County));
                physMstAddressDto.countyCd = StringUtil.trimToEmpty(physFilledAddress.CountyCode);
                physMstAddressDto.setCountry(physFilledAddress.Country != null ? physFilledAddress.Country : string.Empty);
                physMstAddressDto.ValidAddressInd = "V";
                // When the base jurisdiction is ID and line one is the "**NO PHYSICAL ADDRESS**"
                // placeholder (case-insensitive), the address is marked "N" instead of "V".
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(physMstAddressDto.addrlineOne, "**NO PHYSICAL ADDRESS**"))
                {
                    physMstAddressDto.ValidAddressInd = "N";
                }
                // The effective and expiration dates are both set to the same dt.
                physMstAddressDto.setAddEffDate(dt);
                physMstAddressDto.setAddExpDate(dt);
                lstClientAddressDto.Add(physMstAddressDto);
            }
            // The mailing address is sent only when at least one of line one, city, jurisdiction,
            // zip or country has text. A blank "M" entry, like the one
            // bindDropdownsForAccopuntDetail adds with an empty Jur, is left out.
            if (mailFilledAddress != null && ((StringUtil.isNotBlank(mailFilledAddress.AddrLine1) || StringUtil.isNotBlank(mailFilledAddress.City) || StringUtil.isNotBlank(mailFilledAddress.Jur) || StringUtil.isNotBlank(mailFilledAddress.Zip) || StringUtil.isNotBlank(mailFilledAddress.Country)) || StringUtil.isNotBlank(mailFilledAddress.Country)))
            {
                mailMstAddressDto = new EntClientAddressDto();
                mailMstAddressDto.addrType = "M";
                mailMstAddressDto.setAddrlineOne(StringUtil.trimToEmpty(mailFilledAddress.AddrLine1));
                mailMstAddressDto.setAddrlineTwo(string.Empty);
                mailMstAddressDto.setJuris(StringUtil.trimToEmpty(mailFilledAddress.Jur));
                mailMstAddressDto.setCity(StringUtil.trimToEmpty(mailFilledAddress.City));
                mailMstAddressDto.setZip(StringUtil.trimToEmpty(mailFilledAddress.Zip));
                mailMstAddressDto.county = StringUtil.trimToEmpty(mailFilledAddress.County);
                mailMstAddressDto.countyCd = StringUtil.trimToEmpty(mailFilledAddress.CountyCode);
                mailMstAddressDto.AttnTo = string.Empty;
                mailMstAddressDto.setCountry(StringUtil.trimToEmpty(mailFilledAddress.Country));
                mailMstAddressDto.ValidAddressInd = "V";
                mailMstAddressDto.setAddEffDate(dt);
                mailMstAddressDto.setAddExpDate(dt);
                lstClientAddressDto.Add(mailMstAddressDto);
            }
            // The list holds the physical address first and the mailing address second. It is
            // empty when neither address qualified.
            clientDto.setAddress(lstClientAddressDto);
            return clientDto;
        }

        #region CallFromJusrisdictionController

        /// <summary>
        /// The CertifiedChekDate passed in is returned unchanged unless a fleet is given. In that
        /// case it is replaced by a date built from that fleet's expiration day, expiration month
        /// and the year after its expiration year.
        /// </summary>
        [HttpGet]
        public JsonResult FleetnRinSelect(string? fleetnFleetRin, string CertifiedChekDate)
        {
            string certifiedChekDate = CertifiedChekDate;
            Utility.Standard.Util.SessionContext ssnCtx = webContext.ToSessionContext();
            List<FleetDto> fleetDtosForYear = _iFleetQueryService.getFleetWithMaxYear(Convert.ToInt32(ssnCtx.getAccountNumber()));
            if (StringUtil.isNotBlank(fleetnFleetRin))
            {
                // The first three characters are the zero-padded fleet number of a "007-2" style
                // value from FleetnRinList. A non-blank value shorter than three characters makes
                // Substring throw.
                string fleetno = fleetnFleetRin.Substring(0, 3);
                // Only the first fleet returned, fleetDto[0], is compared against below, so an
                // empty result throws at the comparison.
                List<FleetDto> fleetDto = _iFleetQueryService.getFleetDtosbyFleetNbr(Convert.ToInt32(fleetno), Convert.ToInt32(ssnCtx.getAccountNumber()));

                for (int i = 0; i < fleetDtosForYear.Count; i++)
                {
                    // Both sides are formatted as three digits before they are compared. If
                    // several fleets match, the last match sets the date.
                    if (fleetDtosForYear[i].FleetNbr.ToString("000").Equals(fleetDto[0].FleetNbr.ToString("000")))
                    {
                        // The date is day first and neither part is padded. Expiration day 5,
                        // month 3 and year Y give "5/3/" followed by Y+1.
                        int year = Convert.ToInt32(fleetDtosForYear[i].FltExpYear) + 1;
                        string date = fleetDtosForYear[i].FltExpDay.ToString() + "/" + fleetDtosForYear[i].FltExpMonth.ToString() + "/" + year.ToString();
                        certifiedChekDate = date;
                    }

                }

            }
            return Json(certifiedChekDate);

        }

        private static AppLogger logger = new(typeof(IRPAccountController));
        /// <summary>
        /// The first column is empty. The TIN and USDOT are left-padded to nine digits, or left
        /// empty when they convert to zero, so TIN 12345 becomes "000012345". The last column is a
        /// token from _serviceUtil built from the AmendOrExtentAcc page name, Constants.CmndStrSep
        /// and the CAN.
        /// </summary>
        private string[] MapAccountRow(DataRow t) => new string[7]
        {
            "",
            (t.Field<object>("CAN")).ToString(),
            StringUtil.ConvertToInt((t.Field<object>("TIN")).ToString().PadLeft(9, '0')) == 0 ?  string.Empty: (t.Field<object>("TIN")).ToString().PadLeft(9, '0'),
            StringUtil.ConvertToInt((t.Field<object>("USDOT_NBR")).ToString().PadLeft(9, '0')) == 0 ?  string.Empty: (t.Field<object>("USDOT_NBR")).ToString().PadLeft(9, '0'),
            (t.Field<object>("BUS_NAME")).ToString(),
            (t.Field<object>("DBA_NAME")).ToString(),
            _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.AmendOrExtentAcc.ToString() + Constants.CmndStrSep + (t.Field<object>("CAN")).ToString())
        };
        #endregion CallFromJusrisdictionController
    }

}
