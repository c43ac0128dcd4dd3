/*
 * Prepares and checks the rows of the mileage page in this part of MileageController: it
 * recalculates estimated distances and percentages, chooses which controls to disable, totals and
 * validates distances, converts comments, and sets a visibility flag on each jurisdiction row.
 * Rows move from the view model's MileageDataVMList into MileageDto or MileageDataDto lists
 * through the conversion helpers, pass through the mileage, estimated-mileage and supplement query
 * services, and are written back into the view model. Every method reads shared request state from
 * webContext, such as the supplement number, fleet expiry year and month, IRP function code, and
 * the internal, trailer and FRP flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard;
using Utility.Core.MVC;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models.Mileage;
using Utility.Core.Models.Comments;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models.General;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using Utility.Core.Models;
using Utility.Core;

namespace IRPMvc.Core.Controllers
{
    public partial class MileageController : BaseController
    {
        #region Private Methods
        /// <summary>
        /// Runs only for non-trailer fleets whose model has a row list. It rebuilds each row as an
        /// estimate for the fleet effective year and lets the query service organise the rows. The
        /// visible row list is replaced only in some cases, but the hidden distance string is
        /// rebuilt every time this path runs.
        /// </summary>
        private void calculateMileagePercent(MileageVM model, bool allA, bool isAsync)
        {
            if (!webContext.IsTrailerFleet)
            {
                if (model.MileageDataVMList != null)
                {
                    List<MileageDto> mileageDtoList = ConvertToMileageDtoList(model.MileageDataVMList);
                    // Every row is forced to estimated with zero mileage and percent, so
                    // getEstimatedMileages works from a blank slate and any actual or non-IRP
                    // values in the incoming list are dropped.
                    mileageDtoList.ForEach(a =>
                    {
                        a.MileageType = VehicleConst.Estimated;
                        a.MileageTypeString = VehicleConst.Estimated;
                        a.MileageNumber = 0;
                        a.MileagePercentage = 0;
                    });
                    // Only the year of FleetEffDate is used, narrowed to a short, so a date in
                    // 2024 passes 2024.
                    mileageDtoList = getEstimatedMileages(mileageDtoList, Convert.ToInt16(model.FleetEffDate.ConvertToDateTime().Year), model);
                    bool existingComments = false;
                    if (webContext.IsFRPFleet)
                    {
                        // This flag is passed by ref into organisedMileageData. It starts true
                        // only for an FRP fleet with an internal user and at least one comment in
                        // CommentsVM1; in every other case it starts false.
                        existingComments = model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count > 0 && webContext.IsInternal;
                    }
                    MileageDto[] mileageDtos = _iMileageQueryService.organisedMileageData(mileageDtoList, webContext.ToSessionContext(), model.TomileageVo(), true, ref existingComments);
                    List<MileageDataDto> mileageDataDtos = ConvertMileageDtosToMileageDataDtos(mileageDtos, null);
                    // For example, with allA and isAsync both false the rows are replaced. With
                    // allA true and no upload path, the rows already on the model stay as they
                    // are.
                    if (!(allA || isAsync) || model.UploadFilePath.isNotBlank())
                    {
                        model.MileageDataVMList = ConvertMileageDataDtostoViewModel(mileageDataDtos, false);
                    }
                    // Format is the estimated constant, an underscore, then entries
                    // "jur#mileage#percent" joined by "##". Percent is padded to two integer
                    // digits and five decimals, so 5.25 becomes "05.25000". Rows with zero mileage
                    // are left out, and if no row has mileage the string is just the prefix and
                    // underscore.
                    model.hdfDistancesPercent = VehicleConst.Estimated + "_" + string.Join("##", mileageDataDtos.Where(a => a.Mileage > 0).Select(a => a.JurCode + "#" + a.Mileage + "#" + a.Percent.ToString("00.00000")).ToArray());
                }
            }
        }
        /// <summary>
        /// Builds a list of control names and passes it to setDisableProp. The names are a mix of
        /// literal ids, nameof property names and one helper-generated name for DistanceType. Each
        /// block below only adds names, so conditions add up and the same name can appear more than
        /// once.
        /// </summary>
        private MileageVM DisableOnMileagePage(MileageVM mileageModel)
        {
            List<string> lstControls = new List<string>();

            lstControls.Add("AccountNo");
            lstControls.Add("FleetNo");
            lstControls.Add("SupplementNo");
            lstControls.Add("RegistrantName");
            lstControls.Add("DBAName");
            lstControls.Add(nameof(MileageVM.CMVFleetType));
            lstControls.Add(nameof(MileageVM.FltExpMonth));
            lstControls.Add(nameof(MileageVM.FltExpYear));
            lstControls.Add(nameof(MileageVM.SupplementDesc));
            lstControls.Add(nameof(MileageVM.Jurisdiction));
            lstControls.Add(WelvidexGenericHtmlHelper.cNameFor<MileageVM, string>(_MileageModelHelper, m => m.DistanceType).ToString());

            // When the estimated distance chart is on, NoOfPowerVehicle is not disabled here.
            // Later blocks (AJU/RWC, async current year, trailer, FRP) can still add it.
            if (mileageModel.EstimatedDistanceChart)
            {
                //CR:53-To enable manually entered no of power vehicle for Base Jur AVD
            }
            else
            {
                lstControls.Add(nameof(MileageVM.NoOfPowerVehicle));
            }

            // Function codes are compared ignoring case.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU", "RWC"))
            {
                if (!webContext.IsInternal)
                {
                    lstControls.Add(nameof(MileageVM.EstimatedDistanceChart));
                }
                lstControls.Add(nameof(MileageVM.NoOfPowerVehicle));

                // nameof on a nested member gives only its last part, so these add "YearNbr" and
                // "MonthNbr" rather than a full path.
                lstControls.Add(nameof(MileageVM.MileageDataVM.YearNbr));
                lstControls.Add(nameof(MileageVM.MileageDataVM.MonthNbr));
            }

            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AFL", "AAC"))
            {
                if (!webContext.IsInternal)
                {
                    lstControls.Add(nameof(MileageVM.EstimatedDistanceChart));
                }
                lstControls.Add(nameof(MileageVM.MileageDataVM.YearNbr));
                lstControls.Add(nameof(MileageVM.MileageDataVM.MonthNbr));
            }

            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU", "RWC") && !(webContext.IsInternal))
            {
                lstControls.Add(nameof(MileageVM.EstimatedDistanceChart));
            }

            // Applies only to async sessions with at least one row, when the model's expiry year,
            // converted to an int, equals the context's FleetExpCcYy.
            if (webContext.IsAync && mileageModel.MileageDataVMList != null && mileageModel.MileageDataVMList.Count > 0 && StringUtil.ConvertToInt(mileageModel.FltExpYear) == webContext.FleetExpCcYy)
            {
                lstControls.Add(nameof(MileageVM.EstimatedDistanceChart));
                lstControls.Add(nameof(MileageVM.NoOfPowerVehicle));
            }

            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU", "RWC", "AAC", "AFL") && !(webContext.IsInternal))
            {
                lstControls.Add(nameof(MileageVM.OverrideContJur));
            }

            if (IsErrorCorr || IsAudit)
            {
                lstControls.Add(nameof(MileageVM.RegistrantType));
            }
            // For trailer fleets the map link is hidden and the distance totals, add buttons and
            // every row field are disabled. The row loop reads MileageDataVMList.Count, so a list
            // must be present on this path.
            if (webContext.IsTrailerFleet)
            {
                mileageModel.ShowMapLink = "hidden";
                lstControls.Add(nameof(MileageVM.ActualDistance));
                lstControls.Add(nameof(MileageVM.ActualDistanceGen));
                lstControls.Add(nameof(MileageVM.TotalFleetDistance));
                lstControls.Add(nameof(MileageVM.TotalFleetDistanceGen));
                lstControls.Add(nameof(MileageVM.EstimatedDistanceChart));
                lstControls.Add(nameof(MileageVM.OverrideContJur));
                lstControls.Add(nameof(MileageVM.NoOfPowerVehicle));
                lstControls.Add(nameof(MileageVM.NoOfPowerVehicle));
                lstControls.Add(nameof(MileageVM.EstimatedDistance));
                lstControls.Add(nameof(MileageVM.EstimatedDistanceGen));
                lstControls.Add(nameof(MileageVM.TypeId));
                lstControls.Add(nameof(MileageVM.Distance));
                lstControls.Add(nameof(MileageVM.NoOfJurisdiction));
                lstControls.Add(nameof(MileageVM.NoOfJurisdiction));
                lstControls.Add("btnAdd");
                lstControls.Add("btnAddBlank");
                lstControls.Add(nameof(MileageVM.JurisdictionId));
                lstControls.Add("header1chk");
                lstControls.Add("lbtnMap");

                // Row fields are named in the indexed form that ASP.NET Core model binding uses
                // for list items, so "MileageDataVMList[0].Mileage" names the first row's mileage.
                for (int i = 0; i < mileageModel.MileageDataVMList.Count; i++)
                {
                    lstControls.Add("MileageDataVMList[" + i + "].ID");
                    lstControls.Add("MileageDataVMList[" + i + "].JurCode");
                    lstControls.Add("MileageDataVMList[" + i + "].Mileage");
                    lstControls.Add("MileageDataVMList[" + i + "].MileageEffCCYY");
                    lstControls.Add("MileageDataVMList[" + i + "].MileageEffMonth");
                    lstControls.Add("MileageDataVMList[" + i + "].MileageType");
                    lstControls.Add("MileageDataVMList[" + i + "].MileageTypeString");
                    lstControls.Add("MileageDataVMList[" + i + "].MonthNbr");
                    lstControls.Add("MileageDataVMList[" + i + "].Percent");
                    lstControls.Add("MileageDataVMList[" + i + "].YearNbr");
                    lstControls.Add("MileageDataVMList[" + i + "].SelectFlag");
                }
            }

            if (webContext.IsFRPFleet)
            {
                lstControls.Add("btnRemove");
                lstControls.Add(nameof(MileageVM.NoOfPowerVehicle));
                lstControls.Add(nameof(MileageVM.EstimatedDistanceChart));
                lstControls.Add("btnAdd");
                lstControls.Add("btnAddBlank");
            }
            mileageModel.setDisableProp(lstControls);
            return mileageModel;
        }
        /// <summary>
        /// Counts base-jurisdiction rows typed actual (aCount) and non-base rows that are non-IRP
        /// by type string or Estimated2 by type (nE2Count). It appends IRPMLG43 to the errorList1
        /// it was given and returns that same list. An empty list adds nothing.
        /// </summary>
        private AppErrors validateForBaseJurAandE2orNCombination(List<MileageDto> mileageDetails, AppErrors errorList1)
        {
            int aCount = 0;
            int nE2Count = 0;
            if (mileageDetails.Count > 0)
            {
                for (int i = 0; i < mileageDetails.Count; i++)
                {
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, mileageDetails[i].Jur))
                    {
                        if (mileageDetails[i].MileageTypeString.ToUpper() == SCuAcronyms.Actual)
                        {
                            aCount = aCount + 1;
                        }
                    }
                    else
                    {
                        // The non-IRP test reads MileageTypeString, while the Estimated2 test
                        // reads MileageType.
                        if (StringUtil.equalsIgnoreCaseOr(mileageDetails[i].MileageTypeString.ToUpper(), SCuAcronyms.Non) || StringUtil.equalsIgnoreCaseOr(mileageDetails[i].MileageType.ToUpper(), VehicleConst.Estimated2))
                        {
                            nE2Count = nE2Count + 1;
                        }
                    }
                }
                // Example: base actual, another jurisdiction non-IRP, a third Estimated2 gives 3 -
                // 1 == 2, so the error is added. If the third is plain estimated, 2 != 1 and no
                // error is added. With no base row and all other rows non-IRP, Count equals
                // nE2Count, which also adds the error.
                if ((mileageDetails.Count - aCount) == nE2Count)
                {
                    AppError appError = Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPMLG43);
                    errorList1.addAppError(appError);
                }
            }
            return errorList1;
        }
        /// <summary>
        /// Sums row mileage by type: exact actual, types starting with the estimated acronym, and
        /// exact non-IRP. It writes actual, estimated and actual plus estimated into both the plain
        /// and "Gen" distance fields. Then it reports IRPMLG03, 04 or 05 under code IRP:00010 when
        /// a sum does not fit in an int.
        /// </summary>
        private AppErrors ValidateTotalMiles(MileageVM model)
        {
            AppErrors errors = new AppErrors();
            long actual = 0, estimated = 0, nonIRP = 0;

            for (int i = 0; i < model.MileageDataVMList.Count; i++)
            {

                String mil_type = model.MileageDataVMList[i].MileageType;
                long mil = 0;
                // A blank or whitespace mileage counts as zero. Mileage and MileageType are
                // dereferenced, so neither may be null.
                if (model.MileageDataVMList[i].Mileage.Trim().Length > 0)
                {
                    mil = StringUtil.ConvertToInt(model.MileageDataVMList[i].Mileage);
                }
                if (mil_type.ToUpper() == SCuAcronyms.Actual)
                {
                    actual = actual + mil;
                }
                // StartsWith lets any type whose text begins with the estimated acronym count
                // toward the estimated total.
                if (mil_type.ToUpper().StartsWith(SCuAcronyms.Estimated))
                {
                    estimated = estimated + mil;
                }
                if (mil_type.ToUpper() == SCuAcronyms.Non)
                {
                    nonIRP = nonIRP + mil;
                }
            }

            model.ActualDistanceGen = StringUtil.longToString(actual);
            model.EstimatedDistanceGen = StringUtil.longToString(estimated);
            model.TotalFleetDistanceGen = StringUtil.longToString(actual + estimated);
            model.ActualDistance = StringUtil.longToString(actual);
            model.EstimatedDistance = StringUtil.longToString(estimated);
            model.TotalFleetDistance = StringUtil.longToString(actual + estimated);
            // Only TotalFleetDistanceGen falls back to "0" when longToString yields blank text;
            // the other five fields keep whatever it returned.
            if (model.TotalFleetDistanceGen.Trim().Length == 0)
            {
                model.TotalFleetDistanceGen = "0";
            }

            int no = 0;
            // From here nonIRP holds the combined actual plus estimated total, so the third range
            // check below tests that total.
            nonIRP = actual + estimated;

            // The long is parsed back as an int to check its range. For example, actual of
            // 3,000,000,000 is above int.MaxValue (2,147,483,647), so parsing fails and IRPMLG03
            // is added.
            if (!int.TryParse(actual.ToString(), out no))
            {
                AppError error = new AppError("global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG03), "IRP:00010");
                errors.addAppError(error);
            }
            if (!int.TryParse(estimated.ToString(), out no))
            {
                AppError error = new AppError("global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG04), "IRP:00010");
                errors.addAppError(error);
            }
            if (!int.TryParse(nonIRP.ToString(), out no))
            {
                AppError error = new AppError("global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG05), "IRP:00010");
                errors.addAppError(error);
            }

            var ta = Convert.ToInt64(MilesWithoutCommas(model.ActualDistanceGen.Trim()));
            var te = Convert.ToInt64(MilesWithoutCommas(model.EstimatedDistanceGen.Trim()));
            var to = Convert.ToInt64(MilesWithoutCommas(model.TotalFleetDistanceGen.Trim()));

            return errors;
        }

        /// <summary>
        /// Converts comment models to CommentDtoVO, skipping any marked deleted. Each kept comment
        /// gets TempRowIndex 0, its timestamp converted to DateTime, its number converted to an
        /// int, and DelAllowed mapped to "Y" or "N". An empty input gives an empty list.
        /// </summary>
        public List<CommentDtoVO> getCommentList(IEnumerable<CommentsModel> commentList)
        {
            List<CommentDtoVO> commentDtoVOlist = new List<CommentDtoVO>();
            CommentDtoVO commentDtoVO = null;
            foreach (CommentsModel cmt in commentList)
            {
                commentDtoVO = new CommentDtoVO();
                if (!cmt.CmntDeleted)
                {
                    commentDtoVO.TempRowIndex = 0;
                    commentDtoVO.CommentTxt = cmt.CommentTxt;
                    commentDtoVO.CommentType = cmt.commentType;
                    commentDtoVO.AccessLevel = cmt.AccessLevel;
                    commentDtoVO.LastUpdTs = cmt.LastUpdTs.ConvertToDateTime();
                    commentDtoVO.LastUpdUserid = cmt.LastUpdUserid;
                    commentDtoVO.CommentNbr = Convert.ToInt32(cmt.CommentNbr);
                    commentDtoVO.setDelAllowed(((cmt.DelAllowed) ? "Y" : "N"));
                    commentDtoVOlist.Add(commentDtoVO);
                }
            }

            return commentDtoVOlist;
        }

        /// <summary>
        /// Removes commas by splitting on them and joining the pieces, so "1,234,567" becomes
        /// "1234567". Other characters pass through, and an empty result becomes "0" so the
        /// Convert.ToInt64 calls above get a number.
        /// </summary>
        private string MilesWithoutCommas(string miles)
        {
            string milOut = "";
            string[] arr1 = miles.Split(',');
            for (int i = 0; i < arr1.Length; i++)
            {
                milOut += arr1[i];
            }
            if (milOut == "") milOut = "0";
            return milOut;
        }

        /// <summary>
        /// Clears estimated rows that still hold the table default, then sorts the result through
        /// the query service and shows it only if any rows came back. Passing true to
        /// setMilesAfterBack leaves the distance totals unchanged.
        /// </summary>
        private void ResetEstimatedMileagesWithoutOverride(int VehQ, short fleetEffYear, MileageVM mileageModel)
        {
            List<MileageDto> mileageListToBeReset = resetEstimatedMlgWithoutOverride(webContext.SupplementNbr, VehQ, fleetEffYear, mileageModel);
            List<MileageDataDto> mileageDatas = ConvertMileageDtosToMileageDataDtos(mileageListToBeReset.ToArray(), null);
            if (mileageDatas.Count > 0)
            {
                mileageModel.MileageDataVMList = ConvertMileageDataDtostoViewModel(_iMileageQueryService.sortMilageDataDto(mileageDatas), false);
            }
            setMilesAfterBack(true, ref mileageModel);

        }

        /// <summary>
        /// Only a false flag zeroes the six distance fields, both plain and "Gen"; true leaves them
        /// as they are.
        /// </summary>
        private void setMilesAfterBack(Boolean flag, ref MileageVM model)
        {
            if (!flag)
            {
                model.ActualDistance = "0";
                model.EstimatedDistance = "0";
                model.TotalFleetDistance = "0";
                model.ActualDistanceGen = "0";
                model.EstimatedDistanceGen = "0";
                model.TotalFleetDistanceGen = "0";
            }

        }

        /// <summary>
        /// For each non-null row, looks for estimated-table entries with the same jurisdiction,
        /// compared ignoring case. The row is zeroed only if it belongs to supNbr, its type string
        /// is estimated, and its mileage equals the table mileage times VehQ. The first such match
        /// stops the search for that row.
        /// </summary>
        private List<MileageDto> resetEstimatedMlgWithoutOverride(short supNbr, int VehQ, short fleetEffYear, MileageVM mileageModel)
        {
            List<MileageDto> mileageListToBeReset = ConvertToMileageDtoList(mileageModel.MileageDataVMList);
            EstimatedMileageDto[] estimatedMileageList = _iEstimatedMileageQueryService.getEstimatedMileages(fleetEffYear);

            for (int i = 0; i < mileageListToBeReset.Count; i++)
            {
                MileageDto mileageDto = mileageListToBeReset[i];
                if (mileageDto == null)
                    continue;
                for (int j = 0; j < estimatedMileageList.Length; j++)
                {
                    if (StringUtil.equalsIgnoreCase(estimatedMileageList[j].Jur_cd, mileageListToBeReset[i].Jur))
                    {

                        if (supNbr == mileageDto.getSuppNumber() && StringUtil.equalsIgnoreCase(mileageDto.MileageTypeString.Trim(), VehicleConst.Estimated))
                        {
                            // Example: table 1,000 per vehicle and VehQ 5 means a row of 5,000 is
                            // reset to 0. A row of 5,200 no longer matches the default, so it
                            // keeps its value.
                            if ((estimatedMileageList[j].Mileage * VehQ) == mileageListToBeReset[i].MileageNumber)
                            {
                                mileageDto.setMileageNumber(Convert.ToInt32("0"));
                                mileageDto.setMileagePercentage(Convert.ToInt32("0"));
                                break;
                            }

                        }
                    }
                }

            }
            return mileageListToBeReset;
        }

        /// <summary>
        /// Prepares rows for reinstatement by setting each one to non-IRP with zero mileage, 0.00
        /// percent and supplement 0. The rows are changed in place and the same objects are
        /// returned in a new array.
        /// </summary>
        private MileageDto[] convertedMileageDtosForReinstatement(MileageDto[] mileageDtos)
        {
            List<MileageDto> mileageDtoList = new List<MileageDto>();
            foreach (MileageDto mileageDto in mileageDtos)
            {
                mileageDto.setMileageNumber(Convert.ToInt32("0"));
                mileageDto.setMileagePercentage(0.00M);
                mileageDto.setMileageType(VehicleConst.Non);
                mileageDto.SuppNumber = 0;
                mileageDtoList.Add(mileageDto);
            }
            return mileageDtoList.ToArray();
        }

        /// <summary>
        /// Sets each row's VisibilityFlag for adding a jurisdiction, then passes the row to
        /// MakeReadOnlyItems. Rows from earlier supplements become disabled-unchecked if non-IRP,
        /// else enabled-unchecked. Current or later rows become enabled-checked only when their
        /// effective month and year match the supplement and the jurisdiction existed in the
        /// previous year; otherwise they become disabled-checked.
        /// </summary>
        private List<MileageDataDto> SetVisibilityForAddJurisdiction(List<MileageDataDto> mileageDataDtos)
        {
            int acctNo = Convert.ToInt32(webContext.AccountNumber);
            short fleetNbr = Convert.ToInt16(webContext.FleetNumber);

            short FleetEffCCYY = Convert.ToInt16(webContext.FleetExpCcYy);
            short FleetEffMM = Convert.ToInt16(webContext.FleetExpMm);
            short SuppNbr = Convert.ToInt16(webContext.SupplementNbr);

            // The current supplement is read once, before the loop. Only its effective date is
            // used here.
            SupplementDto suppDto = _iSupplementQueryService.getSupplement(acctNo, fleetNbr, FleetEffCCYY, FleetEffMM, SuppNbr);

            foreach (MileageDataDto mileageDataDto in mileageDataDtos)
            {

                if (mileageDataDto.SuppNbr < SuppNbr)
                {
                    #region Section : Previous Year 
                    if (mileageDataDto.MileageType.ToUpper() == Utility.Standard.Util.Constants.VehicleConst.Non) //Non
                    {
                        mileageDataDto.VisibilityFlag = Convert.ToInt32(JurMileageTypeEnability.DisableEmptyMileageUnchecked);

                    }
                    else
                    {
                        mileageDataDto.VisibilityFlag = Convert.ToInt32(JurMileageTypeEnability.EnableEmptyMileageUnchecked);
                    }

                    #endregion
                }
                else if (mileageDataDto.SuppNbr >= SuppNbr)
                {

                    // This query runs once for every row from the current or a later supplement.
                    Boolean existsInPrevioudYear = _iMileageQueryService.existsInPreviousYear(acctNo, fleetNbr, FleetEffCCYY, mileageDataDto.JurCode);
                    Boolean matchesEffectiveMonthYear = checkMileageEffectiveMonthYear(mileageDataDto, suppDto.getSuppEffDate());

                    if (!matchesEffectiveMonthYear)
                    {
                        mileageDataDto.VisibilityFlag = Convert.ToInt32(JurMileageTypeEnability.DisableEmptyMileageChecked);
                    }
                    else if (existsInPrevioudYear)
                    {
                        mileageDataDto.VisibilityFlag = Convert.ToInt32(JurMileageTypeEnability.EnableEmptyMileageChecked);
                    }
                    else
                    {

                        mileageDataDto.VisibilityFlag = Convert.ToInt32(JurMileageTypeEnability.DisableEmptyMileageChecked);

                    }

                }
                MakeReadOnlyItems(mileageDataDto);
            }

            return mileageDataDtos;

        }
        /// <summary>
        /// Same split as SetVisibilityForAddJurisdiction, but rows already flagged AlwaysDisable
        /// keep that flag. Current or later rows become AlwaysEnable when the old fleet's
        /// supplement 0 is Reinstated or when nothing else applies; otherwise they become
        /// enabled-checked.
        /// </summary>
        private List<MileageDataDto> SetVisibilityForRenewal(List<MileageDataDto> mileageDataDtos)
        {
            int acctNo = Convert.ToInt32(webContext.AccountNumber);
            short fleetNbr = Convert.ToInt16(webContext.FleetNumber);

            short FleetEffCCYY = Convert.ToInt16(webContext.FleetExpCcYy);
            short FleetEffMM = Convert.ToInt16(webContext.FleetExpMm);
            short SuppNbr = Convert.ToInt16(webContext.SupplementNbr);


            for (int i = 0; i < mileageDataDtos.Count; i++)
            {

                if (mileageDataDtos[i].VisibilityFlag != Convert.ToInt32(JurMileageTypeEnability.AlwaysDisable))
                {
                    if (mileageDataDtos[i].SuppNbr < SuppNbr)
                    {
                        #region Section : Previous Year 
                        if (mileageDataDtos[i].MileageType.ToUpper() == Utility.Standard.Util.Constants.VehicleConst.Non) //Non
                        {
                            mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(JurMileageTypeEnability.DisableEmptyMileageUnchecked);

                        }
                        else
                        {
                            mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(JurMileageTypeEnability.EnableEmptyMileageUnchecked);
                        }

                        #endregion
                    }
                    else if (mileageDataDtos[i].SuppNbr >= SuppNbr)
                    {

                        // Both supplement lookups run again for every current or later row, not
                        // once per call.
                        SupplementDto suppDto = _iSupplementQueryService.getSupplement(acctNo, fleetNbr, FleetEffCCYY, FleetEffMM, SuppNbr);
                        SupplementDto oldSuppDto = _iSupplementQueryService.getSupplement(acctNo, fleetNbr, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm, 0);

                        Boolean existsInPrevioudYear = _iMileageQueryService.existsInPreviousYear(acctNo, fleetNbr, FleetEffCCYY, mileageDataDtos[i].JurCode);
                        Boolean matchesEffectiveMonthYear = checkMileageEffectiveMonthYear(mileageDataDtos[i], suppDto.getSuppEffDate());


                        // Reinstatement is checked first, so it wins over the month/year and
                        // previous-year checks.
                        if (oldSuppDto.getSuppTypeInd() == csSupplementTypeInd.Reinstated)
                        {
                            mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(JurMileageTypeEnability.AlwaysEnable);
                        }
                        else if (!matchesEffectiveMonthYear)
                        {
                            mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(JurMileageTypeEnability.EnableEmptyMileageChecked);
                        }
                        else if (existsInPrevioudYear)
                        {
                            mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(JurMileageTypeEnability.EnableEmptyMileageChecked);
                        }
                        else
                        {
                            mileageDataDtos[i].VisibilityFlag = Convert.ToInt32(JurMileageTypeEnability.AlwaysEnable);

                        }

                    }
                }
                // Every row, including AlwaysDisable rows, is stamped with the current supplement
                // number only after its flag is chosen. Moving this line above the checks would
                // send every row into the current-supplement branch.
                mileageDataDtos[i].SuppNbr = SuppNbr;
                MakeReadOnlyItems(mileageDataDtos[i]);
            }
            return mileageDataDtos;

        }
        /// <summary>
        /// True only when both month and year match; the day is ignored. For example, a supplement
        /// effective 15 March 2024 matches a row with month 3 and year 2024, but not month 4.
        /// </summary>
        private Boolean checkMileageEffectiveMonthYear(MileageDataDto mileageDataDto, DateTime suppEffDate)
        {
            int suppEffMonth = Convert.ToInt32(suppEffDate.Month);
            int suppEffYear = Convert.ToInt32(suppEffDate.Year);
            Boolean flag = false;

            if (suppEffMonth == Convert.ToInt32(mileageDataDto.MileageEffMonth) && suppEffYear == Convert.ToInt32(mileageDataDto.MileageEffCCYY))
            {
                flag = true;
            }
            return flag;
        }
        #endregion
    }
}
