/*
 * Builds a PermitDetailsVM from stored permit, supplement, client, vehicle, fee and document
 * records for display, and builds document records back from that model for saving.
 * setModelFromPermitSuppDto is the main path: it copies header fields, looks up code-table
 * descriptions, fills two address slots, and, only when a supplement record exists, adds vehicle,
 * fee and trailer rows with help from GetFeeTypeList and GetPermitFullNameForInquiry.
 * FillDocumentSection copies the status and numbers of linked documents into the model, while
 * showDocument marks documents named in the session as satisfied. FillDocumentDtosFromMainPnl and
 * FillDocumentDtoRelIrpDtosFromMainPnl go the other way, producing document and link records
 * chosen by the session's SupplementDesc. The webContext session supplies language preference,
 * account, fleet, office and user values throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.Models.Account;
using Utility.Core.Models.Address;
using Utility.Core.Models.Permit;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        /// <summary>
        /// Fills the passed-in model in place and returns that same instance. permitdto,
        /// entClientDto and its bussClient are read without null checks, so all must be present.
        /// permitSuppDto may be null: supplement status and transaction type are then left as they
        /// were, EDC becomes null, chkOwnership becomes false, and the whole vehicle, fee and
        /// trailer section is skipped.
        /// </summary>
        public PermitDetailsVM setModelFromPermitSuppDto(PermitDto permitdto, PermitSuppDto permitSuppDto, EntClientDto entClientDto, PermitDetailsVM mdlPermitDetails)
        {
            mdlPermitDetails.Can = permitdto.Can;
            // The account number, the short-converted fleet expiry year and the supplement number
            // form the key for the owner-address lookup below; Convert.ToInt16 throws if a value
            // cannot be represented as a short.
            int can = permitdto.Can;
            short fleetExpCcYy = Convert.ToInt16(permitdto.FleetExpCcyy);
            short nbr = Convert.ToInt16(permitdto.SupNo);
            short fleetNbr = Convert.ToInt16(permitdto.FleetNbr);
            mdlPermitDetails.LegalName = entClientDto.bussClient.BussName;
            mdlPermitDetails.DbaName = entClientDto.bussClient.dbaName;
            // Only a phone of exactly ten characters is formatted and shown with its extension;
            // any other length blanks both fields instead of showing a partial number.
            if (entClientDto.bussClient.busPhone.Length == 10)
            {
                mdlPermitDetails.PhoneNo = Constants.AppUtil.convertPhoneNo(entClientDto.bussClient.busPhone);
                mdlPermitDetails.Ext = entClientDto.bussClient.busPhoneExt;
            }
            else
            {
                mdlPermitDetails.PhoneNo = "";
                mdlPermitDetails.Ext = "";
            }
            // Each code-table lookup returns a hyphenated description in the user's preferred
            // language; REGTYP is looked up by the client's registrant type and SUPPSTS by the
            // supplement status.
            mdlPermitDetails.RegistrantTypeID = _CodeTableQueryService.getCodeTableDescWithHyphen("REGTYP", entClientDto.regType, webContext.UserLanguagePref);
            if (permitSuppDto != null)
            {
                mdlPermitDetails.supStatus = _CodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", permitSuppDto.SupStatInd, webContext.UserLanguagePref);
            }
            mdlPermitDetails.Permityear = permitdto.PermitYear.ToString();
            mdlPermitDetails.Email = permitdto.EmailAddr;
            mdlPermitDetails.EffDate = StringUtil.DateTimeToString(permitdto.PermitEffDate);
            mdlPermitDetails.ExpDate = StringUtil.DateTimeToString(permitdto.PermitExpDate);
            // Shown as code, hyphen and full name, all upper-cased, so a type X whose full name is
            // y displays as "X - Y"; the raw code is kept separately in selPermitTypeInquiry.
            mdlPermitDetails.PermitType = StringUtil.upperCase(string.Format("{0} - {1}", permitdto.PermitType, GetPermitFullName(permitdto.PermitType)));
            mdlPermitDetails.selPermitTypeInquiry = permitdto.PermitType;
            // A USDOT number of zero or less shows blank; a positive one is zero-padded to nine
            // digits, e.g. 12345 becomes 000012345.
            mdlPermitDetails.USDOTNo = permitdto.UsdotNo > 0 ? permitdto.UsdotNo.ToString("000000000") : "";
            mdlPermitDetails.Fax = Constants.AppUtil.convertPhoneNo(permitdto.Fax);
            mdlPermitDetails.EDC = permitSuppDto?.ElecDelType;
            // Ownership counts as verified only for a case-insensitive Y, and is false whenever
            // there is no supplement.
            mdlPermitDetails.chkOwnership = permitSuppDto != null && StringUtil.equalsIgnoreCase(permitSuppDto.VerifyOwnership, "Y");
            // Delivery detail lives in one field and is routed by type: E goes to delEmail, P goes
            // to Printer, and any other type leaves both untouched. permitSuppDto is dereferenced
            // without a null check here because EDC can only be E or P when permitSuppDto was
            // non-null.
            if (mdlPermitDetails.EDC == "E")
            {
                mdlPermitDetails.delEmail = permitSuppDto.ElecDelDetail;
            }
            else if (mdlPermitDetails.EDC == "P")
            {
                mdlPermitDetails.Printer = permitSuppDto.ElecDelDetail;
            }
            mdlPermitDetails.Lessee = permitdto.Lessor;
            CdSrvcFeeTypeDto admDto = null;
            admDto = _CodeTableQueryService.FetchRecordByAdminFeeType("UWT");
            mdlPermitDetails.PermittingPerson = permitdto.Requestor;
            List<McsPmtOwnerAddrDto> mcsPmtOwnerAddrDtos = new List<McsPmtOwnerAddrDto>();
            // Owner addresses are fetched by account, fleet expiry year and supplement number, not
            // by fleet number.
            mcsPmtOwnerAddrDtos = _PermitQueryService.getMcsPmtOwnerAddrList(can, fleetExpCcYy, nbr);
            if (mcsPmtOwnerAddrDtos != null)
            {
                // Two slots are created whenever the list is non-null, index 0 for type P and
                // index 1 for type M, so the view gets both slots even when the list holds only
                // one type or is empty. If several records share a type, the last one wins because
                // each overwrites the same slot.
                mdlPermitDetails.Addressess = new List<AddressVM>();
                mdlPermitDetails.Addressess.Add(new AddressVM { index = 0, ParentPropertyName = "Addressess", AddressType = "P" });
                mdlPermitDetails.Addressess.Add(new AddressVM { index = 1, ParentPropertyName = "Addressess", AddressType = "M" });
                foreach (McsPmtOwnerAddrDto mcsPmtOwnerAddrDto in mcsPmtOwnerAddrDtos)
                {
                    if (mcsPmtOwnerAddrDto.AddrType == "P")
                    {
                        // The P slot offers jurisdictions from getBaseJur, whereas the M slot uses
                        // getJur(true), so the two slots can present different choices.
                        mdlPermitDetails.Addressess[0].JurList = _cdJurQueryService.getBaseJur().ToSelectListItems();
                        mdlPermitDetails.Addressess[0].Jur = mcsPmtOwnerAddrDto.Jur;
                        mdlPermitDetails.Addressess[0].AddrLine1 = mcsPmtOwnerAddrDto.AddrLine1;
                        mdlPermitDetails.Addressess[0].City = mcsPmtOwnerAddrDto.City;
                        mdlPermitDetails.Addressess[0].Country = mcsPmtOwnerAddrDto.Country;
                        mdlPermitDetails.Addressess[0].Zip = mcsPmtOwnerAddrDto.Zip;
                        mdlPermitDetails.Addressess[0].County = mcsPmtOwnerAddrDto.County;
                        mdlPermitDetails.Addressess[0].ValidAddressInd = mcsPmtOwnerAddrDto.ValidAddressInd;
                        // The override flag is N when the validity indicator is blank or a
                        // case-insensitive V, and Y for any other value, e.g. an indicator of X
                        // gives Y. The M slot below applies the same rule.
                        mdlPermitDetails.Addressess[0].addressOverridenFlag = StringUtil.isBlank(mcsPmtOwnerAddrDto.ValidAddressInd) || StringUtil.equalsIgnoreCase(mcsPmtOwnerAddrDto.ValidAddressInd, "V") ? "N" : "Y";
                    }
                    if (mcsPmtOwnerAddrDto.AddrType == "M")
                    {
                        mdlPermitDetails.Addressess[1].JurList = _cdJurQueryService.getJur(true).ToSelectListItems();
                        mdlPermitDetails.Addressess[1].AddrLine1 = mcsPmtOwnerAddrDto.AddrLine1;
                        mdlPermitDetails.Addressess[1].City = mcsPmtOwnerAddrDto.City;
                        mdlPermitDetails.Addressess[1].Country = mcsPmtOwnerAddrDto.Country;
                        mdlPermitDetails.Addressess[1].Zip = mcsPmtOwnerAddrDto.Zip;
                        mdlPermitDetails.Addressess[1].Jur = mcsPmtOwnerAddrDto.Jur;
                        mdlPermitDetails.Addressess[1].County = mcsPmtOwnerAddrDto.County;
                        // Attention-to is copied only for the M slot.
                        mdlPermitDetails.Addressess[1].AttnTo = mcsPmtOwnerAddrDto.AttnTo;
                        mdlPermitDetails.Addressess[1].ValidAddressInd = mcsPmtOwnerAddrDto.ValidAddressInd;
                        mdlPermitDetails.Addressess[1].addressOverridenFlag = StringUtil.isBlank(mcsPmtOwnerAddrDto.ValidAddressInd) || StringUtil.equalsIgnoreCase(mcsPmtOwnerAddrDto.ValidAddressInd, "V") ? "N" : "Y";
                    }
                }
            }
            bindAllDropDown(mdlPermitDetails);
            // TIN and contact name are read from the client record after the dropdowns are bound,
            // independent of the supplement.
            mdlPermitDetails.TIN = entClientDto.tin.ToString();
            mdlPermitDetails.PrimaryContactName = entClientDto.bussClient.contactName;
            if (permitSuppDto != null)
            {
                // Shown as supplement type code, hyphen and full name; unlike PermitType, it is
                // not upper-cased.
                mdlPermitDetails.TransactionType = string.Format("{0} - {1}", permitSuppDto.SupTypeInd, GetFullNameTransType(permitSuppDto.SupTypeInd));
            }
            mdlPermitDetails.NumberOfPermits = Convert.ToString(permitdto.NumberOfPermits);
            mdlPermitDetails.PermitStatus = permitdto.PermitStatus;
            mdlPermitDetails.Duration = permitdto.Duration;
            mdlPermitDetails.ExemptionType = permitdto.ExemtionType;
            mdlPermitDetails.Origin = permitdto.Origin;
            mdlPermitDetails.Destination = permitdto.Destination;
            mdlPermitDetails.Commodity = permitdto.Commodity;
            // HandIssuedF becomes true only on an exact upper-case Y, while VendorF below matches
            // Y case-insensitively.
            mdlPermitDetails.HandIssuedF = permitdto.HandIssuedF == "Y" ? true : false;
            mdlPermitDetails.HandIssuedNbr = permitdto.HandIssuedNbr;
            mdlPermitDetails.CitationNbr = permitdto.CitationNbr;
            // Weight amounts of zero or less display as blank instead of 0; the same applies to
            // WgtIncreasedTo.
            mdlPermitDetails.OverWeightAmt = permitdto.OverWeightAmt > 0 ? Convert.ToString(permitdto.OverWeightAmt) : "";
            mdlPermitDetails.OverWeightType = permitdto.OverWeightType;
            mdlPermitDetails.DriverName = permitdto.DriverName;
            mdlPermitDetails.EpaNbr = permitdto.EpaNbr;
            mdlPermitDetails.ManifestNbr = permitdto.ManifestNbr;
            mdlPermitDetails.ShippingName = permitdto.ShippingName;
            mdlPermitDetails.VendorF = permitdto.VendorF != null && StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y") ? true : false;
            mdlPermitDetails.WgtIncreasedTo = permitdto.WgtIncreasedTo > 0 ? Convert.ToString(permitdto.WgtIncreasedTo) : "";
            mdlPermitDetails.LastUpdatedUserId = permitdto.LastUpdUserId;
            mdlPermitDetails.LastUpdatedTimeTs = StringUtil.DateTimeToString(permitdto.LastUpdTs);
            mdlPermitDetails.OfficeId = permitdto.OfficeId;
            mdlPermitDetails.CreateUserId = permitdto.CreateUserId;
            mdlPermitDetails.CreateTs = StringUtil.DateTimeToString(permitdto.CreateTs);

            // Vehicle INfo
            if (permitSuppDto != null)
            {
                // Vehicle records are fetched by account, fleet expiry year, fleet number and
                // supplement number, passing an empty VIN. Only the first record fills the
                // single-vehicle fields; the whole list is reused further down for trailer rows.
                List<McsPmtVehSupDto> mcspmtvehdto = _permitVehSupQueryService.getMcsPmtVehSupDtoListByVin(permitdto.getCan(), (short)permitdto.getFleetExpCcyy(), (short)permitdto.getFleetNbr(), nbr, string.Empty);
                if (mcspmtvehdto != null && mcspmtvehdto.Count > 0)
                {
                    McsPmtVehSupDto mcspmtvehdt = null;
                    mcspmtvehdt = mcspmtvehdto.FirstOrDefault();
                    {
                        mdlPermitDetails.VIN = mcspmtvehdt.VinId;
                        mdlPermitDetails.UnitNbr = mcspmtvehdt.UnitNbr;
                        mdlPermitDetails.Plate = mcspmtvehdt.PlateNbr;
                        mdlPermitDetails.BodyType = mcspmtvehdt.BodyType;
                        mdlPermitDetails.Make = mcspmtvehdt.Make;
                        mdlPermitDetails.modelYear = mcspmtvehdt.ModelCcyy;
                        mdlPermitDetails.TitleJur = mcspmtvehdt.RegJur;
                        // GVW and UnladenWgt are both filled from the record's UnladenWgt value.
                        mdlPermitDetails.GVW = Convert.ToString(mcspmtvehdt.UnladenWgt);
                        mdlPermitDetails.Owner = mcspmtvehdt.OwnerName;
                        mdlPermitDetails.OwnerPhyAddr = mcspmtvehdt.OwnerAddrLine1;
                        mdlPermitDetails.OwnerMailAddr = mcspmtvehdt.OwnerAddrLine2;
                        mdlPermitDetails.UnladenWgt = mcspmtvehdt.UnladenWgt.ToString();
                    }
                }
                List<McsPmtSupFeeDto> mcspmtsupfeedto = new List<McsPmtSupFeeDto>();
                // Fee-type codes depend on permit type, weight increase, vendor flag and
                // supplement type, and the fee query then filters by those codes plus the account
                // and fleet key.
                List<string> feeTypList = GetFeeTypeList(permitdto, permitSuppDto.SupTypeInd);
                mcspmtsupfeedto = _permitSupFeeQueryService.getMcsPmtSupFeeDtos(permitdto.getCan(), feeTypList, (short)permitdto.getFleetExpCcyy(), (short)permitdto.getFleetNbr(), nbr);
                if (mcspmtsupfeedto != null && mcspmtsupfeedto.Count > 0)
                {
                    PermitDetailsVM.FeeDetailRow feedtrow = null;
                    // FeeDetailRows is replaced while TotalAmtDue is added to, so any amount
                    // already on the model stays in the total. Every fee adds its amount to the
                    // total, including rows whose WaiveF is set; e.g. fees of 10 and 15 with the
                    // second waived still add 25.
                    mdlPermitDetails.FeeDetailRows = new List<PermitDetailsVM.FeeDetailRow>();
                    foreach (McsPmtSupFeeDto mcspmtsupfeedt in mcspmtsupfeedto)
                    {
                        feedtrow = new PermitDetailsVM.FeeDetailRow();
                        // The description is built from the fee type with its suffix markers
                        // removed; see GetPermitFullNameForInquiry.
                        feedtrow.FeeDescription = GetPermitFullNameForInquiry(mcspmtsupfeedt.AdmFeeType);
                        feedtrow.FeeAmount = mcspmtsupfeedt.AdmFeeM;
                        feedtrow.WaiveF = StringUtil.equalsIgnoreCase(mcspmtsupfeedt.WaiveF, "Y");
                        mdlPermitDetails.FeeDetailRows.Add(feedtrow);
                        mdlPermitDetails.TotalAmtDue += mcspmtsupfeedt.AdmFeeM;
                    }
                }
                List<McsPmtVehSupDto> mcspmtvehdto_withoutbody = null;
                // Trailer rows are built only for permit types other than HMP, HSP and HAP
                // (case-insensitive), and only from vehicles whose BodyType is empty. For those
                // three types the list stays null and the trailer section is skipped.
                if (mcspmtvehdto != null && !StringUtil.equalsIgnoreCaseOr(permitdto.PermitType, new string[3] { "HMP", "HSP", "HAP" }))
                {
                    //No BodyType
                    mcspmtvehdto_withoutbody = mcspmtvehdto.Where(p => Convert.ToString(p.BodyType) == string.Empty).ToList();
                }
                if (mcspmtvehdto_withoutbody != null && mcspmtvehdto_withoutbody.Count > 0)
                {
                    PermitDetailsVM.TrailerDetailRow mcspmttrldtrow = null;
                    // TrailerDetailRows is rebuilt from scratch and holds make, VIN and model year
                    // for each vehicle without a body type.
                    mdlPermitDetails.TrailerDetailRows = new List<PermitDetailsVM.TrailerDetailRow>();
                    foreach (McsPmtVehSupDto mcspmtvehdt in mcspmtvehdto_withoutbody)
                    {
                        mcspmttrldtrow = new PermitDetailsVM.TrailerDetailRow();
                        mcspmttrldtrow.TrailerMake = mcspmtvehdt.Make;
                        mcspmttrldtrow.TrailerVIN = mcspmtvehdt.VinId;
                        mcspmttrldtrow.TrailerModelYear = mcspmtvehdt.ModelCcyy;
                        mdlPermitDetails.TrailerDetailRows.Add(mcspmttrldtrow);
                    }
                }
            }
            return mdlPermitDetails;
        }

        /// <summary>
        /// Builds the fee-type codes for the fee query. A CFT permit resolves two codes, from FTP
        /// and CVT; an SFT permit resolves FTP and SVT; any other permit type resolves one code
        /// from its own type. Each lookup also receives the weight increase as a string, whether
        /// VendorF is a case-insensitive Y, and the supplement type, so the same permit can map to
        /// different codes per supplement.
        /// </summary>
        private List<string> GetFeeTypeList(PermitDto permitdto, string pmtSupType)
        {
            List<string> feeTypList = new List<string>();
            if (StringUtil.equalsIgnoreCase(permitdto.PermitType, "CFT"))
            {
                feeTypList.Add(_permitSupFeeQueryService.getFeeTypeByPermitType("FTP", Convert.ToString(permitdto.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType));
                feeTypList.Add(_permitSupFeeQueryService.getFeeTypeByPermitType("CVT", Convert.ToString(permitdto.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType));
            }
            else if (StringUtil.equalsIgnoreCase(permitdto.PermitType, "SFT"))
            {
                feeTypList.Add(_permitSupFeeQueryService.getFeeTypeByPermitType("FTP", Convert.ToString(permitdto.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType));
                feeTypList.Add(_permitSupFeeQueryService.getFeeTypeByPermitType("SVT", Convert.ToString(permitdto.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType));
            }
            else
            {
                feeTypList.Add(_permitSupFeeQueryService.getFeeTypeByPermitType(permitdto.PermitType, Convert.ToString(permitdto.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType));
            }
            return feeTypList;
        }

        /// <summary>
        /// Removes the _U, _D and _R markers from a fee-type code before looking up its full name,
        /// so ABC_U and ABC resolve to the same name; the result is upper-cased for display.
        /// </summary>
        private string GetPermitFullNameForInquiry(string feeType)
        {
            feeType = StringUtil.replace(feeType, "_U", string.Empty);
            feeType = StringUtil.replace(feeType, "_D", string.Empty);
            feeType = StringUtil.replace(feeType, "_R", string.Empty);
            feeType = GetPermitFullName(feeType);
            return StringUtil.upperCase(feeType);
        }

        /// <summary>
        /// Collects errors into an AppErrors without throwing; an empty result means the model
        /// passed. Fax checks run only when the EDC section is visible or has no visibility entry,
        /// and only when the delivery type is F.
        /// </summary>
        private AppErrors ValidateModelDetails(PermitDetailsVM model, WebSessionContext webContext)
        {
            AppErrors appError = new AppErrors();
            if (!model.VisiblePropDictionary.ContainsKey(IRPPermitController.LocalControllerConstants.divEDC) || model.VisiblePropDictionary[IRPPermitController.LocalControllerConstants.divEDC])
            {

                if (model.EDC == "F")
                {
                    // Dashes, underscores and surrounding spaces are removed first, so a masked
                    // entry such as 555-123-4567 is checked as 5551234567.
                    string faxNo = StringUtil.trimToEmpty(model.Fax).Replace("-", "").Replace("_", "").Trim();
                    if (faxNo.Trim().Length == 0)
                    {
                        appError.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4223", AppResources.lblFaxNo));
                    }
                    // A non-empty fax can raise both errors, e.g. 12a4 fails the numeric test and
                    // the ten-digit test, while 1234 fails only the length test.
                    if (faxNo.Trim().Length > 0)
                    {
                        if (!StringUtil.isNumeric(faxNo))
                        {
                            appError.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4251"));
                        }
                        if (!(faxNo.Trim().Length == 10))
                        {
                            appError.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4251",AppResources.lblFaxNo));
                        }
                    }
                }
            }
            return appError;
        }

        /// <summary>
        /// Marks each document named in the session's DocumentNameArray as satisfied and stores the
        /// entry's value as its document number. Only the IRPUNLADENWGTPERMIT supplement is
        /// handled, so for any other SupplementDesc the model is left as it was. Bill of Sale is
        /// matched by a literal name while the other documents match DocumentNames constants; names
        /// matching none of them are ignored.
        /// </summary>
        private void showDocument(PermitDetailsVM model)
        {
            foreach (KeyValuePair<string, string> dt in webContext.DocumentNameArray)
            {
                var key = dt.Key;
                if (webContext.SupplementDesc == "IRPUNLADENWGTPERMIT")
                {
                    if (key == DocumentNames.VehiclePortionofPermit)
                    {
                        model.Document.VPOPDocNumber = dt.Value;
                        model.Document.VehiclePortionofPermit = DocumentStatus.SATISFIED;
                    }
                    if (key == "Bill of Sale")
                    {
                        model.Document.BOSDocNumber = dt.Value;
                        model.Document.BillofSale = DocumentStatus.SATISFIED;
                    }
                    if (key == DocumentNames.SwornAffidavit)
                    {
                        model.Document.SADocNbr = dt.Value;
                        model.Document.SwornAffidavit = DocumentStatus.SATISFIED;
                    }
                    if (key == DocumentNames.SupportingDocumentation)
                    {
                        model.Document.SDDocNbr = dt.Value;
                        model.Document.SupportingDocumentation = DocumentStatus.SATISFIED;
                    }
                    if (key == DocumentNames.Other)
                    {
                        model.Document.OthDocNumber = dt.Value;
                        model.Document.Other = DocumentStatus.SATISFIED;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a document record and its link record into a DocumentsVo; both must be non-null.
        /// The type description is looked up only for a non-blank document type, otherwise
        /// DocumentDesc stays unset, while the status description is always looked up.
        /// </summary>
        private DocumentsVo convertToDocumentsVo(PermitDetailsVM model, WebSessionContext webContext, McsDocumentDto mcsDocumentDto,McsDocumentRelIrpDto mcsDocumentsRelIrpDto)
        {
            DocumentsVo documentVo = new DocumentsVo();
            documentVo.DocNo = mcsDocumentDto.DocNbr;
            documentVo.DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString();
            documentVo.Status = mcsDocumentDto.DocStatInd;
            documentVo.DocumentCode = mcsDocumentsRelIrpDto.DocType;

            if (StringUtil.isNotBlank(mcsDocumentsRelIrpDto.DocType))
            {
                documentVo.DocumentDesc = _CodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", documentVo.DocumentCode, webContext.UserLanguagePref);
            }

            // Each DocumentsVo gets its own copy of the full status list taken from the model's
            // dropdown.
            documentVo.DocumentStatuses = getDocumentStatues(model, webContext);
            documentVo.ShowStatus = _CodeTableQueryService.getCodeTableDescWithHyphen("DOCSTAT", documentVo.Status, webContext.UserLanguagePref);
            return documentVo;
        }

        /// <summary>
        /// Turns the model's DocumentStatusList into a value-to-text dictionary; a repeated value
        /// makes Dictionary.Add throw ArgumentException, and an empty list gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<string, string> getDocumentStatues(PermitDetailsVM model, WebSessionContext webContext)
        {
            Dictionary<string, string> documentStatusList = new Dictionary<string, string>();
            foreach (SelectListItem slItem in model.DocumentStatusList)
            {
                documentStatusList.Add(slItem.Value, slItem.Text);
            }
            return documentStatusList;
        }

        /// <summary>
        /// For each link record, loads the document by its number and writes its status into both
        /// model.Document and the matching top-level model property, chosen by the link's document
        /// code. Unrecognized codes are ignored, and a later record with the same code overwrites
        /// an earlier one.
        /// </summary>
        private void FillDocumentSection(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, PermitDetailsVM model)
        {
            List<PermitDocumentVM> permitDocumentsVo = new List<PermitDocumentVM>();
            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
            {
                // One document query is issued per link record, followed by the code-table lookups
                // in convertToDocumentsVo.
                McsDocumentDto mcsDocumentDto = _DocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                DocumentsVo documentsVo = convertToDocumentsVo(model, webContext, mcsDocumentDto,mcsDocumentRelIrpDto);
                switch (documentsVo.DocumentCode)
                {
                    case "VPOP":
                        model.Document.VehiclePortionofPermit = mcsDocumentDto.DocStatInd;
                        model.VehiclePortionOfPermit = mcsDocumentDto.DocStatInd;
                        // Reference and database numbers are copied only for a nonzero reference
                        // number, so a document with reference 0 updates the status but keeps any
                        // numbers already on the model. The other cases follow the same rule.
                        if (mcsDocumentDto.DocRefNbr!=0)
                        {
                            model.Document.VPOPDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            model.Document.VPOPDBDocNumber = mcsDocumentDto.DocNbr.ToString();
                            permitDocumentsVo.Add(new PermitDocumentVM 
                            { 
                                DocRefNbr = mcsDocumentDto.DocRefNbr
                            });
                        }
                        break;
                    case "BOSL":
                        model.Document.BillofSale = mcsDocumentDto.DocStatInd;
                        model.BillOfSale = mcsDocumentDto.DocStatInd;
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.Document.BOSDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            model.Document.BOSDBDocNumber = mcsDocumentDto.DocNbr.ToString();
                            permitDocumentsVo.Add(new PermitDocumentVM
                            {
                                DocRefNbr = mcsDocumentDto.DocRefNbr
                            });
                        }
                        break;
                    case "SA":
                        model.Document.SwornAffidavit = mcsDocumentDto.DocStatInd;
                        model.SwornAffidavit = mcsDocumentDto.DocStatInd;
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.Document.SADocNbr = mcsDocumentDto.DocRefNbr.ToString();
                            model.Document.SADBDocNbr = mcsDocumentDto.DocNbr.ToString();
                            permitDocumentsVo.Add(new PermitDocumentVM
                            {
                                DocRefNbr = mcsDocumentDto.DocRefNbr
                            });
                        }
                        break;
                    case "SD":
                        model.Document.SupportingDocumentation = mcsDocumentDto.DocStatInd;
                        model.SupDocument = mcsDocumentDto.DocStatInd;
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.Document.SDDocNbr = mcsDocumentDto.DocRefNbr.ToString();
                            model.Document.SDDBDocNbr = mcsDocumentDto.DocNbr.ToString();
                            permitDocumentsVo.Add(new PermitDocumentVM
                            {
                                DocRefNbr = mcsDocumentDto.DocRefNbr
                            });
                        }
                        break;
                    // LA is the one code produced by the TEMPORARY BREAKDOWN PERMIT branch of
                    // FillDocumentDtosFromMainPnl, and showDocument has no case for it.
                    case "LA":
                        model.Document.LoadApplication = mcsDocumentDto.DocStatInd;
                        model.LoadApplication = mcsDocumentDto.DocStatInd;
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.Document.LADocNbr = mcsDocumentDto.DocRefNbr.ToString();
                            model.Document.LADBDocNbr = mcsDocumentDto.DocNbr.ToString();
                            permitDocumentsVo.Add(new PermitDocumentVM
                            {
                                DocRefNbr = mcsDocumentDto.DocRefNbr
                            });
                        }
                        break;
                    case "OTHER":
                        model.Document.Other = mcsDocumentDto.DocStatInd;
                        model.Other = mcsDocumentDto.DocStatInd;
                        if (mcsDocumentDto.DocRefNbr != 0)
                        {
                            model.Document.OthDocNumber = mcsDocumentDto.DocRefNbr.ToString();
                            model.Document.OthDBDocNumber = mcsDocumentDto.DocNbr.ToString();
                            permitDocumentsVo.Add(new PermitDocumentVM
                            {
                                DocRefNbr = mcsDocumentDto.DocRefNbr
                            });
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds document records from the model for saving: five records for
        /// IRPUNLADENWGTPERMIT, one load-application record for TEMPORARY BREAKDOWN PERMIT, and an
        /// empty list for any other supplement. Each call passes a label, the stored database
        /// number, the status, the reference number and the document code, using the same codes
        /// FillDocumentSection reads back.
        /// </summary>
        private List<McsDocumentDto> FillDocumentDtosFromMainPnl(WebSessionContext webContext,PermitDetailsVM model)
        {
            List<McsDocumentDto> mcsDocumentDtos = new List<McsDocumentDto>();

            if (webContext.SupplementDesc == "IRPUNLADENWGTPERMIT")
            {
                mcsDocumentDtos.Add(getMcsDocumentDto(AppResources.lblVehiclePortionofPermit, model.Document.VPOPDBDocNumber, model.VehiclePortionOfPermit, model.Document.VPOPDocNumber, "VPOP"));
                mcsDocumentDtos.Add(getMcsDocumentDto(AppResources.lblBillofSale, model.Document.BOSDBDocNumber, model.BillOfSale, model.Document.BOSDocNumber, "BOSL"));
                mcsDocumentDtos.Add(getMcsDocumentDto(AppResources.lblSwornAffidavit, model.Document.SADBDocNbr, model.SwornAffidavit, model.Document.SADocNbr, "SA"));
                mcsDocumentDtos.Add(getMcsDocumentDto(AppResources.lblSupportingDocument, model.Document.SDDBDocNbr, model.SupDocument, model.Document.SDDocNbr, "SD"));
                mcsDocumentDtos.Add(getMcsDocumentDto(AppResources.lblOther, model.Document.OthDBDocNumber, model.Other, model.Document.OthDocNumber, "OTHER"));
            }
            else if (webContext.SupplementDesc == "TEMPORARY BREAKDOWN PERMIT")
            {
                mcsDocumentDtos.Add(getMcsDocumentDto(AppResources.lblLoadApplication, model.Document.LADBDocNbr, model.LoadApplication, model.Document.LADocNbr, "LA"));
            }
            return mcsDocumentDtos;
        }

        /// <summary>
        /// Builds one link record per document type for IRPUNLADENWGTPERMIT, in the order VPOP,
        /// BOSL, SA, SD, OTHER, matching the order FillDocumentDtosFromMainPnl uses; every other
        /// supplement, including TEMPORARY BREAKDOWN PERMIT, yields an empty list. Each record
        /// takes account, fleet, office and user from the session and a zero expiry month.
        /// </summary>
        private List<McsDocumentRelIrpDto> FillDocumentDtoRelIrpDtosFromMainPnl(WebSessionContext webContext, PermitDetailsVM model)
        {
            short flExpCcyy = webContext.OldFleetExpCcYy;
            short mm = (short)0;
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();
            if (webContext.SupplementDesc == "IRPUNLADENWGTPERMIT")
            {
                McsDocumentRelIrpDto mcsDocumentRelIrpDtoVPOP = new McsDocumentRelIrpDto();
                mcsDocumentRelIrpDtoVPOP.AccountNbr = webContext.AccountNumber;
                mcsDocumentRelIrpDtoVPOP.FlNbr = webContext.FleetNumber;
                mcsDocumentRelIrpDtoVPOP.DocType = "VPOP";
                mcsDocumentRelIrpDtoVPOP.OfficeId = webContext.OfficeId;
                mcsDocumentRelIrpDtoVPOP.FlExpMm = mm;
                // Each record reads DateTime.Now on its own, so the five timestamps can differ
                // slightly.
                mcsDocumentRelIrpDtoVPOP.LastUpdTs = DateTime.Now;
                mcsDocumentRelIrpDtoVPOP.LastUpdUserid = webContext.UserId;
                mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDtoVPOP);

                McsDocumentRelIrpDto mcsDocumentRelIrpDtoBOSL = new McsDocumentRelIrpDto();
                mcsDocumentRelIrpDtoBOSL.AccountNbr = webContext.AccountNumber;
                mcsDocumentRelIrpDtoBOSL.FlNbr = webContext.FleetNumber;
                mcsDocumentRelIrpDtoBOSL.DocType = "BOSL";
                mcsDocumentRelIrpDtoBOSL.OfficeId = webContext.OfficeId;
                mcsDocumentRelIrpDtoBOSL.FlExpMm = mm;
                mcsDocumentRelIrpDtoBOSL.LastUpdTs = DateTime.Now;
                mcsDocumentRelIrpDtoBOSL.LastUpdUserid = webContext.UserId;
                mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDtoBOSL);

                McsDocumentRelIrpDto mcsDocumentRelIrpDtoSA = new McsDocumentRelIrpDto();
                mcsDocumentRelIrpDtoSA.AccountNbr = webContext.AccountNumber;
                mcsDocumentRelIrpDtoSA.FlNbr = webContext.FleetNumber;
                mcsDocumentRelIrpDtoSA.DocType = "SA";
                mcsDocumentRelIrpDtoSA.OfficeId = webContext.OfficeId;
                mcsDocumentRelIrpDtoSA.FlExpMm = mm;
                mcsDocumentRelIrpDtoSA.LastUpdTs = DateTime.Now;
                mcsDocumentRelIrpDtoSA.LastUpdUserid = webContext.UserId;
                mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDtoSA);

                McsDocumentRelIrpDto mcsDocumentRelIrpDtoSD = new McsDocumentRelIrpDto();
                mcsDocumentRelIrpDtoSD.AccountNbr = webContext.AccountNumber;
                mcsDocumentRelIrpDtoSD.FlNbr = webContext.FleetNumber;
                mcsDocumentRelIrpDtoSD.DocType = "SD";
                mcsDocumentRelIrpDtoSD.OfficeId = webContext.OfficeId;
                mcsDocumentRelIrpDtoSD.FlExpMm = mm;
                mcsDocumentRelIrpDtoSD.LastUpdTs = DateTime.Now;
                mcsDocumentRelIrpDtoSD.LastUpdUserid = webContext.UserId;
                mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDtoSD);

                McsDocumentRelIrpDto mcsDocumentRelIrpDtoOther = new McsDocumentRelIrpDto();
                mcsDocumentRelIrpDtoOther.AccountNbr = webContext.AccountNumber;
                mcsDocumentRelIrpDtoOther.FlNbr = webContext.FleetNumber;
                mcsDocumentRelIrpDtoOther.DocType = "OTHER";
                mcsDocumentRelIrpDtoOther.OfficeId = webContext.OfficeId;
                mcsDocumentRelIrpDtoOther.FlExpMm = mm;
                mcsDocumentRelIrpDtoOther.LastUpdTs = DateTime.Now;
                mcsDocumentRelIrpDtoOther.LastUpdUserid = webContext.UserId;
                mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDtoOther);


                // The expiry year comes from the model's ExpDate string, not from the session, and
                // only the year part of the parsed date is kept.
                DateTime expDate = StringUtil.ConvertToDateTime(model.ExpDate);
                mcsDocumentRelIrpDtoVPOP.FlExpCcyy = Convert.ToInt16(expDate.Year);
                mcsDocumentRelIrpDtoBOSL.FlExpCcyy = Convert.ToInt16(expDate.Year);
                mcsDocumentRelIrpDtoSA.FlExpCcyy = Convert.ToInt16(expDate.Year);
                mcsDocumentRelIrpDtoSD.FlExpCcyy = Convert.ToInt16(expDate.Year);
                mcsDocumentRelIrpDtoOther.FlExpCcyy = Convert.ToInt16(expDate.Year);

                // All five records are given the same module name, UWT.
                mcsDocumentRelIrpDtoVPOP.ModuleName = "UWT";
                mcsDocumentRelIrpDtoBOSL.ModuleName = "UWT";
                mcsDocumentRelIrpDtoSA.ModuleName = "UWT";
                mcsDocumentRelIrpDtoSD.ModuleName = "UWT";
                mcsDocumentRelIrpDtoOther.ModuleName = "UWT";
            }
            return mcsDocumentRelIrpDtos;
        }
    }
}
