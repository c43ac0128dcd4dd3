/*
 * Carries one file entry as plain settable properties: Name, FullName, an isSelect flag and an
 * integer creteTime.
 */
using System.Web;
using Utility.Standard.Util;


namespace Utility.Core.Models.EntBatchProcesses
{
    public class BatchFile
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        public bool isSelect { get; set; }
        public int creteTime { get; set; }
    }
}
