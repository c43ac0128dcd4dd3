/*
 * Reads and writes refund transaction rows for vehicle refunds, with lookups, paged search,
 * sequence and maximum-id queries, one insert and one delete. Every method follows the same
 * pattern: it opens a connection through _daoImpl, builds a command from SQL text, binds
 * parameters with CreateIDbDataParameter and PopulateIDbDataParameter, runs it, then closes the
 * reader, command and connection in a finally block. Result rows become DTOs either through the
 * shared mapper rsToDto or rsToVehicleRefundFeeDto, or through explicit setter calls. Failures are
 * logged as fatal with the input values and rethrown, in most methods wrapped in a new exception
 * that keeps the original as inner exception. The only state shared between calls is _daoImpl, the
 * logger and the SQL text fields of the class.
 */
using System;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using System.Collections;
using Utility.Standard.Dto.IRP;

namespace GenDataLayer.Standard.Dao.Sql
{

	/*
	 *  McsRefundTransDao Implementation
	 */
	public partial class McsRefundTransDaoSql : BasicDao, McsRefundTransDao
		{
				
			private string SQL_GET_REFUND_DETAILS_FOR_IRP_VEHICLE = "Select rt.refund_trans, rt.refund_m_cad, rt.refund_status_ind, rt.refund_status_dt, rt.can, rt.unit_nbr, rt.flt_nbr, rt.flt_exp_month, rt.flt_exp_year,rt.sup_nbr,rt.refund_type_ind,sr.fname_ind, sr.lname_ind, sr.busn_name, sr.refund_grp_id, sr.ir_reg_ind, sr.fname_ind_dba, sr.lname_ind_dba, sr.busn_name_dba, rt.account_nbr, sr.addr_line1_txt, sr.addr_line2_txt, sr.local_txt, sr.fips_last_cit_cd, sr.zip_ind, sr.fips_state_cd, rt.program_txn_data, rt.refund_assetcode, rt.refund_expensecode, rt.license_fee_tax, rt.license_fee_penalty, rt.license_fee_interest, rt.license_fee_fee, rt.ttlprepaid_miles, rt.ttl_miles, rt.ttlfrom_invalid_miles,rt.mileage_rate, rt.discount_type_ind, rt.discount_amt From  mcs_refund_trans rt  Inner Join mcs_sup_reg sr  	On  rt.str_control_nbr = sr.str_control_nbr Where rt.refund_status_ind = 'CL'  	And rt.refund_status_dt < @refund_status_dt    	And rt.program_type_ind = 'I'  	And rt.process_status_ind = 'R'  	And sr.ir_reg_ind <> 'Y'  	And sr.inactive_flag = 'N' Order By rt.refund_trans";
		
		
				public DataSet searchForRefundDeleteVehicle(int can,short fltNbr,short fltExpYear,short suppNbr,string unitno,int invoiceNbr,string refundstatus, int currentindex, string sortExpression,
	Utility.Standard.Vo.Enterprise.SortDirection SortDirection, int count, ref int totalCount)
	{
		IDbConnection conn = null;
		IDbCommand command1 = null;
		// Any SortDirection value other than Ascending produces DESC, so the ORDER BY always gets
		// one of these two keywords.
		string strSortDir = SortDirection==Utility.Standard.Vo.Enterprise.SortDirection.Ascending?"ASC":"DESC";			
		IDbDataAdapter da1 = _daoImpl.CreateIDbDataAdapter();		
		DataSet ds = new DataSet();	
		logger.debug("Entering  in RefundTransDaoSql.searchForRefundDeleteVehicle()");
		try {
			// sortExpression is pasted straight into the ORDER BY text below, so it is checked
			// first against letters, digits, underscore, dot, comma and whitespace; for example
			// "V.UNIT_NBR, I.INVOICE_NBR" passes, while anything containing a quote, semicolon or
			// parenthesis throws before any connection is opened.
			if (sortExpression != null && !System.Text.RegularExpressions.Regex.IsMatch(sortExpression, @"^[A-Za-z0-9_.,\s]*$"))
			{
				throw new ArgumentException("Invalid sort expression");
			}
			// The CASE turns the plate return flag codes Y, N and P into readable words; a flag
			// holding any other value, or NULL, yields NULL in the PLATE_RETURN_F column, because
			// the CASE has no ELSE.
			String sqlSelect = "SELECT R.REFUND_M_CAD,\r\n" +
                              "       V.REFUND_TRANS,\r\n" +
                              "       R.REFUND_STATUS_IND,\r\n" +
                              "       VS.DEL_REASON_IND,\r\n"+
                              "       V.ACCOUNT_NBR,\r\n" +
                              "       V.FL_NBR,\r\n" +
                              "       V.FL_EXP_CCYY,\r\n" +
                              "       V.FL_EXP_MM,\r\n" +
                              "       V.SUP_NBR,\r\n" +
                              "       V.UNIT_NBR,\r\n" +
                              "       V.DOC_TYPE_IND,\r\n" +
                              "       V.PLATE_RETURN_DT,\r\n" +
                              "       V.CLAIM_RECEIPT_DT,\r\n" +
                              "       I.INVOICE_NBR,\r\n" +
                              "	  CASE VS.PLATE_RETURN_F WHEN 'Y' THEN 'YES' WHEN 'N' THEN 'NO' WHEN 'P' THEN 'PENDING' END AS PLATE_RETURN_F ";

			// Joins six tables through WHERE conditions rather than JOIN syntax, so every filter
			// added below extends this same WHERE clause; VS rows are limited to service type
			// 'DEV', and S links the supplement to its invoice through INV_NBR_IND.
			String sqlFrom = " FROM "+SCHEMA_TRANS+".MCS_IR_VEH_REFUND_FEE V,"+SCHEMA_TRANS+".MCS_REFUND_TRANS R, "+SCHEMA_TRANS+".MCS_IR_VEH_SUP VS ,"+SCHEMA_TRANS+".MCS_IR_VEH IV ,"+SCHEMA_TRANS+".MCS_INVOICE I ,"+SCHEMA_TRANS+".MCS_IR_SUP S  WHERE V.REFUND_TRANS = R.REFUND_TRANS "+
		              "  AND IV.VIN_ID = V.VIN_IND "+
               "  AND IV.VEH_ID= VS.VEH_ID "+
               "  AND IV.SEQ_NBR = VS.SEQ_NBR "+
               "  AND VS.ACCOUNT_NBR = V.ACCOUNT_NBR "+
               "  AND VS.FL_NBR=V.FL_NBR "+
               "  AND VS.FL_EXP_CCYY = V.FL_EXP_CCYY "+
               "  AND VS.FL_EXP_MM = V.FL_EXP_MM "+
               "  AND VS.SUP_NBR = V.SUP_NBR "+
               "  AND VS.SRVC_TYPE_IND = 'DEV' "+
               "  AND I.INVOICE_NBR = S.INV_NBR_IND "+
               "  AND I.CAN = V.ACCOUNT_NBR "+
               "  AND VS.ACCOUNT_NBR   = S.ACCOUNT_NBR "+
               "  AND VS.FL_NBR        = S.FL_NBR "+
               "  AND VS.FL_EXP_CCYY   = S.FL_EXP_CCYY "+
               "  AND VS.FL_EXP_MM     = S.FL_EXP_MM "+
               "  AND VS.SUP_NBR       = S.SUP_NBR";
			// Counts how many optional filters are added, so the parameter array created later has
			// exactly one slot per placeholder in the SQL.
			int count2 = 0;
			// Numeric filters use -1 as "not given": a value of -1 leaves the column unfiltered,
			// and any other value, including 0, adds an exact-match condition.
			if(!(can==-1))
			{
			    sqlFrom = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(sqlFrom,
				" V.ACCOUNT_NBR =@ACCOUNT_NBR ");
				count2 ++ ;
            }
			if(!(fltNbr==-1))
			{
				sqlFrom = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(sqlFrom,
				" V.FL_NBR =@FL_NBR ");
				count2 ++ ;
            }
            if(!(fltExpYear==-1))
            {
				sqlFrom = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(sqlFrom,
				" V.FL_EXP_CCYY =@FL_EXP_CCYY ");
				count2 ++ ;
            }
			if(!(suppNbr==-1))
			{
				sqlFrom = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(sqlFrom,
				" V.SUP_NBR =@SUP_NBR ");
				count2 ++ ;
            }
            // String filters are skipped when null or empty; whitespace-only text still counts as
            // given and is matched literally.
            if(unitno!=null&&!unitno.Equals(""))
            {
				sqlFrom = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(sqlFrom,
				" V.UNIT_NBR =@UNIT_NBR ");
				count2 ++ ;
            }
            if(refundstatus!=null&&!refundstatus.Equals(""))
            {
            	sqlFrom = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(sqlFrom,
				"R.REFUND_STATUS_IND =@REFUND_STATUS_IND ");
				count2 ++ ;
            }
            if(!(invoiceNbr==-1))
			{
				sqlFrom = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(sqlFrom,
				"I.INVOICE_NBR =@INVOICE_NBR_IN");
				count2 ++ ;
            }
            			
			// The sort clause is appended after all filters so it ends the statement; a null
			// sortExpression passes the regex check and leaves only the direction keyword after
			// ORDER BY.
			sqlFrom = sqlFrom +" ORDER BY " + sortExpression + " " + strSortDir;			
			string commandText = sqlSelect + sqlFrom;
			conn = _daoImpl.getDatabaseConnection();			
		    command1 = 	_daoImpl.CreateIDbCommand(conn, commandText);
			// Sized from count2. For example, can=1234, unitno="A7" and every other filter off
			// gives count2=2, two placeholders in the SQL and two slots here; each populate step
			// below must run under the same condition as its matching clause above, or i would
			// overrun or leave a slot unfilled.
			IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command1, count2);			
			int i = 0 ;
			if(!(can==-1))
			{
				_daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", can);				
			}
		    if(!(fltNbr==-1))
		    {
				_daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", fltNbr);
            }
			if(!(fltExpYear==-1))
			{
				_daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", fltExpYear);
            }
             if(!(suppNbr==-1))
             {
				_daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR", suppNbr);
             }
            if(refundstatus!=null&&!refundstatus.Equals(""))
			{
				_daoImpl.PopulateIDbDataParameter(parms[i++], "REFUND_STATUS_IND", refundstatus);
            }
            if(unitno!=null&&!unitno.Equals(""))
			{
				_daoImpl.PopulateIDbDataParameter(parms[i++], "UNIT_NBR",unitno);
            }
            if(!(invoiceNbr==-1))
            {
				_daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_NBR_IN", invoiceNbr);
            }
			
			// Passing totalCount as -1 asks for a count query over the full filtered statement;
			// any other value is treated as already known and reused, so a caller can page through
			// results without recounting each time.
			if(totalCount == -1){	
				totalCount = _daoImpl.givePagedCount(conn, parms , commandText);
			}
			
			// givePaged takes the full statement together with the page start, page size, sort and
			// total, and returns the command that fetches only the requested page; the adapter
			// then fills ds with that page alone.
			da1.SelectCommand = _daoImpl.givePaged(conn, parms , commandText , currentindex, count, sortExpression, strSortDir, totalCount);
			                                      
		    da1.Fill(ds);		
		}catch(Exception e){	
			logger.fatal("Exception in  RefundTransDaoSql.searchForRefundDeleteVehicle() Exception : " + e);
			throw new Exception("Exception : RefundTransDaoSql.searchForRefundDeleteVehicle() : " + e.Message, e);
		}finally {
			// Runs on both success and failure, so the command is disposed and the connection
			// closed even when Fill throws.
			if(command1!=null)command1.Dispose();			
			if(conn!=null) conn.Close();			
		}	
		logger.debug("exiting RefundTransDaoSql.searchForRefundDeleteVehicle()");	
		return ds;
	}

	/// <summary>
	/// Collects every refund matched by SQL_GET_REFUND_DETAILS_FOR_IRP_VEHICLE up to the end of
	/// RunDate, mapping each row with rsToDto; returns an empty array when no row matches.
	/// </summary>
	public Utility.Standard.Dto.Enterprise.McsRefundTransDto[] getRefundDetailForIRPVehicle(System.DateTime RunDate)
	{
		logger.debug("Entering in  RefundTransDaoSql.getRefundDetailForIRPVehicle()");
		List<Utility.Standard.Dto.Enterprise.McsRefundTransDto> refundTransList = new List<Utility.Standard.Dto.Enterprise.McsRefundTransDto>();
		IDbConnection conn = null;
		IDbCommand command = null;
		IDataReader rs = null;
		var inputParameters = new Dictionary<string, object>();
		inputParameters.Add("RunDate", RunDate);
		try
		{
			int count = 0;
			conn = _daoImpl.getDatabaseConnection();
			command = _daoImpl.CreateIDbCommand(conn, SQL_GET_REFUND_DETAILS_FOR_IRP_VEHICLE);							
			IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command,1 );						
			// The query filters with a strict "less than", so the bound is moved one day ahead; a
			// RunDate at midnight gives the next midnight as the limit, which includes every
			// status date on the run day itself.
			_daoImpl.PopulateIDbDataParameter(parms[count++], "REFUND_STATUS_DT", RunDate.AddDays(1));
			_daoImpl.AddRange(command, parms);
			rs = command.ExecuteReader();
			while (rs.Read())
			{
				refundTransList.Add(rsToDto(rs));
			}
			command.Parameters.Clear();
			if (rs != null)
				rs.Close();
		}
		catch (Exception e)
		{
			// The input dictionary is serialized into the log line so the failing run date can be
			// found from the log alone.
			logger.fatal("Exception in fetching RefundTransDaoSql.getRefundDetailForIRPVehicle() -Data["+Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputParameters)+"] Exception : " + e);
			throw new Exception("Exception while RefundTransDaoSql.getRefundDetailForIRPVehicle() from database." + e.Message, e);
		}
		finally
		{
			if (rs != null)
				rs.Close();
			if (command != null)
				command.Dispose();
			if (conn != null)
				conn.Close();
		}
		logger.debug("Ending RefundTransDaoSql.getRefundDetailForIRPVehicle()");
		return refundTransList.ToArray();
	}


    /// <summary>
    /// Looks up the vehicle refund fee for one refund transaction id; returns null when no row
    /// matches.
    /// </summary>
    public Utility.Standard.Dto.IRP.VehicleRefundFeeDto searchVehicleRefundDto(int refundTrans)
	{
		logger.debug("Entering in  RefundTransDaoSql.searchVehicleRefundDto()");
		IDbCommand command = null;
		IDataReader rs = null;
		IDbConnection conn = null;
		           Utility.Standard.Dto.IRP.VehicleRefundFeeDto returnDto = null;
		var inputParameters = new Dictionary<string, object>();
		inputParameters.Add("refundTrans", refundTrans);
		try {
			conn = _daoImpl.getDatabaseConnection();
			command = _daoImpl.CreateIDbCommand(conn, GET_VEH_REFUND_DTO);			
			IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 1);
				
					// populating query parameters
					_daoImpl.PopulateIDbDataParameter(parms[0], "REFUND_TRANS", refundTrans);
				
			_daoImpl.AddRange(command, parms);
			rs = command.ExecuteReader();
			// Each row read replaces returnDto, so when the query returns several rows only the
			// last one is returned.
			while (rs.Read()) {
				returnDto = new Utility.Standard.Dto.IRP.VehicleRefundFeeDto();
				returnDto = rsToVehicleRefundFeeDto(rs);
			}
		} catch (Exception e) {
			logger.fatal("Exception in fetching RefundTransDaoSql.searchVehicleRefundDto() -Data["+Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputParameters)+"] :" + e.Message, e);
			throw new Exception("Exception : RefundTransDaoSql.searchVehicleRefundDto() : " + e.Message, e);
		} finally {
			if (rs != null)
				rs.Close();
			if (command != null)
				command.Dispose();
			if (conn != null)
				conn.Close();
		}
		logger.debug("Ending RefundTransDaoSql.searchVehicleRefundDto()");
		return returnDto;
	}

	/// <summary>
	/// Reads the next refund transaction id from the "seq" column of SQL_REFUND_TRANS_ID; returns 0
	/// when the query yields no row.
	/// </summary>
	public int getNewRefundTransId()
	{
		logger.debug("Entering in  RefundTransDaoSql.getNewRefundTransId()");
		IDbConnection conn = null;
		IDbCommand command = null;
		IDataReader rs = null;
		int seqNo = 0;
		try
		{
			conn = _daoImpl.getDatabaseConnection();
			command = _daoImpl.CreateIDbCommand(conn, SQL_REFUND_TRANS_ID);
			rs = command.ExecuteReader();
			if (rs.Read())
	        {
				seqNo = Convert.ToInt32(rs["seq"]);
			}
		}
		catch (Exception e)
		{
			logger.fatal("Exception in fetching RefundTransDaoSql.getNewRefundTransId() from database." + e.Message, e);
			throw new DaoException("SQLException @ RefundTransDaoSql.getNewRefundTransId() @ " + e.Message, e);
		}
		finally
		{
			if (rs != null)
				rs.Close();
			if (command != null)
				command.Dispose();
			if (conn != null)
				conn.Close();
		}
		logger.debug("Ending RefundTransDaoSql.getNewRefundTransId()");
		return seqNo;		
	}

	public int fetchMaxRefundTrans()
	{
		logger.debug("Entering in  RefundTransDaoSql.fetchMaxRefundTrans()");
		IDbConnection conn = null;
		IDbCommand command = null;
		IDataReader rs = null;
		int refundTrans = 0;
		try
		{
			conn = _daoImpl.getDatabaseConnection();
			command = _daoImpl.CreateIDbCommand(conn, GET_MAX_REFUND_TRANS);
			rs = command.ExecuteReader();
			if (rs.Read())
	        {
				// A NULL aggregate, as happens when no rows qualify, is mapped to 0 instead of
				// failing in Convert.ToInt32.
				refundTrans = rs["REFUND_TRANS_IN"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["REFUND_TRANS_IN"]);
			}
		}
		catch (Exception e)
		{
			logger.fatal("Exception in fetching RefundTransDaoSql.fetchMaxRefundTrans() from database." + e.Message, e);
			throw new DaoException("SQLException @ IfRefundTransDaoSql.fetchMaxRefundTrans()@ " + e.Message, e);
		}
		finally
		{
			if (command != null)
				command.Dispose();
			if (rs != null)
				rs.Close();
			if (conn != null)
				conn.Close();
		}
		logger.debug("Ending RefundTransDaoSql.fetchMaxRefundTrans()");
		return refundTrans;		
	}
		/// <summary>
		/// Inserts one vehicle refund fee row; setStatement binds the DTO's values onto the
		/// command, and the insert runs on its own connection, with no transaction opened in this
		/// method.
		/// </summary>
		public void insertVehicleRefundFeeDto(Utility.Standard.Dto.IRP.VehicleRefundFeeDto vehicleRefundFeeDto)
		{
			logger.debug("Entering RefundTransDaoSql.insertVehicleRefundFeeDto()");
			IDbConnection conn = null;
			IDbCommand command = null;
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(conn, INSERT_VEHICLE_REFUND_FEE_DTO);
				setStatement(command, vehicleRefundFeeDto);
				command.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				// InvokeMethods renders the DTO's values into the log so the rejected row can be
				// reconstructed from the log alone.
				logger.fatal("Exception in RefundTransDaoSql.insertVehicleRefundFeeDto()-Data["+Utility.Standard.Util.SerializationUtil.InvokeMethods(vehicleRefundFeeDto)+"]@" + e.Message, e);
				throw new DaoException("Exception in RefundTransDaoSql.insertVehicleRefundFeeDto()@" + e.Message, e);
			}
			finally
			{
				if (command != null)
					command.Dispose();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting RefundTransDaoSql.insertVehicleRefundFeeDto()");
		}	

	/// <summary>
	/// ExecuteScalar returns the first column of the first row of SQL_REFUNDREG_SEQ_ID, which is
	/// converted to int and returned as the new registration sequence id.
	/// </summary>
	public int getNewRefundRegSeqId()
	{
		logger.debug("Entering in  RefundTransDaoSql.getNewRefundRegSeqId()");
		IDbConnection conn = null;
		IDbCommand command = null;
		int seqNo = 0;
		try
		{
			conn = _daoImpl.getDatabaseConnection();
			command = _daoImpl.CreateIDbCommand(conn, SQL_REFUNDREG_SEQ_ID);
			seqNo = Convert.ToInt32(command.ExecuteScalar());
		}
		catch (Exception e)
		{
			logger.fatal("Exception in fetching RefundTransDaoSql.getNewRefundRegSeqId() from database." + e.Message, e);
			throw new DaoException("SQLException @ RefundTransDaoSql.getNewRefundRegSeqId() @ " + e.Message, e);
		}
		finally
		{
			if (conn != null)
				conn.Close();
			if (command != null)
				command.Dispose();
		}
		logger.debug("Ending RefundTransDaoSql.getNewRefundRegSeqId()");
		return seqNo;		
	}

	/// <summary>
	/// All five keys are required and bound as exact matches for the account, fleet, fleet expiry
	/// year, fleet expiry month and supplement; every returned row is mapped with rsToDto, and an
	/// empty list comes back when none match.
	/// </summary>
	public List<Utility.Standard.Dto.Enterprise.McsRefundTransDto> getRefundForIRPDeleteVehicle(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr)
	{
		logger.debug("Entering in  RefundTransDaoSql.getRefundForIRPDeleteVehicle()");
		IDbConnection conn = null;
		IDbCommand command = null;
		IDataReader rs = null;
		var inputParameters = new Dictionary<string, object>();
		inputParameters.Add("accountNbr", accountNbr);
		inputParameters.Add("fltNbr", fltNbr);
		inputParameters.Add("fltExpYear", fltExpYear);
		inputParameters.Add("fltExpMonth", fltExpMonth);
		inputParameters.Add("supNbr", supNbr);
		List<Utility.Standard.Dto.Enterprise.McsRefundTransDto> transList = new List<Utility.Standard.Dto.Enterprise.McsRefundTransDto>();
		try
		{
			conn = _daoImpl.getDatabaseConnection();
			command = _daoImpl.CreateIDbCommand(conn, GET_REFUND_FOR_IRP_DELETE_VEHICLE);
			IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command,5);
			_daoImpl.PopulateIDbDataParameter(parms[0], "account_nbr", accountNbr);
			_daoImpl.PopulateIDbDataParameter(parms[1], "fl_nbr", fltNbr);
			_daoImpl.PopulateIDbDataParameter(parms[2], "fl_exp_ccyy", fltExpYear);
			_daoImpl.PopulateIDbDataParameter(parms[3], "fl_exp_mm", fltExpMonth);
			_daoImpl.PopulateIDbDataParameter(parms[4], "sup_nbr", supNbr);
			_daoImpl.AddRange(command, parms);
			rs = command.ExecuteReader();
			while (rs.Read())
			{
				transList.Add(rsToDto(rs));
			}
		}
		catch (Exception e)
		{
			logger.fatal("Exception in fetching RefundTransDaoSql.getRefundForIRPDeleteVehicle()-Data["+SerializationUtil.GiveStringOfParas(inputParameters)+"] " + e.Message, e);
			throw new DaoException("Exception @ RefundTransDaoSql.getRefundForIRPDeleteVehicle() @ " + e.Message, e);
		}
		finally
		{
			if (rs != null)
				rs.Close();
			if (command != null)
				command.Dispose();
			if (conn != null)
				conn.Close();
		}
		logger.debug("Ending RefundTransDaoSql.getRefundForIRPDeleteVehicle()");
		return transList;
	}

	/// <summary>
	/// Unlike the other readers, rows here are mapped column by column into RefundTransSearchDto
	/// rather than through rsToDto, so the query text must return every column named below.
	/// </summary>
	public RefundTransSearchDto[] getRefundTransForEscrowPrepayment(DateTime runDate, string refundType, string refundStatus)
	{
		logger.debug("Entering in RefundTransDaoSql.getRefundTransForEscrowPrepayment()");
		List<RefundTransSearchDto> returnArray = new List<RefundTransSearchDto>();
		RefundTransSearchDto returnDto = null;
		IDbConnection conn = null;
		IDbCommand command = null;
		IDataReader rs = null;
		try
		{
			conn = _daoImpl.getDatabaseConnection();
		    command = _daoImpl.CreateIDbCommand(conn, GET_IF_REFUND_PROCESS_IFTA_ESCROW_PREPAYMENT);		
			IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 3);
			_daoImpl.PopulateIDbDataParameter(parameters[0], "REFUND_TYPE_IND", refundType);
			_daoImpl.PopulateIDbDataParameter(parameters[1], "REFUND_STATUS_IND", refundStatus);
			_daoImpl.PopulateIDbDataParameter(parameters[2], "REFUND_STATUS_DT", runDate);
			_daoImpl.AddRange(command, parameters);
			rs = command.ExecuteReader();
			while (rs.Read())
			{
				returnDto = new RefundTransSearchDto();
				// REFUND_TRANS is read as a string here, even though other methods treat refund
				// transaction ids as int.
				returnDto.setRefundTransId(_daoImpl.getStringValue(rs, "REFUND_TRANS"));
				returnDto.setRefundAmount(_daoImpl.getDecimalValue(rs, "REFUND_M_CAD"));
				returnDto.setRefundStatusDt(_daoImpl.getDateTimeValue(rs, "REFUND_STATUS_DT"));
				returnDto.setAddressLine1(_daoImpl.getStringValue(rs, "ADDR_LINE1"));
				returnDto.setAddressLine2(_daoImpl.getStringValue(rs, "ADDR_LINE2"));
				returnDto.setZip(_daoImpl.getStringValue(rs, "ZIP"));
				returnDto.setState(_daoImpl.getStringValue(rs, "STATE"));
				returnDto.setProgramTxn(_daoImpl.getStringValue(rs, "PROGRAM_TXN_DATA"));
				returnDto.setRegistrantName(_daoImpl.getStringValue(rs, "REGISTRANT_NAME"));
				returnDto.setDbaName(_daoImpl.getStringValue(rs, "FL_DBA_NAME"));
				returnDto.setTin(_daoImpl.getStringValue(rs, "TIN"));
				returnDto.setCan(_daoImpl.getIntValue(rs, "CAN"));
				returnDto.setCity(_daoImpl.getStringValue(rs, "CITY"));
				returnDto.setApprovedUserid(_daoImpl.getStringValue(rs, "REFUND_APPV_USERID"));
				returnDto.setFlNbr(_daoImpl.getIntValue(rs, "FL_NBR"));
				returnArray.Add(returnDto);
			}
		}
		catch (Exception e)
		{
			logger.fatal("Exception in fetching RefundTransDaoSql.getRefundTransForEscrowPrepayment() from database." + e.Message, e);
			throw new DaoException("Exception while RefundTransDaoSql.getRefundTransForEscrowPrepayment() from database." + e.Message, e);
		}
		finally
		{
			if (rs != null)
				rs.Close();
			if (command != null)
				command.Dispose();
			if (conn != null)
				conn.Close();
		}
		logger.debug("Ending RefundTransDaoSql.getRefundTransForEscrowPrepayment()");
		return returnArray.ToArray();
	}

	/// <summary>
	/// Returns the refund rows tied to one financial transaction id; results collect in an
	/// ArrayList and are converted to a typed array at the end, so an empty result gives an empty
	/// array.
	/// </summary>
	public Utility.Standard.Dto.Enterprise.McsRefundTransDto[] getRefundDetailForLedger(Int32 financialTransId)
	{
		logger.debug("Entering in  RefundTransDaoSql.getRefundDetailForLedger()");
		IDbConnection conn = null;
		IDbCommand command = null;
		IDataReader rs = null;
		ArrayList resultList = new ArrayList();
		var inputParameters = new Dictionary<string, object>();
		inputParameters.Add("financialTransId", financialTransId);
		
		try
		{
			conn = _daoImpl.getDatabaseConnection();
			command = _daoImpl.CreateIDbCommand(conn, GET_REFUND_DETAIL_FOR_LEDGER);
			IDbDataParameter[] parms = new IDbDataParameter[1];
			// setting parameters
			parms[0] = command.CreateParameter();				
			_daoImpl.PopulateIDbDataParameter(parms[0], "FINANCIAL_TRANS", financialTransId);				
			_daoImpl.AddRange(command, parms);
			rs = command.ExecuteReader();
			while(rs.Read())
			{
				Utility.Standard.Dto.Enterprise.McsRefundTransDto objMcsRefundTransDto = rsToDto(rs);
 				resultList.Add(objMcsRefundTransDto);
			}
		}
		catch (Exception e)
		{
			logger.fatal("Exception in fetching RefundTransDaoSql.getRefundDetailForLedger()-Data["+SerializationUtil.GiveStringOfParas(inputParameters)+"]" + e.Message, e);
			// Unlike the other methods, the caught exception is rethrown without being wrapped, so
			// callers receive the original exception type.
			throw e;
		}
		finally
		{
			if (rs != null)
				rs.Close();
			if (command != null)
				command.Dispose();
			if (conn != null)
				conn.Close();
		}
		logger.debug("Ending RefundTransDaoSql.getRefundDetailForLedger()");
		return (Utility.Standard.Dto.Enterprise.McsRefundTransDto[])resultList.ToArray(typeof(Utility.Standard.Dto.Enterprise.McsRefundTransDto));
	}

	/// <summary>
	/// Deletes the vehicle refund fee row identified by both the refund transaction id and the VIN;
	/// both values are always bound.
	/// </summary>
	public void DeleteVehicleRefundFeeDto(int refundTransId, string vinId)
	{
		IDbConnection conn = null;
		IDbCommand command = null;
		var inputParameters = new Dictionary<string, object>();
		inputParameters.Add("refundTransId", refundTransId);
		inputParameters.Add("vinId", vinId);
		logger.debug("Entering RefundTransDaoSql.DeleteVehicleRefundFeeDto()");
		try
		{
			conn = _daoImpl.getDatabaseConnection();
			command = _daoImpl.CreateIDbCommand(conn, DELETE_VEHICLE_REFUND_DTO);
			IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 2);
			_daoImpl.PopulateIDbDataParameter(parms[0], "REFUND_TRANS_IN", refundTransId);
			_daoImpl.PopulateIDbDataParameter(parms[1], "VIN_IND_IN", vinId);
			// Parameters are added to the command one by one here instead of through AddRange; the
			// outcome is the same, with both parameters attached before execution.
			for (int i = 0; i < parms.Length; ++i)
				command.Parameters.Add(parms[i]);
			command.ExecuteNonQuery();
		}
		catch (Exception e)
		{
			logger.fatal("Exception in RefundTransDaoSql.DeleteVehicleRefundFeeDto()@["+Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputParameters)+"]@" + e.Message, e);
			throw new DaoException("Exception in RefundTransDaoSql.DeleteVehicleRefundFeeDto()@" + e.Message, e);
		}
		finally
		{
			if (command != null)
				command.Dispose();
			if (conn != null)
				conn.Close();
		}
		logger.debug("Exiting RefundTransDaoSql.DeleteVehicleRefundFeeDto()");
	}
		/// <summary>
		/// Builds the query by appending optional date and status conditions to
		/// SQL_GET_ALL_REFUND_DTOS_BYOFFICE, which must therefore already end in a WHERE clause
		/// that AND can extend.
		/// </summary>
		public List<Utility.Standard.Dto.Enterprise.McsRefundTransDto> getAllRefundDtos(DateTime fromDate, DateTime runDate, string refundStatInd)
		{
			logger.debug("Entering MvInvPayDaoSql.getAllRefundDtos()");
			Utility.Standard.Dto.Enterprise.McsRefundTransDto mcsRefundTransDto = null;
			List<Utility.Standard.Dto.Enterprise.McsRefundTransDto> refundList = new List<Utility.Standard.Dto.Enterprise.McsRefundTransDto>();
			IDbConnection conn = null;
			IDbCommand command = null;
			IDataReader rs = null;
			int count = 0;
			try
			{
				string query = SQL_GET_ALL_REFUND_DTOS_BYOFFICE;
				// DateTime.MinValue means "no bound": passing it for both dates and a blank status
				// runs the base query with no parameters at all.
				if(fromDate != DateTime.MinValue)
				{
					query += " AND REFUND_STATUS_DT >= @FromDate";
					count ++;
				}
				if(runDate != DateTime.MinValue)
				{
					query += " AND REFUND_STATUS_DT < @ToDate";
					count ++;
				}
				if(StringUtil.isNotBlank(refundStatInd))
				{
					query += " AND REFUND_STATUS_IND = @REFUND_STATUS_IND";
					count ++;
				}
				conn =  _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(conn, query);
				// count was increased once per appended condition, and the populate steps below
				// repeat the same three tests in the same order, so every slot is filled exactly
				// once.
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command,count);
				int i = 0;
				if(fromDate != DateTime.MinValue) {
					_daoImpl.PopulateIDbDataParameter(parms[i ++], "FromDate", fromDate);
				}
				if(runDate != DateTime.MinValue) {
					// As with the IRP vehicle query, the end bound is moved one day ahead and
					// compared with "less than", which makes the range run from fromDate up to the
					// end of the runDate day.
					_daoImpl.PopulateIDbDataParameter(parms[i ++], "ToDate", runDate.AddDays(1));
				}
				if(StringUtil.isNotBlank(refundStatInd)) {
					_daoImpl.PopulateIDbDataParameter(parms[i ++], "REFUND_STATUS_IND", refundStatInd);
				}
				_daoImpl.AddRange(command, parms);				
				rs = command.ExecuteReader();
				while (rs.Read())
				{					
					mcsRefundTransDto=rsToDto(rs);
					// rsToDto does not set InvoiceId, so it is read separately here; this requires
					// the base query to return an INV_ID column.
					mcsRefundTransDto.InvoiceId = _daoImpl.getIntValue(rs, "INV_ID");
					refundList.Add(mcsRefundTransDto);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in MvInvPayDaoSql.getAllRefundDtos():" + e);
				throw new DaoException("Exception in MvInvPayDaoSql.getAllRefundDtos():" + e.Message, e);
			}
			finally
			{
				if(command != null)
					command.Dispose();
				 if (rs != null)
					rs.Close();
				 if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvInvPayDaoSql.getAllRefundDtos()");
			return refundList;
		}
	}
}
