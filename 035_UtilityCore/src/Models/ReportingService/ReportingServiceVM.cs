/*
 * View model for a reporting service provider's contact, address and power-of-attorney details. It
 * maps field by field to and from ReportingServiceVo. The constructor copies a Vo into the model,
 * and ToReportingServiceVo builds a new Vo from the model's current values. The provider dropdown
 * is converted between SelectListItem and its Vo form in each direction. Display, mask, length,
 * format and range attributes on the properties describe how the view renders and validates each
 * input.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Utility.Standard.Vo.IRP;
using Utility.Core.Extensions;
using Utility.Core.Util;

namespace Utility.Core.Models.ReportingService
{
    public class ReportingServiceVM : BaseViewModel
    {
        /// <summary>
        /// The parameterless constructor lets MVC model binding create the model from a posted form
        /// before it fills the properties.
        /// </summary>
        public ReportingServiceVM() { }
        /// <summary>
        /// Copies each mapped value from the Vo into this model. A null argument throws
        /// NullReferenceException on the first access. ServiceProviderList goes through the
        /// ToSelectListItems extension, so what happens when the Vo's list is null depends on that
        /// extension.
        /// </summary>
        public ReportingServiceVM(ReportingServiceVo reportingServiceVo)
        {
            this.ServiceProviderID = reportingServiceVo.ServiceProviderID;
            this.EmailID = reportingServiceVo.EmailID;
            this.Street1 = reportingServiceVo.Street1;
            this.Street2 = reportingServiceVo.Street2;
            this.City = reportingServiceVo.City;
            this.ZipCode = reportingServiceVo.ZipCode;
            this.Country = reportingServiceVo.Country;
            this.Jur = reportingServiceVo.Jur;
            this.PhoneNo = reportingServiceVo.PhoneNo;
            this.PhoneExt = reportingServiceVo.PhoneExt;
            this.Fax = reportingServiceVo.Fax;
            this.DBAName = reportingServiceVo.DBAName;
            this.LegalName = reportingServiceVo.LegalName;
            this.IsViewMode = reportingServiceVo.IsViewMode;
            this.ServiceProviderList = reportingServiceVo.ServiceProviderList.ToSelectListItems();
            this.checkedPwrattoony = reportingServiceVo.checkedPwrattoony;
            this.PowerOfAttEffDate = reportingServiceVo.PowerOfAttEffDate;
            this.PowerOfAttExpDate = reportingServiceVo.PowerOfAttExpDate;
            this.index = reportingServiceVo.index;
            this.ParentPropName = reportingServiceVo.ParentPropName;
            this.hfPowerOfAttEffDate = reportingServiceVo.hfPowerOfAttEffDate;
            this.hfPowerOfAttExpDate = reportingServiceVo.hfPowerOfAttExpDate;
        }
        /// <summary>
        /// Builds a new Vo from this model, copying the same properties the constructor reads. The
        /// two mappings must be kept in step when a property is added, or that value is lost on the
        /// way through the model.
        /// </summary>
        public ReportingServiceVo ToReportingServiceVo()
        {
            ReportingServiceVo reportingServiceVo = new ReportingServiceVo();
            reportingServiceVo.ServiceProviderID = this.ServiceProviderID;
            reportingServiceVo.EmailID = this.EmailID;
            reportingServiceVo.Street1 = this.Street1;
            reportingServiceVo.Street2 = this.Street2;
            reportingServiceVo.City = this.City;
            reportingServiceVo.ZipCode = this.ZipCode;
            reportingServiceVo.Country = this.Country;
            reportingServiceVo.Jur = this.Jur;
            reportingServiceVo.PhoneNo = this.PhoneNo;
            reportingServiceVo.PhoneExt = this.PhoneExt;
            reportingServiceVo.Fax = this.Fax;
            reportingServiceVo.DBAName = this.DBAName;
            reportingServiceVo.LegalName = this.LegalName;
            reportingServiceVo.IsViewMode = this.IsViewMode;
            // This reverses the conversion made in the constructor and turns the dropdown items
            // back into their Vo form.
            reportingServiceVo.ServiceProviderList = this.ServiceProviderList.ToSelectListItemVos();
            reportingServiceVo.checkedPwrattoony = this.checkedPwrattoony;
            reportingServiceVo.PowerOfAttEffDate = this.PowerOfAttEffDate;
            reportingServiceVo.PowerOfAttExpDate = this.PowerOfAttExpDate;
            reportingServiceVo.index = this.index;
            reportingServiceVo.ParentPropName = this.ParentPropName;
            reportingServiceVo.hfPowerOfAttEffDate = this.hfPowerOfAttEffDate;
            reportingServiceVo.hfPowerOfAttExpDate = this.hfPowerOfAttExpDate;
            return reportingServiceVo;
        }
        public string ServiceProviderID { get; set; }
        /// <summary>
        /// The maximum-length attribute caps the e-mail input at 100 characters.
        /// </summary>
        [cTextBoxMaxlength(100)]
        public string EmailID { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// County is read or written by neither mapping, so its value does not pass to or from the
        /// Vo.
        /// </summary>
        public string County { get; set; }
        public string Jur { get; set; }
        /// <summary>
        /// The phone mask applies a pattern to the input, and the length validator checks the entry
        /// against the length that mask requires.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblBusinessPhone", ResourceType = typeof(AppResources))]
        public string PhoneNo { get; set; }
        public string PhoneExt { get; set; }
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        public string Fax { get; set; }
        public string DBAName { get; set; }
        public string LegalName { get; set; }
        public bool IsViewMode { get; set; }
        public List<SelectListItem> ServiceProviderList { get; set; }
        public bool checkedPwrattoony { get; set; }
        /// <summary>
        /// Both power-of-attorney dates are plain strings rather than DateTime values. Their
        /// attributes limit the input to a date length, apply a date mask, check the mask length
        /// and date format, and apply a date range.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblPowerOfAttEffDate", ResourceType = typeof(AppResources))]
        public string PowerOfAttEffDate { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblPowerOfAttExpDate", ResourceType = typeof(AppResources))]
        public string PowerOfAttExpDate { get; set; }
        public int index { get; set; }
        public string ParentPropName { get; set; }
        public string hfPowerOfAttEffDate { get; set; }
        public string hfPowerOfAttExpDate { get; set; }
    }
}
