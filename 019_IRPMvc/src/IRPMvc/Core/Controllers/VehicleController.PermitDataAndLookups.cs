/*
 * Serves the vehicle screen's AJAX requests and fills the vehicle view model from stored data.
 * Most actions build a throwaway VehicleDetailsVM, call the injected query services and return
 * JSON: a maximum weight for a weight group, a permit credit summary, highway districts, a USDOT
 * change address, and autocomplete lists of unit numbers, VINs and tags. The permit credit path
 * runs from GetPermitData into GetFeeType and GetPermitCredit. For "UPMT" supplements it goes
 * through GetUpdatedPermitCredit and FillPermitCreditDetails, which call each other along the
 * PreviousPermitNbr chain. The private helpers copy documents, registrant and vehicle data into
 * the view model, reset it in refreshFields, or pack it into a TempFormDataDto. They share
 * webContext for account, fleet and supplement keys, and the bkb dictionary keyed by buttonPrefix
 * plus a button name.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.MVC;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Hosting;
using Utility.Standard.Dto.IRP;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Methods
        /// <summary>
        /// Reuses the weight-group dropdown handler. A blank view model gets only the chosen weight
        /// group number, WeightGroupNoDdl_SelectedIndexChanged fills in VehDtlMaxDesiredWeight, and
        /// only that value goes back as JSON. Everything else the handler sets on the model is
        /// discarded.
        /// </summary>
        [HttpPost]
        public ActionResult GetMaxGrossWeight(string wgtGrpNo)
        {
            VehicleDetailsVM mainPanelVM = new VehicleDetailsVM();
            mainPanelVM.VehDtlWeightGroupNo = wgtGrpNo;
            WeightGroupNoDdl_SelectedIndexChanged(mainPanelVM);

            return Json(mainPanelVM.VehDtlMaxDesiredWeight);
        }

        /// <summary>
        /// Answers with one comma-joined string, not an object. The fields come in a fixed order:
        /// permit number, issue date, credit amount, isValidPermit, validPermitType,
        /// validPermitStatus, isFeesWaive, isDifferentAcctVin, entered VIN and permit VIN. The
        /// caller reads them by position, so adding, removing or reordering a field changes every
        /// later index.
        /// </summary>
        public ActionResult GetPermitData(string Permitnum, String VinId)
        {
            string permitdata = "";

            VehicleDetailsVM vehicleDetailsVM = new VehicleDetailsVM();
            vehicleDetailsVM.PermitNo1 = Permitnum;
            vehicleDetailsVM.VehDtlVin = VinId;
            // Both timestamps go to the active-permit query. expDate is now plus the
            // PermitCreditDays setting converted to a double; with a setting of 30 it is the
            // current time plus 30 days.
            DateTime expDate = DateTime.Now.AddDays(StringUtil.ConvertToDouble(Constants.UtilSettings.PermitCreditDays));
            DateTime curDate = DateTime.Now;
            // These are the answers when no permit number is entered: valid, right type, right
            // status, not waived, same account. The credit amount stays unset.
            bool isValidPermit = true;
            bool validPermitType = true;
            bool validPermitStatus = true;
            bool isFeesWaive = false;
            bool isDifferentAcctVin = false;
            AppErrors appErrors = new AppErrors();

            // An empty permit number skips every lookup, so the defaults above and an empty issue
            // date go back to the client.
            if (StringUtil.isNotEmpty(Permitnum))
            {
                PermitDto permitdto = _iPermitQueryService.getActivePermitDtoForPermitCredit(Permitnum, expDate, curDate);

                if (permitdto != null)
                {
                    PermitSuppDto permitSuppDto = _iPermitSuppQueryService.getPermitSuppDto(permitdto.Can, permitdto.FleetExpCcyy,
                       permitdto.FleetNbr, permitdto.SupNo);
                    // Credit is only worked out when a supplement exists for the permit's account,
                    // fleet expiry, fleet number and supplement number, and its status indicator
                    // is "C". Any other case reports a bad status with a credit of 0.00.
                    if (permitSuppDto != null && StringUtil.equalsIgnoreCase(permitSuppDto.SupStatInd, "C"))
                    {
                        //Getting PermitDate
                        vehicleDetailsVM.PermitIssueDate1 = StringUtil.DateToString(permitdto.PermitIssueTs);

                        //Getting data from MCS_PMT_VEH
                        List<McsPmtVehSupDto> McsPmtVehSupDtolist;

                        // The VIN argument is an empty string. Matching against the VIN the user
                        // entered happens below, not in this query. The fleet keys are cast to
                        // short to fit the query's parameters.
                        McsPmtVehSupDtolist = _iPermitVehSupQueryService.getMcsPmtVehSupDtoListByVin(permitdto.Can, (short)permitdto.FleetExpCcyy,
                        (short)permitdto.FleetNbr, (short)permitdto.SupNo, string.Empty);

                        if (McsPmtVehSupDtolist != null)
                        {

                            // The fee type is worked out here even when the credit branch below
                            // does not use it. The different-account branch needs its first three
                            // letters.
                            string feeType = GetFeeType(permitdto, permitSuppDto.SupTypeInd);

                            McsPmtVehSupDto mcsPmtVehSupDto = null;

                            string vehdtlvin = "";
                            // Allows a match on the last six characters of the entered VIN. For
                            // example, "ABCDEFGHJK1234567" becomes "234567". A VIN of six
                            // characters or fewer leaves this empty, so only a full match can
                            // succeed.
                            if (vehicleDetailsVM.VehDtlVin != null && vehicleDetailsVM.VehDtlVin.Length > 6)
                                vehdtlvin = vehicleDetailsVM.VehDtlVin.Substring(vehicleDetailsVM.VehDtlVin.Length - 6);

                            // Only the first record whose BodyType converts to a non-empty string
                            // is used. Later records are never checked against the entered VIN. If
                            // no record qualifies, the credit amount and PmtVIN stay unset.
                            mcsPmtVehSupDto = McsPmtVehSupDtolist.FirstOrDefault(p =>
                                       Convert.ToString(p.BodyType) != string.Empty);
                            if (mcsPmtVehSupDto != null)
                            {
                                vehicleDetailsVM.PmtVIN = mcsPmtVehSupDto.VinId;
                                // Credit is given only when the permit vehicle belongs to the
                                // logged-in account and its VIN equals the entered VIN or its last
                                // six characters. Case is ignored in both comparisons.
                                if (StringUtil.equalsIgnoreCase(mcsPmtVehSupDto.AccountNbr.ToString(), webContext.AccountNumber.ToString()) &&
                                    (StringUtil.equalsIgnoreCase(mcsPmtVehSupDto.VinId, vehicleDetailsVM.VehDtlVin) || StringUtil.equalsIgnoreCase(mcsPmtVehSupDto.VinId, vehdtlvin)))
                                {
                                    // An updated permit ("UPMT") carries no credit of its own, so
                                    // the credit comes from the permit it replaced.
                                    if (StringUtil.equalsIgnoreCase(permitSuppDto.SupTypeInd, "UPMT"))
                                    {
                                        GetUpdatedPermitCredit(vehicleDetailsVM, permitdto, out isFeesWaive, out validPermitType);
                                    }
                                    else
                                    {
                                        GetPermitCredit(vehicleDetailsVM, permitdto, permitSuppDto.SupTypeInd, out isFeesWaive, out validPermitType);
                                    }
                                }
                                else
                                {
                                    // A vehicle on another account or with another VIN gets no
                                    // credit. The permit type is still judged by the first three
                                    // letters of the fee type, so "CVT" plus any suffix counts as
                                    // valid here. feeType must be at least three characters long
                                    // for Substring(0, 3).
                                    vehicleDetailsVM.CreditPermitAmount1 = "0.00";
                                    validPermitType = StringUtil.equalsIgnoreCaseOr(feeType.Substring(0, 3), new String[] { "SVT", "CVT", "UWT" });
                                    isDifferentAcctVin = true;
                                }
                            }
                        }

                        isValidPermit = true;
                    }
                    else
                    {
                        // Reached when the supplement is missing or not in status "C".
                        // isValidPermit stays true, so the client tells a bad status apart from an
                        // unknown permit.
                        validPermitStatus = false;
                        vehicleDetailsVM.CreditPermitAmount1 = "0.00";
                    }
                }
                else
                {
                    // No active permit matched the number within the dates, so the permit is
                    // reported invalid with zero credit.
                    isValidPermit = false;
                    vehicleDetailsVM.CreditPermitAmount1 = "0.00";
                }
            }

            permitdata = vehicleDetailsVM.PermitNo1 + "," +
                    vehicleDetailsVM.PermitIssueDate1 + "," +
                    vehicleDetailsVM.CreditPermitAmount1 + "," +
                    isValidPermit.ToString() + "," +
                    validPermitType.ToString() + "," +
                    validPermitStatus.ToString() + "," +
                    isFeesWaive.ToString() + "," +
                    isDifferentAcctVin.ToString() + "," +
                    vehicleDetailsVM.VehDtlVin + "," +
                    vehicleDetailsVM.PmtVIN;

            return Json(permitdata);
        }

        /// <summary>
        /// Maps the permit type to the fee-type key. "CFT" is sent as "CVT", "SFT" as "SVT", and
        /// any other type is sent unchanged. The query also gets the raised weight as a string,
        /// whether the vendor flag is "Y", and the supplement type. A null permit gives an empty
        /// string without calling the service.
        /// </summary>
        private string GetFeeType(PermitDto permitdto, string pmtSupType)
        {
            string feeType = string.Empty;
            if (permitdto != null)
            {
                if (StringUtil.equalsIgnoreCase(permitdto.PermitType, "CFT"))
                {
                    feeType = _iPermitSupFeeQueryService.getFeeTypeByPermitType("CVT", Convert.ToString(permitdto.WgtIncreasedTo),
                        StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType);
                }
                else if (StringUtil.equalsIgnoreCase(permitdto.PermitType, "SFT"))
                {
                    feeType = _iPermitSupFeeQueryService.getFeeTypeByPermitType("SVT", Convert.ToString(permitdto.WgtIncreasedTo),
                         StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType);
                }
                else
                {
                    feeType = _iPermitSupFeeQueryService.getFeeTypeByPermitType(permitdto.PermitType, Convert.ToString(permitdto.WgtIncreasedTo),
                        StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType);
                }
            }
            return feeType;
        }

        /// <summary>
        /// Chooses the credit routine by supplement type. Together with GetUpdatedPermitCredit this
        /// makes a mutual recursion along PreviousPermitNbr. The walk ends at the first supplement
        /// that is not "UPMT", or at a previous permit or supplement that is missing or not in
        /// status "C".
        /// </summary>
        private void FillPermitCreditDetails(VehicleDetailsVM vehicleDetailsVM, PermitDto permitdto, string pmtSupType, out bool isFeesWaive, out bool validPermitType)
        {
            if (StringUtil.equalsIgnoreCase(pmtSupType, "UPMT"))
            {
                GetUpdatedPermitCredit(vehicleDetailsVM, permitdto, out isFeesWaive, out validPermitType);
            }
            else
            {
                GetPermitCredit(vehicleDetailsVM, permitdto, pmtSupType, out isFeesWaive, out validPermitType);
            }
        }

        /// <summary>
        /// Both outputs start as false, so a broken link in the previous-permit chain reports no
        /// waiver and a bad permit type. In that case the credit amount is left as it was.
        /// </summary>
        private void GetUpdatedPermitCredit(VehicleDetailsVM vehicleDetailsVM, PermitDto permitdto, out bool isFeesWaive, out bool validPermitType)
        {
            isFeesWaive = false;
            validPermitType = false;

            PermitDto newPermitdto = _iPermitQueryService.getPermitDto(permitdto.PreviousPermitNbr);
            if (newPermitdto != null)
            {
                PermitSuppDto permitSuppDto = _iPermitSuppQueryService.getPermitSuppDto(newPermitdto.Can, newPermitdto.FleetExpCcyy,
                   newPermitdto.FleetNbr, newPermitdto.SupNo);

                if (permitSuppDto != null && StringUtil.equalsIgnoreCase(permitSuppDto.SupStatInd, "C"))
                {
                    // Sends the previous permit's own supplement type back through the dispatcher.
                    // If that permit was also an update, the walk goes back one more step.
                    FillPermitCreditDetails(vehicleDetailsVM, newPermitdto, permitSuppDto.SupTypeInd, out isFeesWaive, out validPermitType);
                }
            }
        }

        /// <summary>
        /// Looks up the fee row by account, fee type and fleet keys. A waived fee ("Y") gives a
        /// credit of 0.00 and sets isFeesWaive. Otherwise the credit is AdmFeeM as a string, or
        /// 0.00 when no row exists.
        /// </summary>
        private void GetPermitCredit(VehicleDetailsVM vehicleDetailsVM, PermitDto permitDtoOld, string pmtSupType, out bool isFeesWaive, out bool validPermitType)
        {
            isFeesWaive = false;
            validPermitType = false;

            McsPmtSupFeeDto mcsPmtSupFeeDto = null;

            string feeType = GetFeeType(permitDtoOld, pmtSupType);

            mcsPmtSupFeeDto = _iPermitSupFeeQueryService.getMcsPmtSupFeeDto(permitDtoOld.Can, feeType, (short)permitDtoOld.FleetExpCcyy,
                    (short)permitDtoOld.FleetNbr, (short)permitDtoOld.SupNo);

            if (mcsPmtSupFeeDto != null && StringUtil.equalsIgnoreCase(mcsPmtSupFeeDto.WaiveF, "Y"))
            {
                isFeesWaive = true;
                vehicleDetailsVM.CreditPermitAmount1 = "0.00";
            }
            else
            {
                vehicleDetailsVM.CreditPermitAmount1 = mcsPmtSupFeeDto != null ? mcsPmtSupFeeDto.AdmFeeM.ToString() : "0.00";
            }

            // The whole fee type must equal "SVT", "CVT" or "UWT" here, unlike the three-letter
            // prefix check in GetPermitData. For example, "CVT" passes both checks, but "CVTX"
            // passes only the prefix check.
            validPermitType = StringUtil.equalsIgnoreCaseOr(feeType, new String[] { "SVT", "CVT", "UWT" });
        }

        public ActionResult GetHighwayDistrictlist(string county)
        {
            VehicleDetailsVM vehicleDetailsVM = new VehicleDetailsVM();

            List<CdHighwayDistDto> cdHighWayDistDtoList = new List<CdHighwayDistDto>();
            // When the base jurisdiction setting is "MB", the county sent by the client is ignored
            // and an empty string is passed to the district lookup instead.
            county = StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MB") ? string.Empty : county;
            cdHighWayDistDtoList = _iCdHighwayDistQueryService.GetHighwayDistList(county);

            return Json(cdHighWayDistDtoList);
        }

        /// <summary>
        /// Sets up a view model that holds a single address at index 0 under the property name
        /// "UsDotChangeAddress". The overload below fills that address, and only that entry is read
        /// back.
        /// </summary>
        public ActionResult populateUsdotChangeAddr(bool Selected, string saftyUsdot)
        {
            VehicleDetailsVM vehicleDetailsVM = new VehicleDetailsVM();
            vehicleDetailsVM.UsDotChangeAddress = new List<AddressVM>();
            vehicleDetailsVM.UsDotChangeAddress.Add(new AddressVM() { index = 0, ParentPropertyName = "UsDotChangeAddress" });
            vehicleDetailsVM.VehDtlIsChangeUsdotAddress = Selected;

            // Pads a positive safety USDOT number to nine digits, so "12345" becomes "000012345".
            // An empty value or zero gives an empty string. A non-numeric value makes
            // Convert.ToInt32 throw a FormatException.
            vehicleDetailsVM.VehDtlSafetyUsdot = StringUtil.isNotEmpty(saftyUsdot) && Convert.ToInt32(saftyUsdot) > 0 ? saftyUsdot.PadLeft(9, '0') : "";
            populateUsdotChangeAddr(vehicleDetailsVM, EventFired.CheckedChanged);

            // The client reads the address through these generic keys. Country is sent twice, as
            // value1 and value4.
            return Json(new
            {
                text = vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1,
                value = vehicleDetailsVM.UsDotChangeAddress[0].Jur,
                value1 = vehicleDetailsVM.UsDotChangeAddress[0].Country,
                value2 = vehicleDetailsVM.UsDotChangeAddress[0].City,
                value3 = vehicleDetailsVM.UsDotChangeAddress[0].Zip,
                value4 = vehicleDetailsVM.UsDotChangeAddress[0].Country
            });
        }

        /// <summary>
        /// Autocomplete source for unit numbers. A count of 0 means ten results. The prefix is
        /// uppercased and trimmed before the query. Each result is the first column of the first
        /// table, trimmed, then sorted with the default string comparer before it is returned.
        /// </summary>
        public ActionResult getVehicleUnitNo(string prefixText, int count)
        {
            if (count == 0)
            {
                count = 10;
            }

            prefixText = StringUtil.trimToEmpty(StringUtil.upperCase(prefixText));
            // Tables[0] requires the service to return a DataSet with at least one table.
            DataSet vehicleList = _iVehicleQueryService.getVehicleUnitNoforAutoComplete(prefixText, count, webContext.ToSessionContext());
            List<string> vehicleUnitNolist = new List<string>();
            foreach (DataRow dr in vehicleList.Tables[0].Rows)
            {
                vehicleUnitNolist.Add(dr[0].ToString().Trim());
            }

            vehicleUnitNolist = vehicleUnitNolist.OrderBy(x => x).ToList();
            ActionResult result = Json(vehicleUnitNolist);
            return result;
        }

        /// <summary>
        /// Works like getVehicleUnitNo but for VINs: same default of ten, prefix handling,
        /// first-column read and sort.
        /// </summary>
        public ActionResult getVehicleVin(string prefixText, int count)
        {
            if (count == 0)
            {
                count = 10;
            }
            prefixText = StringUtil.trimToEmpty(StringUtil.upperCase(prefixText));
            DataSet vehicleList = _iVehicleQueryService.getVehicleVinforAutoComplete(prefixText, count, webContext.ToSessionContext());
            List<string> vehicleVinlist = new List<string>();
            foreach (DataRow dr in vehicleList.Tables[0].Rows)
            {
                vehicleVinlist.Add(dr[0].ToString().Trim());
            }

            vehicleVinlist = vehicleVinlist.OrderBy(x => x).ToList();
            ActionResult result = Json(vehicleVinlist);
            return result;
        }

        /// <summary>
        /// Works like getVehicleUnitNo but for tags.
        /// </summary>
        public ActionResult getVehicleTag(string prefixText, int count)
        {
            if (count == 0)
            {
                count = 10;
            }
            prefixText = StringUtil.trimToEmpty(StringUtil.upperCase(prefixText));
            List<string> vehicleTaglist = new List<string>();
            DataSet vehicleList = _iVehicleQueryService.getVehicleTagforAutoComplete(prefixText, count, webContext.ToSessionContext());
            foreach (DataRow dr in vehicleList.Tables[0].Rows)
            {
                vehicleTaglist.Add(dr[0].ToString().Trim());
            }

            vehicleTaglist = vehicleTaglist.OrderBy(x => x).ToList();
            ActionResult result = Json(vehicleTaglist);
            return result;
        }

        /// <summary>
        /// Amendment variant of the unit-number lookup. Unlike the others, the prefix is uppercased
        /// but not trimmed, and the results keep the order the service returned.
        /// </summary>
        public ActionResult getVehicleUnitNoAmend(string prefixText, int count)
        {
            prefixText = StringUtil.upperCase(prefixText);

            if (count == 0)
            {
                count = 10;
            }
            List<string> vehUnitAmendlist = new List<string>();
            DataSet vehiclelist = _iVehicleQueryService.getVehicleUnitNoAmendforAutoComplete(prefixText, count, webContext.ToSessionContext());
            foreach (DataRow dr in vehiclelist.Tables[0].Rows)
            {
                vehUnitAmendlist.Add(dr[0].ToString().Trim());
            }

            return Json(vehUnitAmendlist);
        }

        /// <summary>
        /// Amendment VIN lookup. The prefix is uppercased and trimmed, and the results are not
        /// sorted.
        /// </summary>
        public ActionResult getVehicleVinAmend(string prefixText, int count)
        {
            prefixText = StringUtil.trimToEmpty(StringUtil.upperCase(prefixText));
            if (count == 0)
            {
                count = 10;
            }
            DataSet vehiclelist = _iVehicleQueryService.getVehicleVinAmendforAutoComplete(prefixText, count, webContext.ToSessionContext());
            List<string> vehVINlist = new List<string>();
            foreach (DataRow dr in vehiclelist.Tables[0].Rows)
            {
                vehVINlist.Add(dr[0].ToString().Trim());
            }

            return Json(vehVINlist);
        }

        /// <summary>
        /// Amendment lookup for system VINs, with the same default count and prefix handling as the
        /// other amendment lookups.
        /// </summary>
        public ActionResult getVehicleSystemVinAmend(string prefixText, int count)
        {
            prefixText = StringUtil.trimToEmpty(StringUtil.upperCase(prefixText));
            if (count == 0)
            {
                count = 10;
            }
            DataSet vehiclelist = _iVehicleQueryService.getVehicleSystemVinAmendforAutoComplete(prefixText, count, webContext.ToSessionContext());
            List<string> vehiclelist1 = new List<string>();
            foreach (DataRow dr in vehiclelist.Tables[0].Rows)
            {
                vehiclelist1.Add(dr[0].ToString().Trim());
            }

            return Json(vehiclelist1);
        }

        /// <summary>
        /// Amendment tag lookup. The results are returned in service order.
        /// </summary>
        public ActionResult getVehicleTagAmend(string prefixText, int count)
        {
            prefixText = StringUtil.trimToEmpty(StringUtil.upperCase(prefixText));
            if (count == 0)
            {
                count = 10;
            }
            DataSet vehiclelist = _iVehicleQueryService.getVehicleTagAmendforAutoComplete(prefixText, count, webContext.ToSessionContext());
            List<string> vehtaglist = new List<string>();
            foreach (DataRow dr in vehiclelist.Tables[0].Rows)
            {
                vehtaglist.Add(dr[0].ToString().Trim());
            }

            return Json(vehtaglist);
        }

        public ActionResult getVehiclePlateNoAmend(string prefixText, int count)
        {
            prefixText = StringUtil.trimToEmpty(StringUtil.upperCase(prefixText));
            if (count == 0)
            {
                count = 10;
            }
            // Calls the same tag-amendment query as getVehicleTagAmend, so plate-number and tag
            // autocomplete return the same list.
            DataSet vehiclelist = _iVehicleQueryService.getVehicleTagAmendforAutoComplete(prefixText, count, webContext.ToSessionContext());
            List<string> vehtaglist = new List<string>();
            foreach (DataRow dr in vehiclelist.Tables[0].Rows)
            {
                vehtaglist.Add(dr[0].ToString().Trim());
            }

            return Json(vehtaglist);
        }


        #endregion

        #region DB - VO/DTO - VM
        /// <summary>
        /// Fetches the vehicle's document links of type "VEH" for the given account, fleet, expiry,
        /// supplement and vehicle id. Each linked document is loaded and converted into the view
        /// model in turn. The loop stops right after converting the first HVUT document, so
        /// documents listed after it are not converted.
        /// </summary>
        private void fillHVUTforCVN(VehicleDetailsVM vehicleDetailsVM, int AccountNo,
            short FleetNo, short FltExpCcYy, short FltExpMm, short SupNo, int VehId)
        {
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(AccountNo,
                FleetNo, FltExpCcYy, FltExpMm, SupNo, VehId, "VEH");

            // The list must not be null; Count is read before any loop.
            if (mcsDocumentRelIrpDtoList.Count > 0)
            {
                foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
                {
                    McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);

                    var documentsVo = convertToDocumentsVo(vehicleDetailsVM, mcsDocumentDto, mcsDocumentRelIrpDto);

                    if (documentsVo.DocumentCode.Equals("HVUT")) break;
                }
            }
        }

        /// <summary>
        /// Converts every linked "VEH" document for the renewal. The only extra work is copying a
        /// BOSL document's status into BillOfSale. When more than one BOSL exists, the last one
        /// wins. HVUT and LSC documents are converted like the rest before their continue.
        /// </summary>
        private void fillDocumentforRenewalCVF(VehicleDetailsVM vehicleDetailsVM, int AccountNo,
           short FleetNo, short FltExpCcYy, short FltExpMm, short SupNo, int VehId)
        {
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(AccountNo,
                FleetNo, FltExpCcYy, FltExpMm, SupNo, VehId, "VEH");

            if (mcsDocumentRelIrpDtoList.Count > 0)
            {
                foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
                {
                    McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);

                    var documentsVo = convertToDocumentsVo(vehicleDetailsVM, mcsDocumentDto, mcsDocumentRelIrpDto);

                    if (documentsVo.DocumentCode.Equals("HVUT"))
                    {
                        continue;
                    }
                    else if (documentsVo.DocumentCode.Equals("BOSL"))
                    {
                        vehicleDetailsVM.BillOfSale = documentsVo.Status;
                    }
                    else if (documentsVo.DocumentCode.Equals("LSC"))
                    {
                        continue;
                    }
                }
            }
        }

        #region try
        /// <summary>
        /// Loads the registrant's vehicle from its highest-numbered supplement into the main panel.
        /// A null registrant adds error IRPVEH248 and resets the form through refreshFields. A
        /// missing supplement adds the same error but leaves the form as it is.
        /// </summary>
        private void registrantToVehicleDetails(VehicleDetailsVM vehicleDetailsVM,IVehicleQueryService vehicleService, RegistrantDto registrantDto,
       bool fromPrevSupp, AppErrors AppErrors, List<string> parameters, string typeOfParameter)
        {
            if (registrantDto != null)
            {
                VehicleSupplementDto vehicleSupplementDto = vehicleService.fetchVehicleSupplementWithMaxSupNbr(registrantDto.getAccountNo(),
                    registrantDto.getFleetNo(), registrantDto.getFltExpCcYy(), registrantDto.getFltExpMm(), registrantDto.getVehId());
                if (vehicleSupplementDto != null)
                {
                    VehicleDto vehicleDto = vehicleService.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());

                    bool proceed = true;

                    AppErrors appErrorsTemp = new AppErrors();

                    // ChangeVehVIN is set to the stored VIN before validation, and cleared again
                    // below if validation passes.
                    vehicleDetailsVM.ChangeVehVIN = vehicleDto.VIN;
                    if (proceed)
                    {
                        if (InterfacesAvailable.IsCIVLSVinDecoderAvailable)
                        {
                            // VIN decoder validation runs only when that interface is reported
                            // available. Its errors go into a separate collection, so the choice
                            // below depends only on this VIN.
                            validateUsingVindecoder(vehicleDto.VIN, ref appErrorsTemp, true);
                        }

                        if (Constants.AppUtil.extractErrors(appErrorsTemp) == null)
                        {
                            // After the panel is filled, the USDOT address is populated as on page
                            // load. The change-vehicle search fields are cleared, the Save entry
                            // in bkb is set to false, and the Delete button is marked not visible.
                            DtoToMainPnl(vehicleDetailsVM, registrantDto, vehicleDto,
                                    vehicleSupplementDto, false, fromPrevSupp, null, AppErrors);

                            populateUsdotChangeAddr(vehicleDetailsVM, EventFired.PageLoad);

                            vehicleDetailsVM.ChangeVehUnitNo = string.Empty;
                            vehicleDetailsVM.ChangeVehVIN = string.Empty;
                            vehicleDetailsVM.ChangeVehPlateNo = string.Empty;
                            vehicleDetailsVM.ChangeVehSystemVin = string.Empty;

                            bkb[buttonPrefix + Buttons.Save.ToString()] = false;
                            vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.Delete.ToString()] = false;
                        }
                        else
                        {
                            AppErrors.addAppErrors(appErrorsTemp);
                        }
                    }

                    // The temporary errors are added here on every path. When validation failed
                    // they were already added just above.
                    AppErrors.addAppErrors(appErrorsTemp);
                }
                else
                {
                    AppErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH248));
                }
            }
            else
            {
                AppErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH248));

                refreshFields(vehicleDetailsVM, AppErrors);
            }

        }
        #endregion

        //Refresh
        protected void refreshFields(VehicleDetailsVM vehicleDetailsVM, AppErrors AppErrors)
        {
            // Counts the vehicles in the current supplement, using the account, fleet, expiry and
            // supplement held in webContext.
            int nbrOfVehicleSuppliment = _iVehicleQueryService.getVehiclesCount(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

            vehicleDetailsVM.NoOfVehicle = nbrOfVehicleSuppliment.ToString();

            // The navigation button entries change only when there are no errors. With zero
            // vehicles, GotoFirst and GotoLast are set to true; with one or more, to false.
            if (Constants.AppUtil.extractErrors(AppErrors) == null)
            {
                if (nbrOfVehicleSuppliment == 0)
                {
                    bkb[buttonPrefix + Buttons.GotoFirst.ToString()] = true;
                    bkb[buttonPrefix + Buttons.GotoLast.ToString()] = true;
                }
                else
                {
                    bkb[buttonPrefix + Buttons.GotoFirst.ToString()] = false;
                    bkb[buttonPrefix + Buttons.GotoLast.ToString()] = false;
                }
            }

            // Most text fields are reset to a single space, while body style, weight group, fuel
            // type and the flag fields are reset to an empty string. Keep that difference if the
            // view checks for either value.
            vehicleDetailsVM.VehDtlUnitNo = " ";
            vehicleDetailsVM.VehDtlYear = " ";
            vehicleDetailsVM.VehDtlVin = " ";
            vehicleDetailsVM.VehDtlSeats = " ";
            vehicleDetailsVM.VehDtlAxles = " ";
            vehicleDetailsVM.VehDtlCombinedAxles = " ";
            vehicleDetailsVM.VehDtlUnladenWeight = " ";
            vehicleDetailsVM.PurchasePrice = " ";
            vehicleDetailsVM.PurchaseDate = " ";
            vehicleDetailsVM.FactoryPrice = " ";
            vehicleDetailsVM.OwnerDtlName = " ";
            vehicleDetailsVM.VehDtlTitleNo = " ";
            vehicleDetailsVM.IsLeaseExpectedToChange = false;
            // Runs after the lease flag is cleared, so the plate state follows the reset value.
            enableOrDisablePlate(vehicleDetailsVM);

            vehicleDetailsVM.VehDtlBodyStyle = string.Empty;
            // Runs after the body style is cleared, so the body style list is set up for an empty
            // choice.
            setBodyStyle(vehicleDetailsVM);
            vehicleDetailsVM.OldVehWgtNo = vehicleDetailsVM.VehDtlWeightGroupNo = string.Empty;

            // Title jurisdiction goes back to the base jurisdiction, and its bkb entry, found by
            // the field's control id, is set to false.
            vehicleDetailsVM.VehDtlTitleJurisdiction = Constants.UtilSettings.BaseJuris;
            bkb[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlTitleJurisdiction).ToString()] = false;

            vehicleDetailsVM.NewUsedF = string.Empty;
            vehicleDetailsVM.CalrarioTrailerFlag = string.Empty;
            vehicleDetailsVM.CalrarioDistanceFlag = string.Empty;

            vehicleDetailsVM.UTSpecialTruckFlag = string.Empty;
            vehicleDetailsVM.CoSpecialTruck = string.Empty;
            vehicleDetailsVM.ForUpdateChk = false;

            vehicleDetailsVM.VehDtlVin = " ";
            vehicleDetailsVM.SeqNoTxt = " ";
            vehicleDetailsVM.OldVehUnitNo = " ";
            vehicleDetailsVM.OldVehVIN = " ";
            vehicleDetailsVM.OldVehPlateNo = " ";
            vehicleDetailsVM.OldChangeVehSystemVin = " ";
            vehicleDetailsVM.OldVehDeletionDate = " ";
            vehicleDetailsVM.VehDtlFuleType = string.Empty;
          

            // The document dropdown and loadDefaults run last, so any value they set overrides the
            // resets above.
            fillDocumentDDl(vehicleDetailsVM);
            loadDefaults(vehicleDetailsVM);
        }

        #region DB - VO/DTO - VM
        /// <summary>
        /// Packs the current vehicle screen into a temp-form record. The record is keyed by session
        /// id and the webContext account, fleet, expiry and supplement, with the serialised view
        /// model as its screen data and "VEHICLE" as the form name. Both the from-program and
        /// to-program fields take webContext.ToProgram.
        /// </summary>
        protected TempFormDataDto MainPnlToTempDto(VehicleDetailsVM vehicleDetailsVM)
        {
            TempFormDataDto tempDto = new TempFormDataDto();
            tempDto.setId(session.Id);
            tempDto.setAccountNo(webContext.AccountNumber);
            tempDto.setFlNbr(webContext.FleetNumber);
            tempDto.setFlExpYear(webContext.FleetExpCcYy);
            tempDto.setFlExpMonth(webContext.FleetExpMm);
            tempDto.setSupNbr(webContext.SupplementNbr);
            tempDto.setScreenData(vehicleDetailsVMToString(vehicleDetailsVM));
            tempDto.setFormName("VEHICLE");
            tempDto.setToProgram(webContext.ToProgram);
            tempDto.setFromProgram(webContext.ToProgram);
            tempDto.setIrpFunction(webContext.IrpFunction);
            // The description is cut to 30 characters; a 45-character description keeps its first
            // 30.
            tempDto.setSupDesc(webContext.SupplementDesc.Length > 30 ? webContext.SupplementDesc.Substring(0, 30) : webContext.SupplementDesc);
            tempDto.setTransactionId(webContext.TransectionId);
            tempDto.setSessionNbr(webContext.SessionNbr);
            // IrpEdit is "Y" when the webContext IsAync flag is set and "N" otherwise.
            tempDto.setIrpEdit(webContext.IsAync ? "Y" : "N");
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

            // Supplement status is only recorded when the supplement is found; otherwise that
            // field keeps its default.
            if (supplementDto != null)
            {
                tempDto.setSupStatus(supplementDto.getSuppStateInd());
            }
            tempDto.setLastUpdTS(DateTime.Now);
            tempDto.setLastUpdUserId(webContext.UserId);

            tempDto.OfficeId = webContext.OfficeId;
            tempDto.WorkStationId = webContext.WorkstationId;

            return tempDto;
        }
        #endregion

        #endregion
    }
}
