/*
 * Keeps a subject and its worksheets in insertion order, reachable by position or by name. The
 * explicit IWorkBook members forward to the typed ones and cast incoming sheets to WorkSheetUI.
 */
using ExcelUtility.UI.Interfaces;
using ExcelUtility.Workbook.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ExcelUtility.UI
{
    /// <summary>
    /// Workbook model: a subject and its worksheets in print order.
    /// </summary>
    public class WorkBookUI : IWorkBookUI
    {
        public WorkBookUI(string subject)
        {
            Subject = subject;
        }

        public string Subject { get; set; }

        /// <summary>
        /// Largest width, in characters, an auto-sized column may take.
        /// </summary>
        public int MaxColumnWidth { get; set; } = 100;

        public List<WorkSheetUI> WorkSheets { get; } = new List<WorkSheetUI>();

        public WorkSheetUI this[int workSheetIndex]
        {
            get { return WorkSheets[workSheetIndex]; }
            set { WorkSheets[workSheetIndex] = value; }
        }

        /// <summary>
        /// Names match case-insensitively; with duplicate names the earliest added sheet wins, and
        /// an unknown name gives null.
        /// </summary>
        public WorkSheetUI this[string workSheetName] =>
            WorkSheets.FirstOrDefault(a => string.Equals(a.Name, workSheetName, StringComparison.OrdinalIgnoreCase));

        IWorkSheet IWorkBook.this[int workSheetIndex]
        {
            get { return this[workSheetIndex]; }
            set { this[workSheetIndex] = (WorkSheetUI)value; }
        }

        IWorkSheet IWorkBook.this[string workSheetName] => this[workSheetName];

        /// <summary>
        /// Appends at the end without checking whether the name is already used.
        /// </summary>
        public IWorkSheet AddWorkSheet(string name)
        {
            var workSheet = new WorkSheetUI(name);
            WorkSheets.Add(workSheet);
            return workSheet;
        }

        public void AddWorkSheet(IWorkSheet workSheet)
        {
            // A sheet of any other IWorkSheet type throws InvalidCastException here.
            WorkSheets.Add((WorkSheetUI)workSheet);
        }
    }
}
