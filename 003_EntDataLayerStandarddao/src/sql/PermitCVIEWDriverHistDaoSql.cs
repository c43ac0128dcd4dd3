/*
 * Copies the entire current contents of MCS_PMT_DRIVER in the SCHEMA schema into
 * MCS_PMT_DRIVER_HIST in the SCHEMA_TRANS schema, stamping each copied row with the database
 * server's current time from Getdate(). The single method runs one parameterless INSERT ... SELECT
 * on a connection from the injected IDao and returns how many rows it wrote. Failures are logged
 * at fatal level and rethrown wrapped, keeping the original as the inner exception.
 */
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;


namespace EntDataLayer.Standard.Dao.Sql
{
	/// <summary>
	/// Data access object for the permit driver history copy, using the IDao, logger and schema
	/// names it takes from BasicDao.
	/// </summary>
	public class PermitCVIEWDriverHistDaoSql : BasicDao, PermitCVIEWDriverHistDao
	{
        /// <summary>
        /// Keeps the IDao that opens the connection and builds the command; a null value fails only
        /// when the insert runs.
        /// </summary>
        public PermitCVIEWDriverHistDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(PermitCVIEWDriverHistDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// Returns the row count from ExecuteNonQuery, which is 0 when the source table is empty.
        /// The statement has no filter, so each call copies every source row again, adding another
        /// full snapshot with a later HIST_TS.
        /// </summary>
        public int insertPermitCviewHist()
        {
            logger.debug("Entering PermitCVIEWDriverHistDaoSql.insertPermitCviewHist()");
            int rowsiNsert = 0;
            IDbConnection myConnection = null;
            IDbCommand myCommand = null;      
            try
            {
                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, SQL_INSERT_PERMIT_CVIEW_DRIVER_ALL_IN_HIST);
                rowsiNsert = myCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // There is no input to record, so only the exception object goes to the logger.
                logger.fatal("Exception in  PermitCVIEWDriverHistDaoSql.insertPermitCviewHist()- Exception :input: ", e);
                throw new Exception("Exception @ PermitCVIEWDriverHistDaoSql.insertPermitCviewHist() @ " + e.Message, e);
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
            logger.debug("exiting PermitCVIEWDriverHistDaoSql.insertPermitCviewHist()");
            return rowsiNsert;
        }
         /// <summary>
         /// The two column lists pair up by position: the 29 selected columns fill the first 29
         /// target columns, and Getdate() fills HIST_TS. UID1 is copied, not generated, and a
         /// column added to either table must go into both lists at the same place.
         /// </summary>
         private static String SQL_INSERT_PERMIT_CVIEW_DRIVER_ALL_IN_HIST = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_PMT_DRIVER_HIST
                                                        (UID1
                                                        ,APP_TYPE
                                                        ,ACCOUNT_NUMBER
                                                        ,PERMIT_NUMBER
                                                        ,PERMIT_TYPE
                                                        ,PERMIT_START_DATE
                                                        ,PERMIT_END_DATE
                                                        ,PERMIT_STATUS
                                                        ,ORIGIN
                                                        ,DESTINATION
                                                        ,USDOT
                                                        ,TIN
                                                        ,DBA_NAME
                                                        ,REGISTRANT_NAME
                                                        ,VIN
                                                        ,PLATE_NBR
                                                        ,PLATE_STATE
                                                        ,VEH_TYPE
                                                        ,VEH_MAKE
                                                        ,VEH_CCYY
                                                        ,VEH_UNIT_NBR
                                                        ,STREET_ADDR
                                                        ,CITY
                                                        ,ZIP_CODE
                                                        ,COUNTY
                                                        ,STATE
                                                        ,COMMENT
                                                        ,CREATE_TS
                                                        ,XML_GEN_TS,
                                                         HIST_TS)
                                            (SELECT UID1
                                                    ,APP_TYPE
                                                    ,ACCOUNT_NUMBER
                                                    ,PERMIT_NUMBER
                                                    ,PERMIT_TYPE
                                                    ,PERMIT_START_DATE
                                                    ,PERMIT_END_DATE
                                                    ,PERMIT_STATUS
                                                    ,ORIGIN
                                                    ,DESTINATION
                                                    ,USDOT
                                                    ,TIN
                                                    ,DBA_NAME
                                                    ,REGISTRANT_NAME
                                                    ,VIN
                                                    ,PLATE_NBR
                                                    ,PLATE_STATE
                                                    ,VEH_TYPE
                                                    ,VEH_MAKE
                                                    ,VEH_CCYY
                                                    ,VEH_UNIT_NBR
                                                    ,STREET_ADDR
                                                    ,CITY
                                                    ,ZIP_CODE
                                                    ,COUNTY
                                                    ,STATE
                                                    ,COMMENT
                                                    ,CREATE_TS
                                                    ,XML_GEN_TS,
                                                    Getdate()
                                             FROM " + SCHEMA + @".MCS_PMT_DRIVER) ";
        
	}
}
