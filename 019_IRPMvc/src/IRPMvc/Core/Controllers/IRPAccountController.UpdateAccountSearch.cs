/*
 * Serves the account search behind the update-account flow. It renders an empty search page,
 * returns paged JSON rows for a jQuery DataTable, and, when a grid row is picked, loads that
 * account into the session context before redirecting to a menu page. Fillgridview and
 * searchEntClientDtos both query getDsAccountDtosForInquiry and pass -1 for any numeric criterion
 * that is not set. A second grid path lists only active clients, and GridSelect decrypts a row
 * token and hands it to IRPAccountSearch_Proceed. The remaining helpers build a SupplementVM from
 * an account model and map a customer info response into an EntClientDto with default flags and
 * addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using System.Data;
using Utility.Core.Models.IRPAccount;
using Utility.Core.Util;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using Utility.Core.Interface;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Http;
using GenServiceLayer.Standard.Util;
using Utility.Core.Models;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPMvc.Core.Controllers
{
    public partial class IRPAccountController : BaseController
    {
        /// <summary>
        /// Builds an empty search model, adds the default info message to ModelState for external
        /// users, and renders the UpdateAccount view with that model.
        /// </summary>
        private ActionResult UpdateAccountSearch()
        {
            UpdateAccountSearchVM mdlUpdateAccountSearch = new UpdateAccountSearchVM();
            SetDefaultInfoMessage();
            return View(ControllerConstants.DisplayPage.UpdateAccount.ToString(), mdlUpdateAccountSearch);
        }

        /// <summary>
        /// Runs only for non-internal users. It adds the GENWEBP13 message to a fresh AppErrors
        /// when extractErrors returns null, and copies the result into ModelState only when
        /// extractMessages returns non-null, so the view shows it as a model message.
        /// </summary>
        [NonAction]
        private void SetDefaultInfoMessage()
        {
            if (!webContext.IsInternal)
            {
                AppErrors appErrors = new AppErrors();
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GENWEBP13), false));
                }
                if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
        }

        /// <summary>
        /// Reads the search criteria from the posted form fields rather than from param. param
        /// supplies only the paging position, the sort and the sEcho echo value.
        /// </summary>
        public ActionResult Fillgridview(JQueryDataTableParamModel param)
        {
            UpdateAccountSearchVM mdlUpdateAccountSearch = new UpdateAccountSearchVM();
            // A blank field is passed as -1, the same value searchEntClientDtos uses for an unset
            // criterion. Non-numeric text is also passed as -1.
            int accountNo = (Request.Form["AccountNo"].ToString().Trim() == string.Empty) ? -1 : (int.TryParse(Request.Form["AccountNo"].ToString(), out int parsedAccountNo) ? parsedAccountNo : -1);
            int parentRin = (Request.Form["ParentRin"].ToString().Trim() == string.Empty) ? -1 : (int.TryParse(Request.Form["ParentRin"].ToString(), out int parsedParentRin) ? parsedParentRin : -1);
            int usdotno = (Request.Form["USDOT"].ToString().Trim() == string.Empty) ? -1 : (int.TryParse(Request.Form["USDOT"].ToString(), out int parsedUsdot) ? parsedUsdot : -1);
            int tin = (Request.Form["TIN"].ToString().Trim() == string.Empty) ? -1 : (int.TryParse(Request.Form["TIN"].ToString(), out int parsedTin) ? parsedTin : -1);
            string legalName = Request.Form["CustomerName"].ToString().Trim();
            string dbaName = Request.Form["DbaName"].ToString().Trim();
            // Passed by ref so the query service can return the full match count. That count feeds
            // both DataTables total fields below.
            int totalRecord = -1;
            int blockSize = Constants.UtilSettings.BlockSize;
            string sortExp = string.Empty;
            SortDirection sortdir = SortDirection.Asc;
            // Database column names listed in the same order as the data cells built below. Cell 0
            // is a blank column and has no entry here.
            string[] sortcol = new string[] { "CAN", "TIN", "USDOT_NBR", "BUS_NAME", "DBA_NAME" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortcol, out sortExp, out sortdir);
            // Falls back to sorting by CAN when no usable sort column arrives from the table.
            if (StringUtil.isBlank(sortExp))
            {
                sortExp = "CAN";
            }
            // Converts the row offset into a 1-based page number in units of BlockSize, using
            // integer division. With BlockSize 25, an iDisplayStart of 50 gives 50/25+1 = 3, and
            // an offset of 0 gives page 1.
            int requestedNoOfPage = param.iDisplayStart / Constants.UtilSettings.BlockSize + 1;
            // Argument order is account, parent RIN, TIN, USDOT, legal name, two empty strings,
            // DBA name, then the page, sort and block size. A blank name is passed as an empty
            // string, which does not narrow the search.
            DataSet dsAccount = _iAccountQueryService.getDsAccountDtosForInquiry(accountNo, parentRin, tin, usdotno, legalName, "", "", dbaName, requestedNoOfPage, sortExp, sortdir, blockSize, ref totalRecord);
            if (dsAccount.Tables[0].Rows.Count > 0)
            {
                mdlUpdateAccountSearch.isDisplayGrid = false;
            }
            // Turns each row into a string array: a blank first cell, the CAN, TIN and USDOT
            // left-padded to nine digits, the two names and a link token. TIN 12345 shows as
            // 000012345, and a TIN that pads to a zero value shows as an empty cell.
            var subset = dsAccount.Tables[0].AsEnumerable().Select(t => new[]
                {
                    "",
                    t.Field<object>("CAN").ToString(),
                    StringUtil.ConvertToInt(t.Field<object>("TIN").ToString().PadLeft(9, '0')) == 0 ? string.Empty :  t.Field<object>("TIN").ToString().PadLeft(9, '0'),
                    StringUtil.ConvertToInt(t.Field<object>("USDOT_NBR").ToString().PadLeft(9, '0')) == 0 ? string.Empty :  t.Field<object>("USDOT_NBR").ToString().PadLeft(9, '0'),
                    t.Field<object>("BUS_NAME").ToString(),
                    t.Field<object>("DBA_NAME").ToString(),
                    _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.IrpAgColinMenu.ToString() + Constants.CmndStrSep + t.Field<object>("CAN").ToString())
                });
            // Reply in the legacy DataTables field names. Both totals carry the service count.
            // isSucess is true only when that count exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecord,
                iTotalDisplayRecords = totalRecord,
                aaData = subset,
                isSucess = (totalRecord > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Loads the chosen grid account into the session context. It redirects to the
        /// IrpAgColinMenu page in every case, including when ModelState is invalid or no single
        /// match is found.
        /// </summary>
        public ActionResult UpdateAccountGrd_SelectedIndexChanged(UpdateAccountSearchVM mdlUpdateAccountSearch, IFormCollection? incommingFormCollection)
        {
            if (ModelState.IsValid)
            {
                // Clears binding results and rebinds the model from the request. Wait blocks until
                // the async bind finishes.
                ModelState.Clear();
                TryUpdateModelAsync(mdlUpdateAccountSearch).Wait();
                DataSet dsAccount = null;
                // The first '#'-separated part of grid_argument is taken as the account number.
                // The argument is used as posted, with no decryption step. ConvertToInt turns it
                // into the AccountNo that the search below uses.
                string[] grdColl = mdlUpdateAccountSearch.grid_argument.Split('#');
                mdlUpdateAccountSearch.AccountNo = grdColl[0].ToString().ConvertToInt();
                // Searches with AccountNo from the grid plus any other criteria the rebind put on
                // the model.
                dsAccount = searchEntClientDtos(mdlUpdateAccountSearch);
                if (dsAccount.Tables[0].Rows.Count > 0)
                {
                    // Only an exactly single match updates webContext with CAN, TIN, USDOT and DBA
                    // name. Zero or several matches leave the session values as they were.
                    if (dsAccount.Tables[0].Rows.Count == 1)
                    {
                        webContext.AccountNumber = StringUtil.ConvertToInt(dsAccount.Tables[0].Rows[0]["CAN"].ToString());
                        webContext.Tin = StringUtil.ConvertToInt(dsAccount.Tables[0].Rows[0]["TIN"].ToString());
                        webContext.UsdotNo = StringUtil.ConvertToInt(dsAccount.Tables[0].Rows[0]["USDOT_NBR"].ToString());
                        webContext.AccountName = dsAccount.Tables[0].Rows[0]["DBA_NAME"].ToString();
                    }
                }
            }
            return RedirectToAction("ProcessRequest", ControllerName, new { displayPage = ControllerConstants.DisplayPage.IrpAgColinMenu });
        }
        /// <summary>
        /// Runs page 1 of the inquiry, sorted by CAN ascending, with BlockSize rows per page. Null
        /// model fields become -1 for numbers and an empty string for names, the service's "not
        /// set" values.
        /// </summary>
        private DataSet searchEntClientDtos(UpdateAccountSearchVM mdlUpdateAccountSearch)
        {
            int account = -1;
            int tin = -1;
            int parentRIN = -1;
            int usdotno = -1;
            string legalName = string.Empty;
            string dbaName = string.Empty;
            int totalRec = -1;
            SortDirection sortDir = SortDirection.Asc;
            string sortExp = string.Empty;
            int blockSize = Constants.UtilSettings.BlockSize;

            sortExp = "CAN";
            sortDir = SortDirection.Asc;

            account = mdlUpdateAccountSearch.AccountNo.GetValueOrDefault(-1);
            parentRIN = mdlUpdateAccountSearch.ParentRin.GetValueOrDefault(-1);
            // TIN is a string on the model, so a null TIN is replaced by "-1" before ConvertToInt
            // turns it into the unset marker.
            tin = StringUtil.ConvertToInt(mdlUpdateAccountSearch.TIN ?? "-1");
            usdotno = mdlUpdateAccountSearch.USDOTNo.GetValueOrDefault(-1);
            legalName = mdlUpdateAccountSearch.LegalName ?? string.Empty;
            dbaName = mdlUpdateAccountSearch.DbaName ?? string.Empty;

            DataSet dsAccount = _iAccountQueryService.getDsAccountDtosForInquiry(account, parentRIN, tin, usdotno, legalName, "", "", dbaName, 1, sortExp, sortDir, blockSize, ref totalRec);
            return dsAccount;
        }

        /// <summary>
        /// Treats a null MVID as empty and returns an empty AppErrors for blank input. Otherwise a
        /// length other than nine adds GEN1352, labelled with lblParentRin. A value that
        /// ConvertToInt turns into 0 adds GEN1225 with the range 1 to 999999999. Both messages can
        /// be added for the same value, for example "0000" has the wrong length and converts to 0.
        /// </summary>
        public AppErrors validateMVID(string MVID)
        {
            AppErrors appErrors = new AppErrors();
            MVID = MVID ?? string.Empty;
            if (!StringUtil.isEmptyTrim(MVID))
            {
                if (MVID.Length != 9)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1352, new string[] { AppResources.lblParentRin }));
                }
                if (MVID.ConvertToInt() == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, new string[] { AppResources.lblBN, "1", "999999999" }));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Binds AccountSearchVM from the request and returns the matching active clients as
        /// DataTables JSON. The whole filtered list goes back in one reply, whatever paging
        /// position param carries.
        /// </summary>
        public ActionResult getCustomerListForAccountSearch(JQueryDataTableParamModel param)
        {
            AccountSearchVM accountSearchVM = new AccountSearchVM();

            this.TryUpdateModelAsync(accountSearchVM).Wait();

            int can = -1;
            int mvid = -1;
            int nsccu = -1;

            can = accountSearchVM.AccountNo ?? -1;
            nsccu = accountSearchVM.NSCNu ?? -1;
            // MVID stays -1 when blank. A non-numeric MVID makes int.TryParse set mvid to 0, not
            // -1.
            if (!StringUtil.isEmptyTrim(accountSearchVM.MVID))
            {
                int.TryParse(accountSearchVM.MVID, out mvid);
            }
            int blockSize = Constants.UtilSettings.BLOCK_SIZE.ConvertToInt();
            int totalRec = -1;
            // The entered account number is passed through getCan, and its result is what the
            // client lookup uses as the CAN criterion.
            int irpCan = _iAccountQueryService.getCan(can);
            // Keeps only clients whose status is "A", compared without case, sorted by CAN
            // descending and materialized, so totalRec is the count after filtering.
            var clients = _iCustomerQueryService.getClientsDetByMultiFields(mvid, nsccu, irpCan, string.Empty, string.Empty).Where(x => x.clientStatus.equalsIgnoreCase("A")).OrderByDescending(x => x.can).ToList();
            totalRec = clients.Count;
            // The last cell is the encrypted token of can#tin#usdotNo, URL-encoded. GridSelect
            // decodes it, decrypts it and splits it in that order. TIN or USDOT values of 0 are
            // shown as empty cells but kept in the token.
            var subset = (from x in clients.AsEnumerable()
                          select new[]
                          {
                                "",
                                 x.can.ToString(),
                                 x.tin.ToString()== "0"?string.Empty:   x.tin.ToString(),
                                 x.usdotNo.ToString()== "0"?string.Empty:   x.usdotNo.ToString(),
                                 x.bussClient.BussName,
                                 x.bussClient.dbaName,
                                 System.Web.HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(x.can.ToString() + "#" + x.tin.ToString() + "#" + x.usdotNo.ToString())).ToString()
                         });

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRec,
                iTotalDisplayRecords = totalRec,
                aaData = subset,
                isSucess = (totalRec > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Marked NonAction, so routing does not expose it as an endpoint. It rebuilds a search
        /// model from the posted grid_argument token and passes it to IRPAccountSearch_Proceed.
        /// </summary>
        [NonAction]
        public ActionResult GridSelect()
        {
            ActionResult actionResult = null;
            AccountSearchVM AccountSearchVM = new AccountSearchVM();
            ModelState.Clear();
            // Reverses the encoding from getCustomerListForAccountSearch: URL-decode, then
            // decrypt, then split on '#'. The second and third parts are then read as MVID and
            // NSCNu.
            string[] grdColl = _serviceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.UrlDecode(Request.Form["grid_argument"])).ToString().Split('#');
            // Convert.ToInt32 throws on an empty or non-numeric part, so a malformed token fails
            // here rather than producing -1.
            int can = Convert.ToInt32(grdColl[0].ToString());
            string mvid = grdColl[1].ToString();
            int nsccu = Convert.ToInt32(grdColl[2].ToString());
            AccountSearchVM.AccountNo = can;
            AccountSearchVM.MVID = mvid;
            // NSCNu is set only for positive values. A 0 from the token leaves it null on the
            // model.
            if (nsccu > 0)
            {
                AccountSearchVM.NSCNu = nsccu;
            }
            actionResult = IRPAccountSearch_Proceed(AccountSearchVM);
            return actionResult;
        }

        /// <summary>
        /// Returns the model's existing supplementVM instance as it is when one is attached.
        /// Otherwise it builds a new one with SupplementNo 0, Tin taken from ParentRin, an
        /// upper-cased description from the session and the VEHICLE module.
        /// </summary>
        public static SupplementVM CopySupplementVMData(AccountDetailVM model, WebSessionContext webContext)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            else
            {
                SupplementVM supplementVM = new SupplementVM();
                supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
                supplementVM.SupplementNo = 0;
                supplementVM.Tin = StringUtil.ConvertToInt(model.ParentRin);
                supplementVM.USDOTNo = StringUtil.ConvertToInt(model.USDOTNo);
                supplementVM.DBA = model.DBA;
                supplementVM.FleetType = string.Empty;
                supplementVM.SupplementEffDate = string.Empty;
                supplementVM.SupplementDesc = webContext.SupplementDescHeader.ToUpper();
                supplementVM.RegistrantName = model.LegalName;
                supplementVM.ModulesName = "VEHICLE";
                return supplementVM;
            }
        }

        /// <summary>
        /// Loads the stored client record for the given CAN through the customer query service.
        /// </summary>
        private EntClientDto CollectEntFromDatabase(int CAN)
        {
            EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(CAN);
            return entClientDto;
        }

        /// <summary>
        /// Maps a customer info response onto a new EntClientDto. It sets fixed defaults for flags
        /// and dates, derives short names, picks a contact, and builds up to two addresses.
        /// </summary>
        private EntClientDto FillFromInfoVo(Utility.Standard.Vo.MCE.CustomerInfoResponseVo customerInfoVo)
        {
            EntClientDto entClientDto = new EntClientDto();

            string noPhyAddr = " ";
            List<EntClientAddressDto> addresses = new List<EntClientAddressDto>();
            EntClientAddressDto phyAddress = new EntClientAddressDto();
            EntClientAddressDto mailAddress = new EntClientAddressDto();
            DateTime effDate = DateTime.Now;

            // The CAN comes from the session's AccountNumber, not from the response. It is set
            // only when CustomerID is non-blank, along with OwnerRin parsed from that ID.
            if (customerInfoVo.customer.CustomerID.ToString().Trim().Length > 0)
            {
                entClientDto.setCan(webContext.AccountNumber);
                entClientDto.OwnerRin = StringUtil.ConvertToInt(customerInfoVo.customer.CustomerID.ToString().Trim());
            }

            // USDOT is written both through the property and through the setter, and both get the
            // same parsed value.
            if (customerInfoVo.customer.USDOT != null && customerInfoVo.customer.USDOT.ToString().Trim().Length > 0)
            {
                entClientDto.usdotNo = StringUtil.ConvertToInt(customerInfoVo.customer.USDOT.ToString().Trim());
                entClientDto.setUsdotNo(StringUtil.ConvertToInt(customerInfoVo.customer.USDOT.ToString().Trim()));
            }

            // Fixed defaults for a newly mapped client: escrow allowed, English credentials,
            // status "A", "N" for the bankruptcy, prepaid and cash-only flags, and
            // DateTime.MinValue for the bankruptcy and bad-check dates.
            entClientDto.setLastUpdUserId(webContext.UserId);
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
            entClientDto.setComment("");
            entClientDto.ContactSupervisorF = "";
            entClientDto.setDupCan(0);
            entClientDto.setRetentionDate(DateTime.Now);
            entClientDto.clientStatus = "A";
            entClientDto.tinType = "";
            // FEIN becomes 0 when blank. Otherwise Convert.ToInt32 parses it and throws on
            // non-numeric text or a value above int range.
            entClientDto.tin = !StringUtil.isNotBlank(customerInfoVo.customer.FEIN) ? 0 : Convert.ToInt32(customerInfoVo.customer.FEIN.ToString().Trim());
            // Carrier type is "C" only when both USDOT and TIN are positive. For example, USDOT
            // 123 with TIN 0 gives "O".
            entClientDto.carrierType = entClientDto.usdotNo > 0 && entClientDto.tin > 0 ? "C" : "O";
            entClientDto.regType = "C";
            entClientDto.Bond_Nbr = "0";

            entClientDto.bussClient = new BusinessClientDto();
            entClientDto.bussClient.setEfiler("");
            entClientDto.bussClient.BussName = customerInfoVo.customer.LegalName == null ? string.Empty : customerInfoVo.customer.LegalName.ToString().Trim();
            entClientDto.bussClient.dbaName = customerInfoVo.customer.DBAName == null ? string.Empty : customerInfoVo.customer.DBAName.ToString().Trim();
            entClientDto.bussClient.IrpJur = "";
            entClientDto.bussClient.IftaJur = "";
            entClientDto.bussClient.MobileIND = Constants.UtilSettings.MobileIntegration ? "Y" : "N";
            entClientDto.bussClient.ApVendorId = "";

            // The legal name is split on commas, each piece is passed through
            // Acronym.getAcronymOf, and the pieces are rejoined with commas. The result is cut to
            // 20 characters.
            entClientDto.bussClient.busShortName = customerInfoVo.customer.LegalName == null ? string.Empty : StringUtil.join(customerInfoVo.customer.LegalName.ToString().Trim().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(), ',');
            if(entClientDto.bussClient.busShortName.Length > 20)
            {
                entClientDto.bussClient.busShortName = entClientDto.bussClient.busShortName.Substring(0, 20);
            }
            // Takes the first contact whose ContactType matches the session ApplicationType,
            // ignoring case. With no match, the phone, fax, contact-name and email fields stay
            // unset.
            Utility.Standard.Vo.MCE.Contact contact = customerInfoVo.customer.Contacts.FirstOrDefault(i => i.ContactType.equalsIgnoreCase(webContext.ApplicationType));
            if (contact != null)
            {
                entClientDto.bussClient.busPhone = contact.PhoneNumber == null ? string.Empty : contact.PhoneNumber.ToString().Trim();
                entClientDto.bussClient.cellNo = contact.OtherPhoneNumber == null ? string.Empty : contact.OtherPhoneNumber.ToString().Trim();
                entClientDto.bussClient.busFax = contact.FaxNumber == null ? string.Empty : contact.FaxNumber.ToString().Trim();
                entClientDto.bussClient.contactName = contact.ContactName == null ? string.Empty : contact.ContactName.ToString().Trim();
                entClientDto.bussClient.emailId = contact.Email == null ? string.Empty : contact.Email.ToString().Trim();
            }
            // The same acronym rule as the legal short name, but the DBA name is not trimmed
            // before splitting and the cap is 30 characters.
            entClientDto.bussClient.DbaShortName = customerInfoVo.customer.DBAName == null ? string.Empty : StringUtil.join(customerInfoVo.customer.DBAName.ToString().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(), ',');
            if (entClientDto.bussClient.DbaShortName.Length > 30)
            {
                entClientDto.bussClient.DbaShortName = entClientDto.bussClient.DbaShortName.Substring(0, 30);
            }
            entClientDto.setClientAppType(noPhyAddr);
            // TIN is set again here, using the StringUtil.isEmpty check instead of isNotBlank and
            // parsing the FEIN without trimming.
            entClientDto.tin = StringUtil.isEmpty(customerInfoVo.customer.FEIN) == true ? 0 : Convert.ToInt32(customerInfoVo.customer.FEIN.ToString());
            entClientDto.setTinType("");
            entClientDto.setClientStatus("A");

            // Addresses are picked by type label, ignoring case: the first "Physical" and the
            // first "Mailing Address" entry. Either may be null.
            Utility.Standard.Vo.MCE.Address pAddresses = customerInfoVo.customer.Address.FirstOrDefault(i => i.AddressType.equalsIgnoreCase("Physical"));
            Utility.Standard.Vo.MCE.Address mAddresses = customerInfoVo.customer.Address.FirstOrDefault(i => i.AddressType.equalsIgnoreCase("Mailing Address"));
            if (pAddresses != null)
            {
                phyAddress.addrType = "P";

                phyAddress.setAddrlineOne(pAddresses.AddressLine1 == null ? string.Empty : pAddresses.AddressLine1.ToString());
                phyAddress.setAddrlineTwo(string.Empty);
                string jurisdiction = pAddresses.Jurisdiction == null ? string.Empty : pAddresses.Jurisdiction;
                phyAddress.setJuris(jurisdiction);
                // In the base jurisdiction the response CountyCode is used first. A non-null
                // Country then replaces it with the FIPS code of a matching county record, or with
                // an empty string when none matches.
                if (jurisdiction.equalsIgnoreCaseOr(new string[] { Constants.UtilSettings.BaseJuris }))
                {
                    phyAddress.setCity(pAddresses.City == null ? string.Empty : pAddresses.City.ToString().Trim());
                    phyAddress.setZip(pAddresses.ZipCode == null ? string.Empty : pAddresses.ZipCode.ToString().Trim());
                    phyAddress.setCounty(GetCityRelated(pAddresses.City, pAddresses.Jurisdiction));
                    phyAddress.countyCd = pAddresses.CountyCode == null ? string.Empty : pAddresses.CountyCode.ToString().Trim();
                    if (pAddresses.Country != null)
                    {
                        var country = _cdCountyQueryService.getCdCountyDtoByName(pAddresses.Country);
                        if(country != null)
                            phyAddress.countyCd = country.FipsCntyCd.ToString();
                        else
                        {
                            phyAddress.countyCd = string.Empty;
                        }
                    }
                }
                else
                {
                    phyAddress.setCity(pAddresses.City == null ? string.Empty : pAddresses.City.ToString().Trim());
                    phyAddress.setZip(pAddresses.ZipCode == null ? string.Empty : pAddresses.ZipCode.ToString().Trim());
                    phyAddress.setCounty(GetCityRelated(pAddresses.City, pAddresses.Jurisdiction));
                    phyAddress.countyCd = string.Empty;
                    if (pAddresses.Country != null)
                    {
                        var country = _cdCountyQueryService.getCdCountyDtoByName(pAddresses.Country);
                        if (country != null)
                            phyAddress.countyCd = country.FipsCntyCd.ToString();
                        else
                            phyAddress.countyCd = string.Empty;
                    }
                }
                phyAddress.setCountry(pAddresses.Country == null ? string.Empty : pAddresses.Country);
                phyAddress.ValidAddressInd = "V";
                // The address is marked "N" instead of "V" only when the base jurisdiction is ID
                // and line one is the no-physical-address placeholder text.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && (StringUtil.equalsIgnoreCase(phyAddress.addrlineOne, "**NO PHYSICAL ADDRESS**") == true))
                {
                    phyAddress.ValidAddressInd = "N";
                }

                // Effective and expiry dates are both the single timestamp captured when the
                // method started.
                phyAddress.setAddEffDate(effDate);
                phyAddress.setAddExpDate(effDate);
                addresses.Add(phyAddress);
            }

            // A mailing address is added only when at least one of line one, city, jurisdiction,
            // zip or country is non-blank.
            if (mAddresses != null && ((StringUtil.isNotBlank(mAddresses.AddressLine1) || StringUtil.isNotBlank(mAddresses.City) || StringUtil.isNotBlank(mAddresses.Jurisdiction) || StringUtil.isNotBlank(mAddresses.ZipCode) || StringUtil.isNotBlank(mAddresses.Country)) || StringUtil.isNotBlank(mAddresses.Country)))
            {
                mailAddress = new EntClientAddressDto();
                mailAddress.addrType = "M";
                mailAddress.setAddrlineOne(mAddresses.AddressLine1 == null ? string.Empty : mAddresses.AddressLine1.ToString());
                mailAddress.setAddrlineTwo(string.Empty);
                string jurisdiction = mAddresses.Jurisdiction == null ? string.Empty : mAddresses.Jurisdiction;
                // In the base jurisdiction a county lookup miss keeps the response CountyCode. The
                // physical branch clears it to an empty string in the same case.
                if (jurisdiction.equalsIgnoreCaseOr(new string[] { Constants.UtilSettings.BaseJuris }))
                {
                    mailAddress.setCity(mAddresses.City == null ? string.Empty : mAddresses.City.ToString().Trim());
                    mailAddress.setZip(mAddresses.ZipCode == null ? string.Empty : mAddresses.ZipCode.ToString().Trim());
                    mailAddress.county = GetCityRelated(mAddresses.City, mAddresses.Jurisdiction);
                    mailAddress.countyCd = mAddresses.CountyCode == null ? string.Empty : mAddresses.CountyCode.ToString().Trim();
                    mailAddress.AttnTo = string.Empty;
                    
                        if (mAddresses.Country != null)
                        {
                            var country = _cdCountyQueryService.getCdCountyDtoByName(mAddresses.Country);
                        if (country != null)
                            mailAddress.countyCd = country.FipsCntyCd.ToString();
                    }
                }
                else
                {
                    mailAddress.setCity(mAddresses.City == null ? string.Empty : mAddresses.City.ToString().Trim());
                    mailAddress.setZip(mAddresses.ZipCode == null ? string.Empty : mAddresses.ZipCode.ToString().Trim());
                    mailAddress.county = GetCityRelated(mAddresses.City, mAddresses.Jurisdiction);
                    mailAddress.countyCd = string.Empty;
                    mailAddress.AttnTo = string.Empty;
                    if (mAddresses.Country != null)
                    {
                        var country = _cdCountyQueryService.getCdCountyDtoByName(mAddresses.Country);
                        if (country != null)
                            mailAddress.countyCd = country.FipsCntyCd.ToString();
                        else
                            mailAddress.countyCd = string.Empty;
                    }
                }
                // The jurisdiction is set from the raw response value here, while the physical
                // branch passes the null-replaced value.
                mailAddress.setJuris(mAddresses.Jurisdiction);
                mailAddress.setCountry(mAddresses.Country == null ? string.Empty : mAddresses.Country);
                mailAddress.ValidAddressInd = "V";
                mailAddress.setAddEffDate(effDate);
                mailAddress.setAddExpDate(effDate);
                addresses.Add(mailAddress);
            }

            // The list holds zero, one or two addresses, with the physical address first when both
            // are present.
            entClientDto.setAddress(addresses);
            return entClientDto;
        }
    }
}
