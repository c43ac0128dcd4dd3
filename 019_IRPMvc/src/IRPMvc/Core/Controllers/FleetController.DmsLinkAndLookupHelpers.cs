/*
 * Builds a DMS popup script from a '#'-delimited request string, fills a SupplementVM from a
 * FleetModel and session values, checks the format of an IFTA account number, looks up insurer
 * names and validates authorized representative fields. The DMS action adds service errors to the
 * controller's shared errors collection and returns them with the script as JSON. The two
 * validators instead build their own AppErrors or message list and return it. CopySupplementVMData
 * and CheckIftaAccountNumberFormat are static, so they can be called without a controller
 * instance.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Dto.CMVS;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Fleet;
using Utility.Core.Util;
using Utility.Core.MVC;
using Microsoft.AspNetCore.Http;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace IRPMvc.Core.Controllers
{
    public partial class FleetController : BaseController
    {
        private static AppLogger logger = new AppLogger(typeof(FleetController));
        private static int warningCounter = 0;

        /// <summary>
        /// Maps the single-letter address type codes P, M and S to their display labels.
        /// </summary>
        public static Dictionary<String, String> addrType = new Dictionary<String, String> {
            {"P","Physical Address" },
            {"M","Mailing Address" },
            {"S","Shipping Address"}
        };

        /// <summary>
        /// Expects data as '#'-separated fields: job type, registrant name, USDOT number, TIN,
        /// fleet expiry date, fleet number (scan number for VIEW) and document types. Too few
        /// fields throws inside the try, and the catch rethrows it wrapped.
        /// </summary>
        public JsonResult DocumentTrackingFetchDmsLink(string data)
        {
            string retVal = string.Empty;

            logger.debug("Entering CustomerController.DocumentTrackingFetchDmsLink()");
            SessionContext sessionContext = webContext.ToSessionContext();
            string[] dataValue = data.Split(new string[] { "#" }, StringSplitOptions.None);

            try
            {
                string jobType = dataValue[0].ToUpper();

                string registrantName = dataValue[1].ToUpper();
                string usdotNo = dataValue[2];
                string tin = dataValue[3];
                // Only the year of the parsed expiry date is kept, as text.
                string fleetExpYear = StringUtil.ConvertToDateTime(dataValue[4]).Year.ToString();
                string fleetNbr = dataValue[5];
                string docType = dataValue[6];

                List<McsDocumentDto> documentDtoList = new List<McsDocumentDto>();

                // Document types arrive as ';'-separated "type:status" pairs, and empty entries
                // are dropped. For example, "A:Y;B:N" yields two DTOs: (A, Y) and (B, N). An entry
                // without ':' throws at index 1.
                string[] documentType = docType.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string value in documentType)
                {
                    McsDocumentDto dto = new McsDocumentDto();
                    dto.DocType = value.Split(new string[] { ":" }, StringSplitOptions.None)[0];
                    dto.DocStatInd = value.Split(new string[] { ":" }, StringSplitOptions.None)[1];
                    documentDtoList.Add(dto);
                }

                string mcsRedirectUri = string.Empty;

                if (StringUtil.equalsIgnoreCase(jobType, "SCAN"))
                {
                    // The parsed request values overwrite the session context sent to the scan
                    // service. The supplement lookup below still reads account, fleet and
                    // supplement values from webContext, not from the parsed fields.
                    SessionContext context = webContext.ToSessionContext();
                    context.RegistrantName = registrantName;
                    context.Tin = StringUtil.ConvertToInt(StringUtil.trimToEmpty(tin));
                    context.UsdotNo = StringUtil.ConvertToInt(StringUtil.trimToEmpty(usdotNo));
                    context.FleetExpCcYy = StringUtil.ConvertToShort(fleetExpYear);
                    context.FleetNumber = StringUtil.ConvertToShort(fleetNbr);

                    //Added for Retrieve Suppliment Type for DMS
                    SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                        webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

                    //DMS-Setting IRPfunction to retrieve doc type document based on suppTypeInd for specific doc type.
                    if (supplementDto != null)
                    {
                        // IrpFunction is replaced only when a supplement is found; otherwise the
                        // session's existing value is kept.
                        context.IrpFunction = supplementDto.SuppTypeInd;
                    }

                    // The service's errors merge into the controller's errors, and the URL comes
                    // back through the out parameter.
                    errors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScan(context, documentDtoList, 
                        "IRP",string.Empty, string.Empty, out mcsRedirectUri));
                }
                else if (StringUtil.equalsIgnoreCase(jobType, "VIEW"))
                {
                    // VIEW reuses field index 5, the fleet number slot for SCAN, as the scan
                    // number.
                    long scanNum = StringUtil.ConvertToLongInt(dataValue[5]);
                    errors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForView(sessionContext, 
                        scanNum, out mcsRedirectUri));
                }

                // With an unknown job type or no URI from the service, retVal stays empty, so the
                // client receives an empty script.
                if (StringUtil.isNotBlank(mcsRedirectUri))
                {
                    retVal = "openPopupofDMS('" + mcsRedirectUri + "');";
                }
            }
            catch (Exception exception)
            {
                // Any failure is logged as fatal and rethrown wrapped, so no JSON result is
                // returned in that case.
                logger.fatal("Exception in CustomerController.DocumentTrackingFetchDmsLink(): " + exception.Message, exception);
                throw new Exception("Exception in CustomerController.DocumentTrackingFetchDmsLink(): " + exception.Message, exception);
            }
            logger.debug("Exiting CustomerController.DocumentTrackingFetchDmsLink()");
            // The joined error text and the popup script are returned together; the script goes
            // under django_uri.
            return Json(new { errorMessage = Constants.AppUtil.extractString(Constants.AppUtil.extractErrors(errors)), django_uri = retVal });
        }

        /// <summary>
        /// Returns the model's existing supplementVM untouched when present. Otherwise it builds a
        /// new one with SupplementNo fixed at 0.
        /// </summary>
        public static SupplementVM CopySupplementVMData(FleetModel model, WebSessionContext webContext)
        {
            if (model.supplementVM != null) return model.supplementVM;

            SupplementVM supplementVM = new SupplementVM();
            supplementVM.AccountNO = model.AccountNo;
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNbr);
            supplementVM.FleetExpiryMonth = model.FltExpMonth;
            supplementVM.FleetExpiryYear = model.FltExpYear;
            supplementVM.SupplementNo = 0;
            supplementVM.Tin = StringUtil.ConvertToInt(model.FlCvor);
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.UsdotNbr);
            supplementVM.DBA = model.DBA;
            String fleetType = string.Empty;
            if (!StringUtil.equalsIgnoreCase(model.FltType, string.Empty))
            {
                // Converts the FltType code into the display text of the matching FleetTypeList
                // entry.
                fleetType = model.FleetTypeList.FirstOrDefault(t => t.Value == model.FltType).Text;
            }
            supplementVM.FleetType = fleetType;

            // For CFN or CFF, the effective date comes from suppEffDate only when it is set;
            // otherwise it stays at its default. Every other function uses FltEffDate.
            if (webContext.IrpFunction == "CFN" || webContext.IrpFunction == "CFF")
            {
                if (model.suppEffDate != null)
                {
                    supplementVM.SupplementEffDate = model.suppEffDate;
                }
            }
            else
            {
                supplementVM.SupplementEffDate = model.FltEffDate;
            }
            // The description is upper-cased, while ModulesName keeps the header's original
            // casing.
            supplementVM.SupplementDesc = webContext.SupplementDescHeader.ToUpper();
            supplementVM.RegistrantName = model.RegistrantName;
            supplementVM.ModulesName = webContext.SupplementDescHeader;
            return supplementVM;
        }



        /// <summary>
        /// Returns an empty AppErrors when the number is valid. A valid number is exactly 11
        /// characters: a two-letter prefix plus nine digits. Every failure adds the same IRPFLT73
        /// message, so it can appear twice; for example, a non-alphabetic prefix on a wrong-length
        /// number adds it twice.
        /// </summary>
        public static AppErrors CheckIftaAccountNumberFormat(string iftaNumber)
        {
            AppErrors appErrors = new AppErrors();
            int parsedNumber = 0;
            if (iftaNumber.Length > 2)
            {
                string prefix = iftaNumber.Substring(0, 2);
                if (!StringUtil.isAlpha(prefix))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT73));
                }
                if (iftaNumber.Length != 11)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT73));
                }
                else
                {
                    // The nine trailing characters always fit in an Int32, since the largest value
                    // is 999,999,999.
                    string paddedNumber = iftaNumber.Substring(2, 9);
                    if (Int32.TryParse(paddedNumber, out parsedNumber))
                    {
                        // The check digit is verified only for an "ON" prefix, matched
                        // case-insensitively. Other alphabetic prefixes pass once the length and
                        // numeric checks succeed.
                        if (StringUtil.equalsIgnoreCase(prefix, "ON"))
                        {
                            int[] pDigits = new int[paddedNumber.Length];

                            for (int i = 0; i < paddedNumber.Length; i++)
                            {
                                pDigits[i] = StringUtil.ConvertToInt(Convert.ToString(paddedNumber[i]));
                            }
                            int ptr = 0;

                            // Weights 5,4,3,2,5,4,3,2 apply to the first eight digits left to
                            // right. For "ON12345678?": 5+8+9+8+25+24+21+16 = 116, and 116 % 11 =
                            // 6, so the ninth digit must be 6.
                            int subTotal = pDigits[ptr++] * 5 + pDigits[ptr++] * 4 + pDigits[ptr++] * 3 + pDigits[ptr++] * 2 + pDigits[ptr++] * 5 + pDigits[ptr++] * 4 + pDigits[ptr++] * 3 + pDigits[ptr++] * 2;

                            int sub = subTotal % 11;
                            // A remainder of 10 cannot be a single check digit, so it maps to 0.
                            if (sub == 10)
                                sub = 0;

                            if (!(sub == pDigits[8]))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT73));
                            }
                        }
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT73));
                    }
                }
            }
            else
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT73));
            }
            return appErrors;
        }

        /// <summary>
        /// Returns up to count insurer names for the typed prefix as a JSON array; a count of 0
        /// becomes 10.
        /// </summary>
        [HttpPost]
        public JsonResult GetInsurerName(string prefixText, int count)
        {
            List<string> result = new List<string>();
            if (count == 0)
            {
                count = 10;
            }

            result = _iFleetQueryService.getInsuranceCompanyName(prefixText, count);
            return Json(result.ToArray());
        }

        /// <summary>
        /// Returns a list of error messages, and an empty list means every supplied field passed.
        /// Blank fields are skipped.
        /// </summary>
        public JsonResult CheckAuthorizedRepresentativeValidaton(string Name, string Email, string Phone, string PhoneExt)
        {
            bool isExsit = true;
            AppErrors errors = new AppErrors();
            List<string> errormessage = new List<string>();
            // Input-mask underscores and dashes are removed before the length check. For example,
            // "123-456-7890" becomes ten digits and passes, while "123-456-78__" becomes eight and
            // fails.
            string PhNum = (Phone ?? string.Empty).Replace("_", "").Replace("-", "");

            if (StringUtil.isNotBlank(Name))
            {
                // A name longer than 55 characters after trimming fails.
                if (Name.Trim().Length > 55)
                {
                    isExsit = false;

                    errormessage.Add(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT82, false, true), new object[] {AppResources.lblName }));
                }

            }

            if (Email != null)
            {
                if (StringUtil.isNotBlank(Email.Trim()))
                {
                    // The email must match the pattern and be at most 50 characters after
                    // trimming. The pattern is applied to the untrimmed value, so surrounding
                    // spaces make it fail.
                    if (!Regex.IsMatch(Email, @"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@((([0-9a-zA-Z][-\w]*[0-9a-zA-Z])|([a-zA-Z][0-9a-zA-Z]*))\.)+[a-zA-Z]{2,15})$") || Email.Trim().Length > 50)
                    {
                        isExsit = false;
                        errormessage.Add(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT82, false, true), new object[] { AppResources.lblEmail }));
                    }
                }
            }

            if (StringUtil.isNotBlank(PhNum))
            {
                if (PhNum.Trim().Length != 10)
                {
                    isExsit = false;
                    // The phone-length message takes no format arguments, unlike the name and
                    // email messages.
                    errormessage.Add(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT164, false, true)));
                }

            }
            return Json(errormessage);
        }
    }
}
