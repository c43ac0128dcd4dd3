/*
 * Backs an ad hoc query screen: query text, a saved-query picker, a row limit, a nickname for
 * saving, panel-visibility flags and a DataSet describing the result grid. The AdHocVo constructor
 * and ToAdHocVo copy the same eleven scalar properties in opposite directions, so the view model
 * can pass to code that works with AdHocVo and come back. SelectQueryList and GridStruct are left
 * null by the AdHocVo constructor and are not carried by ToAdHocVo.
 */
using System.Collections.Generic;
using System.Data;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models.AdHoc
{
    public class AdHocVM : BaseViewModel
    {
        [Display(ResourceType = typeof(AppResources), Name = "lblSqlQuery")]
        public string? QueryTxt { get; set; }
        public string? lblQueryTxt { get; set; }
        public string? SelectedQuery { get; set; }
        public List<SelectListItem>? SelectQueryList { get; set; }
        public DataSet? GridStruct { get; set; }
        /// <summary>
        /// The row count is text of at most three characters, so with digits only the largest value
        /// is 999; any numeric conversion happens in the code that reads it.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(3)]
        public string? NoOfRows { get; set; }
        public bool isDisplayGrid { get; set; }
        [cTextBoxMaxlength(100)]
        public string? NickName { get; set; }
        public bool IsNewRecord { get; set; }
        public bool IsMainPnlVisible { get; set; }
        public bool IsSavePnlVisible { get; set; }
        public bool IsDelePnlVisible { get; set; }
        public string? hiddenSelectedQuery { get; set; }

        /// <summary>
        /// Parameterless constructor that model binding uses when it creates the object from a
        /// posted form.
        /// </summary>
        public AdHocVM()
        {

        }

        /// <summary>
        /// Copies each field from model, which must not be null or the first property read throws.
        /// </summary>
        public AdHocVM(AdHocVo model)
        {
            this.QueryTxt = model.QueryTxt;
            this.lblQueryTxt = model.lblQueryTxt;
            this.SelectedQuery = model.SelectedQuery;
            this.NoOfRows = model.NoOfRows;
            this.isDisplayGrid = model.isDisplayGrid;
            this.NickName = model.NickName;
            this.IsNewRecord = model.IsNewRecord;
            this.IsMainPnlVisible = model.IsMainPnlVisible;
            this.IsSavePnlVisible = model.IsSavePnlVisible;
            this.IsDelePnlVisible = model.IsDelePnlVisible;
            this.hiddenSelectedQuery = model.hiddenSelectedQuery;
        }

        public AdHocVo ToAdHocVo()
        {
            AdHocVo model = new AdHocVo();
            model.QueryTxt = this.QueryTxt;
            model.lblQueryTxt = this.lblQueryTxt;
            model.SelectedQuery = this.SelectedQuery;
            model.NoOfRows = this.NoOfRows;
            model.isDisplayGrid = this.isDisplayGrid;
            model.NickName = this.NickName;
            model.IsNewRecord = this.IsNewRecord;
            model.IsMainPnlVisible = this.IsMainPnlVisible;
            model.IsSavePnlVisible = this.IsSavePnlVisible;
            model.IsDelePnlVisible = this.IsDelePnlVisible;
            model.hiddenSelectedQuery = this.hiddenSelectedQuery;
            return model;
        }
    }
}
