using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Util.OO.Config;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using PermitServiceLayer.Service.OO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GenOutBound.Outbound.OO.CrystalReport;
using PermitDataLayer.Dao.OO;
using PermitDataLayer.Dao.Enterprise;
using PermitDataLayer.Dao.CodeTable;
using GenUtil.Dto.Enterprise;
using GenServiceLayer.Service.Enterprise;
using PermitGenUtil.Util;
using ShpUtil.Admin;
using GenDataLayer.Dao;
using PermitDataLayer.Dao.Admin;
using PermitUICOutbound.PermitReport;
using PermitGenUtil.Service.OO;
using GenServiceLayer.Service.OO;
using PermitUICOutbound.Util.OO;
using GenServiceLayer.Service.Admin;
using PermitGenUtil.Service.Admin;
using System.Web.Helpers;
using PermitGenUtil.Service.Enterprise;
using GenDataLayer.Exceptions;
using PermitServiceLayer.Exceptions;
using ExcelUtility;
using GenUtil.Dto.Admin;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
    }

    /// <summary>
    /// Printer has no state besides the static logger, so instances are interchangeable.
    /// </summary>
    public class Printer
    {
        /// <summary>
        /// Empty constructor; creating a Printer does no work.
        /// </summary>
        public Printer()
        {
        }
        /// <summary>
        /// One logger shared by every Printer instance, created once when the class initializes and
        /// tagged with the Printer type so its entries can be told apart in the application log.
        /// </summary>
        private static GenUtil.Util.AppLogger logger = new GenUtil.Util.AppLogger(typeof(Printer));
    }
}
