using System.Collections.Generic;
using System.Web;

namespace Utility.Standard.Vo.IRP
{
    /// <summary>
    /// Purpose : Defining a model view class to bind Hand calculator view context.
    /// </summary>
    public class HandCalculatorVo
    {
        /// <summary>
        /// Gets or sets AccountNo.
        /// </summary>
        public int AccountNo { get; set; }

        /// <summary>
        /// Gets or sets FleetNbr.
        /// </summary>
        public short FleetNbr { get; set; }

        /// <summary>
        /// Gets or sets FltExpMonth.
        /// </summary>
        public short FltExpMonth { get; set; }

        /// <summary>
        /// Gets or sets FltExpYear.
        /// </summary>
        public short FltExpYear { get; set; }

        /// <summary>
        /// Gets or sets SupplementNo.
        /// </summary>
        public short SupplementNo { get; set; }

        /// <summary>
        /// Gets or sets VehicleList
        /// Desc:To Bind Vehicle list.
        /// </summary>
        public List<SelectListItemVo> SelVehList { get; set; }

        /// <summary>
        /// Gets or sets SelectedVehicle.
        /// </summary>
        public string SelectedVehicle { get; set; }

        /// <summary>
        /// Gets or sets DisplayKeyValue.
        /// </summary>
        public string DisplayKeyValue { get; set; }

        /// <summary>
        /// Gets or sets TableHtmlString.
        /// </summary>
        public string TableHtmlString { get; set; }

        /// <summary>
        /// Gets or sets ShowCalcQueryPanel.
        /// </summary>
        public bool ShowCalcQueryPanel { get; set; }
    }
}
