/*
 * Validates a weight group's per-jurisdiction weights for a vehicle supplement, and offers thin
 * query wrappers over data-access objects for gross vehicle weight, active vehicle counts,
 * registrant and supplement details, bus plate subtypes and permit reprint selection. validate
 * first reads the jurisdiction maximums in force on the supplement date and lowers, in place, any
 * entry that exceeds its jurisdiction's maximum. It then checks each entry against a ten percent
 * band around the base jurisdiction's weight, compares the group with the fleet's other weight
 * groups and, for the CWT function, with the registrant's group. Each finding goes into one
 * AppErrors collection that is returned. Unexpected failures in these methods are rethrown wrapped
 * in a new Exception that keeps the original as its inner exception, after logging in most of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class VehicleQueryService : IVehicleQueryService
    {
        /// <summary>
        /// Static, so every instance of the partial class writes through this one logger.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(VehicleQueryService));

        #region Validate weight

        /// <summary>
        /// Validation findings are returned as AppErrors, not thrown. Only an unexpected failure
        /// escapes, as a wrapped Exception. The WeightDto objects in weightDtos are changed in
        /// place when an entry is over its jurisdiction maximum or not positive, so the caller sees
        /// the adjusted weights afterwards. Base jurisdiction comparisons use
        /// UtilSettings.BaseJuris throughout.
        /// </summary>
        public AppErrors validate(WeightGroupDto weightGroupDto, List<WeightDto> weightDtos, SupplementDto supplementDto, SessionContext Context, String baseJuris, List<CommentDtoVO> commentList)
        {
            logger.debug("Entering WeightGroupQueryService.validate()");
            AppErrors appErrors = new AppErrors();
            bool isInternal = Context.IsInternal;
            IList<CdJurDto> cdJurDtoList, baseJurisList;
            // Maps a jurisdiction to the maximum-weight text from the table, for the second
            // message built when checkErrorWgt is set.
            Dictionary<String, String> jurNameMaxWeightDict = new Dictionary<String, String>();
            // These lists take one item per offending entry, in weightDtos order, so a
            // jurisdiction listed twice in weightDtos can appear twice in a message.
            List<String> erroredWeightList = new List<String>();
            List<String> maxWgtJurisdictions = new List<String>();
            List<String> minWgtJurisdictions = new List<String>();

            //Defect Fix#23048
            int maxWeight = 0;
            int minWeight = 0;
            bool isExceedMaximum = false;
            bool isBelowMinimum = false;
            bool checkErrorWgt = false;
            bool hasComments = false;

            try
            {
                //JIRA#640:Always refer to Base State Max Weight for Validations
                //JIRA#909:Fuel Type changed from gas to 'D' eg: 12742618, validate max wt based on effective date
                cdJurDtoList = _cdJurDao.getAllJurisMaxWeightBasedOnEffDate(supplementDto.SuppEffDate).ToList<CdJurDto>();
                baseJurisList = cdJurDtoList.Where(a => StringUtil.equalsIgnoreCase(a.Jur, UtilSettings.BaseJuris)).ToList();

                // Starts from the group's maximum gross weight in pounds. It is replaced by the
                // base jurisdiction's own entry when weightDtos has one, in pounds for a US base
                // or kilograms for a Canadian base. With no such entry, or a base of another
                // country, the group value is kept.
                int baseJurVal = weightGroupDto.getMaxGrossWgtQ();
                if (AppUtil.getCountryCode(UtilSettings.BaseJuris) == "US")
                {
                    foreach (var weightD in weightDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(weightD.getJuris(), UtilSettings.BaseJuris))
                        {
                            baseJurVal = weightD.getWgtQ();
                            break;
                        }
                    }
                }
                else if (AppUtil.getCountryCode(UtilSettings.BaseJuris) == "CA")
                {
                    foreach (var weightD in weightDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(weightD.getJuris(), UtilSettings.BaseJuris))
                        {
                            baseJurVal = weightD.WgtKgs;
                            break;
                        }
                    }
                }
                // Example: baseJurVal 80000 gives a tenth of 8000, so the band is 72000 to 88000.
                // Convert.ToInt32 rounds halves to even, so 80005 gives 8000.5, which becomes
                // 8000, and the band is 72005 to 88005.
                maxWeight = baseJurVal + Convert.ToInt32(baseJurVal * 0.10);
                minWeight = baseJurVal - Convert.ToInt32(baseJurVal * 0.10);
                // The band is in kilograms only for a Canadian base (its WgtKgs above); a US base's band is in pounds already.
                decimal kgsToLbs = AppUtil.getCountryCode(UtilSettings.BaseJuris) == "CA" ? (decimal)(2.20462262) : 1;

                //MotorCycle & Trl/Semi - Baked solution
                //The GetJurMaxWeightBasedOnEffDate returns -1/0 instead of actual weight. The Total Max Wt field should populate actual Max Wt from CD_JUR_VEH_MAX_WT table else disable.
                foreach (var weightDto in weightDtos)
                {
                    // All rows are scanned without a break. Only rows whose Jur equals the entry's
                    // jurisdiction (case-insensitive) act. A second matching row would be compared
                    // with the value the first one already wrote back.
                    for (int i = 0; i < cdJurDtoList.Count; i++)
                    {
                        CdJurDto jurDto = cdJurDtoList[i];
                        // Despite its name, this holds the entry's own weight in its native unit:
                        // pounds for US, kilograms for CA, and 0 for any other country.
                        int jurMaxWt = 0;
                        if (AppUtil.getCountryCode(weightDto.Juris) == "US")
                        {
                            jurMaxWt = weightDto.getWgtQ();
                        }
                        else if (AppUtil.getCountryCode(weightDto.Juris) == "CA")
                        {
                            jurMaxWt = weightDto.WgtKgs;
                        }
                        // Acts when the table maximum is below the entry's weight, or when the
                        // entry is zero or negative. The table's text is parsed with
                        // Convert.ToInt32. Example: table "80000" with entry 85000 logs an error
                        // and lowers the entry to 80000. Entry 0 is silently filled with 80000.
                        if ((Convert.ToInt32(jurDto.MaxWeight) < jurMaxWt || jurMaxWt <= 0) && (StringUtil.equalsIgnoreCase(jurDto.Jur, weightDto.getJuris())))
                        {
                            if (jurMaxWt > 0)
                            {
                                // Only positive entries are reported. Zero or negative ones are
                                // filled in below without an error.
                                checkErrorWgt = true; //Redmine Issue #741
                                erroredWeightList.Add(weightDto.getJuris());
                                if (AppUtil.getCountryCode(weightDto.getJuris()).Equals("CA"))
                                {
                                    int wg = Convert.ToInt32(jurDto.MaxWeight);
                                    // Dictionary.Add throws if the same jurisdiction is added
                                    // twice. The catch block would turn that into the wrapped
                                    // exception.
                                    jurNameMaxWeightDict.Add(weightDto.getJuris(), wg.ToString());
                                }
                                else
                                {
                                    jurNameMaxWeightDict.Add(weightDto.getJuris(), jurDto.MaxWeight);
                                }
                            }
                            // The table maximum is written back into the caller's WeightDto. This
                            // is why the band checks and validateWeightForNJ below see the
                            // adjusted value, not the entered one.
                            if (AppUtil.getCountryCode(weightDto.Juris) == "US")
                            {
                                weightDto.setWgtQ(Convert.ToInt32(jurDto.MaxWeight));
                            }
                            else if (AppUtil.getCountryCode(weightDto.Juris) == "CA")
                            {
                                weightDto.WgtKgs = Convert.ToInt32(jurDto.MaxWeight);
                            }
                        }
                    }
                    // The band check runs on the value after any adjustment. An entry lowered to
                    // its jurisdiction maximum can still land outside the base band and be listed
                    // here too.
                    if (AppUtil.getCountryCode(weightDto.Juris) == "US")
                    {
                        // For US entries a kilogram band (Canadian base) is multiplied by 2.20462262 (the
                        // kilogram-to-pound factor) before the comparison, while Canadian entries
                        // below are compared to the band unscaled. The decimal casts keep the
                        // product exact rather than double-rounded. Example: a kilogram maxWeight 88000 gives
                        // a US limit of about 194006.79.
                        if (weightDto.getWgtQ() > (decimal)maxWeight * kgsToLbs) //Defect Fix#23048
                        {
                            isExceedMaximum = true;
                            maxWgtJurisdictions.Add(weightDto.getJuris());
                        }
                        if (weightDto.getWgtQ() < ((decimal)minWeight * kgsToLbs)) //Defect Fix#23048
                        {
                            isBelowMinimum = true;
                            minWgtJurisdictions.Add(weightDto.getJuris());
                        }
                    }
                    else if (AppUtil.getCountryCode(weightDto.Juris) == "CA")
                    {
                        // Kilograms are compared directly with maxWeight and minWeight, with no
                        // factor applied.
                        if (weightDto.WgtKgs > maxWeight) //Defect Fix#23048
                        {
                            isExceedMaximum = true;
                            maxWgtJurisdictions.Add(weightDto.getJuris());
                        }
                        if (weightDto.WgtKgs < minWeight) //Defect Fix#23048
                        {
                            isBelowMinimum = true;
                            minWgtJurisdictions.Add(weightDto.getJuris());
                        }
                    }
                    // Runs once per entry, with the pound value WgtQ regardless of the entry's
                    // country. Its errors are merged into the same collection.
                    appErrors.addAppErrors(_iWeightGroupQueryService.validateWeightForNJ(
                                        String.Empty, weightGroupDto.WgtGroupNbr,
                                        true, false, Context, weightDto.WgtQ, weightDto.Juris));
                }

                // A null commentList throws here and surfaces as the wrapped exception. Whether
                // comments exist changes both the message text and the error construction below.
                hasComments = commentList.Count > 0;

                if (isExceedMaximum)
                {
                    // Builds the message key text followed by the jurisdiction list. Example:
                    // ["NY","PA"] builds "<Br>( NY, PA," and the Substring below drops the
                    // trailing comma, giving "<Br>( NY, PA)".
                    string maxGwWgtErrMsg = UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP19);
                    maxGwWgtErrMsg += "<Br>(";
                    foreach (String state in maxWgtJurisdictions)
                    {
                        maxGwWgtErrMsg += " " + state + ",";
                    }
                    // maxWgtJurisdictions is non-empty whenever isExceedMaximum is set, so the
                    // character dropped is always the trailing comma, not the opening bracket.
                    maxGwWgtErrMsg = maxGwWgtErrMsg.Substring(0, maxGwWgtErrMsg.Length - 1) + ")";

                    if (!hasComments)
                    {
                        // The IRPWGTGRP07 text is appended only when there are no comments.
                        maxGwWgtErrMsg += UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP07, false);
                    }
                    maxGwWgtErrMsg += "<br>";
                    // Internal users get the fifth constructor argument set to !hasComments.
                    // External users get the four-argument constructor when there are no comments
                    // and an explicit false when there are.
                    if(isInternal==true)
                    {
                        AppError appError = new AppError("", "global.error.msg", maxGwWgtErrMsg, "IRP:00010", !hasComments);
                        appErrors.addAppError(appError);
                    }
                    else
                    {
                        if (!hasComments)
                        {
                            AppError appError1 = new AppError("", "global.error.msg", maxGwWgtErrMsg, "IRP:00010");
                            appErrors.addAppError(appError1);
                        }
                        else
                        {
                            AppError appError2 = new AppError("", "global.error.msg", maxGwWgtErrMsg, "IRP:00010", false);
                            appErrors.addAppError(appError2);
                        }
                    }
                }

                // Same construction as the maximum block above, including the IRPWGTGRP19 and
                // IRPWGTGRP07 keys, but listing the jurisdictions below minWeight.
                if (isBelowMinimum)
                {
                    string maxGwWgtErrMsg = UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP19);
                    maxGwWgtErrMsg += "<Br>(";
                    foreach (String state in minWgtJurisdictions)
                    {
                        maxGwWgtErrMsg += " " + state + ",";
                    }
                    maxGwWgtErrMsg = maxGwWgtErrMsg.Substring(0, maxGwWgtErrMsg.Length - 1) + ")";

                    if (!hasComments)
                    {
                        maxGwWgtErrMsg += UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP07, false);
                    }
                    maxGwWgtErrMsg += "<br>";
                    if(isInternal==true)
                    {
                        AppError appError = new AppError("", "global.error.msg", maxGwWgtErrMsg, "IRP:00010", !hasComments);
                        appErrors.addAppError(appError);
                    }
                    else
                    {
                        if (!hasComments)
                        {
                            AppError appError1 = new AppError("", "global.error.msg", maxGwWgtErrMsg, "IRP:00010");
                            appErrors.addAppError(appError1);
                        }
                        else
                        {
                            AppError appError2 = new AppError("", "global.error.msg", maxGwWgtErrMsg, "IRP:00010", false);
                            appErrors.addAppError(appError2);
                        }
                    }
                }

                // Set together with erroredWeightList and jurNameMaxWeightDict, so both lists are
                // non-empty here.
                if (checkErrorWgt == true)
                {
                    string wgtErrMsg = UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP08);
                    wgtErrMsg += "<br>(";
                    foreach (String state in erroredWeightList)
                    {
                        wgtErrMsg += " " + state + ",";
                    }
                    // Example: ["NY"] builds "<br>( NY," and this becomes "<br>( NY)<br>".
                    wgtErrMsg = wgtErrMsg.Substring(0, wgtErrMsg.Length - 1) + ")<br>";


                    string maxWgtErrMsg = UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP27);
                    foreach (KeyValuePair<String, String> jurData in jurNameMaxWeightDict)
                    {
                        // Each pair adds "KEY-VALUE, ". Example: NY with "80000" adds "NY-80000,
                        // ", and the Substring below removes the final ", ".
                        maxWgtErrMsg = maxWgtErrMsg + jurData.Key.Trim() + "-" + jurData.Value.Trim() + ", ";
                    }
                    maxWgtErrMsg = maxWgtErrMsg.Substring(0, maxWgtErrMsg.Length - 2);

                    // Both messages target the "juris" field and use false as the fifth argument,
                    // whatever the comment state.
                    AppError appErrorWgt = new AppError("juris", "global.error.msg", wgtErrMsg, "IRP:00010", false);
                    appErrors.addAppError(appErrorWgt);
                    AppError appError = new AppError("juris", "global.error.msg", maxWgtErrMsg, "IRP:00010", false);
                    appErrors.addAppError(appError);
                }

                //When any adjustment is made to a Max Weight Group other than “convert to....”  for a Fleet on a Convert to... effective supplement, then an error should throw 
                bool matched = false;
                // cntr counts entries equal to the group's maximum gross weight in their own unit.
                // Entries of other countries never count. An empty weightDtos gives 0 == 0, so
                // matched is true.
                int cntr = 0;
                foreach (WeightDto wgtDto in weightDtos)
                {
                    // && binds tighter than ||, so each side pairs a country with its own unit:
                    // kilograms for CA, pounds for US.
                    if (AppUtil.getCountryCode(wgtDto.Juris) == "CA" && weightGroupDto.MaxGrossWgtKgs == wgtDto.WgtKgs ||
                        AppUtil.getCountryCode(wgtDto.Juris) == "US" && weightGroupDto.MaxGrossWgtQ == wgtDto.WgtQ)
                    {
                        cntr += 1;
                    }
                }

                if (cntr == weightDtos.Count)
                {
                    matched = true;
                }

                // Loads the fleet's weight groups for the same account, fleet, expiry and
                // supplement, so the edited group can be compared with its siblings.
                WeightGroupDto[] weightGroupDtos = _weightGroupDao.fetchWeightGroupRen(StringUtil.ConvertToInt(Context.AccountNumber), Context.FleetNumber
                    , Context.FleetExpCcYy, Context.FleetExpMm, Context.SupplementNbr);

                // validated is set once any other group has the same maximum and type. reValidated
                // still being true after the loop means a duplicate was found and the loop stopped
                // there.
                bool validated = false;
                bool reValidated = true;
                foreach (WeightGroupDto weightGrpDto in weightGroupDtos)
                {
                    reValidated = true;
                    // Groups match on maximum pounds, maximum kilograms and type. The edited group
                    // is excluded by its own number.
                    if (weightGrpDto.MaxGrossWgtQ == weightGroupDto.MaxGrossWgtQ &&
                        weightGrpDto.WgtGrpTypeInd.Equals(weightGroupDto.WgtGrpTypeInd) &&
                        weightGrpDto.MaxGrossWgtKgs == weightGroupDto.MaxGrossWgtKgs &&
                        weightGroupDto.WgtGroupNbr != weightGrpDto.WgtGroupNbr)
                    {
                        //this is a matched max weight
                        validated = true;

                        bool sameWgt = true;
                        // Loads that sibling group's per-jurisdiction weights.
                        WeightDto[] renewalWgtDtos = _weightGroupSelectionDao.fetchWeightDtos(Convert.ToInt32(Context.getAccountNumber()), Context.getFleetNumber(),
                            Context.getFleetExpCcYy(), Context.getFleetExpMm(),
                            Context.getSupplementNbr(), weightGrpDto.WgtGroupNbr);

                        // sameWgt becomes false if any of the sibling's US or CA rows differs from
                        // the sibling's own maximum. Rows of other countries are ignored.
                        if (renewalWgtDtos.Length != 0)
                        {
                            foreach (var wgtDt in renewalWgtDtos)
                            {
                                if (AppUtil.getCountryCode(wgtDt.Juris) == "CA")
                                {
                                    if (wgtDt.WgtKgs != weightGrpDto.MaxGrossWgtKgs)
                                    {
                                        sameWgt = false;
                                        break;
                                    }
                                }
                                else if (AppUtil.getCountryCode(wgtDt.Juris) == "US")
                                {
                                    if (wgtDt.getWgtQ() != weightGrpDto.getMaxGrossWgtQ())
                                    {
                                        sameWgt = false;
                                        break;
                                    }
                                }
                            }//end of for loop
                        }

                        // The cases: the edited group is all at its maximum and the sibling has no
                        // rows, or both are at their maximum, giving a duplicate. The edited group
                        // has differing entries and the sibling has rows, which are compared
                        // below. Anything else is not a duplicate.
                        if (matched && renewalWgtDtos.Length == 0)
                        {
                            reValidated = true;
                        }
                        else if (!matched && renewalWgtDtos.Length != 0)
                        {
                            // For each edited entry, any sibling row for the same jurisdiction
                            // with a different weight ends the search. The inner break only leaves
                            // the sibling loop, so the outer loop checks the flag to stop too.
                            foreach (var weightDto in weightDtos)
                            {
                                foreach (var wgtDt in renewalWgtDtos)
                                {
                                    if (AppUtil.getCountryCode(wgtDt.Juris) == "CA")
                                    {
                                        if ((weightDto.Juris == wgtDt.Juris) && (weightDto.WgtKgs != wgtDt.WgtKgs))
                                        {
                                            reValidated = false;
                                            break;
                                        }
                                    }
                                    else if (AppUtil.getCountryCode(wgtDt.Juris) == "US")
                                    {
                                        if ((weightDto.Juris == wgtDt.Juris) && (weightDto.WgtQ != wgtDt.WgtQ))
                                        {
                                            reValidated = false;
                                            break;
                                        }
                                    }
                                }
                                if (!reValidated)
                                {
                                    break;
                                }
                            }

                            // The number of sibling rows must also equal the number of edited
                            // entries that differ from the maximum. Example: 5 entries with cntr 3
                            // need exactly 2 sibling rows.
                            if (reValidated && renewalWgtDtos.Length != (weightDtos.Count - cntr))
                            {
                                reValidated = false;
                            }
                        }

                        else if (matched && renewalWgtDtos.Length != 0 && sameWgt)
                        {
                            // Both groups are entirely at their maximums, so they hold the same
                            // weights.
                            reValidated = true;
                        }
                        else
                        {
                            // Covers the edited group having differing entries while the sibling
                            // has no rows, and the sibling having rows that differ from its
                            // maximum.
                            reValidated = false;
                        }

                        if (reValidated)
                        {
                            // A duplicate was found. It is reported only when the sibling's
                            // LastUpdUserId does not match IrpSettings.ConvertUserId according to
                            // StringUtil.equalsIgnoreCaseOr.
                            if (!StringUtil.equalsIgnoreCaseOr(weightGrpDto.LastUpdUserId, IrpSettings.ConvertUserId))
                            {
                                // The sibling's group number fills the message's format
                                // placeholder.
                                AppError appError = new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP14), weightGrpDto.getWgtGroupNbr().ToString()));
                                appErrors.addAppError(appError);
                            }
                        }
                    }
                    else
                    {
                        // A non-matching sibling clears the flag, so the loop's last group decides
                        // the outcome unless a duplicate broke out earlier.
                        reValidated = false;
                    }

                    if (reValidated)
                    {
                        // Stops at the first duplicate, so later siblings cannot clear reValidated
                        // and trigger the error below.
                        break;
                    }
                }


                // A sibling had the same maximum and type, but none held the same weights. With no
                // siblings at all, validated stays false and nothing is added.
                if (validated && !reValidated)
                {
                    AppError appError = new AppError(
                              "maxWgtGrpWgt", "global.error.msg",
                              UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP09), "IRP:00010", false);
                    appErrors.addAppError(appError);
                }


                // Runs only for the CWT function.
                if (StringUtil.equalsIgnoreCaseOr(Context.getIrpFunction(), "CWT"))
                {
                    // The matrix edit's errors are merged with the rest.
                    AppErrors appErrors1 = _iVehicleSupplementQueryService.editMatrix(Context, -1, weightGroupDto.WgtGroupNbr);
                    appErrors.addAppErrors(appErrors1);

                    VehicleSupplementDto[] vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(
                        Context.AccountNumber, Context.FleetNumber, Context.FleetExpCcYy,
                        Context.FleetExpMm, Context.SupplementNbr);

                    int wgtGrpNoInWgtGroup = 0;

                    // A null or empty result skips the registrant comparison.
                    if (vehicleSupplementDtos != null && vehicleSupplementDtos.Length != 0)
                    {
                        // Only the first supplement row's registrant is consulted.
                        Utility.Standard.Dto.IRP.RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDtos[0].getRegId());

                        wgtGrpNoInWgtGroup = registrantDto.getWgtGrpNo();

                        // Reports when the registrant's weight group number differs from the group
                        // being validated.
                        if (wgtGrpNoInWgtGroup != weightGroupDto.getWgtGroupNbr())
                        {
                            AppError appError = new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP10), "IRPVH:00001");
                            appErrors.addAppError(appError);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WeightGroupQueryService.validate():" + ex.Message, ex);
                // Errors gathered so far are discarded. The caller gets only the wrapped
                // exception, with the original kept as its inner exception.
                throw new Exception("Exception in WeightGroupQueryService.validate() :" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Exiting WeightGroupQueryService.validate()");
            return appErrors;
        }//end of validate

        #endregion

        #region Query Methods

        /// <summary>
        /// Returns a gross vehicle weight in kilograms or pounds according to
        /// Constants.checkWgtInKgs, or 0 when neither source has a value. baseJuris picks the
        /// selection row.
        /// </summary>
        public int getGVW(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr,
            int weightGroupNbr, String baseJuris)
        {
            logger.debug("Entering WeightGroupQueryService.getGVW()");
            int computedGVW = 0;

            try
            {
                WeightGroupDto dto = _weightGroupDao.fetchWeightGroup(accountNbr, fltNbr, weightGroupNbr, fltExpYear, fltExpMonth, supNbr);
                // The base jurisdiction's selection row is preferred over the group's maximum
                // gross weight.
                WeightDto selectGroup = _weightGroupSelectionDao.fetchWeightGroupSelection(accountNbr, fltNbr, weightGroupNbr, baseJuris, fltExpYear, fltExpMonth, supNbr);

                if (Constants.checkWgtInKgs)
                {
                    // A zero weight counts as no value. Example: selection WgtKgs 0 with
                    // MaxGrossWgtKgs 36000 returns 36000. Selection 30000 returns 30000 whatever
                    // the group holds.
                    if (selectGroup != null && selectGroup.WgtKgs != 0)
                    {
                        computedGVW = selectGroup.WgtKgs;
                    }
                    else
                    {
                        if (dto != null)
                        {
                            computedGVW = dto.MaxGrossWgtKgs;
                        }
                    }

                }
                else
                {
                    // Same preference in pounds: the selection weight when non-zero, otherwise the
                    // group's maximum, otherwise 0.
                    if (selectGroup != null && selectGroup.getWgtQ() != 0)
                    {
                        computedGVW = selectGroup.getWgtQ();
                    }
                    else
                    {
                        if (dto != null)
                        {
                            computedGVW = dto.getMaxGrossWgtQ();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at WeightGroupQueryService.getGVW():" + ex.Message, ex);
                // Any DAO failure is logged and rethrown wrapped with the original as its inner
                // exception.
                throw new Exception("Exception at WeightGroupQueryService.getGVW():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting WeightGroupQueryService.getGVW()");
            return computedGVW;
        }//end of getGVW

        /// <summary>
        /// Passes the DAO's count through unchanged. The try block wraps failures but writes no log
        /// entry.
        /// </summary>
        public short getNoOfActiveVehicles(int accountNbr, short fltNbr, short fltExpYear, String[] bodyStyle)
        {
            short count = 0;

            try
            {
                count = _fleetVehicleDao.getNoOfActiveVehicles(accountNbr, fltNbr, fltExpYear, bodyStyle);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IRPQueryService.getNoOfActiveVehicles():" + e.Message, e);
            }
            return count;
        }//end of method getNoOfActiveVehicles

        public static String DUAL_ON = "A";
        public static String DUAL_OFF = "N";

        /// <summary>
        /// Method to get the Registrant details for Vehicle Reinstatement
        /// </summary>
        /// <param name="accountNo">Account No for which the details need to be fetched</param>
        /// <param name="fleetNo">Fleet No for which the details need to be fetched</param>
        /// <param name="fleetExpCcYy">Fleet Expirayear for which the details need to be fetched</param>
        /// <param name="fleetExpMm">Fleet expiry month for which the details need to be fetched</param>
        /// <param name="Searchparameters">Search parameters</param>
        /// <param name="Searchflags">search flags</param>
        /// <returns>Registrant Details</returns>
        public Utility.Standard.Dto.IRP.RegistrantDto GetRegDetailsForVehicleReinstatement(int accountNo, short fleetNo,
                                                                short fleetExpCcYy, short fleetExpMm,
                                                                List<string> Searchparameters, string Searchflags)
        {
            logger.debug("Entering VehicleServiceImpl.GetRegDetailsForVehicleReinstatement()");
            Utility.Standard.Dto.IRP.RegistrantDto registrantDto = null;
            try
            {
                // Whatever the DAO returns, including null, is passed back as is.
                registrantDto = _registrantDao.GetRegDetailsForVehicleReinstatement(accountNo, fleetNo, fleetExpCcYy, fleetExpMm, Searchparameters, Searchflags);
            }
            catch (Exception e)
            {
                // Logged with the exception object, then rethrown wrapped so the caller sees one
                // exception type.
                logger.fatal("Exception at VehicleServiceImpl.GetRegDetailsForVehicleReinstatement() while fetching Registrant : ", e);
                throw new Exception("Exception at VehicleQueryService.GetRegDetailsForVehicleReinstatement() while fetching Registrant : " + e.Message, e);
            }

            logger.debug("exiting VehicleServiceImpl.GetRegDetailsForVehicleReinstatement()");
            return registrantDto;
        }//end of GetRegDetailsForVehicleReinstatement

        /// <summary>
        /// Method to fetch Vehicle Act Supplement Details
        /// </summary>
        /// <param name="accountNbr">Account number for which the ACT supplement details has to be fetched</param>
        /// <param name="fleetNumber">Fleet Number for which the ACT supplement details has to be fetched</param>
        /// <param name="fleetExpYear">Fleet Expiryear for which the ACT supplement details has to be fetched</param>
        /// <param name="fleetExpMonth">Fleet EXpirymonth for which the ACT supplement details has to be fetched</param>
        /// <param name="suppNo">Supplement No</param>
        /// <returns>Vehicle Supplement Details</returns>
        public VehicleSupplementDto[] fetchVehicleACTSuppDetails(int accountNbr, short fleetNumber,
                                                                  short fleetExpYear, short fleetExpMonth,
                                                                  short suppNo)
        {
            logger.debug("Entering VehicleServiceImpl.fetchVehicleACTSuppDetails");
            VehicleSupplementDto[] vehicleSupplementDto = null;
            try
            {

                // Straight pass-through of the DAO's array, which may be null or empty.
                vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleACTSuppDetails(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleServiceImpl.fetchVehicleACTSuppDetails() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleServiceImpl.fetchVehicleACTSuppDetails() while fetching VehicleSupplement : " + e.Message, e);
            }

            logger.debug("Exiting VehicleServiceImpl.fetchVehicleACTSuppDetails");
            return vehicleSupplementDto;
        }//end of method fetchVehicleACTSuppDetails

        /// <summary>
        /// The DAO sets totalCount through the ref parameter, presumably to the full row count,
        /// while the array holds one page chosen by pageNo and pageSize.
        /// </summary>
        public VehicleSupplementDto[] fetchVehicleSuppDetails(int accountNbr, short fleetNumber,
                                                              short fleetExpYear, short fleetExpMonth,
                                                              short suppNo, int pageNo, int pageSize, ref int totalCount)
        {
            logger.debug("Entering VehicleServiceImpl.fetchVehicleSuppDetails");
            VehicleSupplementDto[] vehicleSupplementDto = null;
            try
            {

                // As with the other fetches, a failure here is logged and rethrown wrapped.
                vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, pageNo, pageSize, ref totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleServiceImpl.fetchVehicleSuppDetails() while fetching VehicleSupplement : " + e.Message, e);
                throw new Exception("Exception at VehicleServiceImpl.fetchVehicleSuppDetails() while fetching VehicleSupplement : " + e.Message, e);
            }

            logger.debug("Exiting VehicleServiceImpl.fetchVehicleSuppDetails");
            return vehicleSupplementDto;
        }//end of method fetchVehicleSuppDetails


        /// <summary>
        /// The ranges are contiguous and cover every short value, so one of the branches always
        /// assigns and the String.Empty start value is never returned. Example: 27 seats gives
        /// BUS_26_29.
        /// </summary>
        public String getPlateTypeforBus(Int16 curSeatCount)
        {
            string platetype = String.Empty;

            // Zero and negative seat counts also fall into the smallest band.
            if (curSeatCount <= 10)
            {
                platetype = Constants.PlateSubType.BusSubType.BUS_10_Less;
            }
            else if (curSeatCount >= 11 && curSeatCount <= 18)
            {
                platetype = Constants.PlateSubType.BusSubType.BUS_11_18;
            }
            else if (curSeatCount >= 19 && curSeatCount <= 25)
            {
                platetype = Constants.PlateSubType.BusSubType.BUS_19_25;
            }
            else if (curSeatCount >= 26 && curSeatCount <= 29)
            {
                platetype = Constants.PlateSubType.BusSubType.BUS_26_29;
            }
            else if (curSeatCount >= 30 && curSeatCount <= 33)
            {
                platetype = Constants.PlateSubType.BusSubType.BUS_30_33;
            }
            else if (curSeatCount >= 34 && curSeatCount <= 37)
            {
                platetype = Constants.PlateSubType.BusSubType.BUS_34_37;
            }
            else if (curSeatCount >= 38 && curSeatCount <= 41)
            {
                platetype = Constants.PlateSubType.BusSubType.BUS_38_41;
            }
            else if (curSeatCount >= 42)
            {
                // Every count of 42 or more, up to short.MaxValue, maps to the largest band.
                platetype = Constants.PlateSubType.BusSubType.BUS_42_Greater;
            }
            return platetype;
        }
        /// <summary>
        /// Method to fetch Vehicle Details that are eligible only for reprinting vehicle permit
        /// </summary>
        /// <param name="SortExpression"> Sort expression</param>
        /// <param name="SortDirection"> Sort direction</param>
        /// <param name="supNo">Supplement number for which the vehicles need to be reprinted.</param>
        /// <param name="accountNbr">Account number for which the vehicle is to be reprinted.</param>
        /// <param name="fleetNo">fleet number for which the vehicle is to be reprinted.</param>
        /// <param name="fleetExpCcyy">fleet expire year for which the vehicle is to be reprinted.</param>
        /// <param name="fleetExpMonth">fleet expire month  for which the vehicle is to be reprinted.</param>
        /// <param name="plateNbr">Plate Number</param>
        /// <param name="Vin">Vin Number</param>
        /// <param name="UnitNbr">Unit Number</param>
        /// <param name="startIndex">Pagination Start Index</param>
        /// <param name="endIndex">Pagination End Index</param>
        /// <param name="count">Pagination count</param>
        /// <returns></returns>
        public VehicleSelectionDto[] fetchVehicleforReprintVehiclePermit(string SortExpression, SortDirection SortDirection, short supNo,
        int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, string plateNbr, string Vin, string UnitNbr, int startIndex, int endIndex, ref int count)
        {
            logger.debug("entering VehicleQueryService.fetchVehicleforReprintVehiclePermit()");
            VehicleSelectionDto[] vehicleSelectionDtos = null;
            try
            {
                // The DAO applies sorting, the plate, VIN and unit filters, and the startIndex to
                // endIndex window, and sets count through the ref parameter.
                vehicleSelectionDtos = _vehicleSupplementDao.fetchVehicleforReprintVehiclePermit(SortExpression, SortDirection, supNo, accountNbr, fleetNo,
                                                                                 fleetExpCcyy, fleetExpMonth, plateNbr, Vin, UnitNbr, startIndex, endIndex, ref count);

            }
            catch (Exception excep)
            {
                // Logs the exception's full text, including its stack trace, inside the message,
                // rather than passing the exception object as the other methods do.
                logger.fatal("Exception at VehicleQueryService.fetchVehicleforReprintVehiclePermit() while fetching getFleetDto : " + excep?.ToString());
                // The wrapped exception keeps the original as its inner exception.
                throw new Exception("Exception at VehicleQueryService.fetchVehicleforReprintVehiclePermit() while fetching getFleetDto : " + excep.Message, excep);
            }
            logger.debug("exiting VehicleQueryService.fetchVehicleforReprintVehiclePermit()");
            return vehicleSelectionDtos;
        }
        #endregion
    }
}
