/*
 * Rebuilds a VehicleDetailsVM from a flat string array by walking a single cursor through the
 * positions in a fixed order, so the array's layout is a positional contract with whatever
 * produced it. Many positions are "document:reference" pairs split on ':', and one position
 * carries a whole comment list split by encoded separators. Partway through, it runs the
 * controller's plate, body-style, weight-group and old-vehicle helpers and sets button visibility
 * from webContext.IrpFunction. Some IRP functions consume extra positions, which shifts every
 * later read. Intrastate fleets also get a highway-district list loaded from a query service, and
 * DisableForWebUser runs last on the filled model.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;
using System.Collections.Generic;
using Utility.Core.Models.Vehicle;
using System.Net.Http;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models.Address;
using Utility.Core.Extensions;
using Newtonsoft.Json;
using System.Xml.XPath;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Html;
using Microsoft.VisualBasic.FileIO;
using System.Data.Common;
using System.Runtime.CompilerServices;
using RMSAgent.Standard;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Account;
using Unity;
using Serilog;
using Microsoft.Extensions.Configuration.UserSecrets;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Utility.Core.Models.Permit;
using Utility.Core.Util;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        private void stringToVehicleDetailsVM(VehicleDetailsVM vehicleDetailsVM, string[] fields)
        {
            // Cursor into fields; every read advances it by one, so adding, removing or reordering
            // a field on the producing side shifts all later assignments, and an array shorter
            // than the reads throws IndexOutOfRangeException.
            int j = 0;

            vehicleDetailsVM.VehDtlVin = fields[j++];
            vehicleDetailsVM.AccountNo = fields[j++];
            // Convert.ToBoolean on a string accepts only "True" or "False" in any case, with
            // surrounding whitespace allowed; any other text, including an empty string, throws
            // FormatException, so the flag positions must carry one of those words.
            vehicleDetailsVM.AmmendVehiclePnl = Convert.ToBoolean(fields[j++]);
            // The cancel button text is passed through
            // StringUtil.ChangeToProperCaseForSpecialWords before it is stored; the other text
            // positions are stored exactly as received.
            vehicleDetailsVM.CancelBtnText = StringUtil.ChangeToProperCaseForSpecialWords(fields[j++]);
            vehicleDetailsVM.ChangeVehPlateNo = fields[j++];
            vehicleDetailsVM.ChangeVehSystemVin = fields[j++];
            vehicleDetailsVM.ChangeVehUnitNo = fields[j++];
            vehicleDetailsVM.ChangeVehVIN = fields[j++];
            vehicleDetailsVM.CMVFleetType = fields[j++];
            vehicleDetailsVM.FleetType = fields[j++];
            vehicleDetailsVM.CalrarioDistanceFlag = fields[j++];
            vehicleDetailsVM.CalrarioTrailerFlag = fields[j++];
            vehicleDetailsVM.CopyFromThisVehiclePnl = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.CopyPlateNo = fields[j++];
            vehicleDetailsVM.CopyUnitNo = fields[j++];
            vehicleDetailsVM.CopyVIN = fields[j++];
            vehicleDetailsVM.DbaName = fields[j++];
            vehicleDetailsVM.DisableProp = fields[j++];
            vehicleDetailsVM.DisableProperties = fields[j++];
            vehicleDetailsVM.EnableProperties = fields[j++];
            vehicleDetailsVM.error4WgtGrp = fields[j++];
            vehicleDetailsVM.ExistingPlate = fields[j++];
            vehicleDetailsVM.ExpirationMonth = fields[j++];
            vehicleDetailsVM.ExpirationYear = fields[j++];
            vehicleDetailsVM.FactoryPrice = fields[j++];
            vehicleDetailsVM.FleetNo = fields[j++];
            vehicleDetailsVM.FltType = fields[j++];
            vehicleDetailsVM.ForUpdateChk = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.grgValidateHidden = fields[j++];
            vehicleDetailsVM.hdnFuleType = fields[j++];
            vehicleDetailsVM.hdnNadaMakeInfo = fields[j++];
            vehicleDetailsVM.HiddenAddressString = fields[j++];
            vehicleDetailsVM.HiddenProperties = fields[j++];
            vehicleDetailsVM.HLienH1Info = fields[j++];
            vehicleDetailsVM.HLienH2Info = fields[j++];
            // The HVUT position is a "form:docNumber" pair; taking element [1] requires at least
            // one ':' in the value, otherwise the read throws. For example, "Y:12345" gives
            // HVUTForm2290 "Y" and HVUTDocNumber "12345".
            var v1 = fields[j++];
            vehicleDetailsVM.HVUTForm2290 = v1.Split(':')[0];
            vehicleDetailsVM.HVUTDocNumber = v1.Split(':')[1];
            vehicleDetailsVM.IrpFunction = fields[j++];
            vehicleDetailsVM.IsDisplayGrid = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.IsLeaseExpectedToChange = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.IsNewPlateRequired = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.IsShowUsdotAddress = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.IsTearIndicator = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.IsUseExistingPlate = Convert.ToBoolean(fields[j++]);
            // The lease, bill of sale, title, insurance and sales tax positions follow the same
            // "value:reference" form and also need a ':' present; only the first two segments are
            // kept, so "A:B:C" stores "A" and "B".
            var v2 = fields[j++];
            vehicleDetailsVM.LeaseContract = v2.Split(':')[0];
            vehicleDetailsVM.LeaseContractDocRefNbr = v2.Split(':')[1];
            vehicleDetailsVM.LegalName = fields[j++];
            var v4 = fields[j++];
            vehicleDetailsVM.BillOfSale = v4.Split(':')[0];
            vehicleDetailsVM.BillOfSaleDocRefNbr = v4.Split(':')[1];
            var v3 = fields[j++];
            vehicleDetailsVM.TitleDocument = v3.Split(':')[0];
            vehicleDetailsVM.TitleDocumentDocRefNbr = v3.Split(':')[1];
            var v5 = fields[j++];
            vehicleDetailsVM.InsuranceDocument = v5.Split(':')[0];
            vehicleDetailsVM.InsuranceDocumentDocRefNbr = v5.Split(':')[1];
            var v6 = fields[j++];
            vehicleDetailsVM.SalesTaxReceipt = v6.Split(':')[0];
            vehicleDetailsVM.SalesTaxReceiptDocRefNbr = v6.Split(':')[1];
            vehicleDetailsVM.NewUsedF = fields[j++];
            vehicleDetailsVM.NADAHdnFld = fields[j++];
            vehicleDetailsVM.NoOfVehicle = fields[j++];
            vehicleDetailsVM.NotRequiredProperties = fields[j++];
            vehicleDetailsVM.OldVehCurrentPermitNo = fields[j++];
            vehicleDetailsVM.OldVehDeletionDate = fields[j++];
            vehicleDetailsVM.OldVehDeletionResion = fields[j++];
            vehicleDetailsVM.OldVehicleDetailsPnl = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.OldVehPlateNo = fields[j++];
            vehicleDetailsVM.OldVehPlateStatus = fields[j++];
            vehicleDetailsVM.OldVehUnitNo = fields[j++];
            vehicleDetailsVM.OldVehVIN = fields[j++];
            vehicleDetailsVM.OverrideReason = fields[j++];
            vehicleDetailsVM.OwnerDtlName = fields[j++];
            vehicleDetailsVM.OwnerDtlOwnerID = fields[j++];
            vehicleDetailsVM.ownerPhyHiddenValidate = fields[j++];
            vehicleDetailsVM.PhxVehIdHField = fields[j++];
            vehicleDetailsVM.PlatNo = fields[j++];
            // County registration is another two-part field split on ':' with the same requirement
            // that a colon be present.
            var v7 = fields[j++];
            vehicleDetailsVM.CountyReg = v7.Split(':')[0];
            vehicleDetailsVM.CountyRegDocNumber = v7.Split(':')[1];
            vehicleDetailsVM.PrevBodystyle = fields[j++];
            vehicleDetailsVM.PrimaryDocument = fields[j++];
            vehicleDetailsVM.prvDdlBodyStyle = fields[j++];
            vehicleDetailsVM.PurchaseDate = fields[j++];
            vehicleDetailsVM.PurchasePrice = fields[j++];
            vehicleDetailsVM.RegIdHField = fields[j++];
            vehicleDetailsVM.RequiredProperties = fields[j++];
            vehicleDetailsVM.RequiredProps = fields[j++];
            vehicleDetailsVM.SaftyChangeDuringYear = fields[j++];
            vehicleDetailsVM.SearchDataForInquiry = fields[j++];
            vehicleDetailsVM.SeqNoTxt = fields[j++];
            vehicleDetailsVM.SuppEffectiveDate = fields[j++];
            vehicleDetailsVM.SupplementDescription = fields[j++];
            vehicleDetailsVM.SupplementNo = fields[j++];
            vehicleDetailsVM.typeOfParameterWirhValue = fields[j++];
            // Unlike DomicileAddress further down, UsDotChangeAddress gets no null or empty check
            // here, so the model must already hold at least one address entry before this method
            // is called.
            vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1 = fields[j++];
            vehicleDetailsVM.UsDotChangeAddress[0].Jur = fields[j++];
            vehicleDetailsVM.UsDotChangeAddress[0].County = fields[j++];
            vehicleDetailsVM.UsDotChangeAddress[0].City = fields[j++];
            vehicleDetailsVM.UsDotChangeAddress[0].Zip = fields[j++];
            vehicleDetailsVM.UsDotChangeAddress[0].Country = fields[j++];
            vehicleDetailsVM.UTSpecialTruckFlag = fields[j++];
            vehicleDetailsVM.CoSpecialTruck = fields[j++];
            vehicleDetailsVM.VehDtlAxles = fields[j++];
            vehicleDetailsVM.VehDtlBodyStyle = fields[j++];
            vehicleDetailsVM.VehDtlColor = fields[j++];
            vehicleDetailsVM.VehDtlCombinedAxles = fields[j++];
            vehicleDetailsVM.VehDtlCountyPlate = fields[j++];
            vehicleDetailsVM.VehDtlCountyPlateType = fields[j++];
            // County weight is the only numeric field in this stretch; it is converted with
            // StringUtil.ConvertToInt while its neighbours stay as strings.
            vehicleDetailsVM.VehDtlCountyWeight = StringUtil.ConvertToInt(fields[j++]);
            vehicleDetailsVM.VehDtlFuleType = fields[j++];
            vehicleDetailsVM.VehDtlIsChangeUsdotAddress = Convert.ToBoolean(fields[j++]);
            // Two make positions are read back to back: this one goes into a local that is copied
            // to VehDtlMake only after the plate and body-style helpers below have run, and the
            // next position goes straight into VehDtlMakeCd.
            var VehDtlMakeCd = fields[j++];
            vehicleDetailsVM.VehDtlMakeCd = fields[j++];
            vehicleDetailsVM.VehDtlMakeOther = fields[j++];
            vehicleDetailsVM.VehDtlMaxDesiredWeight = fields[j++];
            vehicleDetailsVM.VehDtlModel = fields[j++];
            vehicleDetailsVM.VehDtlRestrictedPlateType = fields[j++];
            vehicleDetailsVM.VehDtlSafetyTin = fields[j++];
            vehicleDetailsVM.VehDtlSafetyUsdot = fields[j++];
            vehicleDetailsVM.VehDtlSeats = fields[j++];
            vehicleDetailsVM.VehDtlTitleJurisdiction = fields[j++];
            vehicleDetailsVM.VehDtlTitleNo = fields[j++];
            vehicleDetailsVM.VehDtlUnitNo = fields[j++];
            vehicleDetailsVM.VehDtlUnladenWeight = fields[j++];
            vehicleDetailsVM.VehDtlWeightGroupNo = fields[j++];
            vehicleDetailsVM.VehDtlYear = fields[j++];
            vehicleDetailsVM.VehicleIdTxt = fields[j++];
            vehicleDetailsVM.vehStatus = fields[j++];
            vehicleDetailsVM.HorsePowerBuses = fields[j++];
            vehicleDetailsVM.Luggage = fields[j++];
            vehicleDetailsVM.SpecialOverLengthPermit = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.LeaseOrOwner = fields[j++];
            vehicleDetailsVM.VINOverride = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.GVWAdjustmentAmount = fields[j++];
            vehicleDetailsVM.OwnerPhoneNo = fields[j++];
            vehicleDetailsVM.CabCardFeeOverride = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.PlateFeeOverride = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.TAFeeOverride = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.StkrFeeOverride = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.LateFeeOverride = Convert.ToBoolean(fields[j++]);

            // hfVINValidated is stored as raw text because the acquire-info button logic below
            // compares it against "O" and "V".
            vehicleDetailsVM.hfVINValidated = fields[j++];
            vehicleDetailsVM.VisibleDocumentCollection = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.VisiblePnlOverride = Convert.ToBoolean(fields[j++]);
            vehicleDetailsVM.VisibleProperties = fields[j++];

            vehicleDetailsVM.ModelQueryString = fields[j++];

            vehicleDetailsVM.NoOfDays = fields[j++];

            // CoSpecialTruck was already filled from an earlier position; this later read replaces
            // that value, so the model keeps this position's content.
            vehicleDetailsVM.CoSpecialTruck = fields[j++];
            vehicleDetailsVM.MSRPPrice = fields[j++];
            // From here the flags use StringUtil.ConvertToBool instead of Convert.ToBoolean, so
            // these positions do not have to hold "True" or "False".
            vehicleDetailsVM.SetEffectiveDateToPurchaseDate = StringUtil.ConvertToBool(fields[j++]);
            vehicleDetailsVM.PurchaseDateWithinSupEffMMYY = StringUtil.ConvertToBool(fields[j++]);
            vehicleDetailsVM.IsFirstVehicle = StringUtil.ConvertToBool(fields[j++]);
            vehicleDetailsVM.CountyStateFeeAmount = fields[j++];
            vehicleDetailsVM.CountyPlateExpiration = fields[j++];
            vehicleDetailsVM.CountyFee = fields[j++];
            vehicleDetailsVM.OverrideAdministrativeFee = StringUtil.ConvertToBool(fields[j++]);
            vehicleDetailsVM.BaseJurCreditWaiveF = StringUtil.ConvertToBool(fields[j++]);

            // Safety responsibility and owner permission are "value:reference" pairs that again
            // need a ':' to be present.
            var v8 = fields[j++];
            vehicleDetailsVM.SafetyResponsibilityForm = v8.Split(':')[0];
            vehicleDetailsVM.SafetyResponsibilityFormRefNbr = v8.Split(':')[1];

            var v9 = fields[j++];
            vehicleDetailsVM.OwnerPermissionToRegister = v9.Split(':')[0];
            vehicleDetailsVM.OwnerPermissionToRegisterRefNbr = v9.Split(':')[1];

            // This position is read but not stored; the read is still needed to keep every later
            // index aligned.
            var skippedField = fields[j++];

            // The comments position holds a list of records; when it is blank or only whitespace,
            // commentsVM1 is left as it was before the call.
            var v10 = fields[j++];
            if (v10.Trim() != "")
            {
                // Only a non-blank comments field gives a fresh CommentsVM, which replaces any
                // earlier comment list on the model.
                vehicleDetailsVM.commentsVM1 = new CommentsVM();

                // Records are split on the output of Constants.AppUtil.EncodeNonAsciiCharacters for
                // CmndStrSep2, upper-cased. The sender must produce that same form, or the whole
                // string becomes one record.
                var comments = v10.Split(new string[] { Constants.AppUtil.EncodeNonAsciiCharacters(Constants.CmndStrSep2.ToString()).ToUpper() }, StringSplitOptions.None).ToList();
                vehicleDetailsVM.commentsVM1.CommentList = new List<CommentsModel>();
                var solutionCmntCnt = 0;
                // Each record becomes one CommentsModel, so an empty segment between two
                // separators still adds an item whose AccessLevel is an empty string.
                foreach (var cmnt in comments)
                {
                    // The parts of a record are split on the encoded and upper-cased form of
                    // CmndStrSep, built the same way as the record separator above, and read by
                    // position as AccessLevel, ApplicationType, deleted flag, number, text, type,
                    // delete-allowed flag, user and timestamp.
                    var arrcmnt = cmnt.Split(new string[] { Constants.AppUtil.EncodeNonAsciiCharacters(Constants.CmndStrSep.ToString()).ToUpper() }, StringSplitOptions.None).ToList();
                    CommentsModel item = new CommentsModel();
                    // String.Split always returns at least one element, so AccessLevel is always
                    // assigned; each later part is assigned only when the record is long enough. A
                    // record with three parts sets AccessLevel, ApplicationType and CmntDeleted
                    // and leaves the rest at their defaults.
                    item.AccessLevel = arrcmnt[0];
                    if (arrcmnt.Count > 1)
                        item.ApplicationType = arrcmnt[1];
                    if (arrcmnt.Count > 2)
                        item.CmntDeleted = StringUtil.ConvertToBool(arrcmnt[2]);
                    if (arrcmnt.Count > 3)
                        item.CommentNbr = StringUtil.ConvertToInt(arrcmnt[3]);
                    if (arrcmnt.Count > 4)
                        item.CommentTxt = arrcmnt[4];
                    if (arrcmnt.Count > 5)
                        item.commentType = arrcmnt[5];
                    if (arrcmnt.Count > 6)
                        item.DelAllowed = StringUtil.ConvertToBool(arrcmnt[6]);
                    if (arrcmnt.Count > 7)
                        item.LastUpdUserid = arrcmnt[7];
                    if (arrcmnt.Count > 8)
                        item.LastUpdTs = arrcmnt[8];

                    vehicleDetailsVM.commentsVM1.CommentList.Add(item);
                    solutionCmntCnt++;
                }
            }

            // The special over-length permit visibility is keyed by the id that
            // CelticGenericHtmlHelper builds for that property, and it is true only for the exact,
            // case-sensitive text "Y"; "y", "Yes" or an empty string all give false.
            vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.SpecialOverLengthPermit).ToString()] = fields[j++] == "Y" ? true : false;

            // These helpers run after the first block of fields has been read and before the
            // remaining fields are parsed, so they see only the values assigned above this point.
            enableOrDisablePlate(vehicleDetailsVM);

            setBodyStyle(vehicleDetailsVM);

            vehicleDetailsVM.VehDtlMake = VehDtlMakeCd;
            // The weight-group handler runs only for fleets that are not intrastate.
            if(!webContext.IsIntrastateFleet)
            {
                WeightGroupNoDdl_SelectedIndexChanged(vehicleDetailsVM);
            }
            // For function "AXV", the old-vehicle section is passed the negation of ForUpdateChk,
            // which was read from the field array above.
            if (webContext.IrpFunction.Equals("AXV"))
            {
                enableOldVehicleDetails(!vehicleDetailsVM.ForUpdateChk, vehicleDetailsVM);
            }
            // The Add Vehicle button is hidden for all seven functions listed here; other
            // functions leave its visibility entry untouched.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL", "AVE", "CVF", "CVN", "CMB", "AXV"))
            {
                vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.Addvehicle.ToString()] = false;
            }

            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVF", "CVN"))
            {
                // Functions "CVF" and "CVN" carry one extra position here that is read only to
                // advance the cursor, so for them every field after this point sits one index
                // later.
                var env = fields[j++];
            }


            //btnAcquireInfo
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL", "AVE", "AXV"))
            {
                // When the VIN is marked "O" or "V", the acquire-info button is hidden first, but
                // the field read just below can still turn it back on.
                if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.hfVINValidated, "O", "V"))
                {
                    vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.btnAcquireVehicleInfo.ToString()] = false;
                }
                // For the four functions in this block, an extra position decides the button's
                // visibility: an empty value keeps the decision made just above, "N" hides the
                // button, and any other non-empty value shows it. With hfVINValidated "V" and a
                // field value of "Y", the button ends up visible.
                var xvinacquireinfo = fields[j++];
                if (!(String.IsNullOrEmpty(xvinacquireinfo)))
                {
                    if (xvinacquireinfo == "N")

                    {
                        vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.btnAcquireVehicleInfo.ToString()] = false;
                    }
                    else
                    {
                        vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.btnAcquireVehicleInfo.ToString()] = true;
                    }
                }
            }
            // this flag will not be sent to frontend
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "XFF"))
            {
                // Function "XFF" consumes one more position that is read only to advance the
                // cursor.
                var kvp = fields[j++];
            }


            // The fee amounts stay as strings, while the three fee override flags are converted
            // with StringUtil.ConvertToBool.
            vehicleDetailsVM.InspectionFee = fields[j++];
            vehicleDetailsVM.ReinspectionFee = fields[j++];
            vehicleDetailsVM.LateInspectionFee = fields[j++];
            vehicleDetailsVM.OriginalInspectionFee = fields[j++];
            vehicleDetailsVM.OriginalReinspectionFee = fields[j++];
            vehicleDetailsVM.OriginalLateInspectionFee = fields[j++];
            vehicleDetailsVM.ParkingFee = fields[j++];
            vehicleDetailsVM.InspectionFeeOverride = StringUtil.ConvertToBool(fields[j++]);
            vehicleDetailsVM.ReInspectionFeeOverride = StringUtil.ConvertToBool(fields[j++]);
            vehicleDetailsVM.LateInspectionFeeOverride = StringUtil.ConvertToBool(fields[j++]);


            // The inspection report and fee compliance pairs tolerate a missing ':'; in that case
            // the value is stored and the reference property keeps whatever it held before.
            var v11 = fields[j++];
            vehicleDetailsVM.InspectionReport = v11.Split(':')[0];
            if (v11.Split(':').Length > 1)
                vehicleDetailsVM.InspectionReportFormRefNbr = v11.Split(':')[1];
            var v12 = fields[j++];
            vehicleDetailsVM.InspectionFeeCompliance = v12.Split(':')[0];
            if (v12.Split(':').Length > 1)
                vehicleDetailsVM.InspectionFeeComplianceFormRefNbr = v12.Split(':')[1];
            // From VIN inspection through plate return, the pairs again index [1] without a length
            // check, so each of these positions needs a ':' to be present.
            var v13 = fields[j++];
            vehicleDetailsVM.VinInspection = v13.Split(':')[0];
            vehicleDetailsVM.VinInspectionDocRefNbr = v13.Split(':')[1];
            var v14 = fields[j++];
            vehicleDetailsVM.ProofOfOwnership = v14.Split(':')[0];
            vehicleDetailsVM.ProofOfOwnershipDocRefNbr = v14.Split(':')[1];
            var v16 = fields[j++];
            vehicleDetailsVM.FederalAnnualDOTInspection = v16.Split(':')[0];
            vehicleDetailsVM.FederalAnnualDOTInspectionDocRefNbr = v16.Split(':')[1];
            var v17 = fields[j++];
            vehicleDetailsVM.InspectorQualifications = v17.Split(':')[0];
            vehicleDetailsVM.InspectorQualificationsDocRefNbr = v17.Split(':')[1];
            var v18 = fields[j++];
            vehicleDetailsVM.PermitLetterForDumpTrucks = v18.Split(':')[0];
            vehicleDetailsVM.PermitLetterForDumpTrucksDocRefNbr = v18.Split(':')[1];
            var v19 = fields[j++];
            vehicleDetailsVM.SalvageInspection = v19.Split(':')[0];
            vehicleDetailsVM.SalvageInspectionDocRefNbr = v19.Split(':')[1];
            var v20 = fields[j++];
            vehicleDetailsVM.PlateReturndoc = v20.Split(':')[0];
            vehicleDetailsVM.PlateReturndocRefNbr = v20.Split(':')[1];

            vehicleDetailsVM.VehDtlColortxt = fields[j++];

            // The domicile address list is created with one empty AddressVM when it is null, so
            // index 0 exists for the reads below; a non-null but empty list gets no such entry.
            if (vehicleDetailsVM.DomicileAddress == null)
            {
                AddressVM address = new AddressVM();
                vehicleDetailsVM.DomicileAddress = new List<AddressVM>();
                vehicleDetailsVM.DomicileAddress.Add(address);
            }
            vehicleDetailsVM.DomicileAddress[0].AddrLine1 = fields[j++];
            vehicleDetailsVM.DomicileAddress[0].City = fields[j++];
            vehicleDetailsVM.DomicileAddress[0].County = fields[j++];
            vehicleDetailsVM.DomicileAddress[0].Jur = fields[j++];
            vehicleDetailsVM.DomicileAddress[0].Zip = fields[j++];
            vehicleDetailsVM.DomicileAddress[0].Country = fields[j++];

            // An empty citation field leaves CitationF unchanged; otherwise j has already moved
            // past that field, so j - 1 reads the same value again for the conversion.
            if (fields[j++] != "")
            {
                vehicleDetailsVM.CitationF = Convert.ToBoolean(fields[j - 1]);
            }
            vehicleDetailsVM.plateReturnDate = fields[j++];
            vehicleDetailsVM.DomicileAddress[0].TownShipId = fields[j++];
            vehicleDetailsVM.DomicileAddress[0].Township = fields[j++];
            vehicleDetailsVM.DomicileAddress[0].ValidAddressInd = fields[j++];
            vehicleDetailsVM.hfAddrValidated = fields[j++];

            vehicleDetailsVM.Distance = fields[j++];
            vehicleDetailsVM.DistanceType = fields[j++];
            vehicleDetailsVM.OperationType = fields[j++];
            vehicleDetailsVM.County = fields[j++];
            vehicleDetailsVM.HighwayDistrict = fields[j++];
            // The highway-district dropdown is rebuilt only for intrastate fleets that have a
            // non-blank county.
            if (webContext.IsIntrastateFleet)
            {
                if (StringUtil.isNotBlank(vehicleDetailsVM.County))
                {
                    List<CdHighwayDistDto> highwayDistDtoList = new List<CdHighwayDistDto>();
                    Dictionary<string, string> highwayDist = new Dictionary<string, string>();
                    // When the base jurisdiction is "MB", ignoring case, the query is passed an
                    // empty string instead of the county.
                    var countyJur = !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MB") ? vehicleDetailsVM.County : string.Empty;
                    highwayDistDtoList = _iCdHighwayDistQueryService.GetHighwayDistList(countyJur);
                    // A null result from the query leaves an empty dictionary, so the dropdown is
                    // still built, just with no district entries. Codes must be unique ignoring
                    // case, because ToDictionary throws on a repeated key.
                    if (highwayDistDtoList != null)
                    {
                        highwayDist = highwayDistDtoList.ToDictionary(x => x.HighwayDistCd.ToString(), x => x.HighwayDistDesc, StringComparer.OrdinalIgnoreCase);
                    }
                    vehicleDetailsVM.highwayDistrictList = Constants.AppUtil.getSelectListItemsWithOutCode(highwayDist, true, string.Empty).ToSelectListItems();
                }
            }

            // The estimated distance statement and current base-state registration pairs also
            // accept a value that has no ':'.
            var EstDistStatementRef = fields[j++];
            vehicleDetailsVM.EstimatedDistanceStatementdoc = EstDistStatementRef.Split(':')[0];
            if (EstDistStatementRef.Split(':').Length > 1)
                vehicleDetailsVM.EstimatedDistanceStatementdocRefNbr = EstDistStatementRef.Split(':')[1];

            var CurBaseRegRef = fields[j++];
            vehicleDetailsVM.CurrentbaseStateRegdoc = CurBaseRegRef.Split(':')[0];
            if (CurBaseRegRef.Split(':').Length > 1)
                vehicleDetailsVM.CurrentbaseStateRegdocRefNbr = CurBaseRegRef.Split(':')[1];

            vehicleDetailsVM.PermitIssueDate1 = fields[j++];
            vehicleDetailsVM.PermitNo1 = fields[j++];
            var Amount = fields[j++];
            // A permit credit amount that converts to zero is stored as an empty string, so "0.00"
            // shows as blank while "125.50" is kept as "125.50". Calling ToString on the string
            // value returns that same text.
            vehicleDetailsVM.CreditPermitAmount1 = StringUtil.ConvertToDecimal(Amount) == 0 ? string.Empty: Amount.ToString();

            vehicleDetailsVM.PermitIssueDate2 = fields[j++];
            vehicleDetailsVM.PermitNo2 = fields[j++];
            var Amount2 = fields[j++];
            vehicleDetailsVM.CreditPermitAmount2 = StringUtil.ConvertToDecimal(Amount2) == 0 ? string.Empty : Amount2.ToString();

            vehicleDetailsVM.PermitIssueDate3 = fields[j++];
            vehicleDetailsVM.PermitNo3 = fields[j++];
            // The third amount is optional. The post-increment tests whether index j exists, and
            // the pre-decrement then reads that same position, which leaves j pointing at it
            // instead of past it.
            if (fields.Length > j++)
            {
                var Amount3 = fields[--j];
                vehicleDetailsVM.CreditPermitAmount3 = StringUtil.ConvertToDecimal(Amount3) == 0 ? string.Empty : Amount3.ToString();
            }

            // The trailing block starts at position 199 at the earliest. Any positions between the
            // last read and 199 are ignored, and a cursor that is already past 199 simply carries
            // on from where it is.
            if (j < 199)
                j = 199;


            // PermitNo1 is read again here, so this position replaces the value taken from the
            // first permit group above.
            vehicleDetailsVM.PermitNo1 = fields[j++];
            vehicleDetailsVM.OwnerRin = StringUtil.ConvertToInt(fields[j++]);
            vehicleDetailsVM.OwnerAddress = fields[j++];
            vehicleDetailsVM.OwnerMailAddress = fields[j++];
            vehicleDetailsVM.LcsBodyType = fields[j++];
            vehicleDetailsVM.LcsVehicleStatus = fields[j++];
            // The cylinder count is converted with StringUtil.ConvertToShort, and the owner RIN
            // above with StringUtil.ConvertToInt.
            vehicleDetailsVM.Cylinders = StringUtil.ConvertToShort(fields[j++]);

            // DisableForWebUser runs last, after every field, dropdown and visibility entry has
            // been set, so it works on the fully populated model.
            DisableForWebUser(vehicleDetailsVM);
        }
    }
}
