/*
 * Reads and writes rows of the MCS_DOCUMENT_REL_IFTA table, whose rows tie a DOC_NBR to a CAN,
 * fleet number, return year, quarter, amendment number and fuel type, and runs a paged search that
 * joins this table with supplement, fleet and document tables. Each method takes the same path:
 * get a connection from the injected IDao helper, build a command from a static SQL string, create
 * a fixed-size parameter array, fill it slot by slot, attach it, execute, then close the
 * connection and dispose the command in finally. Failures are logged as fatal and rethrown,
 * wrapped with the method name. Rows are turned into DTOs by the shared rsToDto helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
	/// <summary>
	/// Implementation for McsDocumentRelIfta data access methods for Sql Db.
	/// </summary>
	public class McsDocumentRelIftaDaoSql : BasicDao, McsDocumentRelIftaDao
	{
		/// <summary>
		/// Constructor receives database access implementing object as parameter
		/// </summary>
		/// <param name="daoImpl">implements the Dao interface</param>
		public McsDocumentRelIftaDaoSql(IDao daoImpl)
		{
			// The helper stored here is the only route to the database: every method below takes
			// its connection, commands, parameter objects, paging and typed column reads from it.
			this._daoImpl = daoImpl;
			logger = new AppLogger(typeof(McsDocumentRelIftaDaoSql));
			// Marks the object ready only after both the helper and the logger have been assigned.
			this._isInitialized = true;
		}

		/// <summary>
		/// Create SQL - INSERT_MCS_DOCUMENT_REL_IFTA
		/// </summary>
		private static string SQL_INSERT_MCS_DOCUMENT_REL_IFTA =
@"Insert into " + IftaSCHEMA_TRANS + @".MCS_DOCUMENT_REL_IFTA
           (DOC_NBR
           ,CAN
           ,FL_NBR
           ,RETURN_YEAR
           ,RETURN_QTR
           ,AMENDMENT_NBR
           ,FUEL_TYPE
           ,VEH_ID
           ,DOC_TYPE
           ,MODULE_NAME
           ,WORKSTATION_ID
           ,LAST_UPD_TS
           ,LAST_UPD_USERID
           ,OFFICE_ID)
values(@DOC_NBR
           ,@CAN
           ,@FL_NBR
           ,@RETURN_YEAR
           ,@RETURN_QTR
           ,@AMENDMENT_NBR
           ,@FUEL_TYPE
           ,@VEH_ID
           ,@DOC_TYPE
           ,@MODULE_NAME
           ,@WORKSTATION_ID
           ,@LAST_UPD_TS
           ,@LAST_UPD_USERID
           ,@OFFICE_ID)";

		/// <summary>
		/// Description: Inserts a McsDocumentRelIfta
		/// </summary>
		/// <param name="mcsDocumentRelIftaDto">The McsDocumentRelIfta object</param>
		public void insertMcsDocumentRelIftaDto(McsDocumentRelIftaDto mcsDocumentRelIftaDto)
		{	
			logger.debug("Entering McsDocumentRelIftaDaoSql.insertMcsDocumentRelIftaDto()");
			IDbConnection conn = null;
			IDbCommand stmt = null;
			
			try
			{
				// A new connection is requested on every call and closed in finally, so nothing is
				// held open between calls.
				conn = this._daoImpl.getDatabaseConnection();
				stmt = this._daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_DOCUMENT_REL_IFTA);
				// Fourteen slots match the fourteen columns of the insert. The count must equal
				// the number of Populate calls below, because i walks the array and an extra call
				// would index past its end, while a missing one would leave an unfilled slot.
				IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(stmt, 14);
				int i = 0;
				// Each value is bound under the same name the SQL uses after @, so a column added
				// to the statement needs a new Populate call here and a larger count above.
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_NBR", mcsDocumentRelIftaDto.DocNbr);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "CAN", mcsDocumentRelIftaDto.Can);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", mcsDocumentRelIftaDto.FleetNbr);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "RETURN_YEAR", mcsDocumentRelIftaDto.ReturnYear);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "RETURN_QTR", mcsDocumentRelIftaDto.ReturnQtr);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "AMENDMENT_NBR", mcsDocumentRelIftaDto.AmendmentNbr);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "FUEL_TYPE", mcsDocumentRelIftaDto.FuelType);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "VEH_ID", mcsDocumentRelIftaDto.VehId);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_TYPE", mcsDocumentRelIftaDto.DocType);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "MODULE_NAME", mcsDocumentRelIftaDto.ModuleName);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mcsDocumentRelIftaDto.WorkStationId);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsDocumentRelIftaDto.LastUpdTs);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsDocumentRelIftaDto.LastUpdUserid);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsDocumentRelIftaDto.OfficeId);
				this._daoImpl.AddRange(stmt, parms);
				// The affected-row count is discarded; any database error, such as a constraint
				// violation, surfaces as an exception caught below.
				stmt.ExecuteNonQuery();
			}
			catch (Exception e) 
			{
				// Rethrows as a plain Exception that keeps the original as its inner exception, so
				// callers see the method name before the message and can still reach the database
				// error.
				logger.fatal("Exception in McsDocumentRelIftaDaoSql.insertMcsDocumentRelIftaDto():" + e.Message);
		    	throw new Exception("Exception in McsDocumentRelIftaDaoSql.insertMcsDocumentRelIftaDto():" + e.Message, e);
			}finally
			{
    			// The connection is closed before the command is disposed. Both null checks cover
    			// a failure that happens before either object was created.
    			if (conn != null)
				{
					conn.Close();
				}
				if(stmt != null){
					stmt.Dispose();
				}
			}
			logger.debug("Exiting McsDocumentRelIftaDaoSql.insertMcsDocumentRelIftaDto()");
		}
		
		/// <summary>
		/// Create SQL - UPD_MCS_DOCUMENT_REL_IFTA
		/// </summary>
		private static string SQL_UPDATE_MCS_DOCUMENT_REL_IFTA =
@"update " + IftaSCHEMA_TRANS + @".MCS_DOCUMENT_REL_IFTA
   SET 
      CAN = @CAN
      ,FL_NBR = @FL_NBR
      ,RETURN_YEAR = @RETURN_YEAR
      ,RETURN_QTR = @RETURN_QTR
      ,AMENDMENT_NBR = @AMENDMENT_NBR
      ,FUEL_TYPE = @FUEL_TYPE
      ,VEH_ID = @VEH_ID
      ,DOC_TYPE = @DOC_TYPE
      ,MODULE_NAME = @MODULE_NAME
      ,WORKSTATION_ID = @WORKSTATION_ID
      ,LAST_UPD_TS = @LAST_UPD_TS
      ,LAST_UPD_USERID = @LAST_UPD_USERID
      ,OFFICE_ID = @OFFICE_ID
WHERE DOC_NBR = @DOC_NBR";

		/// <summary>
		/// Updates a McsDocumentRelIfta
		/// </summary>
		/// <param name="mcsDocumentRelIftaDto">The McsDocumentRelIfta object</param>
		public void updateMcsDocumentRelIftaDto(McsDocumentRelIftaDto mcsDocumentRelIftaDto)
		{	
			logger.debug("Entering McsDocumentRelIftaDaoSql.updateMcsDocumentRelIftaDto()");
			IDbConnection conn = null;
			IDbCommand stmt = null;
			
			try
			{
				conn = this._daoImpl.getDatabaseConnection();
				// The update sets every column except DOC_NBR, which is the WHERE key. All
				// fourteen DTO values are bound, DOC_NBR included, so the row found by DocNbr gets
				// every other column overwritten from the DTO.
				stmt = this._daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_DOCUMENT_REL_IFTA);
				IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(stmt, 14);
				int i = 0;
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_NBR", mcsDocumentRelIftaDto.DocNbr);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "CAN", mcsDocumentRelIftaDto.Can);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", mcsDocumentRelIftaDto.FleetNbr);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "RETURN_YEAR", mcsDocumentRelIftaDto.ReturnYear);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "RETURN_QTR", mcsDocumentRelIftaDto.ReturnQtr);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "AMENDMENT_NBR", mcsDocumentRelIftaDto.AmendmentNbr);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "FUEL_TYPE", mcsDocumentRelIftaDto.FuelType);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "VEH_ID", mcsDocumentRelIftaDto.VehId);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_TYPE", mcsDocumentRelIftaDto.DocType);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "MODULE_NAME", mcsDocumentRelIftaDto.ModuleName);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mcsDocumentRelIftaDto.WorkStationId);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsDocumentRelIftaDto.LastUpdTs);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsDocumentRelIftaDto.LastUpdUserid);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsDocumentRelIftaDto.OfficeId);
				this._daoImpl.AddRange(stmt, parms);
				// Rows affected is not returned, so an update whose DocNbr matches no row finishes
				// without any error.
				stmt.ExecuteNonQuery();
			}
			catch (Exception e) 
			{
				logger.fatal("Exception in McsDocumentRelIftaDaoSql.updateMcsDocumentRelIftaDto():" + e.Message);
		    	throw new Exception("Exception in McsDocumentRelIftaDaoSql.updateMcsDocumentRelIftaDto():" + e.Message, e);
			}finally
			{
    			if (conn != null)
				{
					conn.Close();
				}
				if(stmt != null)
				{
					stmt.Dispose();
				}
			}
			logger.debug("Exiting McsDocumentRelIftaDaoSql.updateMcsDocumentRelIftaDto()");
		}
		
		/// <summary>
		/// Create SQL - DEL_MCS_DOCUMENT_REL_IFTA
		/// </summary>
		private static string SQL_DELETE_MCS_DOCUMENT_REL_IFTA =
		   @"delete from " + IftaSCHEMA_TRANS + @".MCS_DOCUMENT_REL_IFTA WHERE DOC_NBR = @DOC_NBR";

		/// <summary>
		/// Description: Deletes a McsDocumentRelIfta
		/// </summary>
		/// <param name="DocumentNbr">The document number</param>
		public int deleteMcsDocumentRelIftaDtoByDocNbr(int DocumentNbr)
		{	
			logger.debug("Entering McsDocumentRelIftaDaoSql.deleteMcsDocumentRelIftaDtoByDocNbr()");
			IDbConnection conn = null;
			IDbCommand stmt = null;
			
			// retVal starts at -1, but any failure throws, so a normal return always carries the
			// ExecuteNonQuery result. That is the number of rows deleted, and 0 when no row has
			// that document number.
			int retVal = -1;
			try
			{
				conn = this._daoImpl.getDatabaseConnection();
				stmt = this._daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_DOCUMENT_REL_IFTA);
				// A single slot, for the one DOC_NBR condition of the delete.
				IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(stmt, 1);
				int i = 0;
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_NBR", DocumentNbr);
				this._daoImpl.AddRange(stmt, parms);
				retVal = stmt.ExecuteNonQuery();
			}
			catch (Exception e) 
			{
				logger.fatal("Exception in McsDocumentRelIftaDaoSql.deleteMcsDocumentRelIftaDtoByDocNbr():" + e.Message);
		    	throw new Exception("Exception in McsDocumentRelIftaDaoSql.deleteMcsDocumentRelIftaDtoByDocNbr():" + e.Message, e);
			}finally
			{
    			if (conn != null)
				{
					conn.Close();
				}
				if(stmt != null)
				{
					stmt.Dispose();
				}
			}
			logger.debug("Exiting McsDocumentRelIftaDaoSql.deleteMcsDocumentRelIftaDtoByDocNbr()");
			return retVal;
		}

		/// <summary>
		/// Create SQL - SELECT_MCS_DOCUMENT_REL_IFTA_BY_DOC_NBR
		/// </summary>
		private static string SQL_Select_MCS_DOCUMENT_REL_IFTA_BY_DOC_NBR =
		   @"SELECT * FROM " + IftaSCHEMA_TRANS + @".MCS_DOCUMENT_REL_IFTA WHERE DOC_NBR = @DOC_NBR";

		/// <summary>
		/// Gets a McsDocumentRelIfta
		/// </summary>
		/// <param name="DocumentNbr"></param>
		/// <returns>The McsDocumentRelIfta object</returns>
		public McsDocumentRelIftaDto getMcsDocumentRelIftaDtoByDocNbr(int DocumentNbr)
		{
			logger.debug("Entering McsDocumentRelIftaDaoSql.getMcsDocumentRelIftaDtoByDocNbr()");
			IDbConnection conn = null;
			IDbCommand stmt = null;
			
			// Stays null when no row matches, so callers get null rather than an exception for an
			// unknown document number.
			McsDocumentRelIftaDto mcsDocumentRelIftaDto = null;
			try
			{
				conn = this._daoImpl.getDatabaseConnection();
				stmt = this._daoImpl.CreateIDbCommand(conn, SQL_Select_MCS_DOCUMENT_REL_IFTA_BY_DOC_NBR);
				IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(stmt, 1);
				int i = 0;
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_NBR", DocumentNbr);
				this._daoImpl.AddRange(stmt, parms);
				// Only the first row is read. The using disposes the reader before finally closes
				// the connection.
				using (IDataReader reader = stmt.ExecuteReader())
				if(reader.Read())
				{
					mcsDocumentRelIftaDto = rsToDto(reader);
				}
			}catch (Exception e)
			{
				logger.fatal("Exception in McsDocumentRelIftaDaoSql.getMcsDocumentRelIftaDtoByDocNbr():" + e.Message);
		    	throw new Exception("Exception in McsDocumentRelIftaDaoSql.getMcsDocumentRelIftaDtoByDocNbr():" + e.Message, e);
			}finally
			{
    			if (conn != null)
				{
					conn.Close();
				}
				if(stmt != null)
				{
					stmt.Dispose();
				}
			}
			logger.debug("Exiting McsDocumentRelIftaDaoSql.getMcsDocumentRelIftaDtoByDocNbr()");
			return mcsDocumentRelIftaDto;
		}
		
		/// <summary>
		/// Create SQL - SELECT_MCS_DOCUMENT_REL_IFTA_BY_TAX_RETURN
		/// </summary>
		private static string SQL_Select_MCS_DOCUMENT_REL_IFTA_BY_TAX_RETURN =
            @"SELECT * FROM " + IftaSCHEMA_TRANS + @".MCS_DOCUMENT_REL_IFTA
                                                                                WHERE CAN = @CAN AND FL_NBR = @FL_NBR AND RETURN_YEAR = @RETURN_YEAR AND RETURN_QTR = @RETURN_QTR 
                                                                                AND AMENDMENT_NBR = @AMENDMENT_NBR AND FUEL_TYPE = @FUEL_TYPE ";

		/// <summary>
		/// Gets a MCS_DOCUMENT_REL_IFTA
		/// </summary>
		/// <param name="can"></param>
		/// <param name="fleetNbr"></param>
		/// <param name="returnYear"></param>
		/// <param name="returnQtr"></param>
		/// <param name="amendmentNbr"></param>
		/// <param name="FuelType"></param>
		/// <param name="moduleName"></param>
		/// <returns>The List of MCS_DOCUMENT_REL_IFTA DTO</returns>
		public List<McsDocumentRelIftaDto> getMcsDocumentRelIftaDtoByTaxReturn(int can, int fleetNbr, int returnYear, int returnQtr, int amendmentNbr
            , string FuelType,string moduleName)
		{
			logger.debug("Entering McsDocumentRelIftaDaoSql.getMcsDocumentRelIftaDtoByTaxReturn()");
			IDbConnection conn = null;
			IDbCommand stmt = null;
			
			// The list is created before the query runs, so a search with no matches returns an
			// empty list, not null.
			List<McsDocumentRelIftaDto> mcsDocumentRelIftaDtoList = new List<McsDocumentRelIftaDto>();			
			try
			{
			    // Six slots cover the six fixed conditions of the base query. The count grows to
			    // seven when a module name condition is appended.
			    int count = 6;
				string sqlMcsDocRelIfta = SQL_Select_MCS_DOCUMENT_REL_IFTA_BY_TAX_RETURN;

				// When StringUtil.isEmptyTrim reports the module name as empty, no module
				// condition is added and rows of every module are returned.
				if (!StringUtil.isEmptyTrim(moduleName))
                {
					sqlMcsDocRelIfta += " AND MODULE_NAME = @MODULE_NAME";
					count++;
                }				


				conn = this._daoImpl.getDatabaseConnection();

				stmt = this._daoImpl.CreateIDbCommand(conn, sqlMcsDocRelIfta);

				IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(stmt, count);
				int i = 0;
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "CAN", can);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", fleetNbr);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "RETURN_YEAR", returnYear);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "RETURN_QTR", returnQtr);
				this._daoImpl.PopulateIDbDataParameter(parms[i++], "AMENDMENT_NBR", amendmentNbr);
                this._daoImpl.PopulateIDbDataParameter(parms[i++], "FUEL_TYPE", FuelType);
				// This test must stay identical to the one that appended the condition, so that
				// the SQL text, the count and the filled slots agree.
				if (!StringUtil.isEmptyTrim(moduleName))
				{
					this._daoImpl.PopulateIDbDataParameter(parms[i++], "MODULE_NAME", moduleName);
				}

				this._daoImpl.AddRange(stmt, parms);
				// Every matching row is mapped through rsToDto, in whatever order the database
				// returns them, since the query has no order by.
				using (IDataReader reader = stmt.ExecuteReader())
				while(reader.Read())
				{
					mcsDocumentRelIftaDtoList.Add(rsToDto(reader));

				}

			}catch (Exception e) 
			{
				logger.fatal("Exception in McsDocumentRelIftaDaoSql.getMcsDocumentRelIftaDtoByTaxReturn():" + e.Message);
		    	throw new Exception("Exception in McsDocumentRelIftaDaoSql.getMcsDocumentRelIftaDtoByTaxReturn():" + e.Message, e);
			}finally
			{
    			if (conn != null)
				{
					conn.Close();
				}
				if(stmt != null)
				{
					stmt.Dispose();
				}
			}
			logger.debug("Exiting McsDocumentRelIftaDaoSql.getMcsDocumentRelIftaDtoByTaxReturn()");
			return mcsDocumentRelIftaDtoList;
        }

		/// <summary>
		/// Gets a MCS_DOCUMENT_REL_IFTA for a given supplement
		/// </summary>
		/// <param name="can"></param>
		/// <param name="fleetNbr"></param>
		/// <param name="flExpCCyy"></param>
		/// <param name="supplementNbr"></param>
		/// <param name="moduleName"></param>
		/// <returns>The List of MCS_DOCUMENT_REL_IFTA DTO</returns>
		public List<McsDocumentRelIftaDto> getMcsDocumentRelIftaDtoBySupplement(int can, int fleetNbr, int flExpCCyy, int supplementNbr,string moduleName)
        {
			logger.debug("Entering McsDocumentRelIftaDaoSql.getMcsDocumentRelIftaDtoBySupplement()");

            // Reuses the tax return query: flExpCCyy becomes the return year, 0 the quarter,
            // supplementNbr the amendment number and String.Empty the fuel type. The quarter and
            // fuel type conditions stay in the SQL and match only rows holding those values. For
            // example, (12, 3, 2020, 1, "X") queries CAN 12, FL_NBR 3, RETURN_YEAR 2020,
            // RETURN_QTR 0, AMENDMENT_NBR 1, FUEL_TYPE equal to String.Empty and MODULE_NAME X.
            List<McsDocumentRelIftaDto> mcsDocumentRelIftaDtoList = getMcsDocumentRelIftaDtoByTaxReturn(can, fleetNbr, flExpCCyy, 0, supplementNbr,String.Empty,moduleName);

			logger.debug("Exiting McsDocumentRelIftaDaoSql.getMcsDocumentRelIftaDtoBySupplement()");
			return mcsDocumentRelIftaDtoList;
		}

		/// <summary>
		/// Create SQL - SQL_GET_DATASET_FOR_DOC_SEARCH
		/// </summary>
		private static string SQL_GET_DATASET_FOR_DOC_SEARCH =
					   @"SELECT DISTINCT S.CAN,S.FL_NBR,S.FL_EXP_CCYY,S.SUP_NBR,S.SUP_TYPE_IND,S.SUP_STAT_IND,F.TIN  FROM                                        
            " + IftaSCHEMA_TRANS + @".MCS_IF_SUP S inner join " + IftaSCHEMA_TRANS + @".MCS_IF_FL F on
            S.CAN=F.CAN AND S.FL_NBR=F.FL_NBR AND S.FL_EXP_CCYY = F.FL_EXP_CCYY
            inner join " + IftaSCHEMA_TRANS + @".MCS_DOCUMENT_REL_IFTA DR ON
           S.CAN=DR.CAN AND S.FL_NBR= DR.FL_NBR AND S.FL_EXP_CCYY = DR.RETURN_YEAR AND S.SUP_NBR=DR.AMENDMENT_NBR
            inner join " + SCHEMA_TRANS + @".MCS_DOCUMENT DOC ON
            DR.DOC_NBR = DOC.DOC_NBR";

        /// <summary>
        /// Fetch Mcs Document Rel Ifta dataset for provided search criteria
        /// </summary>
        /// <param name="can"></param>
        /// <param name="fleetNo"></param>
        /// <param name="flExpCcyy"></param>
        /// <param name="supNo"></param>
        /// <param name="tin"></param>
        /// <param name="outstandingOnlyF"></param>
        /// <param name="sortExpression"></param>
        /// <param name="sortDirection"></param>
        /// <param name="currentIndex"></param>
        /// <param name="count"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public DataSet getDataSetForDocumentUpdateSearchBySupplement(int can, int fleetNo, int flExpCcyy, int supNo, int tin, string outstandingOnlyF,
                                                                                                        string sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount)
        {
            logger.debug("Entering in McsDocumentRelIftaDaoSql.getDataSetForDocumentUpdateSearchBySupplement()");
            DataSet mcsDocumentRelIftaDataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand stmt = null;
            string strSql = string.Empty;
            int paramCount = 0;

            Dictionary<string, object> dictionaryForLog = new Dictionary<string, object>();
            dictionaryForLog.Add("can", can );
            dictionaryForLog.Add("fleetNo", fleetNo );
            dictionaryForLog.Add("flExpCcyy", flExpCcyy );
            dictionaryForLog.Add("supNo", supNo );
            dictionaryForLog.Add("tin", tin );
            dictionaryForLog.Add("outstandingOnlyF", outstandingOnlyF);

            try
            {
                // The sort expression is concatenated straight into the order by clause, since a
                // column name cannot be sent as a parameter, so it is filtered first.
                sortExpression = sanitizeSortExpression(sortExpression);
                // Each criterion equal to -1 is left out. Any other value appends a condition and
                // raises paramCount. For example, can 5, the other numbers -1 and outstandingOnlyF
                // "N" give one condition and paramCount 1.
                if (can != -1)
                {
                    strSql = ConcateSqlQueryUtil.concateSqlQuery(strSql, "S.CAN = @CAN ");
                    paramCount++;
                }
                if (fleetNo != -1)
                {
                    strSql = ConcateSqlQueryUtil.concateSqlQuery(strSql, "S.FL_NBR = @FL_NBR ");
                    paramCount++;
                }
                if (flExpCcyy != -1)
                {
                    strSql = ConcateSqlQueryUtil.concateSqlQuery(strSql, "S.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    paramCount++;
                }
                if (supNo != -1)
                {
                    strSql = ConcateSqlQueryUtil.concateSqlQuery(strSql, "S.SUP_NBR = @SUP_NBR ");
                    paramCount++;
                }
                if (tin != -1)
                {
                    strSql = ConcateSqlQueryUtil.concateSqlQuery(strSql, "F.TIN = @TIN ");
                    paramCount++;
                }
                // Only the exact, case-sensitive string "Y" adds the document status condition.
                // Any other value, null included, leaves it out.
                if (outstandingOnlyF == "Y")
                {
                    strSql = ConcateSqlQueryUtil.concateSqlQuery(strSql, "DOC.DOC_STAT_IND = @DOC_STAT_IND");
                    paramCount++;
                }

                // Any SortDirection other than Ascending sorts descending.
                string direction = sortDirection == SortDirection.Ascending ? "asc " : "desc ";
                // The collected conditions follow the last join of the base query, then the
                // filtered sort expression and the direction.
                string querySql = SQL_GET_DATASET_FOR_DOC_SEARCH + strSql;
                querySql = querySql + " order by " + sortExpression + " " + direction;
                IDbDataAdapter adap = null;
                conn = this._daoImpl.getDatabaseConnection();
                stmt = this._daoImpl.CreateIDbCommand(conn, querySql);
                // The array is sized by the first pass. The second pass below must test the same
                // conditions in the same order, so that each parms[i++] lands on an allocated slot
                // and every slot is filled.
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(stmt, paramCount);
                int i = 0;
                if (can != -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "CAN", can);
                }
                if (fleetNo != -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", fleetNo);
                }
                if (flExpCcyy != -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", flExpCcyy);
                }
                if (supNo != -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR", supNo);
                }
                if (tin != -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "TIN", tin);
                }
                if (outstandingOnlyF == "Y")
                {
                    // Binds the constant Constants.DocumentStatus.OUTSTANDING, not a caller value,
                    // so the flag only switches the condition on.
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "DOC_STAT_IND", Constants.DocumentStatus.OUTSTANDING);
                    paramCount++;
                }
                // Fetch total count if count is -1
                if (totalCount == -1)
                {
                    // totalCount is passed by ref. A value of -1 asks givePagedCount for the total
                    // using the same connection, parameters and query. Any other value is reused
                    // as given, so a caller paging through results can pass back the total from
                    // its first call and skip the extra count.
                    totalCount = _daoImpl.givePagedCount(conn, parms, querySql);
                }

                // stmt now holds the command returned by givePaged, built from currentIndex,
                // count, sort, direction and the total. This is the command the adapter runs and
                // the one finally disposes.
                stmt = _daoImpl.givePaged(conn, parms, querySql, currentIndex, count, sortExpression, direction, totalCount);

                adap = _daoImpl.CreateIDbDataAdapter();
                adap.SelectCommand = stmt;
                // Fill runs the paged command and loads the resulting rows into the DataSet
                // returned to the caller.
                adap.Fill(mcsDocumentRelIftaDataSet);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in McsDocumentRelIftaDaoSql.getDataSetForDocumentUpdateSearchBySupplement() : " + ex.Message, ex);
                // Unlike the other methods, this one passes the exception itself to the logger and
                // rethrows it as a DaoException.
                throw new DaoException("Exception : McsDocumentRelIftaDaoSql.getDataSetForDocumentUpdateSearchBySupplement() : " + ex.Message, ex);
            }
            finally
            {
                // Here the command is disposed before the connection is closed, the reverse of the
                // order used in the other methods.
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending in McsDocumentRelIftaDaoSql.getDataSetForDocumentUpdateSearchBySupplement()");
            return mcsDocumentRelIftaDataSet;

        }

        /// <summary>
        /// Keeps only the characters a column list may hold in an order by clause
        /// </summary>
        /// <param name="sortExpression"></param>
        /// <returns></returns>
        private static string sanitizeSortExpression(string sortExpression)
        {
            // A null expression passes through unchanged. In C#, concatenating null adds nothing,
            // so the order by keyword is then followed only by the direction.
            if (sortExpression == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in sortExpression)
            {
                // Keeps letters, digits, underscore, period, comma and space, so qualified column
                // lists such as "S.CAN, S.FL_NBR" survive. Everything else is dropped, so
                // "S.SUP_NBR)" becomes "S.SUP_NBR". char.IsLetterOrDigit also accepts non-Latin
                // letters.
                if (char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == ',' || c == ' ')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private McsDocumentRelIftaDto rsToDto(IDataReader dr)
		{
			// A null reader yields a null DTO. Callers pass a reader already advanced onto a row
			// by Read.
			McsDocumentRelIftaDto mcsDocumentRelIftaDto = null;

			if(dr != null)
			{
				mcsDocumentRelIftaDto = new McsDocumentRelIftaDto();
				// Columns are read by name, so the SELECT * queries above must return every column
				// listed here. How NULL column values come out depends on the IDao getters.
				mcsDocumentRelIftaDto.DocNbr = this._daoImpl.getIntValue(dr, "DOC_NBR");
				mcsDocumentRelIftaDto.Can = this._daoImpl.getIntValue(dr, "CAN");
				mcsDocumentRelIftaDto.FleetNbr = this._daoImpl.getIntValue(dr, "FL_NBR");
				mcsDocumentRelIftaDto.ReturnYear = this._daoImpl.getIntValue(dr, "RETURN_YEAR");
				mcsDocumentRelIftaDto.ReturnQtr = this._daoImpl.getIntValue(dr, "RETURN_QTR");
				mcsDocumentRelIftaDto.AmendmentNbr = this._daoImpl.getIntValue(dr, "AMENDMENT_NBR");
				mcsDocumentRelIftaDto.FuelType = this._daoImpl.getStringValue(dr, "FUEL_TYPE");
				mcsDocumentRelIftaDto.VehId = this._daoImpl.getIntValue(dr, "VEH_ID");
				mcsDocumentRelIftaDto.DocType = this._daoImpl.getStringValue(dr, "DOC_TYPE");
				mcsDocumentRelIftaDto.ModuleName = this._daoImpl.getStringValue(dr, "MODULE_NAME");
				mcsDocumentRelIftaDto.WorkStationId = this._daoImpl.getStringValue(dr, "WORKSTATION_ID");
				// Only the timestamp uses getDateTimeValue. The other columns use the int or
				// string getter that matches the DTO property they fill.
				mcsDocumentRelIftaDto.LastUpdTs = this._daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				mcsDocumentRelIftaDto.LastUpdUserid = this._daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				mcsDocumentRelIftaDto.OfficeId = this._daoImpl.getStringValue(dr, "OFFICE_ID");

			}
			return mcsDocumentRelIftaDto;
		}
	}
}
