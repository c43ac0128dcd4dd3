/*
 * Holds an application's summary: account and application numbers, contact details, route, overall
 * dimensions, two axle groups, conditions and three lists of child records.
 * IsApplicationSummaryVosSame checks whether two summaries match field by field. It walks the
 * scalar fields in a fixed order, then hands the two axle-weight lists and the load-chart list to
 * the private helpers, passing one isSame flag through every step. Text is compared ignoring case
 * through StringUtil.equalsIgnoreCase, and non-string fields are compared as their ToString text.
 * Once the flag turns false, every later comparison is skipped.
 */
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using System.Collections.Generic;

namespace GenUtil.Dto.vo
{
    /// <summary>
    /// Plain mutable properties with no validation or defaults, so the lists start null until
    /// assigned; the comparison reads every value as it stands.
    /// </summary>
    public class ApplicationSummaryVo
    {

        /// <summary>
        /// Returns true only when every compared field and list matches appSummaryVo. appSummaryVo
        /// must not be null, because the first step reads its AccountNbr. LegalName, CompanyName,
        /// PrimaryAssignUserName and PrimaryAssignUserEmail are not compared, so summaries that
        /// differ only there count as the same.
        /// </summary>
        public bool IsApplicationSummaryVosSame(ApplicationSummaryVo appSummaryVo)
        {
            // The flag starts true so the first comparison runs. Each later line re-tests it,
            // which makes the chain short-circuit: if PermitCd differs, nothing from ContactName
            // through the lists is ever evaluated.
            bool isSame = true;
            // AccountNbr and ApplicationNbr are ints compared as decimal text, so 1050 against
            // 1050 becomes "1050" against "1050" and matches; ignoring case changes nothing for
            // digits.
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.AccountNbr.ToString(), appSummaryVo.AccountNbr.ToString()) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.ApplicationNbr.ToString(), appSummaryVo.ApplicationNbr.ToString()) : isSame;
            // Text fields match regardless of letter case, so "abc" and "ABC" count as equal.
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.PermitCd, appSummaryVo.PermitCd) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.ContactName, appSummaryVo.ContactName) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.ContactEmail, appSummaryVo.ContactEmail) : isSame;

            isSame = isSame ? StringUtil.equalsIgnoreCase(this.Origin, appSummaryVo.Origin) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.Destination, appSummaryVo.Destination) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.ViaRoute, appSummaryVo.ViaRoute) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.TotalDistance, appSummaryVo.TotalDistance) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.TravelDate, appSummaryVo.TravelDate) : isSame;

            isSame = isSame ? StringUtil.equalsIgnoreCase(this.LoadDesc, appSummaryVo.LoadDesc) : isSame;

            // Dimensions are strings compared as text with no parsing, so "10" and "10.0" differ
            // even though they may denote the same amount.
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.OverallLength, appSummaryVo.OverallLength) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.OverallWidth, appSummaryVo.OverallWidth) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.OverallHeight, appSummaryVo.OverallHeight) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.OverallWeight, appSummaryVo.OverallWeight) : isSame;

            // Each axle group (1, then 2) is compared by description, then its normal, reduced and
            // exceptional values, in that order.
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.AxleDescription1, appSummaryVo.AxleDescription1) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.NormalAgvwr1, appSummaryVo.NormalAgvwr1) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.ReducedAgvwr1, appSummaryVo.ReducedAgvwr1) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.ExceptionalAgvwr1, appSummaryVo.ExceptionalAgvwr1) : isSame;

            isSame = isSame ? StringUtil.equalsIgnoreCase(this.AxleDescription2, appSummaryVo.AxleDescription2) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.NormalAgvwr2, appSummaryVo.NormalAgvwr2) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.ReducedAgvwr2, appSummaryVo.ReducedAgvwr2) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.ExceptionalAgvwr2, appSummaryVo.ExceptionalAgvwr2) : isSame;
            isSame = isSame ? StringUtil.equalsIgnoreCase(this.Conditions, appSummaryVo.Conditions) : isSame;

            // Each axle-weight list is compared only with the same-numbered list of the other
            // summary, never crosswise. A helper runs only while isSame is still true, so the flag
            // it receives here is always true.
            isSame = isSame ? comparePermitAxleWgtDtoVos(this.PermitAxleWgtDtoVos1, appSummaryVo.PermitAxleWgtDtoVos1, isSame) : isSame;
            isSame = isSame ? comparePermitAxleWgtDtoVos(this.PermitAxleWgtDtoVos2, appSummaryVo.PermitAxleWgtDtoVos2, isSame) : isSame;
            // This helper takes the flag as its first argument, while the axle-weight helper takes
            // it last; keep the order straight when editing either call.
            isSame = isSame ? comparePermitLoadChartValDtoVos(isSame, this.permitLoadChartValDtoVos, appSummaryVo.permitLoadChartValDtoVos) : isSame;

            return isSame;
        }

        /// <summary>
        /// Compares two load-chart lists item by item by index, so the same items in a different
        /// order do not match. If either list is null, nothing is compared and the incoming flag is
        /// returned unchanged, so a null list matches any other list, including a non-empty one.
        /// Lists with different counts, for example 2 and 3 items, give false.
        /// </summary>
        private static bool comparePermitLoadChartValDtoVos(bool isSame, List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos1, List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos2)
        {
            if (permitLoadChartValDtoVos1 != null && permitLoadChartValDtoVos2 != null)
            {

                // Counts are checked first so that indexing both lists with i, bounded by the
                // second list's Count, stays in range for both.
                if (permitLoadChartValDtoVos1.Count == permitLoadChartValDtoVos2.Count)
                {
                    // The loop visits every index even after a mismatch, but each later line only
                    // carries false forward without reading fields. Example: with two items that
                    // differ in Make at index 0, comparison stops at Make and index 1 evaluates
                    // nothing.
                    for (int i = 0; i < permitLoadChartValDtoVos2.Count; i++)
                    {

                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].LoadCategory, permitLoadChartValDtoVos2[i].LoadCategory) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].LoadSubCategory, permitLoadChartValDtoVos2[i].LoadSubCategory) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].ALoadType, permitLoadChartValDtoVos2[i].ALoadType) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].EquipType, permitLoadChartValDtoVos2[i].EquipType) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].AllwAutoIssuance, permitLoadChartValDtoVos2[i].AllwAutoIssuance) : isSame;

                        // ChkDelete, the allowed height, length and width values, LoadId, the axle
                        // counts, RearOverhang and LoadTypeQuantity go through ToString, so their
                        // text forms decide equality.
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].ChkDelete.ToString(), permitLoadChartValDtoVos2[i].ChkDelete.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].LoadCategoryFr, permitLoadChartValDtoVos2[i].LoadCategoryFr) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].AllwdHeight.ToString(), permitLoadChartValDtoVos2[i].AllwdHeight.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].AllwdLength.ToString(), permitLoadChartValDtoVos2[i].AllwdLength.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].AllwdWidthMultiLane.ToString(), permitLoadChartValDtoVos2[i].AllwdWidthMultiLane.ToString()) : isSame;

                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].AllwdWidthTwoLane.ToString(), permitLoadChartValDtoVos2[i].AllwdWidthTwoLane.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].HeightHtaOnly, permitLoadChartValDtoVos2[i].HeightHtaOnly) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].LengthHtaOnly, permitLoadChartValDtoVos2[i].LengthHtaOnly) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].LoadId.ToString(), permitLoadChartValDtoVos2[i].LoadId.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].OtherLdCat, permitLoadChartValDtoVos2[i].OtherLdCat) : isSame;

                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].WeightHtaOnly, permitLoadChartValDtoVos2[i].WeightHtaOnly) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].WeightSpcOnly, permitLoadChartValDtoVos2[i].WeightSpcOnly) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].WeightStdOnly, permitLoadChartValDtoVos2[i].WeightStdOnly) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].WeightEnhOnly, permitLoadChartValDtoVos2[i].WeightEnhOnly) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].WidthHtaOnly, permitLoadChartValDtoVos2[i].WidthHtaOnly) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].Make, permitLoadChartValDtoVos2[i].Make) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].ModelNbr, permitLoadChartValDtoVos2[i].ModelNbr) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].SerialNbr, permitLoadChartValDtoVos2[i].SerialNbr) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].UnitNbr, permitLoadChartValDtoVos2[i].UnitNbr) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].Vin, permitLoadChartValDtoVos2[i].Vin) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].NbrOfAxle.ToString(), permitLoadChartValDtoVos2[i].NbrOfAxle.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].RearOverhang.ToString(), permitLoadChartValDtoVos2[i].RearOverhang.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].LoadType, permitLoadChartValDtoVos2[i].LoadType) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].LoadTypeQuantity.ToString(), permitLoadChartValDtoVos2[i].LoadTypeQuantity.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].VehicleType, permitLoadChartValDtoVos2[i].VehicleType) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].VceFileNbr, permitLoadChartValDtoVos2[i].VceFileNbr) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].VceWeightType, permitLoadChartValDtoVos2[i].VceWeightType) : isSame;

                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].AuthorizingLoadDescE, permitLoadChartValDtoVos2[i].AuthorizingLoadDescE) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].AuthorizingLoadDescF, permitLoadChartValDtoVos2[i].AuthorizingLoadDescF) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].NbrOfAxlePwrUnit.ToString(), permitLoadChartValDtoVos2[i].NbrOfAxlePwrUnit.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitLoadChartValDtoVos1[i].NbrOfAxleBoomDly.ToString(), permitLoadChartValDtoVos2[i].NbrOfAxleBoomDly.ToString()) : isSame;
                    }
                }
                else
                {
                    // A count mismatch ends the comparison as false without reading any item.
                    isSame = false;
                }
            }

            // The result is the flag unchanged when either list is null, false on a count
            // mismatch, and otherwise the outcome of every field comparison.
            return isSame;
        }

        /// <summary>
        /// Follows the same scheme as the load-chart helper, but takes the flag as its last
        /// parameter: a null list on either side returns the flag unchanged, unequal counts return
        /// false, and otherwise items are matched by index. It reads no instance state even though
        /// it is not static.
        /// </summary>
        private bool comparePermitAxleWgtDtoVos(List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos, List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos2, bool isSame)
        {
            if (permitAxleWgtDtoVos != null && permitAxleWgtDtoVos2 != null)
            {
                if (permitAxleWgtDtoVos.Count == permitAxleWgtDtoVos2.Count)
                {
                    for (int i = 0; i < permitAxleWgtDtoVos2.Count; i++)
                    {
                        // Every axle field from AxleNbr to ExceptionalBrdgFact is compared through
                        // ToString except EquipType, so values match only when their text forms
                        // are identical.
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].AxleNbr.ToString(), permitAxleWgtDtoVos2[i].AxleNbr.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].EquipType, permitAxleWgtDtoVos2[i].EquipType) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].ExceptionalLoad.ToString(), permitAxleWgtDtoVos2[i].ExceptionalLoad.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].InterAxleSpacing.ToString(), permitAxleWgtDtoVos2[i].InterAxleSpacing.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].MfgRating.ToString(), permitAxleWgtDtoVos2[i].MfgRating.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].NbrOfTires.ToString(), permitAxleWgtDtoVos2[i].NbrOfTires.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].NormalLoad.ToString(), permitAxleWgtDtoVos2[i].NormalLoad.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].ReducedLoad.ToString(), permitAxleWgtDtoVos2[i].ReducedLoad.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].ReqWgtPerAxle.ToString(), permitAxleWgtDtoVos2[i].ReqWgtPerAxle.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].TireRating.ToString(), permitAxleWgtDtoVos2[i].TireRating.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].TireWidth.ToString(), permitAxleWgtDtoVos2[i].TireWidth.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].NormalPvmntFact.ToString(), permitAxleWgtDtoVos2[i].NormalPvmntFact.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].NormalBrdgFact.ToString(), permitAxleWgtDtoVos2[i].NormalBrdgFact.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].ReducedPvmntFact.ToString(), permitAxleWgtDtoVos2[i].ReducedPvmntFact.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].ReducedBrdgFact.ToString(), permitAxleWgtDtoVos2[i].ReducedBrdgFact.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].AllPvmntWgt.ToString(), permitAxleWgtDtoVos2[i].AllPvmntWgt.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].AllBrdgWgt.ToString(), permitAxleWgtDtoVos2[i].AllBrdgWgt.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].GroupIndicator.ToString(), permitAxleWgtDtoVos2[i].GroupIndicator.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].GroupAllowableWgt.ToString(), permitAxleWgtDtoVos2[i].GroupAllowableWgt.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].NAxleGroupRatio.ToString(), permitAxleWgtDtoVos2[i].NAxleGroupRatio.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].RAxleGroupRatio.ToString(), permitAxleWgtDtoVos2[i].RAxleGroupRatio.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].EAxleGroupRatio.ToString(), permitAxleWgtDtoVos2[i].EAxleGroupRatio.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].ExceptionalPvmntFact.ToString(), permitAxleWgtDtoVos2[i].ExceptionalPvmntFact.ToString()) : isSame;
                        isSame = isSame ? StringUtil.equalsIgnoreCase(permitAxleWgtDtoVos[i].ExceptionalBrdgFact.ToString(), permitAxleWgtDtoVos2[i].ExceptionalBrdgFact.ToString()) : isSame;
                    }
                }
                else
                {
                    isSame = false;
                }
            }

            return isSame;
        }
        // Account
        public int AccountNbr { get; set; }
        public int ApplicationNbr { get; set; }
        public string PermitCd { get; set; }

        // section 1
        public string LegalName { get; set; }
        public string CompanyName { get; set; }
        public string ContactName { get; set; }
        public string ContactEmail { get; set; }
        public string PrimaryAssignUserName { get; set; }
        public string PrimaryAssignUserEmail { get; set; }
        // end section 1


        // section2
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string ViaRoute { get; set; }
        /// <summary>
        /// TotalDistance and TravelDate are stored as strings rather than numbers or dates, so
        /// nothing here parses or range-checks them.
        /// </summary>
        public string TotalDistance { get; set; }
        public string TravelDate { get; set; }

        public string LoadDesc { get; set; }

        public string OverallLength { get; set; }
        public string OverallWidth { get; set; }
        public string OverallHeight { get; set; }
        public string OverallWeight { get; set; }

        public string AxleDescription1 { get; set; }
        public string NormalAgvwr1 { get; set; }
        public string ReducedAgvwr1 { get; set; }
        public string ExceptionalAgvwr1 { get; set; }

        public string AxleDescription2 { get; set; }
        public string NormalAgvwr2 { get; set; }
        public string ReducedAgvwr2 { get; set; }
        public string ExceptionalAgvwr2 { get; set; }

        public string Conditions { get; set; }

        /// <summary>
        /// Setting this list or PermitAxleWgtDtoVos2 to null makes it match any list in the other
        /// summary.
        /// </summary>
        public List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos1 { get; set; }

        public List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos2 { get; set; }

        public List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos { get; set; }  // Load Configurations
        // end section2

    }
}
