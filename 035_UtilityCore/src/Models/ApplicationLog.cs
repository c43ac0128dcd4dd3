/*
 * View model for an application log page: a list of log files, a server drop-down, the selected
 * server and file name, and the report files found as FileInfo entries. ApplogFile pairs a file
 * name with an integer creation time; Serverlist holds a single server name.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.IO;
using System.Web;
using Utility.Core.Extensions;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace Utility.Core.Models
{
    public class ApplicationLog : BaseViewModel
    {
        public List<ApplogFile> ApplogFileList { get; set; }
        public List<SelectListItem> Serverlist { get; set; }
        public string ServerName { get; set; }
        public FileInfo[] ReportFiles { get; set; }
        public string Filename { get; set; }
        public bool isDisplayCustGrid { get; set; }
    }
    public class ApplogFile
    {
        public string Name { get; set; }
        /// <summary>
        /// CreateTime is kept as an int, not as a DateTime.
        /// </summary>
        public int CreateTime { get; set; }
    }

    public class Serverlist
    {
        public string Servername1 { get; set; }
    }
}
