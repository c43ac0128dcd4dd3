/*
 * Writes PRISM census rows through PrismCensusDao. Single-row insert and update are forwarded with
 * entry, exit and fatal logging. Bulk loading first writes a control file in SQL*Loader syntax and
 * then asks the DAO to run the load. bulkInsertPrismBaseLine calls createControlFile first. When
 * refreshFlag is set it next deletes existing census rows, and it then runs the bulk insert. The
 * same flag picks the control file's load mode: INSERT for a refresh and APPEND otherwise.
 */
using System;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class PrismCensusCommandService : IPrismCensusCommandService
    {
        private readonly PrismCensusDao _PrismCensusDao;
        
        public PrismCensusCommandService(PrismCensusDao prismCensusDao) {
            _PrismCensusDao = prismCensusDao;
        }

        /**
     * logger
     */
        private static AppLogger logger = new AppLogger(typeof(PrismCensusCommandService));

        /**
         * Insert.
         *
         * @param prismCensusDto the prism census dto
         * 
         * @throws Exception the app exception
         */
        public void insertPrismCensusDto(PrismCensusDto prismCensusDto)
        {
            logger.debug("Entering PrismCensusServiceImpl.insertPrismCensusDto()");
            try
            {
                _PrismCensusDao.insertPrismCensusDto(prismCensusDto);
            }
            catch (Exception e)
            {
                // The DAO exception is logged as fatal and rethrown as the inner exception of a
                // new Exception, so the exit debug line runs only on success.
                logger.fatal("Exception while fetching PrismCensusServiceImpl.insertPrismCensusDto() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.insertPrismCensusDto() from database." 
                        + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting PrismCensusServiceImpl.insertPrismCensusDto()");
        }

        /**
         * Update.
         *
         * @param prismCensusDto the prism census dto
         * 
         * @throws Exception the app exception
         */
        public void update(PrismCensusDto prismCensusDto)
        {
            logger.debug("Entering PrismCensusServiceImpl.update()");
            try
            {
                _PrismCensusDao.update(prismCensusDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.update() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.update() from database." + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting PrismCensusServiceImpl.update()");
        }

        /// <summary>
        /// Set once from UtilSettings as the database name and schema joined by a dot. For example,
        /// TRANS_DB "X" and Schema "Y" make the control file target X.Y.MCS_IR_PRISM_CENSUS.
        /// </summary>
        public static String SCHEMA_TRANS = UtilSettings.TRANS_DB + "." + UtilSettings.Schema;
        /**
         * Bulk insert prism base line.
         * 
         * @return the batch response
         * @throws Exception the app exception
         */
        public BatchResponse bulkInsertPrismBaseLine(string path, bool refreshFlag)
        {
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.AddPara("path", path);
            batchResponse.AddPara("refreshFlag", refreshFlag);
            batchResponse.Info.Append("Entering PrismCensusServiceImpl.bulkInsertPrismBaseLine()");
            try
            {
                // The control file is written before anything else, so a failure to write it
                // throws before any census rows are deleted or loaded.
                createControlFile(path, refreshFlag);
                if (refreshFlag)
                {
                    // Existing rows are removed only on a refresh, because the INSERT load mode
                    // written into the control file expects an empty table. Without a refresh,
                    // APPEND adds rows to the ones already there.
                    _PrismCensusDao.deletePrismCensusRecords();
                }
                _PrismCensusDao.bulkInsertPrismBaseLine();
                batchResponse.TotalRecords = batchResponse.SuccessRecords;
                batchResponse.SuccessFlag = true;
            }
            catch (Exception e)
            {
                // The failure is recorded on the response, but the method then throws, so the
                // caller gets the exception and not this response. The finally block still appends
                // the exit note.
                batchResponse.Info.Append(
                        "Exception occured at PrismCensusServiceImpl.bulkInsertPrismBaseLine() : " + e.Message);
                batchResponse.InsertException(e);
                throw new Exception("Expeption in PrismCensusServiceImpl.bulkInsertPrismBaseLine():" + e.Message, e);
            }
            finally
            {
                batchResponse.Info.Append("Exiting PrismCensusServiceImpl.bulkInsertPrismBaseLine():");
            }
            return batchResponse;
        }

        /// <summary>
        /// Builds the control file text in three parts. First comes the LOAD DATA header naming the
        /// data file, bad file and discard file. Then come the load mode and target table. Last is
        /// the column mapping read from a template, followed by a closing parenthesis.
        /// </summary>
        private void createControlFile(string dataFilePath, bool refreshFlag)
        {
            string ctlFileConntent = "LOAD DATA " + " INFILE '" + dataFilePath + "' " + "  BADFILE '"
                    + IrpSettings.PrismCensusBaselineBadFile + "' " + "DISCARDFILE '"
                    + IrpSettings.PrismCensusBaselienDiscardFile + "'";
            String operationType = "";
            // A true refreshFlag gives INSERT and false gives APPEND. A refresh run therefore
            // yields "... INSERT INTO TABLE <schema>.MCS_IR_PRISM_CENSUS TRAILING NULLCOLS (".
            if (refreshFlag)
            {
                operationType = " INSERT ";
            }
            else
            {
                operationType = " APPEND ";
            }
            
            ctlFileConntent = ctlFileConntent + operationType + "INTO TABLE " + SCHEMA_TRANS
                    + ".MCS_IR_PRISM_CENSUS TRAILING NULLCOLS ("; 
           
            try
            {
                // The template text is placed unchanged between the parentheses, so it must hold
                // the column clauses in loader syntax.
                String serverFilePath = AppUtil.getServerMapPathForAsync("/Irp/BatchProcesses/PrismCensusBaseline.txt");
                StreamReader file = System.IO.File.OpenText(serverFilePath);
                string tableFieldsMappingContent = file.ReadToEnd();
                file.Close();
                ctlFileConntent = ctlFileConntent + tableFieldsMappingContent + " )";

                // if folder path does't exist then create it
                if (!Directory.Exists(IrpSettings.PrismCensusBaselineControlFilePath))
                {
                    Directory.CreateDirectory(IrpSettings.PrismCensusBaselineControlFilePath);
                }
                // Folder path and file name are joined with no separator, so the configured folder
                // needs its trailing separator. Passing append false overwrites any earlier
                // control file.
                StreamWriter sw = new StreamWriter(IrpSettings.PrismCensusBaselineControlFilePath
                        + IrpSettings.PrismCensusBaselineControlFileName, false);
                sw.Write(ctlFileConntent);
                sw.Close();
            }
            catch (Exception e)
            {
                logger.fatal("Expeption in PrismCensusServiceImpl.createControlFile():" + e.Message, e);

                throw new Exception("Expeption in PrismCensusServiceImpl.createControlFile():" + e.Message, e);
            }

        }

    }
}
