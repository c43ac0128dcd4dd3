/*
 * Maps a hand calculator view model to and from HandCalculatorVo. The value-object constructor and
 * toHandCalculatorVo copy the same ten fields in opposite directions. SelVehList is converted
 * through the ToSelectListItems and ToSelectListItemVos extensions. HandCalcSectionVMList,
 * HandCalcSections, FeeDllVersion and SupplementType are never copied, so they do not survive a
 * round trip. HandCalcSections groups HandCalcSectionVM rows under a header key.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.Util;
using Utility.Standard.Vo.IRP;
using System.Collections.Generic;

namespace Utility.Core.Models.HandCalculator
{
    public class HandCalculatorVM : BaseViewModel
    {
        /// <summary>
        /// The parameterless constructor lets ASP.NET Core model binding create the object. It
        /// leaves every list null.
        /// </summary>
        public HandCalculatorVM()
        {
        }

        /// <summary>
        /// Reads handCalculatorVo directly, so the argument must not be null. SelVehList is
        /// converted rather than shared.
        /// </summary>
        public HandCalculatorVM(HandCalculatorVo handCalculatorVo)
        {
            this.AccountNo = handCalculatorVo.AccountNo;
            this.DisplayKeyValue = handCalculatorVo.DisplayKeyValue;
            this.FleetNbr = handCalculatorVo.FleetNbr;
            this.FltExpMonth = handCalculatorVo.FltExpMonth;
            this.FltExpYear = handCalculatorVo.FltExpYear;
            this.SupplementNo = handCalculatorVo.SupplementNo;
            this.SelVehList = handCalculatorVo.SelVehList.ToSelectListItems();
            this.SelectedVehicle = handCalculatorVo.SelectedVehicle;
            this.TableHtmlString = handCalculatorVo.TableHtmlString;
            this.ShowCalcQueryPanel = handCalculatorVo.ShowCalcQueryPanel;
        }

        /// <summary>
        /// Builds a fresh value object each call. Only the ten mirrored fields are set, and the
        /// others keep their defaults.
        /// </summary>
        public HandCalculatorVo toHandCalculatorVo()
        {
            HandCalculatorVo handCalculatorVo = new HandCalculatorVo();
            handCalculatorVo.AccountNo = this.AccountNo;
            handCalculatorVo.DisplayKeyValue = this.DisplayKeyValue;
            handCalculatorVo.FleetNbr = this.FleetNbr;
            handCalculatorVo.FltExpMonth = this.FltExpMonth;
            handCalculatorVo.FltExpYear = this.FltExpYear;
            handCalculatorVo.SupplementNo = this.SupplementNo;
            handCalculatorVo.SelVehList = this.SelVehList.ToSelectListItemVos();
            handCalculatorVo.SelectedVehicle = this.SelectedVehicle;
            handCalculatorVo.TableHtmlString = this.TableHtmlString;
            handCalculatorVo.ShowCalcQueryPanel = this.ShowCalcQueryPanel;

            return handCalculatorVo;
        }

        /// <summary>
        /// Nine digits fit in int, since 999,999,999 is below 2,147,483,647.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int AccountNo { get; set; }

        /// <summary>
        /// These short fields are capped at 3, 2, 4 and 3 digits. Even 9999 stays well under the
        /// short limit of 32,767.
        /// </summary>
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public short FleetNbr { get; set; }

        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public short FltExpMonth { get; set; }

        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public short FltExpYear { get; set; }

        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public short SupplementNo { get; set; }


        public List<SelectListItem> SelVehList { get; set; }
        public string SelectedVehicle { get; set; }
        public string DisplayKeyValue { get; set; }
        public string TableHtmlString { get; set; }
        public bool ShowCalcQueryPanel { get; set; }
        /// <summary>
        /// A flat row list, while HandCalcSections below holds the same row type grouped by
        /// HeaderKey.
        /// </summary>
        public List<HandCalcSectionVM> HandCalcSectionVMList { get; set; }
        public List<HandCalcSections> HandCalcSections { get; set; }
        public string FeeDllVersion { get; set; }

        public string SupplementType { get; set; }
    }

    public class HandCalcSectionVM
    {
        /// <summary>
        /// IsHeader and IsFinalRow mark special rows. keyValuePair holds the row's two strings.
        /// </summary>
        public bool IsHeader { get; set; }
        public bool IsFinalRow { get; set; }

        public KeyValuePair<string,string> keyValuePair { get; set; }
    }

    public class HandCalcSections
    {
        public string HeaderKey { get; set; }
        public List<HandCalcSectionVM> ChildItems { get; set; }
    }
}
