/*
 * Holds load chart state as public auto-properties with no logic of its own: string lists for load
 * categories, subcategories, load types and equipment types, plus boolean flags and text values
 * grouped around width, height, length and weight. Nothing here validates the values or ties one
 * flag to another, so whoever fills the object keeps them consistent.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.OO
{
    public class AnnualLoadChart
    {
        /// <summary>
        /// Properties declaration
        /// </summary>

        public List<string> LoadCatetories { get; set; }
        public List<string> subcategry { get; set; }
        public List<string> Loadtypes { get; set; }
        public List<string> EquipmentTypes { get; set; }
        /// <summary>
        /// Every bool flag defaults to false, so each Checked, Enable, ReadOnly and Fillable flag
        /// is off on a new instance.
        /// </summary>
        public bool HtaWidthCheckedF { get; set; }
        /// <summary>
        /// TwoLane, MultiLane, MaxHeight and MaxLoadLength are held as strings, so no number format
        /// or range is enforced here.
        /// </summary>
        public String TwoLane { get; set; }
        public String MultiLane { get; set; }
        public bool HtaWidthEnableF { get; set; }
        public bool TwoLaneReadOnlyF { get; set; }
        public bool MultiLaneReadOnlyF { get; set; }
        public bool WidthFillableF { get; set; }
        public bool HtaHeightCheckedF { get; set; }
        public String MaxHeight { get; set; }
        public bool HtaHeightEnableF { get; set; }
        public bool MaxHeightReadOnlyF { get; set; }
        public bool HeightFillableF { get; set; }
        public String HtaHeightOnclick { get; set; }
        public bool HtaLengthCheckedF { get; set; }
        public String MaxLoadLength { get; set; }
        public bool HtaLengthEnableF { get; set; }
        public bool MaxLoadLengthReadOnlyF { get; set; }
        public bool LengthFillableF { get; set; }
        public String HtaLengthOnclick { get; set; }
        public bool HtaWeightEnableF { get; set; }
        public bool StdAnnualEnableF { get; set; }
        public bool SpecialWtsEnableF { get; set; }
        public String HtaWeightOnclick { get; set; }
        public String StdAnnualOnclick { get; set; }
        public String SpecialWtsOnclick { get; set; }
        public bool IsOnlyOneWeigth { get; set; }
        public String Loadid { get; set; }
        public bool OtherEnableF { get; set; }
        public bool MakeReadOnlyF { get; set; }
        public bool ModelNoReadOnlyF { get; set; }
        public bool SerialNoReadOnlyF { get; set; }
        public bool UnitNoReadOnlyF { get; set; }
        public bool VinReadOnlyF { get; set; }
        public bool VCENbrANReadOnlyF { get; set; }
        public bool NoOfAxleF { get; set; }
        public bool RearOverhangReadOnlyF { get; set; }
        public bool NoOfAxleOfBoomDollyReadOnlyF { get; set; }
        /// <summary>
        /// Three separate description strings are kept; none is derived from another here.
        /// </summary>
        public String AuthorizingLoadDesc { get; set; }
        public String AuthorizingLoadDescE { get; set; }
        public String AuthorizingLoadDescF { get; set; }
        public Boolean otherEquipmentTextVisible { get; set; }
        public String otherEquipmentTextVal { get; set; }
        public bool otherLoadTextVisible { get; set; }

    }
}
