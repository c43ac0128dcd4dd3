/*
 * Supplies the mileage screen of a fleet registration controller with header data and moves
 * mileage rows between service DTOs, intermediate MileageDataDto rows and string-formatted
 * MileageDataVM grid rows. FillMainPanel turns the session keys held in webContext (account,
 * fleet, expiration, supplement) into service queries and copies the results onto the view model.
 * The conversion helpers translate rows in each direction and set per-row disable flags from the
 * visibility code, the IRP function code and the IsErrorCorr and IsAudit flags. The remaining
 * helpers compare rows with the previous supplement's mileage, fill estimated distances from a
 * chart, order rows with the base jurisdiction first and add messages to an AppErrors list that
 * the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Unity;
using IRPMvc.Core;
using Utility.Standard.Resources;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Extensions;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Mileage;
using Utility.Standard.Dto.IFTA;
using static Utility.Core.Models.Mileage.MileageVM;
using Utility.Standard.Dto.IRP;
using static Utility.Core.Extensions.VOExtensions;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Microsoft.Extensions.Configuration;

namespace IRPMvc.Core.Controllers
{
    public partial class MileageController : BaseController
    {
        /// <summary>
        /// Fills the header, comment and document sections of the view model for the fleet and
        /// supplement in the current session; the grid rows themselves are produced by the
        /// conversion helpers below.
        /// </summary>
        private void FillMainPanel(MileageVM mileageModel)
        {
            // The session values are converted to the int and short key types that the supplement
            // and fleet query services expect.
            var sessionContext = webContext.ToSessionContext();
            int accountNumber = Convert.ToInt32(webContext.AccountNumber);
            short fleetNumber = Convert.ToInt16(webContext.FleetNumber);
            short fleetExpCcYy = Convert.ToInt16(webContext.FleetExpCcYy);
            short fleetExpMm = Convert.ToInt16(webContext.FleetExpMm);
            short supplementNbr = Convert.ToInt16(webContext.SupplementNbr);
            int suppEffctiveMonth = 0, suppEffectiveYear = 0;
            // The supplement may be missing, and every use of supplementDto is guarded; fleetDto
            // is dereferenced directly, so this method requires that the fleet exists.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr);
            FleetDto fleetDto = _iFleetQueryService.getFleet(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm);
            mileageModel.Cvor = StringUtil.ConvertToInt(fleetDto.FlCvor);
            // Comments of type "MLG" are loaded once here; both the internal path and the external
            // path below build the comment view from this same list.
            List<CommentDtoVO> comments = _iCommentQueryService.getCommentDtosForIRP(sessionContext, -1, "MLG", -1);
            if (supplementDto != null)
            {
                suppEffctiveMonth = Convert.ToInt32(supplementDto.getSuppEffDate().Month);
                suppEffectiveYear = Convert.ToInt32(supplementDto.getSuppEffDate().Year);

                // Only the exact value "Y" turns the override on; any other value, including null,
                // turns it off.
                if (supplementDto.NonuseFeeOverF == "Y")
                {
                    mileageModel.OverrideContJur = true;
                }
                else
                {
                    mileageModel.OverrideContJur = false;
                }

                // The comment panel is also shown when the model's base jurisdiction is MO,
                // compared case-insensitively, even if no comments exist yet.
                if (comments.Count > 0 || StringUtil.equalsIgnoreCase(mileageModel.BaseJuris, "MO"))
                {
                    mileageModel.CommentVMView1 = true;
                }
                if (comments.Count > 0)
                {
                    mileageModel.CommentsVM1 = new CommentsVM
                    {
                        editComment = new CommentsModel { commentType = "MLG" },
                        CommentList = new List<CommentsModel>()
                    };
                    // The empty list from the initializer is replaced by the converted comments;
                    // the initializer only guarantees a non-null list if the conversion step is
                    // ever removed.
                    mileageModel.CommentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(comments).ToVMs();
                }
            }
            // The confirmation is set only when the feature setting allows it and the fleet value
            // is non-blank: "Y" gives true, any other non-blank value gives false, and a blank
            // value leaves the model's previous value in place.
            if (Utility.Standard.Util.Constants.IsActualDistanceVerifiedFlagAllowed && StringUtil.isNotBlank(fleetDto.ActualDistanceVerified))
            {
                mileageModel.ActualDistConfirmation = (fleetDto.ActualDistanceVerified == "Y") ? true : false;
            }

            mileageModel.AccountNo = webContext.AccountNumber.ToString();
            mileageModel.RegistrantName = webContext.RegistrantName == null ? string.Empty : webContext.RegistrantName.Trim();
            mileageModel.DBAName = webContext.DbaName == null ? string.Empty : webContext.DbaName.Trim();
            // Padded to three digits for display, so fleet 7 becomes "007".
            mileageModel.FleetNo = webContext.FleetNumber.ToString().PadLeft(3, '0');
            mileageModel.FleetEffDate = StringUtil.DateToString(fleetDto.FltEffDate);
            DateTime reportingPeriodFromDate = DateTime.MinValue, reportingPeriodToDate = DateTime.MinValue;
            // The fleet's expiration date is the input to setMileagePeriod, which writes the
            // reporting-period bounds back through the ref parameters; both bounds start at
            // DateTime.MinValue before that call.
            DateTime suppEffDate = new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay);
            _iMileageQueryService.setMileagePeriod(suppEffDate, ref reportingPeriodFromDate, ref reportingPeriodToDate);
            mileageModel.ReportingPeriodFrom = StringUtil.DateToString(reportingPeriodFromDate);
            mileageModel.ReportingPeriodTo = StringUtil.DateToString(reportingPeriodToDate);
            // A USDOT number of zero is shown as empty; any other value is zero-padded to nine
            // digits, for example 12345 becomes "000012345".
            mileageModel.UsdotNbr = fleetDto.UsdotNbr == 0 ? string.Empty : fleetDto.UsdotNbr.ToString("000000000");
            mileageModel.Tin = fleetDto.TinNbr;
            if (supplementDto != null)
            {
                mileageModel.SupplementEffDate = supplementDto.SuppEffDate;
            }
            // The expiration month is two digits, so 3 becomes "03"; the supplement number is
            // padded like the fleet number, so 5 becomes "005".
            mileageModel.FltExpMonth = webContext.FleetExpMm.ToString("00");
            mileageModel.FltExpYear = webContext.FleetExpCcYy.ToString();
            mileageModel.SupplementNo = webContext.SupplementNbr.ToString().PadLeft(3, '0');
            // Documents of type "MLG" are requested for this fleet and expiration and placed on
            // the model by FillDocumentSection.
            List<McsDocumentRelIrpDto> documentList = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber, webContext.FleetNumber, 0, webContext.FleetExpCcYy, webContext.FleetExpMm, "MLG");
            FillDocumentSection(documentList, mileageModel);
            // The scan choice defaults to "N" when the document section leaves no value.
            mileageModel.scanDocumentNowOrLater = StringUtil.IsNotNull(mileageModel.scanDocumentNowOrLater) ? mileageModel.scanDocumentNowOrLater : "N";

            // For the EOD and EOU functions the description comes from the supplement service,
            // using the trimmed function code and the upper-cased operation level; all other
            // functions use the session header text in upper case.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "EOD", "EOU"))
            {
                mileageModel.SupplementDesc = _iSupplementQueryService.SupplementDesc(webContext.IrpFunction.Trim(), webContext.OperationLevel.ToUpper().Trim());
            }
            else
            {
                mileageModel.SupplementDesc = webContext.SupplementDescHeader.ToUpper();
            }

            // For a DC base jurisdiction in the EOD or AUD functions, the error-correction fleet
            // record for this supplement takes precedence over the fleet's confirmation flag set
            // earlier, under the same "Y" rule and feature setting.
            if (supplementDto != null && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "EOD", "AUD") && StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "DC"))
            {
                CorrectionFleetDto corrFlDtcls = _iErrorCorrectionFleetQueryService.getCorrFlDetails(
                    Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy,
                    webContext.FleetExpMm, supplementDto.UId);
                if (StringUtil.isNotBlank(corrFlDtcls.ActualDistanceVerified) && Utility.Standard.Util.Constants.IsActualDistanceVerifiedFlagAllowed)
                    mileageModel.ActualDistConfirmation = (corrFlDtcls.ActualDistanceVerified == "Y") ? true : false;
            }
            mileageModel.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref);

            mileageModel.MapVisible = false;
            // External users always get the comment panel and see only comments whose AccessLevel
            // is "P". Any comment view built earlier is replaced, so if no public comments remain
            // the panel shows an empty list.
            if (webContext.IsInternal == false)
            {
                mileageModel.CommentVMView1 = true;
                if (comments.Count > 0)
                {
                    comments = comments.Where(a => a.AccessLevel == "P").ToList();
                    mileageModel.CommentsVM1 = new CommentsVM
                    {
                        editComment = new CommentsModel { commentType = "MLG" },
                        CommentList = new List<CommentsModel>()
                    };
                    mileageModel.CommentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(comments).ToVMs();
                }
            }
        }

        /// <summary>
        /// When error-correction rows are given they are converted and mileageDtos is ignored;
        /// otherwise mileageDtos is converted and must be non-null. The correction branch copies no
        /// Disable flags and no IsFRPPrevious, so those stay at their defaults on the result.
        /// </summary>
        private List<MileageDataDto> ConvertMileageDtosToMileageDataDtos(MileageDto[] mileageDtos, CorrectionMileageDto[] errorCorrmileageDtos = null)
        {
            List<MileageDataDto> mileageDataDtos = new List<MileageDataDto>();
            if (errorCorrmileageDtos != null)
            {
                for (int i = 0; i < errorCorrmileageDtos.Length; i++)
                {
                    var mileageDataDto = new MileageDataDto();
                    mileageDataDto.JurCode = errorCorrmileageDtos[i].getJur();
                    string jurName = _iCdJurQueryService.getIrpJurName(mileageDataDto.JurCode);
                    // The display name joins code and name, for example "VA - " followed by the
                    // name returned by the jurisdiction service.
                    mileageDataDto.JurName = mileageDataDto.JurCode + " - " + jurName;
                    mileageDataDto.Mileage = errorCorrmileageDtos[i].getMileageNumber();
                    mileageDataDto.MonthNbr = Convert.ToInt32(errorCorrmileageDtos[i].getMileageEffMonth());
                    // The correction percentage is rounded to five decimals by formatting and
                    // parsing it again, so 12.3456789 becomes 12.34568.
                    mileageDataDto.Percent = Convert.ToDecimal(errorCorrmileageDtos[i].getMileagePercentage().ToString("00.00000"));
                    mileageDataDto.YearNbr = Convert.ToInt32(errorCorrmileageDtos[i].getMileageEffYear());
                    mileageDataDto.MileageType = errorCorrmileageDtos[i].getMileageType().ToString().Trim();
                    mileageDataDto.MileageTypeString = errorCorrmileageDtos[i].MileageTypeString;
                    mileageDataDto.SuppNbr = (int)errorCorrmileageDtos[i].getSuppNumber();
                    mileageDataDto.MileageEffCCYY = errorCorrmileageDtos[i].getMileageEffYear();
                    mileageDataDto.MileageEffMonth = errorCorrmileageDtos[i].getMileageEffMonth();
                    mileageDataDto.VisibilityFlag = errorCorrmileageDtos[i].Visibility;
                    mileageDataDto.Within100Per = errorCorrmileageDtos[i].Within100Per;
                    mileageDataDtos.Add(mileageDataDto);
                }
            }
            else
            {
                foreach (var mileageDto in mileageDtos)
                {
                    var mileageDataDto = new MileageDataDto();
                    mileageDataDto.JurCode = mileageDto.getJur();
                    string jurName = _iCdJurQueryService.getIrpJurName(mileageDataDto.JurCode);
                    mileageDataDto.JurName = mileageDataDto.JurCode + " - " + jurName;
                    mileageDataDto.Mileage = Convert.ToInt64(mileageDto.getMileageNumber());
                    mileageDataDto.MonthNbr = Convert.ToInt32(mileageDto.getMileageEffMonth());
                    mileageDataDto.Percent = mileageDto.getMileagePercentage();
                    mileageDataDto.YearNbr = Convert.ToInt32(mileageDto.getMileageEffYear());
                    mileageDataDto.MileageType = mileageDto.getMileageType().ToString().Trim();
                    mileageDataDto.MileageTypeString = mileageDto.MileageTypeString;
                    mileageDataDto.SuppNbr = (int)mileageDto.getSuppNumber();
                    mileageDataDto.MileageEffCCYY = mileageDto.getMileageEffYear();
                    mileageDataDto.MileageEffMonth = mileageDto.getMileageEffMonth();
                    mileageDataDto.VisibilityFlag = mileageDto.Visibility;
                    mileageDataDto.DisableJur = mileageDto.DisableJur;
                    mileageDataDto.DisableDistanceAndType = mileageDto.DisableDistanceAndType;
                    mileageDataDto.DisableMonthYear = mileageDto.DisableMonthYear;
                    mileageDataDto.DisableSelectChkBox = mileageDto.DisableSelectChkBox;
                    mileageDataDto.IsFRPPrevious = mileageDto.IsFRPPrevious;
                    mileageDataDto.Within100Per = mileageDto.Within100Per;
                    mileageDataDtos.Add(mileageDataDto);
                }

            }

            return mileageDataDtos;
        }

        /// <summary>
        /// Turns intermediate rows into grid rows with the text formats the view expects. The name
        /// is looked up again, and here it holds only the jurisdiction name, without the code
        /// prefix used in MileageDataDto.
        /// </summary>
        private List<MileageDataVM> ConvertMileageDataDtostoViewModel(List<MileageDataDto> mileageDataDtos, bool isCorrOriginalData = false)
        {
            List<MileageDataVM> mileageDataVMList = new List<MileageDataVM>();

            foreach (var mileageDataDto in mileageDataDtos)
            {
                var mileageDataVM = new MileageDataVM();
                mileageDataVM.JurCode = mileageDataDto.JurCode;
                string jurName = _iCdJurQueryService.getIrpJurName(mileageDataVM.JurCode);
                mileageDataVM.JurName = jurName;
                mileageDataVM.Mileage = mileageDataDto.Mileage.ToString();
                // The month is two digits, the percentage has five decimals and the supplement
                // number has three digits, so 4, 7.5 and 2 become "04", "07.50000" and "002".
                mileageDataVM.MonthNbr = mileageDataDto.MonthNbr.ToString("00");
                mileageDataVM.Percent = mileageDataDto.Percent.ToString("00.00000");
                mileageDataVM.YearNbr = mileageDataDto.YearNbr.ToString();
                mileageDataVM.MileageType = mileageDataDto.MileageType;
                mileageDataVM.MileageTypeString = mileageDataDto.MileageTypeString;
                mileageDataVM.SuppNbr = mileageDataDto.SuppNbr.ToString("000");
                mileageDataVM.MileageEffCCYY = mileageDataDto.MileageEffCCYY;
                mileageDataVM.MileageEffMonth = mileageDataDto.MileageEffMonth;
                mileageDataVM.VisibilityFlag = mileageDataDto.VisibilityFlag;
                // Applies the audit or function-based locking rules; isCorrOriginalData marks rows
                // that show the original data in audit mode.
                DisableColumnsInMileageGrid(mileageDataVM, isCorrOriginalData);
                mileageDataVM.Within100Per = mileageDataDto.Within100Per;
                mileageDataVM.DisableJur = mileageDataDto.DisableJur;
                mileageDataVM.DisableDistanceAndType = mileageDataDto.DisableDistanceAndType;
                mileageDataVM.DisableMonthYear = mileageDataDto.DisableMonthYear;
                mileageDataVM.DisableSelectChkBox = mileageDataDto.DisableSelectChkBox;
                mileageDataVM.IsFRPPrevious = mileageDataDto.IsFRPPrevious;
                mileageDataVMList.Add(mileageDataVM);
            }
            return mileageDataVMList;
        }

        /// <summary>
        /// Converts the row's visibility code into its four disable flags. Every listed code locks
        /// the jurisdiction, and a code that matches no branch leaves all four flags unchanged.
        /// </summary>
        private void MakeReadOnlyItems(MileageDataDto tempMileageDetails)
        {
            // Checkbox rows: distance, type and checkbox stay editable; month and year are locked
            // for external users and in the AUD function.
            if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Utility.Standard.Util.Constants.JurMileageTypeEnability.EnableChkBox))
            {
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableJur = true;
                if (webContext.IsInternal == false || StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AUD"))
                    tempMileageDetails.DisableMonthYear = true;
                else
                    tempMileageDetails.DisableMonthYear = false;
                tempMileageDetails.DisableSelectChkBox = false;
            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Utility.Standard.Util.Constants.JurMileageTypeEnability.EnableAddBtn))
            {
                tempMileageDetails.DisableDistanceAndType = true;
                tempMileageDetails.DisableJur = true;
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "EOD"))
                    tempMileageDetails.DisableMonthYear = false;
                else
                    tempMileageDetails.DisableMonthYear = true;
                tempMileageDetails.DisableSelectChkBox = true;
            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Utility.Standard.Util.Constants.JurMileageTypeEnability.EnableEditBtn))
            {
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableJur = true;
                if (webContext.IsInternal == false)
                    tempMileageDetails.DisableMonthYear = true;
                else
                    tempMileageDetails.DisableMonthYear = false;
                if (webContext.IsFRPFleet) { tempMileageDetails.DisableSelectChkBox = false; }
                else
                {
                    tempMileageDetails.DisableSelectChkBox = true;
                }
            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Utility.Standard.Util.Constants.JurMileageTypeEnability.ContigJur)) //contiguous jur
            {
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableJur = true;
                tempMileageDetails.DisableMonthYear = false;
                tempMileageDetails.DisableSelectChkBox = true;
            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Utility.Standard.Util.Constants.JurMileageTypeEnability.Default))
            {
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableJur = true;
                tempMileageDetails.DisableMonthYear = false;
                tempMileageDetails.DisableSelectChkBox = false;
            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Utility.Standard.Util.Constants.JurMileageTypeEnability.DefaultPJ)) //Preference Jur
            {
                tempMileageDetails.DisableSelectChkBox = false;
                tempMileageDetails.DisableJur = true;
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableMonthYear = false;
            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Utility.Standard.Util.Constants.JurMileageTypeEnability.BaseJur))//Base Jur
            {
                tempMileageDetails.DisableSelectChkBox = true;
                tempMileageDetails.DisableJur = true;
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableMonthYear = false;
            }
            else if (tempMileageDetails.VisibilityFlag == Convert.ToInt32(Utility.Standard.Util.Constants.JurMileageTypeEnability.FRP_SecondaryJur))
            {
                tempMileageDetails.DisableSelectChkBox = false;
                tempMileageDetails.DisableJur = true;
                tempMileageDetails.DisableDistanceAndType = false;
                tempMileageDetails.DisableMonthYear = true;
            }
        }

        /// <summary>
        /// Sets the grid locks from the current mode and works on the view row in place.
        /// </summary>
        private void DisableColumnsInMileageGrid(MileageDataVM tempMileageDataVMDto, bool isCorrOriginalData)
        {
            if (IsErrorCorr || IsAudit)
            {
                if (IsErrorCorr)
                {
                }
                else if (IsAudit)
                {
                    tempMileageDataVMDto.DisableMonthYear = isCorrOriginalData;
                    tempMileageDataVMDto.DisableDistanceAndType = isCorrOriginalData;
                }
            }
            else
            {
                // Outside audit and error correction, every function except AAC, AFL, AJU and RWC
                // locks month and year, and locks distance and type once a positive distance is
                // present; for example "1500" is locked and "0" stays editable.
                if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL",
                    "AJU", "RWC"))
                {
                    tempMileageDataVMDto.DisableMonthYear = true;
                    if (StringUtil.ConvertToInt(tempMileageDataVMDto.Mileage) > 0)
                    {
                        tempMileageDataVMDto.DisableDistanceAndType = true;
                    }
                    else
                    {
                        tempMileageDataVMDto.DisableDistanceAndType = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one DTO per contiguous jurisdiction code of the configured base jurisdiction, in
        /// the order the list returns them; only JuriCode is set on each one.
        /// </summary>
        private IfCdIfJurDto[] GetContiJurisDtos()
        {
            string[] conJurList = Utility.Standard.Util.IsContiguous.contigousJurisdictionList(Utility.Standard.Util.Constants.UtilSettings.BaseJuris);
            IfCdIfJurDto[] contIfta = new IfCdIfJurDto[conJurList.Length];
            for (int i = 0; i < contIfta.Length; i++)
            {
                contIfta[i] = new IfCdIfJurDto();
                contIfta[i].JuriCode = conJurList[i];
            }
            return contIfta;
        }

        /// <summary>
        /// A null or empty list gives false; otherwise the result is an exact, case-sensitive match
        /// on JurCode.
        /// </summary>
        private bool IfJurisdictionFound(List<MileageDataVM> mileageVMList, string jurcd)
        {
            bool result = false;
            if (mileageVMList != null && mileageVMList.Count > 0)
            {
                if (mileageVMList.Any(x => x.JurCode == jurcd))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Turns grid rows back into service DTOs and skips rows whose jurisdiction is blank.
        /// </summary>
        private List<MileageDto> ConvertToMileageDtoList(List<MileageDataVM> mileageDatavm)
        {
            List<MileageDto> mileageDtlsList = new List<MileageDto>();
            int accountNumber = Convert.ToInt32(webContext.AccountNumber);
            short fleetNumber = Convert.ToInt16(webContext.FleetNumber);
            short fleetExpCcYy = Convert.ToInt16(webContext.FleetExpCcYy);
            short fleetExpMm = Convert.ToInt16(webContext.FleetExpMm);
            short supplementNbr = Convert.ToInt16(webContext.SupplementNbr);
            for (int i = 0; i < mileageDatavm.Count; i++)
            {
                // The supplement number is converted before the blank-jurisdiction check, so even
                // rows that are skipped need a numeric SuppNbr, or Convert.ToInt16 throws
                // FormatException.
                short suppNbr = Convert.ToInt16(mileageDatavm[i].SuppNbr);
                string mileageType = "";
                mileageType = mileageDatavm[i].MileageTypeString;
                MileageDto mileageDtls = new MileageDto();
                string jurCode = mileageDatavm[i].JurCode;
                if (StringUtil.isBlank(jurCode))
                {
                    continue;
                }
                else
                {
                    int typeIndex = StringUtil.ConvertToInt(mileageDatavm[i].TypeIndex);
                    // The type text is stored in both MileageType and MileageTypeString, so both
                    // hold the grid's type code.
                    mileageDtls.MileageType = mileageDatavm[i].MileageTypeString;
                    mileageDtls.MileageTypeString = mileageType;

                    // Jurisdiction codes are trimmed and upper-cased, so " va" is stored as "VA";
                    // the comparisons against previous-supplement data rely on upper-case codes.
                    mileageDtls.Jur = jurCode.Trim().ToUpper();
                    mileageDtls.SuppNumber = suppNbr;
                    mileageDtls.MileageTypeIndex = typeIndex;
                    mileageDtls.MileageNumber = StringUtil.ConvertToLongInt(mileageDatavm[i].Mileage);
                    mileageDtls.MileageEffMonth = StringUtil.ConvertToInt(mileageDatavm[i].MonthNbr).ToString();
                    mileageDtls.MileageEffYear = StringUtil.ConvertToInt(mileageDatavm[i].YearNbr).ToString();
                    mileageDtls.Visibility = Convert.ToInt32(mileageDatavm[i].VisibilityFlag);
                    // Unlike the StringUtil conversions used for the other numbers,
                    // Convert.ToDecimal throws FormatException on an empty or non-numeric
                    // percentage.
                    mileageDtls.MileagePercentage = Convert.ToDecimal(mileageDatavm[i].Percent);
                    mileageDtls.OfficeId = webContext.OfficeId;
                    mileageDtls.Within100Per = mileageDatavm[i].Within100Per;
                    mileageDtls.DisableJur = mileageDatavm[i].DisableJur;
                    mileageDtls.DisableDistanceAndType = mileageDatavm[i].DisableDistanceAndType;
                    mileageDtls.DisableMonthYear = mileageDatavm[i].DisableMonthYear;
                    mileageDtls.DisableSelectChkBox = mileageDatavm[i].DisableSelectChkBox;
                    mileageDtls.IsFRPPrevious = mileageDatavm[i].IsFRPPrevious;
                    mileageDtlsList.Add(mileageDtls);
                }
            }

            return mileageDtlsList;
        }

        /// <summary>
        /// Loads the mileage of the previous supplement (current number minus one). Any row whose
        /// jurisdiction appears there with type "N" while the row itself is not "N" is stamped with
        /// the current supplement number. The list is changed in place and returned.
        /// </summary>
        private List<MileageDto> SetSupNbrForNTypeJur(List<MileageDto> mileageDetails)
        {
            short SupplementNbr = webContext.SupplementNbr;
            SupplementNbr = Convert.ToInt16(SupplementNbr - 1);
            MileageDto[] mileageDtos = _iMileageQueryService.searchMileage(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, SupplementNbr);
            for (int i = 0; i < mileageDetails.Count; i++)
            {
                for (int j = 0; mileageDtos != null && j < mileageDtos.Length; j++)
                {
                    // Only the current row's code is upper-cased; the stored code is compared as
                    // it is, so the match is case-sensitive on the stored side. A null search
                    // result leaves every row unchanged.
                    if (mileageDetails[i].getJur().ToUpper() == mileageDtos[j].getJur() &&
                        ((mileageDtos[j].getMileageType().Trim() == "N") && mileageDetails[i].MileageTypeString != "N"))
                    {
                        mileageDetails[i].setSuppNumber(webContext.SupplementNbr);
                    }
                }
            }
            return mileageDetails;
        }

        /// <summary>
        /// Adds the gap between 100 and totPerc to the first non-null row with a positive
        /// percentage and changes only that row. For example, with totPerc 99.998 a first positive
        /// row of 40.000 becomes 40.002; a total above 100 makes the adjustment negative, and with
        /// no positive row nothing changes.
        /// </summary>
        private void addExtraPercToBaseJurFRP(List<MileageDto> convertedMileageDtos, decimal totPerc)
        {
            decimal extraPerc = 100 - totPerc;
            for (int i = 0; i < convertedMileageDtos.Count; i++)
            {
                MileageDto MileageDto = convertedMileageDtos[i];
                if (MileageDto == null)
                {
                    continue;
                }
                decimal percentage = MileageDto.getMileagePercentage();
                if (percentage > 0)
                {
                    percentage = percentage + extraPerc;
                    // The adjusted value is rounded to three decimals by formatting and parsing it
                    // again.
                    percentage = Convert.ToDecimal(percentage.ToString("#####.000"));
                    MileageDto.setMileagePercentage(percentage);
                    break;
                }
            }
        }

        /// <summary>
        /// Fills empty estimated rows from the estimated-distance chart for the fleet effective
        /// year and changes the list in place.
        /// </summary>
        private List<MileageDto> getEstimatedMileages(List<MileageDto> convertedMileageDtos, short FleetEffYear, MileageVM model)
        {
            int accountNumber = Convert.ToInt32(webContext.AccountNumber);
            short fleetNumber = Convert.ToInt16(webContext.FleetNumber);
            short fleetExpCcYy = Convert.ToInt16(webContext.FleetExpCcYy);
            short fleetExpMm = Convert.ToInt16(webContext.FleetExpMm);
            short supplementNbr = Convert.ToInt16(webContext.SupplementNbr);
            int powerVehicleNbr = Convert.ToInt32(model.NoOfPowerVehicle);

            // FRP fleets use a multiplier of one, whatever vehicle count the model holds.
            if (webContext.IsFRPFleet)
            {
                powerVehicleNbr = 1;
            }

            // Estimates apply when the chart option is checked, or for FRP fleets in the EOD and
            // AUD functions.
            if (model.EstimatedDistanceChart || (webContext.IsFRPFleet && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "EOD", "AUD")))
            {
                EstimatedMileageDto[] estimatedMileageDto = _iEstimatedMileageQueryService.getEstimatedMileages(FleetEffYear);
                for (int i = 0; i < convertedMileageDtos.Count; i++)
                {
                    // Only rows of type "E" with zero distance are filled, so distances already
                    // entered are kept. The chart entry for the jurisdiction supplies distance
                    // times vehicle count and its own percentage; for example, 12,000 with 3
                    // vehicles gives 36,000.
                    if ((convertedMileageDtos[i].MileageTypeString.ToString().Trim()).ToUpper() == "E" && convertedMileageDtos[i].MileageNumber == 0)
                    {
                        for (int j = 0; j < estimatedMileageDto.Length; j++)
                        {
                            if (convertedMileageDtos[i].getJur() == estimatedMileageDto[j].Jur_cd)
                            {
                                convertedMileageDtos[i].MileageNumber = estimatedMileageDto[j].Mileage * powerVehicleNbr;
                                convertedMileageDtos[i].MileagePercentage = estimatedMileageDto[j].MileagePercent;
                                break;
                            }
                        }
                    }
                }
            }
            return convertedMileageDtos;
        }

        /// <summary>
        /// Comparison for sorting that puts the configured base jurisdiction first and orders the
        /// others by upper-cased code with culture-aware String.Compare; with base "MD", the codes
        /// VA, MD and DE sort as MD, DE, VA. The base check is an exact, case-sensitive match.
        /// </summary>
        private int SortMileageDtos(MileageDto obj1, MileageDto obj2)
        {
            if (obj1.Jur == Utility.Standard.Util.Constants.UtilSettings.BaseJuris && obj2.Jur == Utility.Standard.Util.Constants.UtilSettings.BaseJuris)
                return 0;
            else if (obj1.Jur == Utility.Standard.Util.Constants.UtilSettings.BaseJuris)
                return -1;
            else if (obj2.Jur == Utility.Standard.Util.Constants.UtilSettings.BaseJuris)
                return 1;
            else
                return String.Compare(obj1.Jur.ToUpper(), obj2.Jur.ToUpper());
        }

        /// <summary>
        /// Adds an error when the grid adds no new jurisdiction compared with the previous
        /// supplement. A row counts as new when no earlier row has the same code, and earlier "N"
        /// rows do not count against a row that is not "N".
        /// </summary>
        private AppErrors validateForNewJurisdiction(List<MileageDto> mileageDetails, AppErrors errorList1)
        {
            short SupplementNbr = webContext.SupplementNbr;
            SupplementNbr = Convert.ToInt16(SupplementNbr - 1);
            MileageDto[] mileageDtos = _iMileageQueryService.searchMileage(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, SupplementNbr);
            bool needSupplement = false;
            for (int i = 0; i < mileageDetails.Count; i++)
            {
                int countNTypeJuris = 0;
                for (int j = 0; mileageDtos != null && j < mileageDtos.Length; j++)
                {

                    if (mileageDetails[i].getJur().ToUpper() == mileageDtos[j].getJur())
                    {
                        // Example: the previous supplement has VA as type "N" and the current row
                        // has VA as type "A", so the earlier VA row is skipped and VA counts as
                        // new.
                        if (mileageDetails[i].MileageTypeString.Trim().ToUpper() != "N" && mileageDtos[j].getMileageType().Trim().ToUpper() == "N")
                        {
                            continue;
                        }
                        countNTypeJuris++;
                    }
                }
                if (countNTypeJuris == 0)
                {
                    // "N" rows never count as new, and neither do type "A" rows with zero distance
                    // on FRP fleets.
                    if (mileageDetails[i].MileageTypeString.Trim().ToUpper() != "N" && !(webContext.IsFRPFleet && mileageDetails[i].MileageTypeString.Trim().ToUpper().Equals("A") && mileageDetails[i].MileageNumber == 0))
                    {
                        needSupplement = true;
                        break;
                    }
                }
            }
            // The error is raised when no new jurisdiction was found; AJU uses message IRPMLG00
            // and every other function uses IRPMLG68.
            if (!needSupplement)
            {
                if (webContext.IrpFunction == "AJU")
                {
                    errorList1.addAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPMLG00));
                }
                else
                {
                    errorList1.addAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPMLG68));
                }
            }

            return errorList1;
        }

        /// <summary>
        /// Adds message IRPMLG35, filled in with the estimated-distance-chart label, when an
        /// internal user has not checked the chart option and there are either no rows or estimated
        /// rows, while the model holds no comments.
        /// </summary>
        private AppErrors validateForEstimateMileageChart(List<MileageDto> mileageDetails, AppErrors errorList1, MileageVM model)
        {
            int estimateCount = 0;
            if (webContext.IsInternal)
            {
                if (!model.EstimatedDistanceChart)
                {
                    // With no rows at all, the message is raised unless at least one comment
                    // exists.
                    if (mileageDetails.Count == 0 && (model.CommentsVM1 == null || model.CommentsVM1.getCommentList().Count == 0))
                    {
                        AppError appError = new AppError(string.Format(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPMLG35), AppResources.lblEstimatedDistanceChart));
                        errorList1.addAppError(appError);
                    }
                    else
                    {
                        for (int i = 0; i < mileageDetails.Count; i++)
                        {
                            string mileageType = mileageDetails[i].MileageTypeString;
                            long mileageVal = Convert.ToInt64(mileageDetails[i].getMileageNumber());
                            // Rows count as estimated when their type text starts with "E"; one
                            // such row without a comment is enough to raise the message.
                            if (mileageType.StartsWith("E"))
                            {
                                estimateCount++;
                            }
                        }

                        if (estimateCount > 0 && (model.CommentsVM1 == null || model.CommentsVM1.getCommentList().Count == 0))
                        {
                            AppError appError = new AppError(string.Format(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPMLG35),AppResources.lblEstimatedDistanceChart));
                            errorList1.addAppError(appError);
                        }
                    }
                }
            }
            else
            {
                if (!model.EstimatedDistanceChart)
                {
                    bool comment = false;
                }
            }
            return errorList1;
        }
    }

}
