/*
 * Holds the admin-editable settings for a series of checks as one flat object. For each named
 * group it carries English and French message text plus min and/or max value strings, and for the
 * two distance settings it carries a distance and three day counts. Every setting except the flags
 * is a string property with a DataAnnotations Display attribute, whose Name is a key resolved
 * against AppResources. Each also has the project's max-length attribute, and the numeric ones add
 * a text-filter attribute, so the input limits live on the properties rather than in code. Twenty
 * boolean flags at the end start true in the constructor and can be switched off one by one
 * afterward. Nothing here parses, compares or stores values; callers read and write the properties
 * directly.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OO.Admin
{
    /// <summary>
    /// Every threshold is a string, so an untouched property is null rather than zero, and a
    /// consumer must parse it before comparing. Nothing in this class stops a Min from being larger
    /// than its Max. Most groups run English message, Min, French message, Max. Axle SPC Config,
    /// PvmtFact, Unit Loading and Group Loading have only a Max, and Ld Destined has a single value
    /// with a length argument of 1. HeightMinValue is the only property using SignedDecimalNumbers;
    /// every other numeric field uses DecimalNumbers. Display keys repeat across groups
    /// (lblMinValue on every Min, for example), so a label alone does not identify its group.
    /// </summary>
    public class LogicCheckConfigurationVM : OOBaseViewModel
    {
        #region Length of Vehicle
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string LengthMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string LengthMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string LengthMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string LengthMaxValue { get; set; }
        #endregion

        #region Width of Vehicle
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string WidthMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string WidthMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string WidthMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string WidthMaxValue { get; set; }
        #endregion

        #region Height of Vehicle
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string HeightMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        public string HeightMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string HeightMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string HeightMaxValue { get; set; }
        #endregion

        #region Height of Vehicle FBT
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string HeightFbtMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string HeightFbtMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string HeightFbtMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string HeightFbtMaxValue { get; set; }
        #endregion

        #region Weight of Vehicle
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string WgtMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string WgtMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string WgtMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string WgtMaxValue { get; set; }
        #endregion

        #region Ld Wgt Exceed Hta
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string LdWgtExceedHtaMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string LdWgtExceedHtaMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string LdWgtExceedHtaMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string LdWgtExceedHtaMaxValue { get; set; }
        #endregion

        #region No of Tiers
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string NoTiersMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string NoTiersMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string NoTiersMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string NoTiersMaxValue { get; set; }
        #endregion

        #region Rear Overhang
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string RearOverhangMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string RearOverhangMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string RearOverhangMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string RearOverhangMaxValue { get; set; }
        #endregion

        #region Ld Destined
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string LdDestinedMsgEnglish { get; set; }

        /// <summary>
        /// Days
        /// </summary>
        [Display(Name = "lblValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(1)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string LdDestinedValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string LdDestinedMsgFrench { get; set; }
        #endregion

        #region Axle SPC Config
        #region ADESG
        /// <summary>
        /// First of the eight sub-groups under Axle SPC Config. Its properties carry the suffix 6,
        /// and the suffixes run without gaps up to 13. Code that addresses these properties by
        /// number therefore uses 6–13, not 1–8. The message keeps the 255 limit that every message
        /// property in the class shares.
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgEnglish6 { get; set; }

        /// <summary>
        /// Each axle sub-group has one Max threshold and no Min, unlike Length, Width and the other
        /// four-property groups. The length argument here is 5, with the unsigned DecimalNumbers
        /// filter. If the limit counts characters, as its name reads, "12.75" fits and "123.45"
        /// (six characters) does not.
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string AxleConfMaxValue6 { get; set; }

        /// <summary>
        /// French counterpart of AxleConfMsgEnglish6, with the same 255 limit. The two messages are
        /// independent strings, so either one can be set while the other stays null; nothing here
        /// copies one into the other.
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgFrench6 { get; set; }
        #endregion
       #region ANSGC
        /// <summary>
        /// Suffix 7 belongs to the ANSGC sub-group. The surrounding region name is the only thing
        /// in this class that ties the number to the sub-group, so renumbering a property breaks
        /// that link silently.
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgEnglish7 { get; set; }

        /// <summary>
        /// Uses the same 5 limit and DecimalNumbers filter as every other AxleConfMaxValue. Each
        /// property has its own attribute instances, so raising this one's limit leaves the other
        /// seven sub-groups unchanged.
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string AxleConfMaxValue7 { get; set; }

        /// <summary>
        /// Shares the Display key lblMessageFrench with every French message in the class. The
        /// rendered label is identical to the others, and only placement distinguishes it.
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgFrench7 { get; set; }
        #endregion       
        #region ALGSBWN
        /// <summary>
        /// Sub-group with suffix 8. Like the other axle sub-groups it has exactly three properties
        /// (English message, Max, French message) in that order.
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgEnglish8 { get; set; }

        /// <summary>
        /// Threshold string for suffix 8. Because it is a string, a blank entry and an explicit "0"
        /// are different states that any consumer must handle separately.
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string AxleConfMaxValue8 { get; set; }

        /// <summary>
        /// French message for suffix 8. Its 255 limit matches the English side, so a translation
        /// longer than its source can be rejected even though the English text fit.
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgFrench8 { get; set; }
        #endregion
        #region ALGSBSN
        /// <summary>
        /// Sub-group with suffix 9. Its region name differs from the previous one only in its last
        /// letters, so the suffix is the reliable way to tell the two apart in code.
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgEnglish9 { get; set; }

        /// <summary>
        /// Max threshold for suffix 9. It uses the DecimalNumbers filter, not the signed one, which
        /// matches every axle value and differs only from HeightMinValue.
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string AxleConfMaxValue9 { get; set; }

        /// <summary>
        /// French text for suffix 9, independent of AxleConfMsgEnglish9. Clearing one does not
        /// clear the other.
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgFrench9 { get; set; }
        #endregion
        #region ALSSAM
        /// <summary>
        /// Sub-group with suffix 10, the first two-digit suffix. Any ordering of these properties
        /// by name as text would place 10–13 before 6–9.
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgEnglish10 { get; set; }

        /// <summary>
        /// Max threshold for suffix 10. It has the same 5 limit as the Length, Width and Height
        /// thresholds, which is narrower than the 10 used by the Ld Wgt Exceed Hta, Tire Rating and
        /// ReqWgt groups.
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string AxleConfMaxValue10 { get; set; }

        /// <summary>
        /// French message for suffix 10. It keeps the 255 limit and, like all message properties,
        /// has no text filter, so any characters are accepted.
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgFrench10 { get; set; }
        #endregion
        #region AWGGGDUO
        /// <summary>
        /// Sub-group with suffix 11. Its structure is identical to suffixes 6–10, so a change to
        /// one sub-group's attributes usually has to be repeated across all eight.
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgEnglish11 { get; set; }

        /// <summary>
        /// Max threshold for suffix 11. Nothing in this class gives it a default; a new instance
        /// leaves it null until a caller assigns a value.
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string AxleConfMaxValue11 { get; set; }

        /// <summary>
        /// French message for suffix 11, shown under the same lblMessageFrench key as its siblings.
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgFrench11 { get; set; }
        #endregion
        #region AWGSAENA
        /// <summary>
        /// Sub-group with suffix 12, the second-to-last under Axle SPC Config.
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgEnglish12 { get; set; }

        /// <summary>
        /// Max threshold for suffix 12. It has the same 5 limit and DecimalNumbers filter as the
        /// rest, so a negative value cannot pass the filter the way HeightMinValue's signed filter
        /// allows.
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string AxleConfMaxValue12 { get; set; }

        /// <summary>
        /// French message for suffix 12. It pairs with AxleConfMsgEnglish12 by suffix only; no code
        /// here relates the two.
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgFrench12 { get; set; }
        #endregion
        #region LGSSAM
        /// <summary>
        /// Last axle sub-group, suffix 13. Its region name, unlike the seven before it, does not
        /// start with "A", but it sits inside the same Axle SPC Config region and follows the same
        /// three-property layout.
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgEnglish13 { get; set; }

        /// <summary>
        /// Max threshold for suffix 13, the highest axle suffix. The next region, PvmtFact, drops
        /// the numeric suffix and returns to named properties.
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string AxleConfMaxValue13 { get; set; }

        /// <summary>
        /// French message for suffix 13. It closes both the LGSSAM region and the enclosing Axle
        /// SPC Config region.
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleConfMsgFrench13 { get; set; }
        #endregion
        #endregion

        #region PvmtFact
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string PvmtFactMsgEnglish { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string PvmtFactMaxValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string PvmtFactMsgFrench { get; set; }
        #endregion

        #region Unit Loading
        #region ADE
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string UnitLoadingMsgEnglish1 { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string UnitLoadingMaxValue1 { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string UnitLoadingMsgFrench1 { get; set; }
        #endregion
        #region ESG
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string UnitLoadingMsgEnglish2 { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string UnitLoadingMaxValue2 { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string UnitLoadingMsgFrench2 { get; set; }
        #endregion
        #region GSB
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string UnitLoadingMsgEnglish3 { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string UnitLoadingMaxValue3 { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string UnitLoadingMsgFrench3 { get; set; }
        #endregion
        #region BWG
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string UnitLoadingMsgEnglish4 { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string UnitLoadingMaxValue4 { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string UnitLoadingMsgFrench4 { get; set; }
        #endregion
        #endregion

        #region Group Loading
        #region ESG
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string GrpLoadingMsgEnglish2 { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string GrpLoadingMaxValue2 { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string GrpLoadingMsgFrench2 { get; set; }
        #endregion
        #region GSB
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string GrpLoadingMsgEnglish3 { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string GrpLoadingMaxValue3 { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string GrpLoadingMsgFrench3 { get; set; }
        #endregion
        #region BWG
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string GrpLoadingMsgEnglish4 { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string GrpLoadingMaxValue4 { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string GrpLoadingMsgFrench4 { get; set; }
        #endregion
        #endregion

        #region Total Dist
        /// <summary>
        /// DistTravel
        /// </summary>
        [Display(Name = "lblDistTravel", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string WithinDist { get; set; }

        /// <summary>
        /// Days
        /// </summary>
        [Display(Name = "lblNoOfDays", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string NoOfDays1 { get; set; }

        /// <summary>
        /// Days
        /// </summary>
        [Display(Name = "lblNoOfDaysForSummer", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string NoOfDays2 { get; set; }

        /// <summary>
        /// Days
        /// </summary>
        [Display(Name = "lblNoOfDaysForEastern", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string NoOfDays3 { get; set; }
        #endregion

        /// <summary>
        /// Total Dist
        /// </summary>
        [Display(Name = "lblDistTravel", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string BorderDist { get; set; }

        /// <summary>
        /// Days
        /// </summary>
        [Display(Name = "lblNoOfDays", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string NoOfDaysB1 { get; set; }

        /// <summary>
        /// Days
        /// </summary>
        [Display(Name = "lblNoOfDaysForSummer", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string NoOfDaysB2 { get; set; }

        /// <summary>
        /// Days
        /// </summary>
        [Display(Name = "lblNoOfDaysForEastern", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string NoOfDaysB3 { get; set; }

        #region Reduced Wgt
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string WgtRMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string WgtRMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string WgtRMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string WgtRMaxValue { get; set; }
        #endregion

        #region Manf CAPCT
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string ManfCapctMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string ManfCapctMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string ManfCapctMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string ManfCapctMaxValue { get; set; }
        #endregion

        #region Tire Width
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string TireWidthMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(6)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string TireWidthMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string TireWidthMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(6)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string TireWidthMaxValue { get; set; }
        #endregion
        #region Tire Rating
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string TireRatingMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string TireRatingMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string TireRatingMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string TireRatingMaxValue { get; set; }
        #endregion

        #region ReqWgt
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string ReqWgtMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string ReqWgtMinvalue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string ReqWgtMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string ReqWgtMaxValue { get; set; }
        #endregion

        #region ReqWgtR
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string ReqWgtRMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string ReqWgtRMinvalue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string ReqWgtRMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string ReqWgtRMaxvalue { get; set; }
        #endregion

        #region AxleSpc
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleSpcMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string AxleSpcMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleSpcMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string AxleSpcMaxValue { get; set; }
        #endregion

        #region LdWgtWithinHta
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string LdWgtWithinHtaMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string LdWgtWithinHtaMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string LdWgtWithinHtaMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string LdWgtWithinHtaMaxValue { get; set; }
        #endregion

        #region AxleSpcExceed
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleSpcExceedMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string AxleSpcExceedMinValue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string AxleSpcExceedMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string AxleSpcExceedMaxValue { get; set; }
        #endregion

        #region ReqWgtE
        /// <summary>
        /// Message - English
        /// </summary>
        [Display(Name = "lblMessageEnglish", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string ReqWgtEMsgEnglish { get; set; }

        /// <summary>
        /// Min Value
        /// </summary>
        [Display(Name = "lblMinValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public string ReqWgtEMinvalue { get; set; }

        /// <summary>
        /// Message - French
        /// </summary>
        [Display(Name = "lblMessageFrench", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]//WELDEVIK-3212
        public string ReqWgtEMsgFrench { get; set; }

        /// <summary>
        /// Max Value
        /// </summary>
        [Display(Name = "lblMaxValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public string ReqWgtEMaxvalue { get; set; }
        #endregion

        #region Panael Hide and show
        /// <summary>
        /// pnlLengthSec
        /// </summary>
        public bool pnlLengthSec { get; set; }

        /// <summary>
        /// pnlWidthSec
        /// </summary>
        public bool pnlWidthSec { get; set; }

        /// <summary>
        /// pnlHeightSec
        /// </summary>
        public bool pnlHeightSec { get; set; }

        /// <summary>
        /// pnlWgtSec
        /// </summary>
        public bool pnlWgtSec { get; set; }

        /// <summary>
        /// pnlWeightSec
        /// </summary>
        public bool pnlWeightSec { get; set; }

        /// <summary>
        /// pnlWgtChartSec
        /// </summary>
        public bool pnlWgtChartSec { get; set; }

        /// <summary>
        /// pnlOverhangSec
        /// </summary>
        public bool pnlOverhangSec { get; set; }

        /// <summary>
        /// pnlLdDestinedSec
        /// </summary>
        public bool pnlLdDestinedSec { get; set; }

        /// <summary>
        /// pnlBFHeader
        /// </summary>
        public bool pnlBFHeader { get; set; }

        /// <summary>
        /// pnlAGVWRSec
        /// </summary>
        public bool pnlAGVWRSec { get; set; }

        /// <summary>
        /// pnlPvmtFactSec
        /// </summary>
        public bool pnlPvmtFactSec { get; set; }

        /// <summary>
        /// pnlAxleUnitLoadingSec
        /// </summary>
        public bool pnlAxleUnitLoadingSec { get; set; }

        /// <summary>
        /// pnlAxleGroupLoadingSec
        /// </summary>
        public bool pnlAxleGroupLoadingSec { get; set; }

        /// <summary>
        /// pnlTDist
        /// </summary>
        public bool pnlTDist { get; set; }

        /// <summary>
        /// pnlTotalDist
        /// </summary>
        public bool pnlTotalDist { get; set; }

        /// <summary>
        /// pnlTotalDistBorder
        /// </summary>
        public bool pnlTotalDistBorder { get; set; }

        /// <summary>
        /// First of four tr flags. Unlike the pnl flags above, they carry no summary, but they sit
        /// in the same show/hide region and the constructor also sets them true.
        /// </summary>
        public bool trIntrAxlSpcExceedHta { get; set; }

        /// <summary>
        /// Separate from trReducedLoad and from every pnl flag. Assigning false here changes only
        /// this property.
        /// </summary>
        public bool trExceptionalLoad { get; set; }

        /// <summary>
        /// Independent boolean, starting true through the constructor. The Reduced Wgt string
        /// properties keep their values whatever this flag holds.
        /// </summary>
        public bool trReducedLoad { get; set; }

        /// <summary>
        /// Last of the twenty flags. Its name echoes the Height of Vehicle FBT region, but no code
        /// in this class connects the flag to those four properties.
        /// </summary>
        public bool trHeightForFbt { get; set; }
        #endregion

        /// <summary>
        /// Without this constructor every bool would default to false. Setting all twenty to true
        /// means a new instance has every flag on, and a caller turns flags off by assigning false
        /// afterward. An object initializer does this too, because it runs after this body. Every
        /// string property is left null, so no threshold or message has a default value.
        /// </summary>
        public LogicCheckConfigurationVM()
        {
            // pnlLengthSec starts true. Setting it false later does not clear or change
            // LengthMsgEnglish, LengthMinValue or the other Length properties.
            this.pnlLengthSec = true;
            // pnlWidthSec starts true, independent of the Width of Vehicle values, which stay null
            // until assigned.
            this.pnlWidthSec = true;
            // pnlHeightSec starts true. It is a different flag from trHeightForFbt, so each must
            // be assigned separately.
            this.pnlHeightSec = true;
            // pnlWgtSec and pnlWeightSec, set on the next line, are distinct properties. Turning
            // one off leaves the other true.
            this.pnlWgtSec = true;
            // pnlWeightSec starts true independently of pnlWgtSec, set just above.
            this.pnlWeightSec = true;
            // pnlWgtChartSec starts true. A caller wanting it off must assign false after
            // construction.
            this.pnlWgtChartSec = true;
            // pnlOverhangSec starts true. The Rear Overhang strings are unaffected by its value.
            this.pnlOverhangSec = true;
            // pnlLdDestinedSec starts true. LdDestinedValue, which has a length argument of 1,
            // stays null regardless.
            this.pnlLdDestinedSec = true;
            // pnlBFHeader starts true, like every other flag. Its name matches no string group in
            // this class.
            this.pnlBFHeader = true;
            // pnlAGVWRSec starts true. Its name matches no region in this class.
            this.pnlAGVWRSec = true;
            // pnlPvmtFactSec starts true. The PvmtFact group it sits beside in name has only a Max
            // value.
            this.pnlPvmtFactSec = true;
            // pnlAxleUnitLoadingSec starts true, separately from pnlAxleGroupLoadingSec on the
            // next line.
            this.pnlAxleUnitLoadingSec = true;
            // pnlAxleGroupLoadingSec starts true. The Group Loading properties use suffixes 2–4,
            // matching the ESG, GSB and BWG sub-groups of Unit Loading.
            this.pnlAxleGroupLoadingSec = true;
            // pnlTDist and pnlTotalDist, set on the next line, are separate flags, and both must
            // be set to false to turn both off.
            this.pnlTDist = true;
            // pnlTotalDist starts true. WithinDist and NoOfDays1–3 are strings with limits of 10
            // and 2 and are untouched here.
            this.pnlTotalDist = true;
            // pnlTotalDistBorder starts true. Its name echoes BorderDist and NoOfDaysB1–B3, but no
            // code here connects them.
            this.pnlTotalDistBorder = true;
            // trIntrAxlSpcExceedHta starts true, like the other three tr flags set below.
            this.trIntrAxlSpcExceedHta = true;
            // trExceptionalLoad starts true. The ReqWgtE thresholds, the only properties carrying
            // cIsAmount, keep their own values.
            this.trExceptionalLoad = true;
            // trReducedLoad starts true, independent of the Reduced Wgt group's strings.
            this.trReducedLoad = true;
            // trHeightForFbt is the last assignment. After it, all twenty boolean properties
            // declared in this class are true.
            this.trHeightForFbt = true;
        }
    }
}
