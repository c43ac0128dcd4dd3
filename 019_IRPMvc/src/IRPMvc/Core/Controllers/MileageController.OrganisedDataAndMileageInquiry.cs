/*
 * Validates submitted mileage rows, organises their distances and percentages, and drives the
 * distance inquiry page for a fleet. The validators take the caller's AppErrors, add messages to
 * it, and return the same object, so they can be run one after another. They compare the rows
 * against data from the query services and against the current fleet and supplement held in
 * webContext. The percentage helpers change MileageDto objects in place so that their percentages
 * add up to 100, sending the difference to the base jurisdiction or to another jurisdiction
 * depending on the flags and the IrpFunction. The inquiry path binds the posted model, acts on the
 * button that was pressed, logs an event, checks the search criteria, and shows the matching
 * fleets on the MILEAGE view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GenServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Unity;
using Unity.Microsoft;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Mileage;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Standard.Vo.Enterprise;
using AppErrors = Utility.Standard.Util.AppErrors;

namespace IRPMvc.Core.Controllers
{
    public partial class MileageController : BaseController
    {
        /// <summary>
        /// this method will validate for the Change of Jurisdiction from APA to Other for Mileage Override.
        /// jira id - 4458
        /// </summary>
        /// <param name="mileageDetails"></param>
        /// <param name="errorList1"></param>
        private AppErrors validateForOverrideContiguous(List<MileageDto> mileageDetails, AppErrors errorList1, MileageVM model)
        {
            // The check runs only when the override flag is set; with the flag off the list comes
            // back unchanged.
            if (model.OverrideContJur)
            {
                // A comment list that is null, empty, or holds only entries with CmntDeleted true
                // counts as having no comment. For example, two comments that are both marked
                // deleted filter down to a count of 0, so the error is raised.
                if (model.CommentsVM1 == null || model.CommentsVM1.CommentList == null || model.CommentsVM1.CommentList.Count == 0 || (model.CommentsVM1.CommentList.Count > 0 && model.CommentsVM1.CommentList.Where(a => a.CmntDeleted == false).ToList().Count == 0))
                {
                    AppError appErr = new AppError("global.error.msg", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG30), "IRP:00010");
                    errorList1.addAppError(appErr);
                    // The error goes out together with CommentVMView1 set to true on the model
                    // that the caller renders.
                    model.CommentVMView1 = true;
                }
            }
            // The same AppErrors instance that came in is returned, with any new error added to
            // it.
            return errorList1;
        }

        /// <summary>
        /// this method will validate for the Changed Distance in Estimated Mileage Chart.
        /// jira id - 4669
        /// </summary>
        /// <param name="mileageDetails"></param>
        /// <param name="errorList1"></param>
        private AppErrors validateForChangedEstimatedMlg(List<MileageDto> mileageDetails, AppErrors errorList1, short FleetEffYear, MileageVM model)
        {

            // The check runs only when the estimated distance chart option is on. Each estimated
            // row is then compared with the chart distance for the fleet's effective year.
            if (model.EstimatedDistanceChart)
            {
                // The chart is read once per call. Every submitted row is then compared with every
                // chart row.
                EstimatedMileageDto[] qeMileageDetails = _iEstimatedMileageQueryService.getEstimatedMileages(FleetEffYear);

                bool isJuriDistFound = false;
                string sJuris = "";
                int sNoOfPowVeh = 0;
                // The expected distance is the chart mileage multiplied by the number of power
                // vehicles. For example, a chart value of 10,000 with 3 vehicles expects 30,000,
                // so a row carrying 28,000 is flagged.
                sNoOfPowVeh = StringUtil.ConvertToInt(model.NoOfPowerVehicle);
                for (int i = 0; i < mileageDetails.Count; i++)
                {
                    for (int j = 0; j < qeMileageDetails.Length; j++)
                    {
                        // Jurisdictions are matched with ==, so the match is exact and
                        // case-sensitive, unlike the case-insensitive match in
                        // validateForMlgEffYearChanges.
                        if (mileageDetails[i].Jur == qeMileageDetails[j].Jur_cd)
                        {
                            // Only rows whose type string contains "E" and that belong to the
                            // current supplement are checked. Rows from earlier supplements are
                            // not compared.
                            if (mileageDetails[i].MileageTypeString.Contains("E") && mileageDetails[i].getSuppNumber() == webContext.SupplementNbr)
                            {
                                if (qeMileageDetails[j].Mileage * sNoOfPowVeh != mileageDetails[i].MileageNumber)
                                {
                                    isJuriDistFound = true;
                                    // Builds a list of jurisdictions separated by ", ". A
                                    // jurisdiction that matches several chart rows with different
                                    // values can appear more than once.
                                    sJuris = sJuris + mileageDetails[i].Jur + ", ";
                                }
                            }
                        }
                    }
                }
                // What is reported depends on whether a comment already exists and on the kind of
                // fleet or user.
                if (isJuriDistFound)
                {
                    // When a comment exists, the message names the jurisdictions. Substring drops
                    // the trailing ", ", so "AB, BC, " becomes "AB, BC".
                    if (model.CommentsVM1 != null && model.CommentsVM1.getCommentList().Count > 0)
                    {
                        errorList1.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG39), sJuris.Substring(0, sJuris.Length - 2)), false));
                        model.CommentVMView1 = true;
                    }
                    else
                    {
                        // With no comment, FRP fleets get IRPMLG44 and CommentVMView1 is left as
                        // it was. Internal users get the IRPMLG37 application message with the
                        // flag set to true. Everyone else gets IRPMLG44 with the flag set to
                        // false.
                        if (webContext.IsFRPFleet)
                        {
                            errorList1.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG44), true));
                        }
                        else if (webContext.IsInternal)
                        {
                            errorList1.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG37));
                            model.CommentVMView1 = true;
                        }
                        else
                        {
                            errorList1.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG44), true));
                            model.CommentVMView1 = false;
                        }
                    }
                }
            }
            return errorList1;
        }

        /// <summary>
        /// This method will give a error if there are changes in MLGEFFYR in intermediate save before updating it
        /// jira id IRP-629
        /// </summary>
        /// <param name="mileageDetails"> Object of MileageDto class</param>
        /// <param name="errorList1">Object of AppErrors class</param>  
        /// <returns>AppErrors class object which has the error message[If any found else the same  errorList1 object is returned]</returns>
        private AppErrors validateForMlgEffYearChanges(List<MileageDto> mileageDetails, AppErrors errorList1)
        {
            // The session context is read only for its IsInternal value, which is passed into the
            // error below.
            SessionContext SessionContext = webContext.ToSessionContext();
            // Loads the stored mileage rows for the fleet in webContext (account, fleet, expiry
            // year and month) so they can be compared with the submitted rows.
            MileageDto[] dbMileageDetails = _iMileageQueryService.searchMileageForRenewal(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            string juri = "";
            for (int i = 0; i < mileageDetails.Count; i++)
            {
                for (int j = 0; j < dbMileageDetails.Length; j++)
                {
                    // Jurisdictions are matched ignoring case. The break after the first stored
                    // row with a different year means each submitted row adds its jurisdiction at
                    // most once.
                    if (StringUtil.equalsIgnoreCase(mileageDetails[i].Jur, dbMileageDetails[j].Jur))
                    {
                        if (mileageDetails[i].MileageEffYear != dbMileageDetails[j].MileageEffYear)
                        {
                            juri = juri + mileageDetails[i].Jur + ", ";
                            break;
                        }
                    }
                }
            }
            // A non-empty list means at least one jurisdiction has a different effective year from
            // the stored one. The trailing ", " is trimmed before the list is formatted into
            // IRPMLG42.
            if (juri.Length > 0)
            {
                errorList1.addAppError(new AppError("DISTANCE EFF. YEAR", string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG42), juri.Substring(0, juri.Length - 2)), false, false, SessionContext.IsInternal));
            }
            return errorList1;
        }

        /// <summary>
        /// Recalculates the percentages when needed, fills the summary distance totals on the
        /// model, and may set the base jurisdiction to 100 percent. It returns the rows as an
        /// array. Percentage changes are made on the same MileageDto objects that the list holds.
        /// </summary>
        protected MileageDto[] organisedMileageData(List<MileageDto> convertedMileageDtos, MileageVM model, bool isFromcalculateMileagePercent, ref bool isE2)
        {


            int AccountNbr = Convert.ToInt32(webContext.AccountNumber);
            Int16 FlNbr = Convert.ToInt16(webContext.FleetNumber);
            Int16 FlExpCcYy = Convert.ToInt16(webContext.FleetExpCcYy);
            Int16 FlExpMm = Convert.ToInt16(webContext.FleetExpMm);
            Int16 SupplementNbr = Convert.ToInt16(webContext.SupplementNbr);
            // The session context is passed to the percentage calculation below.
            SessionContext SessionContext = webContext.ToSessionContext();

            // When every row's type starts with "E", the percentages are kept as they are. An
            // empty list also passes All, so it skips the calculation. A single row of any other
            // type makes the service recalculate and replace the list; isE2 is passed through by
            // reference for the service to set.
            if (!convertedMileageDtos.All(a => a.MileageType.StartsWith("E")))
            {
                convertedMileageDtos = _iMileageQueryService.calculatePercentage(convertedMileageDtos, SessionContext, webContext.SupplementNbr, ref isE2);
            }

            // First pass: the distances are summed by type after upper-casing. "A" must match
            // exactly, while any type starting with "E" (E, E1, E2) counts as estimated.
            long qeTotalActive = 0;
            long qeTotalEstimated = 0;
            long qeTotalFleet = 0;
            for (int i = 0; i < convertedMileageDtos.Count; i++)
            {
                string mileagetype = convertedMileageDtos[i].MileageTypeString;
                // MileageNumber is converted to long by way of its string form before it is added.
                long MileageNumber = StringUtil.ConvertToLongInt(convertedMileageDtos[i].MileageNumber.ToString());
                if (mileagetype.ToUpper() == "A")
                {
                    qeTotalActive = qeTotalActive + MileageNumber;
                }
                if (mileagetype.ToUpper().StartsWith("E"))
                {
                    qeTotalEstimated = qeTotalEstimated + MileageNumber;
                }
                if (mileagetype.ToUpper() == "N")
                {
                    qeTotalFleet = qeTotalFleet + MileageNumber;
                }
            }
            // The model totals are written only when the call does not come from the percentage
            // calculation. The total fleet distance is actual plus estimated, so 40,000 plus
            // 25,000 gives 65,000, and "N" rows are not included.
            if (!isFromcalculateMileagePercent)
            {
                model.ActualDistanceGen = qeTotalActive.ToString();
                model.EstimatedDistanceGen = qeTotalEstimated.ToString();
                model.TotalFleetDistanceGen = Convert.ToString(qeTotalActive + qeTotalEstimated);
            }
            long totalDistance = 0;
            long totalEstJurisDistance = 0;
            long totalBaseJurisDistance = 0;
            long totalDistanceInCatJur = 0;
            int totalPercentage = 0;
            int totalActiveJuris = 0;
            decimal totalPerc = default(decimal);
            bool baseJuris100Perc = false;
            // Second pass over the rows, skipping nulls. "N" rows are counted into
            // totalActiveJuris. E2 rows raise totalPercentage only for fleets that are not FRP.
            for (int i = 0; i < convertedMileageDtos.Count; i++)
            {
                MileageDto dto = convertedMileageDtos[i];
                if (dto == null)
                {
                    continue;
                }
                if (StringUtil.equalsIgnoreCase(dto.getJur().Trim(), Constants.UtilSettings.BaseJuris) && dto.getMileageType().Equals("E2"))
                {
                    baseJuris100Perc = true;
                }
                if (dto.getMileageType().ToUpper() == "N")
                {
                    totalActiveJuris++;
                    continue;
                }
                if (StringUtil.equalsIgnoreCase(dto.getMileageType().Trim().ToUpper(), "E2") && !webContext.IsFRPFleet)
                {
                    totalPercentage++;
                }
                if (dto.getMileageType().ToUpper() == "A")
                {
                    totalDistanceInCatJur += dto.getMileageNumber();
                    totalDistance += dto.getMileageNumber();
                    totalPerc += dto.getMileagePercentage();
                    continue;
                }
                if (StringUtil.equalsIgnoreCaseOr(dto.getMileageType(), new String[] { "E1", "E" }) ||
                    (webContext.IsFRPFleet && StringUtil.equalsIgnoreCase(dto.getMileageType(), "E2")))
                {
                    totalEstJurisDistance += dto.getMileageNumber();
                    totalDistance += dto.getMileageNumber();
                    totalPerc += dto.getMileagePercentage();
                    continue;
                }
                if (dto.getMileageType().StartsWith("E"))
                {
                    totalBaseJurisDistance += dto.getMileageNumber();
                    continue;
                }
            }
            bool isBaseJuris100Percent = false;
            // The base jurisdiction is set to 100 percent when every row that is not "N" is an E2
            // row. For example, 5 rows with 2 "N" and 3 "E2" give 5 - 2 = 3, which equals 3. For
            // FRP fleets totalPercentage stays 0, so this happens only when every row is "N".
            if ((convertedMileageDtos.Count - totalActiveJuris) == totalPercentage)
            {
                for (int i = 0; i < convertedMileageDtos.Count; i++)
                {
                    // Only the first row whose trimmed jurisdiction matches BaseJuris is changed,
                    // because of the break.
                    if (StringUtil.equalsIgnoreCase(convertedMileageDtos[i].getJur().Trim().ToUpper(), Constants.UtilSettings.BaseJuris))
                    {
                        convertedMileageDtos[i].setMileagePercentage(Convert.ToDecimal("100"));
                        isBaseJuris100Percent = true;
                        break;
                    }
                }
            }
            bool needToAdjustInOtherThanBase = false;
            decimal totalE1andAPer = 0.0M;
            if (baseJuris100Perc && !isBaseJuris100Percent)
            {
                for (int i = 0; i < convertedMileageDtos.Count; i++)
                {
                    if (!StringUtil.equalsIgnoreCase(convertedMileageDtos[i].getJur(), Constants.UtilSettings.BaseJuris)
                        && StringUtil.equalsIgnoreCaseOr(convertedMileageDtos[i].getMileageType(), new String[] { "E1", "A", "E" }))
                    {
                        if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AJU") && webContext.SupplementNbr == convertedMileageDtos[i].getSuppNumber())
                        {
                            continue;
                        }
                        else if (convertedMileageDtos[i].getSuppNumber() == 0)
                        {
                            totalE1andAPer += convertedMileageDtos[i].getMileagePercentage();
                        }
                    }
                }
                if (totalE1andAPer != 100)
                {
                    needToAdjustInOtherThanBase = true;
                }
            }
            // Returns a new array holding the same DTO objects, including any percentage set
            // above.
            return convertedMileageDtos.ToArray();
        }

        /// <summary>
        /// Brings the percentage total to 100 by adding the difference to chosen rows.
        /// needToAdjustInOtherThanBase takes priority; otherwise the base jurisdiction is adjusted,
        /// depending on the IrpFunction and the kind of fleet.
        /// </summary>
        private void AdjustMileagePercentage(List<MileageDto> convertedMileageDtos, decimal totPerc, bool isBaseJuris100Percent, bool needToAdjustInOtherThanBase, decimal totalE1andAPer)
        {
            // The sorted rows replace the caller's list contents in place, so the caller sees the
            // new order. The first eligible non-base row in that order then absorbs the
            // difference, which is based on totalE1andAPer rather than totPerc.
            if (needToAdjustInOtherThanBase)
            {
                MileageDto[] sortMlgDtos = _iMileageQueryService.sortMileageDto(convertedMileageDtos.ToArray(), true);
                convertedMileageDtos.Clear();
                convertedMileageDtos.AddRange(sortMlgDtos);

                addExtraPercToOtherJur(convertedMileageDtos, totalE1andAPer);
            }
            else if (totPerc != 100 && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AJU", "RWC" }))
            {
                //if fleet is new fleet, add percentage to baseJuris
                FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                // The base jurisdiction is adjusted only when the fleet service finds a fleet for
                // the context keys and the base has not already been set to 100. The enclosing
                // branch excludes the AJU and RWC functions.
                if (fleetDto != null)
                {
                    if (!isBaseJuris100Percent)
                    {
                        if (webContext.IsFRPFleet)
                            addExtraPercToBaseJurFRP(convertedMileageDtos, totPerc);
                        else
                            addExtraPercToBaseJur(convertedMileageDtos, totPerc);
                    }
                }
            }

            // This check runs after the branch above. Under RWC, FRP fleets use the FRP variant,
            // and other fleets use the renewal variant, which leaves the base jurisdiction's E2
            // rows unchanged.
            if (totPerc != 100 && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC" }))
            {
                if (webContext.IsFRPFleet)
                    addExtraPercToBaseJurFRP(convertedMileageDtos, totPerc);
                else
                    addExtraPercToBaseJurForRenewal(convertedMileageDtos, totPerc);
            }
        }
        /// <summary>
        /// if totalper percentage is greater or less than 100, this method will add percentage to other juris .
        /// jira id - 4608
        /// </summary>
        private void addExtraPercToOtherJur(List<MileageDto> convertedMileageDtos, decimal totPerc)
        {
            // The difference can be negative. A total of 98.5 gives +1.5, while a total of 101.2
            // gives -1.2, which lowers the chosen row.
            decimal extraPer = 100 - totPerc;
            for (int j = 0; j < convertedMileageDtos.Count; j++)
            {
                MileageDto dto = convertedMileageDtos[j];
                if (dto == null)
                {
                    continue;
                }
                // The base jurisdiction is skipped using an exact, case-sensitive Equals against
                // the trimmed BaseJuris. E2 and "N" rows are also skipped, as are
                // current-supplement rows under the AJU function.
                if (dto.getJur().Equals(Constants.UtilSettings.BaseJuris.Trim()))
                {
                    continue;
                }
                if (StringUtil.equalsIgnoreCaseOr(dto.getMileageType(), new string[] { "E2", "N" }))
                {
                    continue;
                }
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AJU") && webContext.SupplementNbr == dto.getSuppNumber())
                {
                    continue;
                }
                decimal per = dto.getMileagePercentage();
                per = per + extraPer;
                // The value is rounded to three decimals by formatting it with "#####.000" and
                // parsing it back. For example, 33.3333 + 0.0005 = 33.3338 becomes 33.334.
                per = System.Convert.ToDecimal(per.ToString("#####.000"));
                dto.setMileagePercentage(per);
                // Only the first eligible row in list order takes the difference, so the order of
                // the caller's list decides which jurisdiction changes.
                break;
            }
        }

        /// <summary>
        /// if totalper percentage is greater or less than 100, this method will add percentage to baseJuris .
        /// jira id - 4458
        /// </summary>
        private void addExtraPercToBaseJur(List<MileageDto> convertedMileageDtos, decimal totPerc)
        {
            // There is no break here, so each row whose jurisdiction equals BaseJuris exactly, by
            // == on strings, receives the full difference.
            decimal extraPer = 100 - totPerc;
            for (int j = 0; j < convertedMileageDtos.Count; j++)
            {
                MileageDto dto = convertedMileageDtos[j];
                if (dto == null)
                {
                    continue;
                }

                if (dto.getJur() == Constants.UtilSettings.BaseJuris)
                {
                    decimal per = dto.getMileagePercentage();
                    per = per + extraPer;
                    per = System.Convert.ToDecimal(per.ToString("#####.000"));
                    dto.setMileagePercentage(per);
                }
            }
        }

        /// <summary>
        /// if totalper percentage is greater or less than 100, this method will add percentage to baseJuris .
        /// jira id - IRP-3643
        /// </summary>
        private void addExtraPercToBaseJurForRenewal(List<MileageDto> convertedMileageDtos, decimal totPerc)
        {
            decimal extraPer = 100 - totPerc;
            for (int j = 0; j < convertedMileageDtos.Count; j++)
            {
                // Jurisdictions are compared after trimming and ignoring case. E2 rows of the base
                // jurisdiction are left as they are, so the difference goes only to its other
                // rows.
                if (StringUtil.equalsIgnoreCase(convertedMileageDtos[j].Jur.Trim().ToUpper(), Constants.UtilSettings.BaseJuris.ToUpper()))
                {
                    if (!(StringUtil.equalsIgnoreCase(convertedMileageDtos[j].getMileageType().Trim().ToUpper(), "E2".ToUpper())))
                    {
                        decimal per = convertedMileageDtos[j].getMileagePercentage();
                        per = per + extraPer;
                        per = System.Convert.ToDecimal(per.ToString("#####.000"));
                        convertedMileageDtos[j].setMileagePercentage(per);
                    }
                }
            }
        }

				/// <summary>
				/// Entry point for the inquiry page. It binds a new model from the request, and on
				/// postback it acts on form_button_Name; any other request just renders the page.
				/// The raw form collection is passed only to the Proceed handler.
				/// </summary>
				public ActionResult HandleMileageInquiry(IFormCollection incommingFormCollection)
						{
								MileageInquiryVM model = new MileageInquiryVM();
								ActionResult _actionResult = null;
								// The async binding is waited on synchronously and its result is
								// ignored. Binding problems therefore show up only in ModelState.
								TryUpdateModelAsync(model).GetAwaiter().GetResult();
								if (IsPostBack)
								{
										switch (model.form_button_Name)
										{
												case Buttons.ProceedWithInquiry:
														{
																_actionResult = MileageInquiry_btnProceed(model, incommingFormCollection);
																break;
														}
												case Buttons.Refresh:
														{
																_actionResult = MileageInquiry_btnRefresh();
																break;
														}
												case Buttons.Quit:
														{
																_actionResult = MileageInquiry_btnQuit();
																break;
														}
												case Buttons.ClearButton:
														{
																// ModelState is cleared first. Otherwise the posted
																// values kept in ModelState would fill the view
																// again in place of the new empty model.
																this.ModelState.Clear();
																_actionResult = MileageInquiry(new MileageInquiryVM());
																break;
														}
												default:
														{
																// Any button not listed here re-renders the page
																// with the bound model.
																_actionResult = MileageInquiry(model);
																break;
														}
										}
								}
								else
								{
										_actionResult = MileageInquiry(model);
								}
								// Runs after every branch, including the Refresh redirect, using
								// the model name taken from the action result.
								_CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(_actionResult), webContext);
								return _actionResult;
						}
        /// <summary>
        /// Records an inquiry event for the search criteria. Missing numbers become 0 and missing
        /// text becomes an empty string.
        /// </summary>
        public void SetMcsEventLog(MileageInquiryVM model)
        {
            logger.debug("Entering MileageController.SetMcsEventLog()");
            McsEventLogDto mcsEventDto = new McsEventLogDto();
            try
            {
                // AccountNo, FleetExpYear and TIN go through Convert. Input it cannot convert
                // throws, and the exception is logged and rethrown below. USDOTNo uses TryParse,
                // so a non-numeric value becomes 0.
                int acctNbr = model.AccountNo == null ? 0 : Convert.ToInt32(model.AccountNo);
                short flNbr = model.FleetNo.GetValueOrDefault();
                short flExpCcyy = model.FleetExpYear == null ? Convert.ToInt16(0) : Convert.ToInt16(model.FleetExpYear);
                int tinNbr = model.TIN == null ? 0 : Convert.ToInt32(model.TIN);
                string legalName = model.LegalName != null ? model.LegalName.Trim() : "";
                int USDOTNo = model.USDOTNo == null || !int.TryParse(model.USDOTNo, out int parsedDotNo) ? 0 : parsedDotNo;
                string DBA = model.DBA != null ? model.DBA : string.Empty;
                mcsEventDto.AccountNbr = acctNbr;
                mcsEventDto.FlNbr = flNbr;
                mcsEventDto.FlExpCcyy = flExpCcyy;
                // The event data joins fields with Constants.CmndStrSep in a fixed order:
                // "Inquiry", account, fleet, expiry year, TIN, legal name, DBA, DOT number. For
                // example, account 123 and fleet 1 with nothing else entered give Inquiry, 123, 1,
                // 0, 0, an empty name, an empty DBA and 0.
                mcsEventDto.Eventdata = "Inquiry" + Constants.CmndStrSep + mcsEventDto.AccountNbr + Constants.CmndStrSep + mcsEventDto.FlNbr + Constants.CmndStrSep + mcsEventDto.FlExpCcyy + Constants.CmndStrSep + tinNbr + Constants.CmndStrSep + legalName + Constants.CmndStrSep + DBA + Constants.CmndStrSep + USDOTNo;
                // The timestamp uses local server time (DateTime.Now).
                mcsEventDto.EventTs = DateTime.Now;
                mcsEventDto.EventType = Utility.Standard.Util.Constants.EventLog.DISTANCE_INQUIRY;
                mcsEventDto.ApplicationType = "IRP";
                mcsEventDto.WorkStationId = webContext.WorkstationId;
                _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventDto, webContext.ToSessionContext());
            }
            catch (Exception ex)
            {
                // Any failure is logged as fatal and rethrown wrapped. Because Proceed calls this
                // first, a failure here stops the whole inquiry.
                logger.fatal("Exception in MileageController.SetMcsEventLog(): " + ex.Message, ex);
                throw new Exception("Exception in MileageController.SetMcsEventLog(): " + ex.Message, ex);
            }
            logger.debug("Exiting MileageController.SetMcsEventLog()");
        }
        /// <summary>
        /// NonAction stops MVC from routing requests directly to these handlers; they are reached
        /// only through HandleMileageInquiry.
        /// </summary>
        [NonAction]
        public ActionResult MileageInquiry_btnProceed(MileageInquiryVM mdlMileageInquiry, IFormCollection incommingFormCollection)
        {
            // The event is logged before any validation, so searches that are later rejected are
            // logged too.
            SetMcsEventLog(mdlMileageInquiry);
            AppErrors errorList = new AppErrors();
            // -1 marks a numeric criterion that was not entered, and the fleet query receives that
            // value.
            int mdl_AccountNo = -1;
            int mdl_TinNo = -1;
            int mdl_DotNo = -1;
            int mdl_CurrentIndex = 1;
            int mdl_ParentRin = -1;
            short mdl_FlNbr = -1;
            short mdl_FlEffYr = -1;
            int mdl_QueryCount = -1;
            string mdl_SortingText = "ACCOUNT_NBR";
            string mdl_LegalName = string.Empty;
            string mdl_DbaName = string.Empty;
            string mdl_FirstName = string.Empty;
            string mdl_LastName = string.Empty;
            SortDirection mdl_SortDirection = SortDirection.Ascending;
            int blockSize = Constants.UtilSettings.BlockSize;
            DataSet searchFleets = null; ;
            mdl_AccountNo = mdlMileageInquiry.AccountNo.GetValueOrDefault(-1);
            mdl_FlNbr = mdlMileageInquiry.FleetNo.GetValueOrDefault(-1);
            mdl_FlEffYr = mdlMileageInquiry.FleetExpYear.GetValueOrDefault(-1);
            // The BN value is used as the TIN criterion for the search, and -1 stands in when it
            // is missing.
            int tenantId = StringUtil.ConvertToInt(mdlMileageInquiry.BN == null ? "-1" : mdlMileageInquiry.BN);
            int parentRin = StringUtil.ConvertToInt(mdlMileageInquiry.ParentRin == null ? "-1" : mdlMileageInquiry.ParentRin);
            mdl_TinNo = tenantId;
            mdl_DotNo = mdlMileageInquiry.USDOTNo != null && int.TryParse(mdlMileageInquiry.USDOTNo, out int dotNoValue) ? dotNoValue : -1;
            mdl_LegalName = mdlMileageInquiry.LegalName ?? string.Empty;
            mdl_DbaName = mdlMileageInquiry.DBA ?? string.Empty;
            mdl_FirstName = mdlMileageInquiry.FirstName ?? string.Empty;
            mdl_LastName = mdlMileageInquiry.LastName ?? string.Empty;

            //added for 20320
            if (mdlMileageInquiry.ParentRin != null && (!int.TryParse(mdlMileageInquiry.ParentRin, out int parentRinValue) || parentRinValue <= 0))
            {
                errorList.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN4031), AppResources.lblcvor));
            }

            // A BN that is entered must also be a positive integer; otherwise GEN1076 is added.
            if (mdlMileageInquiry.BN != null && (!int.TryParse(mdlMileageInquiry.BN, out int bnValue) || bnValue <= 0))
            {
                errorList.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1076));
            }

            // GEN1001 is raised when none of account, fleet, expiry year, legal name, DBA, BN or
            // ParentRin is entered. First name, last name and DOT number are not part of this
            // check.
            if (mdl_AccountNo == -1 && mdl_FlNbr == -1 && mdl_FlEffYr == -1 && mdl_LegalName.Trim() == string.Empty && mdl_DbaName.Trim() == string.Empty && mdl_ParentRin == -1 && tenantId == -1 && parentRin == -1)
            {
                errorList.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1001));
            }
            // extractErrors returns null when there are no errors, so each later stage runs only
            // if the earlier checks passed. ValidateMileageInquiry replaces the list instead of
            // adding to it.
            if (Constants.AppUtil.extractErrors(errorList) == null)
            {
                errorList = ValidateMileageInquiry(mdlMileageInquiry);
            }

            // External users must pass the service-provider check for the account, fleet and
            // expiry year, with 0 used for missing values. If it fails, the grid is hidden and the
            // page is returned at once with the errors.
            if (!webContext.IsInternal && Constants.AppUtil.extractErrors(errorList) == null)
            {
                errorList = _webUserUtilityIRP.checkForServiceProvider(mdlMileageInquiry.AccountNo.HasValue ? Convert.ToInt32(mdlMileageInquiry.AccountNo) : 0,
                    mdlMileageInquiry.FleetNo.HasValue ? Convert.ToInt16(mdlMileageInquiry.FleetNo) : (short)0,
                    mdlMileageInquiry.FleetExpYear.HasValue ? Convert.ToInt16(mdlMileageInquiry.FleetExpYear) : (short)0, webContext.ToSessionContext());
                if (Constants.AppUtil.extractErrors(errorList) != null)
                {
                    mdlMileageInquiry.isDisplayMileageInquiryGrid = false;
                    _CoreUtil.setModelErrors(errorList, this.ModelState);
                    return View(DisplayPage.MILEAGE.ToString(), mdlMileageInquiry);
                }
                mdlMileageInquiry.isDisplayMileageInquiryGrid = true;
            }
            if (Constants.AppUtil.extractErrors(errorList) == null)
            {
                // Fetches the first block, starting at index 1 and sorted ascending by
                // ACCOUNT_NBR. The total number of matches comes back through mdl_QueryCount.
                searchFleets = getMileageInquiryList(mdl_AccountNo, mdl_FlNbr, mdl_FlEffYr, mdl_TinNo, parentRin, mdl_LegalName,
                    mdl_DbaName, mdl_FirstName, mdl_LastName, mdl_CurrentIndex, mdl_SortingText, mdl_SortDirection, ref mdl_QueryCount, Constants.SkipMilageAndWeightPageForIntrastate);
                // When the search finds nothing, the count is reset and the fleet service is
                // queried again with the same criteria. Rows found there produce IRPFLT107 with
                // the restricted label; otherwise the empty grid is shown.
                if (searchFleets.Tables[0].Rows.Count == 0)
                {
                    mdl_QueryCount = -1;
                    DataSet restrictedFleet = _iFleetQueryService.getDsFleetDtoFor(mdl_AccountNo, mdl_TinNo, parentRin, mdl_FlNbr, mdl_FlEffYr, mdl_DbaName, mdl_FirstName, mdl_LastName,
                            mdl_CurrentIndex, mdl_SortingText, mdl_SortDirection, blockSize, ref mdl_QueryCount, mdl_LegalName, Constants.SkipMilageAndWeightPageForIntrastate);

                    if (restrictedFleet.Tables[0].Rows.Count != 0)
                    {
                        errorList.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT107, new String[] { AppResources.lblRestricted }));
                    }
                    else
                    {
                        mdlMileageInquiry.isDisplayMileageInquiryGrid = true;
                    }
                }
                else
                {
                    if (searchFleets.Tables[0].Rows.Count == 1)
                    {
                        string accountNo = searchFleets.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString().Trim();
                        string flNo = searchFleets.Tables[0].Rows[0]["FL_NBR"].ToString().Trim();
                        string flExpMonth = searchFleets.Tables[0].Rows[0]["FL_EXP_MM"].ToString().Trim();
                        string flExpYear = searchFleets.Tables[0].Rows[0]["FL_EXP_CCYY"].ToString().Trim();
                        string[] arrParams = new String[] { accountNo, flNo, flExpMonth, flExpYear };
                    }
                    mdlMileageInquiry.isDisplayMileageInquiryGrid = true;
                }
            }

            // Any errors are copied into ModelState. Every path ends on the MILEAGE view with the
            // submitted model.
            if (Constants.AppUtil.extractErrors(errorList) != null)
            {
                _CoreUtil.setModelErrors(errorList, this.ModelState);
            }
            return View(DisplayPage.MILEAGE.ToString(), mdlMileageInquiry);
        }

        [NonAction]
        public ActionResult MileageInquiry_btnQuit()
        {
            // Leaving the page is handled by the base controller's Quit.
            return Quit();
        }
        [NonAction]
        public ActionResult MileageInquiry_btnRefresh()
        {
            // Clears the state and redirects to ProcessRequest on the MILEAGE controller, so the
            // page is loaded again by a fresh GET.
            this.ModelState.Clear();
            return RedirectToAction("ProcessRequest", "MILEAGE", new { displayPage = DisplayPage.MILEAGE });
        }
        [NonAction]
        public ActionResult MileageInquiry(MileageInquiryVM mdlMileageInquiry)
        {
            return View(DisplayPage.MILEAGE.ToString(), mdlMileageInquiry);
        }

        /// <summary>
        /// Returns one block of Constants.UtilSettings.BlockSize rows starting at currentIndex. The service
        /// sets totalCount by reference.
        /// </summary>
        protected DataSet getMileageInquiryList(int AccountNo, short FleetNo, short FleetExpYear, int TinNo, int ParentRin, string legalName, string DbaName, string firstName, string lastName, int currentIndex,
        string sortingText, SortDirection sortDirection, ref Int32 totalCount, bool excludeIntrastate)
        {
            AppErrors errorList = new AppErrors();
            DataSet searchFleets = null;
            int blockSize = Constants.UtilSettings.BlockSize;
            // The service takes its arguments in a different order from this method: TinNo and
            // ParentRin come before FleetNo, and legalName follows totalCount. Keep this in mind
            // when changing the call.
            searchFleets = _iFleetQueryService.getDsFleetDtoFor(AccountNo, TinNo, ParentRin, FleetNo, FleetExpYear, DbaName, firstName, lastName, currentIndex, sortingText, sortDirection, blockSize, ref totalCount, legalName, excludeIntrastate);
            return searchFleets;
        }
    }
}
