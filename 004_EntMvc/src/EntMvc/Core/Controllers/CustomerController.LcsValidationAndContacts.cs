/*
 * Serves grid data and registrant lookups for the customer screens. getLicSuppInvDetails and
 * getCustomerListForInsert answer data-table posts with rows as JSON, and
 * CustomerSearch_GridSelect decrypts a chosen row's key, stores its CAN in webContext and
 * redirects to the details page. setLcsValues fills a CustomerDetailsVM from the GetRegistrantInfo
 * call and then calls makeAddressParsing to strip jurisdiction suffixes from cities. validateLcs
 * compares the model with that same call. The document and contact helpers turn model sections
 * into DTOs stamped with webContext's account, user and office, so their output depends on what
 * webContext holds when they run.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenOutbound.Standard.UICService.Service.IQuery;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using Utility.Core;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.GRATIS;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Customer;
using Utility.Core.MVC;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Routing;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// A single static logger, used by every part of this partial controller.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CustomerController));

        /// <summary>
        /// Returns one page of rows from getInvoicedLicSuppementInfo for the posted account as
        /// eight display strings per row, with the total count filled through ref.
        /// </summary>
        public ActionResult getLicSuppInvDetails(JQueryDataTableParamModel param)
        {
            // A blank AccountNo becomes 0; any other text that is not a whole number makes
            // Convert.ToInt32 throw.
            int accountNumber = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32((string)Request.Form["AccountNo"]);
            DataSet result = null;
            int totalCount = -1;
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.ASC;

            // The database column names the sort helper may choose the sort expression from; when
            // it yields none, the list is sorted by LIC_ID.
            string[] arrSortExpArr = new string[]{"LIC_ID", "LIC_EXP_CCYY","SUP_NBR","LIC_TYPE","SUP_TYPE_IND","SUP_STAT_IND","INVOICE_AMT_DUE_USD","INVOICE_DT"};
            _CoreUtil.getSortExpressionsForDataTable(Request, param, arrSortExpArr, out sortExpression, out sortDirection);
            if (sortExpression.isBlank())
            {
                sortExpression = "LIC_ID";
            }

            // The service expects a 1-based page number: iDisplayStart 20 with iDisplayLength 10
            // gives page 3. A display length that converts to 0 would make this division throw.
            int pageNumber = ((param.iDisplayStart) / param.iDisplayLength.ConvertToInt()) + 1;
            int pageSize = param.iDisplayLength.ConvertToInt();
            // Status descriptions come from the "SUPPSTS" code table in the user's language. Each
            // row's SUP_STAT_IND is looked up with the indexer, so a status missing from this
            // dictionary throws KeyNotFoundException.
            Dictionary<string, string> supplementStatusDictionary = _CodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref);
            result = _dashboardQueryService.getInvoicedLicSuppementInfo(accountNumber, 0, pageNumber, sortExpression, sortDirection, pageSize, ref totalCount);
            // With no rows, aaData is sent as a bare object rather than a list.
            dynamic resultValues = new object();
            // LIC_ID and SUP_NBR are padded to three characters with leading zeros, and the amount
            // is shown with two decimals (12.5 becomes "12.50"). A null licence or supplement
            // number becomes an empty string before padding.
            if (result.Tables[0].Rows.Count > 0)
                resultValues = (from t in result.Tables[0].AsEnumerable()
                                select new string[]
                                {
                                    (t.Field<object>("LIC_ID") ?? string.Empty).ToString().leftPad(3, '0'),
                                    t.Field<object>("LIC_EXP_CCYY").ToString(),
                                    t.Field<object>("LIC_TYPE").ToString(),
                                    (t.Field<object>("SUP_NBR") ?? string.Empty).ToString().leftPad(3, '0'),
                                    t.Field<object>("SUP_TYPE_IND").ToString(),
                                    t.Field<object>("SUP_STAT_IND").ToString() + " - " + supplementStatusDictionary[t.Field<object>("SUP_STAT_IND").ToString()],
                                    t.Field<object>("INVOICE_AMT_DUE_USD").ToString().ConvertToDecimal().ToString("0.00"),
                                    StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("INVOICE_DT")))
                                });
            // Both totals carry the same count. hasExcessRecords is true once the count passes
            // CLIENT_SIDE_MAX_RECORDS; getCustomerList sends the same flag as isMaxRecordReached.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = resultValues,
                hasExcessRecords = (totalCount > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }



        /// <summary>
        /// Searches by customer name alone and returns every match at once, without paging. param
        /// supplies only sEcho. The rows have the same shape as getCustomerList's: an empty first
        /// column, CAN, parent RIN, business name and the encrypted key.
        /// </summary>
        public ActionResult getCustomerListForInsert(JQueryDataTableParamModel param)
        {
            logger.debug("Exiting CustomerController.getCustomerListForInsert()");
            string custName = Request.Form["CustomerName"].ToString().Trim();
            int totalCount = -1;
            IEntClientQueryService sQuery = _entClientQueryService;
            List<EntClientDto> searchResult = sQuery.getClientsDetByMultiFields(0, 0, 0, "", "", custName.ToString());
            // totalCount is simply the number of matches, so both totals equal the number of rows
            // sent.
            totalCount = searchResult.Count();
            var customerSearchVMValues = new string[searchResult.Count()][];
            int count = 0;
            foreach (EntClientDto row in searchResult)
            {
                // The key joins CAN, legacy IRP number and registration type with "#" in this
                // order, because CustomerSearch_GridSelect reads them back as values[0], values[1]
                // and values[2].
                customerSearchVMValues[count] = new string[] {
                    "",
                    row.can.ToString (),
                    row.ParentRin.ToString (),
                    row.bussClient.BussName == null ? "" : Convert.ToString(row.bussClient.BussName),
                    _ServiceUtil.getCelticEncrypted(row.can.ToString () + "#" +
                                                          row.LegacyIRPNo.ToString() + "#" +
                                                          row.regType.ToString())

                };
                count += 1;
            }
            logger.debug("Exiting CustomerController.getCustomerListForInsert()");
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = customerSearchVMValues,
                hasExcessRecords = (totalCount > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Handles a row click on a search grid. Only the "CustomerInsertGrid" target sets a
        /// result; any other target returns the null ret. An invalid ModelState shows the inquiry
        /// page again.
        /// </summary>
        ActionResult CustomerSearch_GridSelect(CustomerSearchVM model)
        {
            logger.debug("Entering CustomerController.CustomerSearch_GridSelect()");
            ActionResult ret = null;
            if (ModelState.IsValid)
            {
                switch (model.grid_target)
                {
                    case "CustomerInsertGrid":
                        string strDecrypted = _ServiceUtil.getCelticDecrypted(model.grid_argument); // Encrypted----"CAN#LEGACY_CUST_ID#REG_TYPE".
                        // A key without two "#" separators leaves fewer than three parts, and
                        // indexing values[1] or values[2] then throws.
                        string[] values = strDecrypted.Split('#');
                        MnFrmCustomerInqDto frmCustomerInqDto = new MnFrmCustomerInqDto();
                        frmCustomerInqDto.CustId = values[1];
                        // A registration type matching "I" keeps "I"; any other value becomes "B".
                        frmCustomerInqDto.CustType = ((values[2].equalsIgnoreCaseOr("I")) ? "I" : "B");

                        AppErrors appErrors = new AppErrors();
                        if (AppUtil.extractErrors(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                            model.IsDisplayGrid = true;
                            ret = View(ControllerConstants.DisplayPage.CustomerInquiry.ToString(), model);
                        }
                        else
                        {
                            // The CAN is stored in webContext because the redirect carries only
                            // displayPage. The details page loaded through ProcessRequest finds
                            // the account there.
                            webContext.AccountNumber = values[0].ConvertToInt();
                            ret = RedirectToAction("ProcessRequest", ControllerName, new { displayPage = ControllerConstants.DisplayPage.CustomerDetails.ToString() });
                        }

                        break;
                }
            }
            else
            {
                ret = View(ControllerConstants.DisplayPage.CustomerInquiry.ToString(), model);
            }
            logger.debug("Exiting CustomerController.CustomerSearch_GridSelect()");
            return ret;
        }

        private AppErrors validateLcs(CustomerDetailsVM model, AppErrors errors)
        {
            UICInput input = null;
            UICOutput output = null;
            LcsGetRegistrantInfoRequest request = new LcsGetRegistrantInfoRequest
            {
                rin = int.Parse(model.ParentRin),
                dl = "",
            };
            input = new UICInput
            {
                ParameterDto = request,
                InterfaceName = "VELLENOService",
                UNAME = webContext.UserId,
                OperationName = "GetRegistrantInfo"
            };
            output = _iUICConnectorQueryService.execute(input, webContext.ToSessionContext());
            errors = output.AppErrors;
            LcsRegDto LcsDtoTobeValidated = (LcsRegDto)output.ResponseDto;
            // With no registrant returned, no comparison runs and only the service's errors are
            // reported.
            if (LcsDtoTobeValidated != null)
            {
                // Addressess must hold at least two entries, because index 1 is read
                // unconditionally below.
                if (!StringUtil.equalsIgnoreCase(model.Addressess[0].Jur, LcsDtoTobeValidated.Jur?.ToString()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT82", AppResources.lblPhysicalAddress, AppResources.lblJur, LcsDtoTobeValidated.Jur));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[0].AddrLine1, LcsDtoTobeValidated.AddrLine1?.ToString()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT82",AppResources.lblPhysicalAddress, AppResources.lblAddressLine1, LcsDtoTobeValidated.AddrLine1));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[0].Zip, LcsDtoTobeValidated.PostalCode?.ToString()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT82",AppResources.lblPhysicalAddress, AppResources.lblPostalZipCode, LcsDtoTobeValidated.PostalCode));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[0].City, LcsDtoTobeValidated.City?.ToString()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT82",AppResources.lblPhysicalAddress, AppResources.lblCity, LcsDtoTobeValidated.City));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[1].Jur, LcsDtoTobeValidated.MailJur?.ToString()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT82", AppResources.lblMailingAddress, AppResources.lblJur, LcsDtoTobeValidated.MailJur));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[1].AddrLine1, LcsDtoTobeValidated.MailAddrLine1?.ToString()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT82", AppResources.lblMailingAddress, AppResources.lblAddressLine1, LcsDtoTobeValidated.MailAddrLine1));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[1].Zip, LcsDtoTobeValidated.MailPostalCode?.ToString()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT82", AppResources.lblMailingAddress, AppResources.lblPostalZipCode, LcsDtoTobeValidated.MailPostalCode));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[1].City, LcsDtoTobeValidated.MailCity?.ToString()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT82", AppResources.lblMailingAddress, AppResources.lblCity, LcsDtoTobeValidated.MailCity));
                }
                if (!StringUtil.equalsIgnoreCase(model.LegalName, LcsDtoTobeValidated.Name?.ToString()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT82", AppResources.lblLegalName, AppResources.lblLegalName, LcsDtoTobeValidated.Name));
                }
                // The service's CvorInd maps to "C" when true and "R" when false, and that letter
                // is what CvorRinTypeID is compared with.
                if (!StringUtil.equalsIgnoreCase(model.CvorRinTypeID, LcsDtoTobeValidated.CvorInd ? "C" : "R"?.ToString()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT82", AppResources.lblRinType, AppResources.lblRinType, LcsDtoTobeValidated.CvorInd ? "C" : "R"));
                }
                if (!StringUtil.equalsIgnoreCase(model.DBA, LcsDtoTobeValidated.OperatingAs?.ToString()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT82", AppResources.lblOperatingAs, AppResources.lblOperatingAs, LcsDtoTobeValidated.OperatingAs));
                }
                // Compared as text, so a zero-padded ParentRin such as "000012345" does not equal
                // the service's "12345".
                if (!StringUtil.equalsIgnoreCase(model.ParentRin, LcsDtoTobeValidated.Rin.ToString()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCLT82", AppResources.lblParentRin, AppResources.lblParentRin, LcsDtoTobeValidated.Rin.ToString()));
                }
            }


            _CoreUtil.setModelErrors(errors, ModelState);


            return errors;

        }

        /// <summary>
        /// Fetches the registrant for rinNo and, when one comes back, overwrites the parent RIN,
        /// both addresses, DBA, legal name and RIN type in the model. It then calls
        /// makeAddressParsing to split jurisdiction suffixes out of the cities. isRinVerified is
        /// set to false when there is no output or no response, and to true only when
        /// webContext.ParentRin is above 0.
        /// </summary>
        private void setLcsValues(CustomerDetailsVM model, int rinNo)
        {
            logger.debug("Entering CustomerController.setLcsValues()");
            logger.debug("Entering CustomerController.setLcsValues()");
            AppErrors errors = new AppErrors();
            UICInput input = null;
            UICOutput output = null;

            LcsGetRegistrantInfoRequest request = new LcsGetRegistrantInfoRequest
            {
                rin = rinNo,
                dl = "",
                messageType = MessageType.CVOR_REINSTATE_VERIFY
            };
            input = new UICInput
            {
                ParameterDto = request,
                InterfaceName = "VELLENOService",
                UNAME = webContext.UserId,
                OperationName = "GetRegistrantInfo"
            };
            output = _iUICConnectorQueryService.execute(input, webContext.ToSessionContext());
            if (output != null)
            {
                errors = output.AppErrors;
                var modelErrors = this.ModelState.Values.Select(a => a.Errors).ToList();
                if (output.ResponseDto != null)
                {
                    LcsRegDto LcsDto = (LcsRegDto)output.ResponseDto;
                    var modelErrors2 = this.ModelState.Values.Select(a => a.Errors).ToList();
                    if (LcsDto != null)
                    {
                        model.ParentRin = rinNo.ToString();
                        model.Addressess[0].Jur = LcsDto.Jur?.ToString();
                        model.Addressess[0].AddrLine1 = LcsDto.AddrLine1?.ToString();
                        model.Addressess[0].AddrLine2 = "";
                        model.Addressess[0].Zip = LcsDto.PostalCode?.ToString();
                        model.Addressess[0].City = LcsDto.City?.ToString();
                        // The physical country is derived from the jurisdiction rather than taken
                        // from the service.
                        model.Addressess[0].Country = AppUtil.getCountryCode(LcsDto.Jur?.ToString());

                        if (LcsDto.MailAddrLine1 != null)
                        {
                            model.Addressess[1].AddrLine1 = LcsDto.MailAddrLine1;
                        }
                        else
                        {
                            model.Addressess[1].AddrLine1 = "";
                        }

                        if (LcsDto.MailJur != null)
                        {
                            model.Addressess[1].Jur = LcsDto.MailJur;
                            model.Addressess[1].Country = AppUtil.getCountryCode(LcsDto.MailJur);
                        }
                        else
                        {
                            model.Addressess[1].Jur = LcsDto.MailJur;
                            model.Addressess[1].Country = "";
                        }
                        if (LcsDto.MailPostalCode != null)
                        {
                            model.Addressess[1].Zip = LcsDto.MailPostalCode;
                        }
                        else
                        {
                            model.Addressess[1].Zip = "";
                        }
                        model.Addressess[1].AddrLine2 = "";
                        if (LcsDto.MailCity != null)
                        {
                            model.Addressess[1].City = LcsDto.MailCity;
                        }
                        else
                        {
                            model.Addressess[1].City = "";
                        }

                        model.DBA = LcsDto.OperatingAs;
                        // When webContext carries a parent RIN, the model's RIN is rewritten as
                        // nine digits, so 12345 becomes "000012345".
                        if (webContext.ParentRin > 0)
                        {
                            model.ParentRin = LcsDto.Rin.ToString("000000000");
                            model.isRinVerified = true;
                        }
                        model.LegalName = LcsDto.Name;
                        model.CvorRinTypeID = LcsDto.CvorInd ? "C" : "R";
                        makeAddressParsing(model);
                    }
                }
                else
                {
                    model.isRinVerified = false;
                }
                // Service errors reach ModelState only when none of them mentions "ERR568". If one
                // does, the whole set is left out of the page, not just that message.
                if (errors.IrpError != null && errors.IrpError.Length != 0)
                {
                    AppError ss = errors.getIrpError().Where(a => a.Message.Contains("ERR568")).FirstOrDefault();
                    if (ss == null)
                    {
                        _CoreUtil.setModelErrors(errors, ModelState);
                    }

                }

            }
            else
            {
                model.isRinVerified = false;
            }
            logger.debug("Exiting CustomerController.setLcsValues()");
        }

        /// <summary>
        /// Strips trailing suffixes from both cities. A suffix is " USA", or a space and two
        /// letters equal to the address's jurisdiction. For example, physical city "Buffalo NY USA"
        /// with Jur "NY" loses " USA", then " NY", ending as "Buffalo" with the country taken from
        /// getCountryCode("NY").
        /// </summary>
        private void makeAddressParsing(CustomerDetailsVM model)
        {
            logger.debug("Entering CustomerController.makeAddressParsing()");
            string PhyCity = (model.Addressess[0].City ?? string.Empty).Trim();
            string MailCity = (model.Addressess[1].City ?? string.Empty).Trim();
            string LastCode = string.Empty;
            string MailLastCode = string.Empty;
            // A city needs more than three characters before the four-character " USA" test runs.
            // Replace removes every occurrence of the matched text, not only the one at the end.
            if (StringUtil.isNotEmpty(PhyCity) && PhyCity.Length > 3)
            {
                LastCode = PhyCity.Substring(Math.Max(0, PhyCity.Length - 4));
                if (LastCode.Substring(0, 1) == " " && StringUtil.equalsIgnoreCase(LastCode.Substring(1, 3), "USA"))
                {
                    model.Addressess[0].City = model.Addressess[0].City.Replace(LastCode, string.Empty);
                }


            }

            // The city is read again after the " USA" step, so the jurisdiction test sees the
            // shortened value.
            PhyCity = (model.Addressess[0].City ?? string.Empty).Trim();
            if (StringUtil.isNotEmpty(PhyCity) && PhyCity.Length > 2)
            {
                PhyCity = PhyCity.Substring(Math.Max(0, PhyCity.Length - 3));
                // The suffix must equal the jurisdiction already in the model. Assigning Jur from
                // it keeps the same value, and the country is derived anew from it.
                if (PhyCity.Substring(0, 1) == " " && StringUtil.equals(model.Addressess[0].Jur, PhyCity.Substring(1, 2)))
                {
                    model.Addressess[0].City = model.Addressess[0].City.Replace(PhyCity, string.Empty);
                    model.Addressess[0].Jur = PhyCity.Substring(1, 2);
                    model.Addressess[0].Country = AppUtil.getCountryCode(model.Addressess[0].Jur);
                }
            }
            // For the mailing address, any city longer than three characters gets a country here:
            // "US" after removing " USA", otherwise "CA". The jurisdiction step below can
            // overwrite it.
            if (StringUtil.isNotEmpty(MailCity) && MailCity.Length > 3)
            {
                MailLastCode = MailCity.Substring(Math.Max(0, MailCity.Length - 4));
                if (MailLastCode.Substring(0, 1) == " " && StringUtil.equalsIgnoreCase(MailLastCode.Substring(1, 3), "USA"))
                {
                    model.Addressess[1].City = model.Addressess[1].City.Replace(MailLastCode, string.Empty);
                    model.Addressess[1].Country = "US";
                }
                else
                {
                    model.Addressess[1].Country = "CA";
                }
            }

            MailCity = (model.Addressess[1].City ?? string.Empty).Trim();
            if (StringUtil.isNotEmpty(MailCity) && MailCity.Length > 2)
            {
                MailCity = MailCity.Substring(Math.Max(0, MailCity.Length - 3));
                if (MailCity.Substring(0, 1) == " " && StringUtil.equals(model.Addressess[1].Jur, MailCity.Substring(1, 2)))
                {
                    model.Addressess[1].City = model.Addressess[1].City.Replace(MailCity, string.Empty);
                    model.Addressess[1].Jur = MailCity.Substring(1, 2);
                    model.Addressess[1].Country = AppUtil.getCountryCode(model.Addressess[1].Jur);
                }
            }

            logger.debug("Exiting CustomerController.makeAddressParsing()");
        }


        /// <summary>
        /// Builds the four document records in a fixed order: prepaid account, service provider
        /// authorization, user account and other. Each takes its reference number, stored document
        /// number and status from model.Document.
        /// </summary>
        private List<McsDocumentDto> FillDocumentDtosFromMainPnl(SessionContext context, CustomerDetailsVM model)
        {
            logger.debug("Entering CustomerController.FillDocumentDtosFromMainPnl()");
            List<McsDocumentDto> listDocument = new List<McsDocumentDto>();
            listDocument.Add(getMcsDocumentDto(model.Document.PPADocNumber, model.Document.PPADBDocNbr, model.Document.PrePaidAccount));
            listDocument.Add(getMcsDocumentDto(model.Document.SPADocNumber, model.Document.SPADBDocNbr, model.Document.ServiceProviderAuthorization));
            listDocument.Add(getMcsDocumentDto(model.Document.UADocNumber, model.Document.UADBDocNbr, model.Document.UserAccount));
            listDocument.Add(getMcsDocumentDto(model.Document.ODocNumber, model.Document.ODBDocNbr, model.Document.Other));
            logger.debug("Exiting CustomerController.FillDocumentDtosFromMainPnl()");
            return listDocument;
        }
        /// <summary>
        /// DocNbr is 0 when the stored number is blank. The record is stamped with whatever account
        /// number webContext holds at the call, along with the current time, the user and the
        /// office.
        /// </summary>
        private McsDocumentDto getMcsDocumentDto(string docRefNbr, string hfValue, string docStatusInd)
        {
            logger.debug("Entering CustomerController.getMcsDocumentDto()");
            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.AccountNbr = webContext.AccountNumber;
            mcsDocumentDto.ApplicationType = "ENT";
            mcsDocumentDto.DocRefNbr = StringUtil.ConvertToInt(docRefNbr);
            mcsDocumentDto.DocStatInd = docStatusInd;
            mcsDocumentDto.OfficeId = webContext.OfficeId;
            mcsDocumentDto.LastUpdTs = System.DateTime.Now;
            mcsDocumentDto.LastUpdUserid = webContext.UserId;
            mcsDocumentDto.DocNbr = StringUtil.isNotBlank(hfValue) ? StringUtil.ConvertToInt(hfValue) : 0;

            logger.debug("Exiting CustomerController.getMcsDocumentDto()");
            return mcsDocumentDto;
        }

        /// <summary>
        /// Converts every contact on the page into a record for the save in CustomerView_Proceed's
        /// setAccount path. ContactList must not be null, since the foreach would throw on it.
        /// </summary>
        private List<McsPermitContactsDto> fillContactList(CustomerDetailsVM model)
        {
            logger.debug("Entering CustomerController.fillContactList()");
            List<McsPermitContactsDto> ContactDTOList = new List<McsPermitContactsDto>();
            McsPermitContactsDto contactsDto = null;

            foreach (ContactVM contact in model.ContactList)
            {
                contactsDto = new McsPermitContactsDto();
                contactsDto.ContactName = contact.Name ?? string.Empty;
                // Mask characters are removed from the phone numbers, so "555-123-4567" and
                // "555-___-____" become "5551234567" and "555". Null text becomes an empty string.
                contactsDto.BusPhone = (contact.PhoneNo ?? string.Empty).Replace("_", "").Replace("-", "");
                contactsDto.BusPhoneExt = contact.Ext ?? string.Empty;
                contactsDto.EmailId = contact.Email ?? string.Empty;
                contactsDto.CellPhone = (contact.CellPhoneNo ?? string.Empty).Replace("_", "").Replace("-", "");
                contactsDto.Fax = (contact.FaxNo ?? string.Empty).Replace("_", "").Replace("-", "");
                // The row's Delete checkbox travels on as IsSelect.
                contactsDto.IsSelect = contact.Delete;
                contactsDto.AccountNbr = contact.AccountNbr;
                contactsDto.ContactTypeInd = contact.ContactTypeInd;
                contactsDto.ContactUid = contact.ContactUid;
                contactsDto.LastUpdTs = System.DateTime.Now;
                contactsDto.LastUpdUserid = webContext.UserId;
                contactsDto.OfficeId = webContext.OfficeId;
                contactsDto.AccountUid = contact.AccountUid;
                ContactDTOList.Add(contactsDto);
            }
            logger.debug("Exiting CustomerController.fillContactList()");
            return ContactDTOList;
        }

        /// <summary>
        /// Returns the GEN4483 application message with args filled in, as JSON with one "message"
        /// property, for the page to show when a contact name repeats.
        /// </summary>
        [HttpPost]
        public ActionResult DuplicateContactNameError(string args)
        {
            string message = UtilSettings.ApplicationMessages("GEN4483", args).getMessage();
            dynamic result = new
            {
                message = message
            };
            return Json(result);
        }


    }
}
