/*
 * Server-side validation for a logic-check configuration form: a custom validator handler checks
 * every threshold group on the page and turns the collected errors into one message. The handler
 * reads the current function code from the session context and uses it to choose which groups are
 * checked and which labels appear in the messages. Most groups follow the same steps: the English
 * and French messages must be present, the min and max texts go through AppUtil.ValidateDecimal,
 * and the pair goes through validateMinMaxValue. All checks add to one shared AppErrors instance,
 * and the validator is marked invalid only after every group has run, so one postback reports
 * every failing field together.
 */
using System;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using GenServiceLayer.Util;
using PermitServiceLayer.Util;
using System.Linq;
using System.Web.UI.WebControls;

namespace PermitWebApp.Permit
{
    public partial class LogicCheckConfiguration : GenUtil.Util.McsPage
    {
        /// <summary>
        /// Runs when the page validates CustomValidator1. The result is reported only through
        /// args.IsValid and CustomValidator1.ErrorMessage, and nothing on the page is changed. The
        /// session context must already hold a function code, because each branch below compares
        /// against ctx.IrpFunction. A code that matches none of the specific branches still gets
        /// the common checks (tires, manufacturer capacity, tire width, tire rating, the generic
        /// requested weight and intra-axle spacing).
        /// </summary>
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // Single error collector that every check in this method writes to. isRequired and
            // validateMinMaxValue receive it as their last argument, and the ValidateDecimal
            // results are merged into it with addAppErrors. It is never cleared part way through,
            // so a failing field does not hide failures in later groups.
            AppErrors _oAppErrors = new AppErrors();

            // get context from session
            SessionContext ctx = ODOWSettings.SessionContext;

            // validate Dimension And Weight       
            if (ctx.IrpFunction == ODOWConstants.ODOWFunctions.PROJECT_PERMIT_CONF)
            {
                //Length
                isRequired(txtLengthMsgEnglish.Text, Resources.Text.lblOverLength + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                // Each error label is the group label plus " - " plus the field label, so a
                // message names both the group and the field, for example the over-length group's
                // French message.
                isRequired(txtLengthMsgFrench.Text, Resources.Text.lblOverLength + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // ValidateDecimal gets the trimmed text, the composed label and two numbers, and
                // returns errors that are merged in. Dimension groups such as length, width,
                // height, rear overhang and axle spacing pass 4 and 2. Weight groups pass 9 and 2,
                // so the same text can pass in one group and fail in another.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtLengthMinValue.Text.Trim(), Resources.Text.lblOverLength + " - " + Resources.Text.lblMinValue, 4, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtLengthMaxValue.Text.Trim(), Resources.Text.lblOverLength + " - " + Resources.Text.lblMaxValue, 4, 2));
                // The min/max pair check gets the untrimmed Text of both boxes and the bare group
                // label without a field suffix. It runs even when the decimal checks above have
                // already added errors for the same fields.
                validateMinMaxValue(txtLengthMinValue.Text, txtLengthMaxValue.Text, Resources.Text.lblOverLength, _oAppErrors);

                //Width
                isRequired(txtWidthMsgEnglish.Text, Resources.Text.lblOverallWidth + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                // Width follows the same steps as length, with its own textboxes and label.
                isRequired(txtWidthMsgFrench.Text, Resources.Text.lblOverallWidth + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtWidthMinValue.Text.Trim(), Resources.Text.lblOverallWidth + " - " + Resources.Text.lblMinValue, 4, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtWidthMaxValue.Text.Trim(), Resources.Text.lblOverallWidth + " - " + Resources.Text.lblMaxValue, 4, 2));
                // The width pair is checked only after both width values have gone through the
                // decimal check, so errors for one field appear together in the final message.
                validateMinMaxValue(txtWidthMinValue.Text, txtWidthMaxValue.Text, Resources.Text.lblOverallWidth, _oAppErrors);

                //Height
                isRequired(txtHeightMsgEnglish.Text, Resources.Text.lblOverallHight + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txtHeightMsgFrench.Text, Resources.Text.lblOverallHight + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // Height uses the same textboxes as the height group in the single-trip branch.
                // The two branches are exclusive, so these fields are validated at most once per
                // postback.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtHeightMinValue.Text.Trim(), Resources.Text.lblOverallHight + " - " + Resources.Text.lblMinValue, 4, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtHeightMaxValue.Text.Trim(), Resources.Text.lblOverallHight + " - " + Resources.Text.lblMaxValue, 4, 2));
                validateMinMaxValue(txtHeightMinValue.Text, txtHeightMaxValue.Text, Resources.Text.lblOverallHight, _oAppErrors);

                //NonDivisible
                isRequired(txtWgtMsgEnglish.Text, Resources.Text.lblToalWgtReqestedN + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txtWgtMsgFrench.Text, Resources.Text.lblToalWgtReqestedN + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The non-divisible weight group passes 9 and 2 instead of the 4 and 2 used for
                // the dimension groups above.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtWgtMinValue.Text.Trim(), Resources.Text.lblToalWgtReqestedN + " - " + Resources.Text.lblMinValue, 9, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtWgtMaxValue.Text.Trim(), Resources.Text.lblToalWgtReqestedN + " - " + Resources.Text.lblMaxValue, 9, 2));
                validateMinMaxValue(txtWgtMinValue.Text, txtWgtMaxValue.Text, Resources.Text.lblToalWgtReqestedN, _oAppErrors);

                //Divisible
                isRequired(txtWgtRMsgEnglish.Text, Resources.Text.lblToalWgtReqestedR + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txtWgtRMsgFrench.Text, Resources.Text.lblToalWgtReqestedR + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The divisible weight group uses the separate WgtR textboxes and the R label,
                // with the same 9 and 2 limits as the non-divisible group.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtWgtRMinValue.Text.Trim(), Resources.Text.lblToalWgtReqestedR + " - " + Resources.Text.lblMinValue, 9, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtWgtRMaxValue.Text.Trim(), Resources.Text.lblToalWgtReqestedR + " - " + Resources.Text.lblMaxValue, 9, 2));
                validateMinMaxValue(txtWgtRMinValue.Text, txtWgtRMaxValue.Text, Resources.Text.lblToalWgtReqestedR, _oAppErrors);

                //Rear Overhang
                isRequired(txtRearOverhangMsgEnglish.Text, Resources.Text.lblRearOverhang + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txtRearOverhangMsgFrench.Text, Resources.Text.lblRearOverhang + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // Rear overhang is the last group that only the project permit configuration
                // checks in this branch.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtRearOverhangMinValue.Text.Trim(), Resources.Text.lblRearOverhang + " - " + Resources.Text.lblMinValue, 4, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtRearOverhangMaxValue.Text.Trim(), Resources.Text.lblRearOverhang + " - " + Resources.Text.lblMaxValue, 4, 2));
                validateMinMaxValue(txtRearOverhangMinValue.Text, txtRearOverhangMaxValue.Text, Resources.Text.lblRearOverhang, _oAppErrors);
            }
            else if (ctx.IrpFunction == ODOWConstants.ODOWFunctions.SINGLE_TRIP_PERMIT_CONF)
            {
                //Height
                isRequired(txtHeightMsgEnglish.Text, Resources.Text.lblOverallHight + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                // The single-trip branch starts with the same height fields and labels as the
                // project branch, then adds groups that only this function code shows.
                isRequired(txtHeightMsgFrench.Text, Resources.Text.lblOverallHight + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtHeightMinValue.Text.Trim(), Resources.Text.lblOverallHight + " - " + Resources.Text.lblMinValue, 4, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtHeightMaxValue.Text.Trim(), Resources.Text.lblOverallHight + " - " + Resources.Text.lblMaxValue, 4, 2));
                validateMinMaxValue(txtHeightMinValue.Text, txtHeightMaxValue.Text, Resources.Text.lblOverallHight, _oAppErrors);

                //Height FBT
                isRequired(txtHeightFbtMsgEnglish.Text, Resources.Text.lblOverallHightForFbt + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                // The height group with the FBT label has its own textboxes and goes through the
                // full pattern: both messages, both decimals and the pair check.
                isRequired(txtHeightFbtMsgFrench.Text, Resources.Text.lblOverallHightForFbt + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtHeightFbtMinValue.Text.Trim(), Resources.Text.lblOverallHightForFbt + " - " + Resources.Text.lblMinValue, 4, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtHeightFbtMaxValue.Text.Trim(), Resources.Text.lblOverallHightForFbt + " - " + Resources.Text.lblMaxValue, 4, 2));
                validateMinMaxValue(txtHeightFbtMinValue.Text, txtHeightFbtMaxValue.Text, Resources.Text.lblOverallHightForFbt, _oAppErrors);

                //Load Weight Exceed Hta
                isRequired(txtLdWgtExceedHtaMsgEnglish.Text, Resources.Text.lblLdWgtExcHta + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txtLdWgtExceedHtaMsgFrench.Text, Resources.Text.lblLdWgtExcHta + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The load weight groups use the 9 and 2 limits, like the other weight groups.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtLdWgtExceedHtaMinValue.Text.Trim(), Resources.Text.lblLdWgtExcHta + " - " + Resources.Text.lblMinValue, 9, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtLdWgtExceedHtaMaxValue.Text.Trim(), Resources.Text.lblLdWgtExcHta + " - " + Resources.Text.lblMaxValue, 9, 2));
                validateMinMaxValue(txtLdWgtExceedHtaMinValue.Text, txtLdWgtExceedHtaMaxValue.Text, Resources.Text.lblLdWgtExcHta, _oAppErrors);

                //Load Weight Within Hta
                isRequired(txtLdWgtWithinHtaMsgEnglish.Text, Resources.Text.lblLdWgtWitHta + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txtLdWgtWithinHtaMsgFrench.Text, Resources.Text.lblLdWgtWitHta + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // Only the minimum is format-checked here. It then goes through the same decimal
                // check as the maximum.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtLdWgtWithinHtaMinValue.Text.Trim(), Resources.Text.lblLdWgtWitHta + " - " + Resources.Text.lblMinValue, 9, 2));
                // Unlike the paired groups above, this maximum gets no min/max order check.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtLdWgtWithinHtaMaxValue.Text.Trim(), Resources.Text.lblLdWgtWitHta + " - " + Resources.Text.lblMaxValue, 9, 2));

                //Load Destined Disassembly
                isRequired(txtLdDestinedMsgEnglish.Text, Resources.Text.lblLdDestDisassembly + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txtLdDestinedMsgFrench.Text, Resources.Text.lblLdDestDisassembly + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // For the destined-disassembly group, the single value is only checked for
                // presence. It gets no decimal check and no pair check, so any non-blank text
                // passes this method.
                isRequired(txtLdDestinedValue.Text, Resources.Text.lblLdDestDisassembly + " - " + Resources.Text.lblValue, _oAppErrors);

                // The two single-trip thresholds get the format check and nothing else. There is
                // no isRequired call and no pairing, and each label is used on its own without a
                // field suffix.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtSeasonalTotalWeightRequested.Text.Trim(), Resources.Text.lblTotalWeightRequestedThreshold, 9, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtReducedLoadRestrictionAxleWeight.Text.Trim(), Resources.Text.lblAxleWeightThreshold, 9, 2));
            }

            //Number of tires
            isRequired(txtNoTiersMsgEnglish.Text, Resources.Text.lblNbrOfTires + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
            // From here the checks run for every function code, including codes that matched
            // neither branch above.
            isRequired(txtNoTiersMsgFrench.Text, Resources.Text.lblNbrOfTires + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
            isRequired(txtNoTiersMinValue.Text, Resources.Text.lblNbrOfTires + " - " + Resources.Text.lblMinValue, _oAppErrors);
            int _iNoTiersMinValue;
            // This rule applies only when the trimmed minimum is non-blank; a blank minimum is
            // left to isRequired above. The text must parse as an int and be at least 2. For
            // example, "1" parses to 1, which is below 2, so it fails; "abc" fails TryParse; "2"
            // passes; "2.0" fails, because int.TryParse rejects decimals.
            if (StringUtil.isNotBlank(txtNoTiersMinValue.Text.Trim()) && (!int.TryParse(txtNoTiersMinValue.Text.Trim(), out _iNoTiersMinValue) || _iNoTiersMinValue < 2))
            {
                // At most one error is added for the minimum, because the parse failure and the
                // below-2 case share a single branch. The message code receives the composed label
                // and "1" as its parameters.
                _oAppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4245", new string[] { Resources.Text.lblNbrOfTires + " - " + Resources.Text.lblMinValue, "1" }));
            }
            // The maximum is only checked for presence. It gets no integer check of its own before
            // the pair check below.
            isRequired(txtNoTiersMaxValue.Text, Resources.Text.lblNbrOfTires + " - " + Resources.Text.lblMaxValue, _oAppErrors);
            // The tire-count pair goes through the same min/max helper as the decimal groups, with
            // the untrimmed texts.
            validateMinMaxValue(txtNoTiersMinValue.Text, txtNoTiersMaxValue.Text, Resources.Text.lblNbrOfTires, _oAppErrors);

            //User-Configurable Fields
            //Manufacturer Capacity
            isRequired(txtManfCapctMsgEnglish.Text, Resources.Text.lblUCMfgRate + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
            isRequired(txtManfCapctMsgFrench.Text, Resources.Text.lblUCMfgRate + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
            // The manufacturer capacity, tire width and tire rating groups run for every function
            // code and each follows the full pattern.
            _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtManfCapctMinValue.Text.Trim(), Resources.Text.lblUCMfgRate + " - " + Resources.Text.lblMinValue, 9, 2));
            _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtManfCapctMaxValue.Text.Trim(), Resources.Text.lblUCMfgRate + " - " + Resources.Text.lblMaxValue, 9, 2));
            validateMinMaxValue(txtManfCapctMinValue.Text, txtManfCapctMaxValue.Text, Resources.Text.lblUCMfgRate, _oAppErrors);


            //Tire Width
            isRequired(txtTireWidthMsgEnglish.Text, Resources.Text.lblUCTireSize + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
            isRequired(txtTireWidthMsgFrench.Text, Resources.Text.lblUCTireSize + " - " + Resources.Text.lblMessageFrench, _oAppErrors);

            // Tire width passes 6 and 2 to ValidateDecimal, a different pair of limits from the 4
            // and 2 and the 9 and 2 used elsewhere in this method.
            _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtTireWidthMinValue.Text.Trim(), Resources.Text.lblUCTireSize + " - " + Resources.Text.lblMinValue, 6, 2));
            _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtTireWidthMaxValue.Text.Trim(), Resources.Text.lblUCTireSize + " - " + Resources.Text.lblMaxValue, 6, 2));
            validateMinMaxValue(txtTireWidthMinValue.Text, txtTireWidthMaxValue.Text, Resources.Text.lblUCTireSize, _oAppErrors);

            //Tire Rating
            isRequired(txtTireRatingMsgEnglish.Text, Resources.Text.lblUcTireRating + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
            isRequired(txtTireRatingMsgFrench.Text, Resources.Text.lblUcTireRating + " - " + Resources.Text.lblMessageFrench, _oAppErrors);

            // Tire rating uses the 9 and 2 limits, like the weight groups.
            _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtTireRatingMinValue.Text.Trim(), Resources.Text.lblUcTireRating + " - " + Resources.Text.lblMinValue, 9, 2));
            _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtTireRatingMaxValue.Text.Trim(), Resources.Text.lblUcTireRating + " - " + Resources.Text.lblMaxValue, 9, 2));
            // The tire rating pair is the last of the always-checked user-configurable groups
            // before the requested axle weight, whose labels depend on the function code.
            validateMinMaxValue(txtTireRatingMinValue.Text, txtTireRatingMaxValue.Text, Resources.Text.lblUcTireRating, _oAppErrors);

            //User-Configurable Measurements            

            //Requested Axle Weight
            if (StringUtil.equalsIgnoreCaseOr(ctx.IrpFunction, ODOWConstants.ODOWFunctions.CONVENTIONAL_VCE_CONF, ODOWConstants.ODOWFunctions.MOBILE_CRANE_VCE_CONF, ODOWConstants.ODOWFunctions.ROAD_BUILDING_MACHINE_VCE_CONF, ODOWConstants.ODOWFunctions.PROJECT_PERMIT_CONF))
            {
                // This branch runs for the three VCE configuration codes and the project permit
                // code, as matched by StringUtil.equalsIgnoreCaseOr. The requested weight is split
                // into labelled variants instead of the single generic label used in the else
                // branch.
                isRequired(txtReqWgtMsgEnglish.Text, Resources.Text.lblUCRequestedWeightN + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txtReqWgtMsgFrench.Text, Resources.Text.lblUCRequestedWeightN + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtReqWgtMinvalue.Text.Trim(), Resources.Text.lblUCRequestedWeightN + " - " + Resources.Text.lblMinValue, 9, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtReqWgtMaxValue.Text.Trim(), Resources.Text.lblUCRequestedWeightN + " - " + Resources.Text.lblMaxValue, 9, 2));
                validateMinMaxValue(txtReqWgtMinvalue.Text, txtReqWgtMaxValue.Text, Resources.Text.lblUCRequestedWeightN, _oAppErrors);

                // The R variant has its own textboxes (txtReqWgtR...), separate from the N variant
                // above.
                isRequired(txtReqWgtRMsgEnglish.Text, Resources.Text.lblUCRequestedWeightR + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txtReqWgtRMsgFrench.Text, Resources.Text.lblUCRequestedWeightR + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtReqWgtRMinvalue.Text.Trim(), Resources.Text.lblUCRequestedWeightR + " - " + Resources.Text.lblMinValue, 9, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtReqWgtRMaxvalue.Text.Trim(), Resources.Text.lblUCRequestedWeightR + " - " + Resources.Text.lblMaxValue, 9, 2));
                validateMinMaxValue(txtReqWgtRMinvalue.Text, txtReqWgtRMaxvalue.Text, Resources.Text.lblUCRequestedWeightR, _oAppErrors);

                // The E variant is excluded for the project permit code. So the project permit
                // configuration validates the N and R variants, and each of the three VCE codes
                // validates N, R and E.
                if (!StringUtil.equalsIgnoreCase(ctx.IrpFunction, ODOWConstants.ODOWFunctions.PROJECT_PERMIT_CONF))
                {
                    isRequired(txtReqWgtEMsgEnglish.Text, Resources.Text.lblUCRequestedWeightE + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                    isRequired(txtReqWgtEMsgFrench.Text, Resources.Text.lblUCRequestedWeightE + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                    // The E variant uses the same 9 and 2 limits as the N and R variants.
                    _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtReqWgtEMinvalue.Text.Trim(), Resources.Text.lblUCRequestedWeightE + " - " + Resources.Text.lblMinValue, 9, 2));
                    _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtReqWgtEMaxvalue.Text.Trim(), Resources.Text.lblUCRequestedWeightE + " - " + Resources.Text.lblMaxValue, 9, 2));
                    validateMinMaxValue(txtReqWgtEMinvalue.Text, txtReqWgtEMaxvalue.Text, Resources.Text.lblUCRequestedWeightE, _oAppErrors);
                }
            }
            else
            {
                // For every other code, including the single-trip code, the same txtReqWgt
                // textboxes as the N variant are validated, but under the generic requested-weight
                // label. Only the wording of the errors differs.
                isRequired(txtReqWgtMsgEnglish.Text, Resources.Text.lblUCRequestedWeight + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txtReqWgtMsgFrench.Text, Resources.Text.lblUCRequestedWeight + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtReqWgtMinvalue.Text.Trim(), Resources.Text.lblUCRequestedWeight + " - " + Resources.Text.lblMinValue, 9, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtReqWgtMaxValue.Text.Trim(), Resources.Text.lblUCRequestedWeight + " - " + Resources.Text.lblMaxValue, 9, 2));
                validateMinMaxValue(txtReqWgtMinvalue.Text, txtReqWgtMaxValue.Text, Resources.Text.lblUCRequestedWeight, _oAppErrors);
            }

            // One label is chosen here and reused for all five intra-axle spacing checks below, so
            // the messages follow the function code while the textboxes stay the same.
            string _strIntraAxleSpacing = string.Empty;
            if (ctx.IrpFunction == ODOWConstants.ODOWFunctions.SINGLE_TRIP_PERMIT_CONF)
            {
                // Under the single-trip code the spacing is labelled as the within-HTA case,
                // matching the separate exceed-HTA group checked next.
                _strIntraAxleSpacing = Resources.Text.lblIntAxlSpcWithinHta;
            }
            else
            {
                // Every other code uses the generic user-configurable intra-axle spacing label.
                _strIntraAxleSpacing = Resources.Text.lblUCIntraAxleSpacing;
            }

            //Intra Axle Spacing            
            isRequired(txtAxleSpcMsgEnglish.Text, _strIntraAxleSpacing + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
            // The intra-axle spacing checks run for every function code and use the 4 and 2
            // dimension limits.
            isRequired(txtAxleSpcMsgFrench.Text, _strIntraAxleSpacing + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
            _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtAxleSpcMinValue.Text.Trim(), _strIntraAxleSpacing + " - " + Resources.Text.lblMinValue, 4, 2));
            _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtAxleSpcMaxValue.Text.Trim(), _strIntraAxleSpacing + " - " + Resources.Text.lblMaxValue, 4, 2));
            // The pair check here receives the selected label, so its error names the within-HTA
            // or the generic spacing group.
            validateMinMaxValue(txtAxleSpcMinValue.Text, txtAxleSpcMaxValue.Text, _strIntraAxleSpacing, _oAppErrors);

            // Only the single-trip code has a second spacing group, for the exceed-HTA case, with
            // its own textboxes.
            if (ctx.IrpFunction == ODOWConstants.ODOWFunctions.SINGLE_TRIP_PERMIT_CONF)
            {
                //Intra Axle Spacing Exceed Hta
                isRequired(txtAxleSpcExceedMsgEnglish.Text, Resources.Text.lblIntAxlSpcExceedHta + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txtAxleSpcExceedMsgFrench.Text, Resources.Text.lblIntAxlSpcExceedHta + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtAxleSpcExceedMinValue.Text.Trim(), Resources.Text.lblIntAxlSpcExceedHta + " - " + Resources.Text.lblMinValue, 4, 2));
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtAxleSpcExceedMaxValue.Text.Trim(), Resources.Text.lblIntAxlSpcExceedHta + " - " + Resources.Text.lblMaxValue, 4, 2));
                // The exceed-HTA spacing pair is checked like every other paired group, with the
                // untrimmed texts.
                validateMinMaxValue(txtAxleSpcExceedMinValue.Text, txtAxleSpcExceedMaxValue.Text, Resources.Text.lblIntAxlSpcExceedHta, _oAppErrors);
            }

            // The axle-configuration, pavement and loading groups are checked only for the
            // single-trip and project permit codes, so the VCE codes and any other codes skip them
            // entirely.
            if (StringUtil.equalsIgnoreCaseOr(ctx.IrpFunction, ODOWConstants.ODOWFunctions.SINGLE_TRIP_PERMIT_CONF, ODOWConstants.ODOWFunctions.PROJECT_PERMIT_CONF))
            {
                // 6 Axle Conf
                isRequired(txt6AxleConfMsgEnglish.Text, Resources.Text.lbl6AxleConf + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt6AxleConfMsgFrench.Text, Resources.Text.lbl6AxleConf + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // These groups have no minimum field in this method. Only the maximum is
                // format-checked, with the 4 and 2 limits, and no pair check is possible.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt6AxleConfMaxValue.Text.Trim(), Resources.Text.lbl6AxleConf + " - " + Resources.Text.lblMaxValue, 4, 2));

                // 7 Axle Conf
                isRequired(txt7AxleConfMsgEnglish.Text, Resources.Text.lbl7AxleConf + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt7AxleConfMsgFrench.Text, Resources.Text.lbl7AxleConf + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The 7-axle group repeats the 6-axle steps: both messages, then the maximum only.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt7AxleConfMaxValue.Text.Trim(), Resources.Text.lbl7AxleConf + " - " + Resources.Text.lblMaxValue, 4, 2));

                // 8 Axle Conf
                isRequired(txt8AxleConfMsgEnglish.Text, Resources.Text.lbl8AxleConf + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt8AxleConfMsgFrench.Text, Resources.Text.lbl8AxleConf + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The 8-axle group follows the same messages-and-maximum steps.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt8AxleConfMaxValue.Text.Trim(), Resources.Text.lbl8AxleConf + " - " + Resources.Text.lblMaxValue, 4, 2));

                // 9 Axle Conf
                isRequired(txt9AxleConfMsgEnglish.Text, Resources.Text.lbl9AxleConf + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt9AxleConfMsgFrench.Text, Resources.Text.lbl9AxleConf + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The 9-axle group follows the same messages-and-maximum steps.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt9AxleConfMaxValue.Text.Trim(), Resources.Text.lbl9AxleConf + " - " + Resources.Text.lblMaxValue, 4, 2));

                // 10 Axle Conf
                isRequired(txt10AxleConfMsgEnglish.Text, Resources.Text.lbl10AxleConf + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt10AxleConfMsgFrench.Text, Resources.Text.lbl10AxleConf + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The 10-axle group follows the same messages-and-maximum steps.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt10AxleConfMaxValue.Text.Trim(), Resources.Text.lbl10AxleConf + " - " + Resources.Text.lblMaxValue, 4, 2));

                // 11 Axle Conf
                isRequired(txt11AxleConfMsgEnglish.Text, Resources.Text.lbl11AxleConf + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt11AxleConfMsgFrench.Text, Resources.Text.lbl11AxleConf + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The 11-axle group follows the same messages-and-maximum steps.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt11AxleConfMaxValue.Text.Trim(), Resources.Text.lbl11AxleConf + " - " + Resources.Text.lblMaxValue, 4, 2));

                // 12 Axle Conf
                isRequired(txt12AxleConfMsgEnglish.Text, Resources.Text.lbl12AxleConf + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt12AxleConfMsgFrench.Text, Resources.Text.lbl12AxleConf + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The 12-axle group follows the same messages-and-maximum steps.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt12AxleConfMaxValue.Text.Trim(), Resources.Text.lbl12AxleConf + " - " + Resources.Text.lblMaxValue, 4, 2));

                // 13 Axle Conf
                isRequired(txt13AxleConfMsgEnglish.Text, Resources.Text.lbl13AxleConf + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt13AxleConfMsgFrench.Text, Resources.Text.lbl13AxleConf + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The 13-axle group is the last axle-configuration group, again with the maximum
                // only.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt13AxleConfMaxValue.Text.Trim(), Resources.Text.lbl13AxleConf + " - " + Resources.Text.lblMaxValue, 4, 2));

                //Pvmt Fac For Each Group
                isRequired(txtPvmtFactMsgEnglish.Text, Resources.Text.lblPvmtConsForEachGrp + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txtPvmtFactMsgFrench.Text, Resources.Text.lblPvmtConsForEachGrp + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The pavement factor group has the same shape: required messages and a maximum
                // checked with 4 and 2.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtPvmtFactMaxValue.Text.Trim(), Resources.Text.lblPvmtConsForEachGrp + " - " + Resources.Text.lblMaxValue, 4, 2));

                //1 Unit Loading
                isRequired(txt1UnitLoadingMsgEnglish.Text, Resources.Text.lblSingleAxleUnit + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt1UnitLoadingMsgFrench.Text, Resources.Text.lblSingleAxleUnit + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The single, dual, tridem and quad unit-loading groups each validate only their
                // two messages and their maximum.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt1UnitLoadingMaxValue.Text.Trim(), Resources.Text.lblSingleAxleUnit + " - " + Resources.Text.lblMaxValue, 4, 2));

                //2 Unit Loading
                isRequired(txt2UnitLoadingMsgEnglish.Text, Resources.Text.lblDualAxleUnit + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt2UnitLoadingMsgFrench.Text, Resources.Text.lblDualAxleUnit + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt2UnitLoadingMaxValue.Text.Trim(), Resources.Text.lblDualAxleUnit + " - " + Resources.Text.lblMaxValue, 4, 2));

                //3 Unit Loading
                isRequired(txt3UnitLoadingMsgEnglish.Text, Resources.Text.lblTridemAxleUnit + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt3UnitLoadingMsgFrench.Text, Resources.Text.lblTridemAxleUnit + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt3UnitLoadingMaxValue.Text.Trim(), Resources.Text.lblTridemAxleUnit + " - " + Resources.Text.lblMaxValue, 4, 2));

                //4 Unit Loading
                isRequired(txt4UnitLoadingMsgEnglish.Text, Resources.Text.lblQuadAxleUnit + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt4UnitLoadingMsgFrench.Text, Resources.Text.lblQuadAxleUnit + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt4UnitLoadingMaxValue.Text.Trim(), Resources.Text.lblQuadAxleUnit + " - " + Resources.Text.lblMaxValue, 4, 2));

                //2 Group Loading
                isRequired(txt2GrpLoadingMsgEnglish.Text, Resources.Text.lblTwoAxleGrp + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt2GrpLoadingMsgFrench.Text, Resources.Text.lblTwoAxleGrp + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                // The two-, three- and four-axle group-loading entries repeat that
                // messages-and-maximum shape.
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt2GrpLoadingMaxValue.Text.Trim(), Resources.Text.lblTwoAxleGrp + " - " + Resources.Text.lblMaxValue, 4, 2));

                //3 Group Loading
                isRequired(txt3GrpLoadingMsgEnglish.Text, Resources.Text.lblThreeAxleGrp + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt3GrpLoadingMsgFrench.Text, Resources.Text.lblThreeAxleGrp + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt3GrpLoadingMaxValue.Text.Trim(), Resources.Text.lblThreeAxleGrp + " - " + Resources.Text.lblMaxValue, 4, 2));

                //4 Group Loading
                isRequired(txt4GrpLoadingMsgEnglish.Text, Resources.Text.lblFourAxleGrp + " - " + Resources.Text.lblMessageEnglish, _oAppErrors);
                isRequired(txt4GrpLoadingMsgFrench.Text, Resources.Text.lblFourAxleGrp + " - " + Resources.Text.lblMessageFrench, _oAppErrors);
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txt4GrpLoadingMaxValue.Text.Trim(), Resources.Text.lblFourAxleGrp + " - " + Resources.Text.lblMaxValue, 4, 2));
            }

            // Only the single-trip code checks the travel-distance and day-count fields. Each
            // distance is format-checked with 9 and 2 and not required here.
            if (ctx.IrpFunction == ODOWConstants.ODOWFunctions.SINGLE_TRIP_PERMIT_CONF)
            {
                //Within Elreria                
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtWithinDist.Text.Trim(), Resources.Text.lblWithinElreria + " - " + Resources.Text.lblDistTravel, 9, 2));
                // The three day counts are only checked for presence. This method applies no
                // numeric check to them.
                isRequired(txtNoOfDays1.Text, Resources.Text.lblWithinElreria + " - " + Resources.Text.lblNoOfDays, _oAppErrors);
                isRequired(txtNoOfDays2.Text, Resources.Text.lblWithinElreria + " - " + Resources.Text.lblNoOfDaysForSummer, _oAppErrors);
                isRequired(txtNoOfDays3.Text, Resources.Text.lblWithinElreria + " - " + Resources.Text.lblNoOfDaysForEastern, _oAppErrors);

                //Border Crossing Transit
                
                _oAppErrors.addAppErrors(AppUtil.ValidateDecimal(txtBorderDist.Text.Trim(), Resources.Text.lblBorderCrossing + " - " + Resources.Text.lblDistTravel, 9, 2));
                // The border-crossing fields mirror the within fields: one distance format check
                // and three required day counts.
                isRequired(txtNoOfDaysB1.Text, Resources.Text.lblBorderCrossing + " - " + Resources.Text.lblNoOfDays, _oAppErrors);
                isRequired(txtNoOfDaysB2.Text, Resources.Text.lblBorderCrossing + " - " + Resources.Text.lblNoOfDaysForSummer, _oAppErrors);
                isRequired(txtNoOfDaysB3.Text, Resources.Text.lblBorderCrossing + " - " + Resources.Text.lblNoOfDaysForEastern, _oAppErrors);
            }

            // Validation fails only when AppUtil.extractErrors returns a non-null result for the
            // collector. Otherwise args.IsValid is left unchanged.
            if (AppUtil.extractErrors(_oAppErrors) != null)
            {
                // Marking args invalid is what makes the page report failure for this validator.
                args.IsValid = false;
                // All collected errors are flattened by AppUtil.extractString into one string,
                // which is shown as this validator's error message.
                CustomValidator1.ErrorMessage = AppUtil.extractString(_oAppErrors);
            }
        }
    }
}
