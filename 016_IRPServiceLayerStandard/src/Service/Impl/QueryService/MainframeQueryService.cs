/*
 * Produces a fixed-width text extract of mainframe update records for one run date.
 * generateMainframeUpdateBatchProcess fetches the rows through the injected DAO, makes sure a
 * day-stamped report folder exists and reports the row count through its ref parameter. It then
 * hands the list to writeText, which formats one line per record and writes the whole file in one
 * call. Failures inside the try block are logged and rethrown wrapped, so callers see an exception
 * rather than a false result.
 */
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;


namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// MainframeQueryService class handles all the requests for query service related to McsMainframeUpdate.
    /// </summary>
    public class MainframeQueryService : IMainframeQueryService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MainframeQueryService));
        private readonly McsMainframeUpdateDao _mcsMainframeUpdateDao;
        private IUnityContainer _iUnityContainer;
        #region Parameterized Constructor
        //constructor for Dependency injection
        public MainframeQueryService(IUnityContainer iUnityContainer, McsMainframeUpdateDao mcsMainframeUpdateDao)
        {
            _iUnityContainer = iUnityContainer;
            this._mcsMainframeUpdateDao = mcsMainframeUpdateDao;

        }
        #endregion

        /// <summary>
        /// Returns true once the file is written. totalRecords is only overwritten when at least
        /// one row is found, so an empty run leaves the caller's value as it was.
        /// </summary>
        public bool generateMainframeUpdateBatchProcess(DateTime runDate, ref int totalRecords, BatchResponse batchResponse, BatchLogger batchlogger)
        {
            logger.debug("Entering MainframeQueryService.generateMainframeUpdateBatchProcess()");

            // The folder name comes from the current clock in dd-MM-yyyy form, not from runDate,
            // so a run for an earlier date still lands in today's folder.
            string ReportPath = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.MainframeUpdateReportPath + DateTime.Now.ToString("dd-MM-yyyy") + "/";
            string FileName = "MainframeWV";
            FileName = Utility.Standard.Util.Constants.AppUtil.getReportFileName(FileName, Utility.Standard.Util.Constants.CredentialFileSuffix.TEXT, "");
            List<McsMainframeUpdateDto> mcsMainframeUpdateDtos = new List<McsMainframeUpdateDto>();
            List<McsMainframeUpdateDto> mcsMainframeUpdateDtoRestore = new List<McsMainframeUpdateDto>();
            bool success = true;
            try
            {
                GenerateReport gr = _iUnityContainer.Resolve<GenerateReport>();

                mcsMainframeUpdateDtos = _mcsMainframeUpdateDao.getAllMcsMainframeUpdateDto(runDate);
                string reportId = string.Empty;

                // CreateDirectory also builds any missing parent folders, so the first run of a
                // day needs no setup.
                if (!Directory.Exists(ReportPath))
                {
                    Directory.CreateDirectory(ReportPath);
                }
                string finalPath = "";
                finalPath = @ReportPath + FileName;
                if (mcsMainframeUpdateDtos.Count > 0)
                {
                    totalRecords = mcsMainframeUpdateDtos.Count;
                }

                // This runs even for an empty list, so a zero-row run still leaves an empty file
                // at finalPath and replaces any file already there.
                writeText(finalPath, mcsMainframeUpdateDtos);
            }
            catch (Exception e)
            {
                success = false;
                logger.fatal("Exception in MainframeQueryService.generateMainframeUpdateBatchProcess():" + e);
                // The caught exception stays as InnerException while its message is folded into
                // the new one, so callers see both.
                throw new Exception("Exception in MainframeQueryService.generateMainframeUpdateBatchProcess():" + e.Message, e);
            }
            finally
            {
                
            }
            logger.debug("Exiting MainframeQueryService.generateMainframeUpdateBatchProcess()");
            return success;
        }

        /// <summary>
        /// Builds every record into one StringBuilder and writes it in a single call, so the whole
        /// file is held in memory. Fields are joined with no separators; only some are padded to a
        /// fixed width and the rest are appended as they stand.
        /// </summary>
        private void writeText(string finalPath, List<McsMainframeUpdateDto> mcsMainframeUpdateDtos)
        {
            StringBuilder strLine = new StringBuilder();

            // StreamWriter(path) creates or truncates the file. Nothing is written until the loop
            // ends, so an error while formatting leaves an empty file, and the using block still
            // disposes the writer.
            using (StreamWriter sw = new StreamWriter(finalPath))
            {
                foreach (McsMainframeUpdateDto mcsMainframeUpdateDto in mcsMainframeUpdateDtos)
                {
                    strLine.Append(mcsMainframeUpdateDto.MachineID);
                    strLine.Append(mcsMainframeUpdateDto.MachineTransNumber);
                    // PadRight only widens: a 7-character title becomes 10 characters with three
                    // trailing spaces, while a value longer than 10 keeps its full length and
                    // shifts every later field.
                    strLine.Append(mcsMainframeUpdateDto.MachineTitleNumber.ToString().PadRight(10, ' '));
                    strLine.Append(mcsMainframeUpdateDto.MachinePlateNumber.ToString().PadRight(10, ' '));
                    strLine.Append(mcsMainframeUpdateDto.MachinePlateClass.ToString().PadRight(3, ' '));
                    strLine.Append(mcsMainframeUpdateDto.MachineModelYear);
                    // Example: a renew year of 5 becomes "05"; two-digit values pass through
                    // unchanged.
                    strLine.Append(mcsMainframeUpdateDto.MachineRenewYear.ToString().PadLeft(2, '0'));
                    // With '.' as the decimal separator, 123.45 formats as "00123.45" and loses
                    // the point to give "0012345". That is already 7 characters, so PadLeft only
                    // matters for shorter results, and the amount is written in hundredths with an
                    // implied decimal point.
                    strLine.Append(mcsMainframeUpdateDto.DueFee.ToString("00000.00").Replace(".","").PadLeft(7, '0'));
                    strLine.Append(mcsMainframeUpdateDto.DueFee.ToString("00000.00").Replace(".","").PadLeft(7, '0'));
                    // Eight digits with no separators, year first.
                    strLine.Append(mcsMainframeUpdateDto.Rwcdate.ToString("yyyyMMdd"));
                    strLine.Append(mcsMainframeUpdateDto.ChangeIndicator);
                    strLine.Append(mcsMainframeUpdateDto.Street.ToString().PadRight(30, ' '));
                    strLine.Append(mcsMainframeUpdateDto.City.ToString().PadRight(20, ' '));
                    strLine.Append(mcsMainframeUpdateDto.State);
                    strLine.Append(mcsMainframeUpdateDto.Zip1);
                    strLine.Append(mcsMainframeUpdateDto.Zip2);
                    strLine.Append(mcsMainframeUpdateDto.County);
                    strLine.Append(mcsMainframeUpdateDto.TranRegCode);
                    // AppendLine adds Environment.NewLine, so line endings follow the host
                    // platform.
                    strLine.AppendLine();
                }

                sw.Write(strLine.ToString());
                sw.Close();
            }
        }
    }
}
