/*
 * Holds the audit upload page state: a folder path, a grid flag and a list of AuditFile rows, each
 * with its own isSelect flag beside the page-wide SelectFlag.
 */
using System.Collections.Generic;
namespace Utility.Core.Models.Admin
{
    public class AuditUploadVM : BaseViewModel
    {
        public string AuditFilePath { get; set; }
        public bool isDisplayFlGrid { get; set; }
        public List<AuditFile> AuditFileList { get; set; }
        public bool SelectFlag { get; set; }
    }
    public class AuditFile
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        public bool isSelect { get; set; }
    }
}
