/*
 * Holds the SQL text and an insert routine for correction vehicle supplement rows in the
 * MCS_IR_COR_VEH_SUP table of the SCHEMA_TRANS schema. The constructor stores the supplied IDao,
 * which insert then uses to open a connection and build a command. The query strings are instance
 * fields built once per object by joining the schema name into the text, and they bind values
 * through named @ parameters. insert hands its command and the DTO to SetStatement, runs the
 * command as a non-query, and wraps any failure in a new Exception after logging the DTO contents.
 */
using System;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;
using Utility.Standard.Util;


namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /**
     * DAO Implementation for Correction Vehicle Supplement SQL.
     */
    public partial class CorrectionVehicleSupplementDaoSql : BasicDao, CorrectionVehicleSupplementDao
    {
        /// <summary>
        /// Must receive the IDao used for every connection and command, and _isInitialized is set
        /// only after the logger exists.
        /// </summary>
        public CorrectionVehicleSupplementDaoSql(IDao daoImpl) {
            _daoImpl = daoImpl;

            logger = new AppLogger(typeof(CorrectionVehicleSupplementDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Supplement numbers match a half-open range, so SUP_NBR_FROM 3 and SUP_NBR_TO 5 select
        /// supplements 3 and 4 but not 5.
        /// </summary>
        private string FETCH_COR_VEH_SUP_DTO_FOR_VIN_CORRECTION = "Select * from " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP \r\n" +
                             "             where ACCOUNT_NBR = @ACCOUNT_NBR \r\n" +
                             "             and FL_NBR = @FL_NBR\r\n" +
                             "             and FL_EXP_CCYY = @FL_EXP_CCYY \r\n" +
                             "                 and FL_EXP_MM = @FL_EXP_MM \r\n" +
                             "             and SUP_NBR >= @SUP_NBR_FROM \r\n" +
                             "             and SUP_NBR < @SUP_NBR_TO\r\n" +
                             "             and COR_UID = @COR_UID \r\n" +
                             "             and VEH_ID = @VEH_ID";

        /// <summary>
        /// Uses the same filter and half-open SUP_NBR range as the fetch query above, so it deletes
        /// exactly the rows that fetch returns for the same parameters.
        /// </summary>
        private string DELETE_COR_VEH_SUP_DTO_FOR_VIN_CORRECTION = "Delete " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP \r\n" +
                             "             where ACCOUNT_NBR = @ACCOUNT_NBR  \r\n" +
                             "             and FL_NBR = @FL_NBR  \r\n" +
                             "             and FL_EXP_CCYY = @FL_EXP_CCYY  \r\n" +
                             "             and FL_EXP_MM = @FL_EXP_MM  \r\n" +
                             "             and SUP_NBR >= @SUP_NBR_FROM  \r\n" +
                             "             and SUP_NBR < @SUP_NBR_TO  \r\n" +
                             "             and COR_UID = @COR_UID  \r\n" +
                             "             and VEH_ID = @VEH_ID";

        /// <summary>
        /// Unlike the VIN correction queries, this matches one exact SUP_NBR and does not filter by
        /// VEH_ID, and its parameter names carry an _IN suffix.
        /// </summary>
        private string SQL_FETCH_VEHICLE_COUNT_FOR_INVOICE = " SELECT COUNT(*) AS CNT \r\n" +
                "          FROM " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP\r\n" +
                     "           WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                     "             AND FL_NBR = @FL_NBR_IN \r\n" +
                     "             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                     "             AND FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                     "             AND SUP_NBR = @SUP_NBR_IN\r\n" +
                     "             AND COR_UID= @COR_UID_IN ";


        /// <summary>
        /// Joins each supplement row to its vehicle on both VEH_ID and SEQ_NBR and drops rows whose
        /// SRVC_TYPE_IND is DEV, and SELECT * returns the columns of both tables.
        /// </summary>
        private string FETCH_CORR_VEH_SUPP_DTOS = " SELECT *\r\n" +
            "          FROM " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP VS, " +SCHEMA_TRANS+ ".MCS_IR_VEH V\r\n" +
                     "           WHERE VS.VEH_ID=V.VEH_ID\r\n" +
                     "             AND VS.SEQ_NBR=V.SEQ_NBR\r\n" +
                     "             AND VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                     "             AND VS.FL_NBR = @FL_NBR_IN \r\n" +
                     "             AND VS.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                     "             AND VS.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                     "             AND VS.COR_UID= @COR_UID_IN\r\n" +
                     "             AND VS.SRVC_TYPE_IND NOT IN ('DEV')";


        /// <summary>
        /// Counts rows across every account and supplement that share the correction UID.
        /// </summary>
        private string SQL_FETCH_VEHICLE_COUNT_FOR_BILLING = " SELECT COUNT(*) AS CNT \r\n"+
                     "          FROM "+ SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP \r\n"+
                     "          WHERE COR_UID = @COR_UID_IN ";

        public void insert(CorrectionVehicleSupplementDto correctionVehicleSupplementDto) {
            logger.debug("Entering CorrectionVehicleSupplementDaoSql.insert()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                // The statement text comes from SQL_IN_COR_VEH_SUP, and SetStatement receives the
                // command and the DTO before execution, with null as its first argument.
                command = _daoImpl.CreateIDbCommand(conn, SQL_IN_COR_VEH_SUP);
                SetStatement(null, command, correctionVehicleSupplementDto);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The log entry includes the DTO's values as rendered by
                // SerializationUtil.InvokeMethods, and the new exception keeps the original as its
                // InnerException.
                logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.insert() -Data[" + SerializationUtil.InvokeMethods(correctionVehicleSupplementDto) + "] Exception @ " + ex);
                throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.insert() @ " + ex.Message, ex);
            }
            finally
            {
                // Releases resources in the reverse order of creation: reader, then command, then
                // connection. Each null check covers a failure that happened before that object
                // was created.
                try
                {
                    if (reader != null)
                        reader.Close();
                    if (command != null)
                        command.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception ncaEx)
                {
                    throw ncaEx;
                }
            }
            // Reached only on success, since the catch always throws.
            logger.debug("Exiting CorrectionVehicleSupplementDaoSql.insert()");
        }
    }
}
