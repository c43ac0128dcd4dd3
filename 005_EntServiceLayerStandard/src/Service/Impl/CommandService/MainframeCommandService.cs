/*
 * Builds a fixed-width text file of mainframe update records for a run date.
 * generateMainframeUpdateBatchProcess fetches the records through the DAO and makes sure a folder
 * named after today's date exists under the configured report path. It then stores the record
 * count in the caller's totalRecords and passes the list to writeText, which formats one line per
 * record and writes the file in one go. Any failure is logged and rethrown wrapped, so a normal
 * return always yields true.
 */
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using EntServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using EntServiceLayer.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class MainframeCommandService : IMainframeCommandService
    {
        private static readonly AppLogger logger = new AppLogger(typeof(MainframeCommandService));
        private readonly McsMainframeUpdateDao _McsMainframeUpdateDao;          
        private readonly EntGenerateReport _EntGenerateReport;

        public MainframeCommandService(McsMainframeUpdateDao mainframeUpdateDao, EntGenerateReport entGenerateReport )
        {
            this._McsMainframeUpdateDao = mainframeUpdateDao;           
            this._EntGenerateReport = entGenerateReport;
        }

        /// <summary>
        /// totalRecords is assigned only when at least one record is found, so on an empty result
        /// it keeps the caller's value while an empty file is still written. batchResponse and
        /// batchlogger are not read here.
        /// </summary>
        public bool generateMainframeUpdateBatchProcess(DateTime runDate, ref int totalRecords, BatchResponse batchResponse, BatchLogger batchlogger)
        {
            logger.debug("Entering MainframeCommandService.generateMainframeUpdateBatchProcess()");
            // The folder name comes from the current clock date, not runDate, so a run for an
            // earlier date still lands in today's folder.
            string path = ReportFolderPath.Enterprise.MainframeUpdateReportPath + DateTime.Now.ToString("dd-MM-yyyy") + "/";
            string FileName = "MainframeWV";
            FileName = AppUtil.getReportFileName(FileName, CredentialFileSuffix.TEXT, "");
            List<McsMainframeUpdateDto> mcsMainframeUpdateDtos = new List<McsMainframeUpdateDto>();
            List<McsMainframeUpdateDto> totalListMainframeUpdateDtos = new List<McsMainframeUpdateDto>();
            bool status = true;

            try
            {                
                // Get mainframe update data
                mcsMainframeUpdateDtos = _McsMainframeUpdateDao.getAllMcsMainframeUpdateDto(runDate);

                string filePath = string.Empty;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                string finalPath = "";
                finalPath = path + FileName;
                if(mcsMainframeUpdateDtos.Count > 0)
                {
                    totalRecords = mcsMainframeUpdateDtos.Count;
                }
                writeText(finalPath, mcsMainframeUpdateDtos);               

            }
            catch (Exception ex)
            {
                status = false;
                logger.fatal("Exception in MainframeCommandService.generateMainframeUpdateBatchProcess():" + ex);
                // The original exception stays attached as the inner exception, and callers never
                // see status set to false because the method throws instead.
                throw new Exception("Exception in MainframeCommandService.generateMainframeUpdateBatchProcess():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting MainframeCommandService.generateMainframeUpdateBatchProcess()");
            return status;
        }

        private void writeText(string finalPath, List<McsMainframeUpdateDto> mcsMainframeUpdateDtos)
        {    
            StringBuilder sb = new StringBuilder();
            // This constructor replaces any existing file at finalPath rather than appending to
            // it.
            using (StreamWriter writer = new StreamWriter(finalPath))
            {
                foreach(var item in mcsMainframeUpdateDtos)
                {
                    // Fields appended without padding take whatever width their values have, so
                    // the line layout depends on the data for those columns.
                    sb.Append(item.MachineID);
                    sb.Append(item.MachineTransNumber);
                    // PadRight only widens; a value longer than the width is not cut, which shifts
                    // every later column.
                    sb.Append(item.MachineTitleNumber.ToString().PadRight(10, ' '));
                    sb.Append(item.MachinePlateNumber.ToString().PadRight(10, ' '));
                    sb.Append(item.MachinePlateClass.ToString().PadRight(3, ' '));
                    sb.Append(item.MachineModelYear);
                    // Pads the renewal year with leading zeros, so 5 becomes 05.
                    sb.Append(item.MachineRenewYear.ToString().PadLeft(2, '0'));
                    // The fixed format plus dot removal gives seven digits with two implied
                    // decimals, for example 123.4 formats as 00123.40 and is written as 0012340.
                    sb.Append(item.DueFee.ToString("00000.00").Replace(".", ""));
                    sb.Append(item.DueFee.ToString("00000.00").Replace(".", ""));
                    sb.Append(item.Rwcdate.ToString("yyyyMMdd"));
                    sb.Append(item.ChangeIndicator);
                    sb.Append(item.Street.ToString().PadRight(30, ' '));
                    sb.Append(item.City.ToString().PadRight(20, ' '));
                    sb.Append(item.State);
                    sb.Append(item.Zip1);
                    sb.Append(item.Zip2);
                    sb.Append(item.County.ToString().PadRight(6, ' '));
                    sb.Append(item.TranRegCode);
                    sb.AppendLine();
                }
                // The whole file is built in memory and then written with a single call.
                writer.Write(sb.ToString());
                writer.Close();               
            }
        }             
    }
}
