using System;
using System.Security.Cryptography.X509Certificates;

namespace Utility.Core.Models.OO.Admin
{
    /// <summary>
    /// Plain settable data holder for one batch file row; every property starts unset (null
    /// strings, false, DateTime.MinValue) until a caller assigns it.
    /// </summary>
    public class BatchFile
    {
        /// <summary>
        /// 檔名(含副檔名)
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 完整路徑(含副檔名)
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 是否選取
        /// </summary>
        public bool isSelect { get; set; }
        /// <summary>
        /// 檔案建立時間
        /// </summary>
        public DateTime creteTime { get; set; }
    }
}
