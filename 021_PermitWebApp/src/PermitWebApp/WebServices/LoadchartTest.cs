/*
 * Holds load chart data as a plain set of auto-properties: lists of categories, load and equipment
 * types, plus strings and boolean flags for height, width, length, weight and equipment fields. It
 * has no constructor or logic, so every value comes from whoever fills it.
 */
using GenUtil.Dto.vo;
using GenUtil.Util;
using System.Collections.Generic;
using System.Web;

namespace PermitWebApp.WebServices
{
    public class LoadchartTest
    {
        /// <summary>
        /// The lists have no initializer, so they stay null until assigned, and readers must handle
        /// null.
        /// </summary>
        public List<string> LoadCatetories { get; set; }
        public List<string> subcategry { get; set; }
        public List<string> Loadtypes { get; set; }
        public List<string> EquipmentTypes { get; set; }
        /// <summary>
        /// With no constructor setting values, every bool starts as false and every string as null
        /// on a new instance.
        /// </summary>
        public bool HtaWidthCheckedF { get; set; }
        public string TwoLane { get; set; }
        public string MultiLane { get; set; }
        public bool HtaWidthEnableF { get; set; }
        public bool TwoLaneReadOnlyF { get; set; }
        public bool MultiLaneReadOnlyF { get; set; }
        public bool WidthFillableF { get; set; }
        public bool HtaHeightCheckedF { get; set; }
        public string MaxHeight { get; set; }
        public bool HtaHeightEnableF { get; set; }
        public bool MaxHeightReadOnlyF { get; set; }
        public bool HeightFillableF { get; set; }
        /// <summary>
        /// The Onclick members are strings, unlike the neighbouring bool flags.
        /// </summary>
        public string HtaHeightOnclick { get; set; }
        public bool HtaLengthCheckedF { get; set; }
        public string MaxLoadLength { get; set; }
        public bool HtaLengthEnableF { get; set; }
        public bool MaxLoadLengthReadOnlyF { get; set; }
        public bool LengthFillableF { get; set; }
        public string HtaLengthOnclick { get; set; }
        public bool HtaWeightEnableF { get; set; }
        public bool StdAnnualEnableF { get; set; }
        public bool SpecialWtsEnableF { get; set; }
        public bool EnhanceWtsEnableF { get; set; }
        public string HtaWeightOnclick { get; set; }
        public string StdAnnualOnclick { get; set; }
        public string SpecialWtsOnclick { get; set; }
        public bool IsOnlyOneWeigth { get; set; }
        /// <summary>
        /// Loadid is held as a string, not a number.
        /// </summary>
        public string Loadid { get; set; }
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
        public string AuthorizingLoadDesc { get; set; }
        /// <summary>
        /// The plain, E and F descriptions are separate strings; nothing in the class keeps them
        /// consistent.
        /// </summary>
        public string AuthorizingLoadDescE { get; set; }
        public string AuthorizingLoadDescF { get; set; }
        public bool otherEquipmentTextVisible { get; set; }
        public string otherEquipmentTextVal { get; set; }
        public bool otherLoadTextVisible { get; set; }
        public string PermitCd { get; set; }
        /// <summary>
        /// Unlike the other members ending in F, CommercialVehicleF is a string, so it can hold
        /// null or any text rather than only true or false.
        /// </summary>
        public string CommercialVehicleF { get; set; }
        public string RearOverHangForTowedDevice { get; set; }




    }
}
