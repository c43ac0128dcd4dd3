/*
 * Declares an empty PermitReport partial class and a Printer class whose only members are an empty
 * constructor and a static logger.
 */
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GenUtil.Dto.Enterprise;
using PermitGenUtil.Util;
using GenDataLayer.Dao;
using ExcelUtility;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
    }

    public class Printer
    {
        public Printer()
        {
        }
        /// <summary>
        /// Every Printer instance shares this one logger, which is created when the class is first
        /// initialized and given the Printer type.
        /// </summary>
        private static GenUtil.Util.AppLogger logger = new GenUtil.Util.AppLogger(typeof(Printer));
    }
}
