using ExcelUtility.DataSet;
using ExcelUtility.DataSet.Extensions;
using System;
using System.Collections.Generic;

namespace ExcelUtility.UI.Utility
{
    /// <summary>
    /// Builds a workbook from a dataset, one worksheet per input.
    /// </summary>
    public static class WorkBookUIUtility
    {
        /// <summary>
        /// Creates the workbook with the factory (e.g. () => new ExcelWorkBook(formatter, name))
        /// and writes the named tables of the dataset into its worksheets.
        /// </summary>
        public static T GetWorkBookUI<T>(Func<T> workBookUI, System.Data.DataSet inputDataSet, List<InputDataSetToWorkSheet> inputDataSetToWorkSheetList)
            where T : WorkBookUI
        {
            T workbook = workBookUI();
            workbook.DataSetToWorkSheet(inputDataSet, inputDataSetToWorkSheetList);
            return workbook;
        }
    }
}
