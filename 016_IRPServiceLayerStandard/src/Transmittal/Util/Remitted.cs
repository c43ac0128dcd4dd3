/*
 * Marks records as remitted from a fixed-width text file. executeremitted reads every line and
 * cuts it into columns by position. Lines whose document type is AUD go to the MCS IR audit DAO by
 * id, and all others go to the supplement DAO by account, expiry, fleet and supplement number.
 * Each record found gets the remitted date and is saved at once, line by line, while a
 * BatchResponse collects parameters, trace text and record counts.
 */
using System;
using System.IO;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard.dao.sql;

namespace IRPServiceLayer.Standard.Transmittal.Util
{
    public class Remitted
    {
        private readonly SupplementDao _supplementDao;
        private readonly IMvTransmittalFeesCommandService _iMvTransmittalFeesCommandService;
        private readonly McsIrAuditsDaoSql _mcsIrAuditsDaoSql;

        public const string RemittedStatus = "REMITTED";
        public const string Error = "ERROR ERROR ERROR ERROR ERROR";
        public Remitted(SupplementDao supplementDao, IMvTransmittalFeesCommandService iMvTransmittalFeesCommandService, McsIrAuditsDaoSql mcsIrAuditsDaoSql)
        {
            _iMvTransmittalFeesCommandService = iMvTransmittalFeesCommandService;
            _supplementDao = supplementDao;
            _mcsIrAuditsDaoSql = mcsIrAuditsDaoSql;
        }

        /// <summary>
        /// Returns a response with SuccessFlag false when the file is missing. Any failure in
        /// parsing or saving is recorded in the response and rethrown, so no response comes back
        /// and updates already saved stay saved.
        /// </summary>
        public BatchResponse executeremitted(string path, DateTime RemittedDate)
        {
            BatchResponse br = new BatchResponse();
            try
            {
                br.AddPara("RemittedFilePathWithExtension", path);
                br.AddPara("RemittedDate", RemittedDate.ToString("MM/dd/yyyy HH:mm:ss tt"));
                br.Info.AppendLine("Entering Remitted.executeremitted()");
                if (!File.Exists(path))
                {
                    br.Info.Append("File not found in Remitted.executeremitted() : ");
                    br.SuccessFlag = false;
                    return br;
                }
                string[] lines = File.ReadLines(path).ToArray();
                int idx = 0;
                foreach (var line in lines)
                {
                    // Columns are fixed: 0-8 account, 9-12 expiry year, 13-16 expiry month, 17-18
                    // fleet, 19-22 supplement, 23-25 document type, 26-34 id. A line shorter than
                    // 35 characters makes Substring throw, even for non-AUD lines that never use
                    // the id.
                    string accountNo = line.Substring(0, 9);
                    string expiryYear = line.Substring(9, 4);
                    string expiryMonth = line.Substring(13, 4);
                    string fleetNo = line.Substring(17, 2);
                    string supNo = line.Substring(19, 4);
                    string documentType = line.Substring(23, 3);
                    string mcs150Id= line.Substring(26,9);
                    if (documentType != "AUD")
                    {
                        SupplementDto recordToUpdate = _supplementDao.getSupplement(Convert.ToInt32(accountNo), Convert.ToInt16(expiryYear), Convert.ToInt16(expiryMonth), Convert.ToInt16(fleetNo), Convert.ToInt16(supNo));

                        // TotalRecords counts each line looked up, found or not, while
                        // SuccessRecords counts only those found and saved, so a line with no
                        // matching record widens the gap between them.
                        idx++;
                        if (recordToUpdate != null)
                        {
                            recordToUpdate.setRemmitedD(RemittedDate);
                            _supplementDao.updateSupplementFor(recordToUpdate);
                            br.SuccessRecords++;
                        }
                    }
                    else
                    {
                        var mcs150IrId = Convert.ToInt32(mcs150Id);
                        idx++;
                        McsIrAuditsDto recordToUpdate = _mcsIrAuditsDaoSql.getMcsIrAuditsDto(mcs150IrId);

                        if (recordToUpdate != null)
                        {
                            recordToUpdate.Lastchangedate = RemittedDate;
                            // Audit rows take the remitted date as their last change date plus a
                            // fixed payment status, instead of a remitted date field.
                            recordToUpdate.Paymentstatus = 999;
                            _mcsIrAuditsDaoSql.updateMcsIrAuditsDto(recordToUpdate);
                            br.SuccessRecords++;
                        }
                    }

                }
                br.TotalRecords = idx;
                br.SuccessFlag = true;
            }
            catch (Exception ex)
            {
                br.SuccessFlag = false;
                br.Info.Append("Exception occured at Remitted.executeremitted() : " + ex.Message);
                br.InsertException(ex);
                throw new Exception("Exception in   Remitted.executeremitted() " + ex.Message, ex);
            }
            finally
            {
                br.Info.Append("Exiting Remitted.executeremitted()");
            }
            return br;
        }

        private static AppLogger logger = new AppLogger(typeof(Remitted));
    }
}
