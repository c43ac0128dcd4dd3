/*
 * Methods of VehicleSupplementDaoSql that query vehicle supplement, fleet and registration tables
 * and turn the rows into DTOs or id lists. Each public method gets a connection and command from
 * _daoImpl, binds parameters by position in the order the SQL placeholders expect, reads the rows,
 * and closes the reader, command and connection in a finally block. On any failure the method logs
 * at fatal level, usually with its inputs serialized from a local map, and rethrows a
 * System.Exception that wraps the original. fetchVehSuppDtoForVinCorrection calls
 * fetchSrvcTransIdForSupp first, then runs one more query per returned id on a single shared
 * connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.AppLogger;
using static Utility.Standard.Util.SerializationUtil;
namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
    	/// <summary>
    	/// Returns one page of rows that match all of these: the registration's TITLE_NBR contains
    	/// NITI, the plate is non-empty, the fleet-vehicle link has VEH_STATUS_IND 'A', and the
    	/// vehicle supplement is the latest qualifying one with an effective date between fromDate
    	/// and toDate inclusive. pageindex is 1-based: pageindex 3 with pagesize 50 returns rows
    	/// 101 to 150 of the numbered set. pageindex 0 asks for rows -49 to 0 and yields an empty
    	/// array, as does a page past the end.
    	/// </summary>
    	public Utility.Standard.Dto.IRP.UntitledVehicleDto[] fetchvehiclesupplementRecordsforNITI(DateTime fromDate, DateTime toDate,int pageindex,int pagesize)
        {
    		logger.debug("Entering in VehicleSupplementDaoSql.fetchvehiclesupplementRecordsforNITI()");
    		IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            List<Utility.Standard.Dto.IRP.UntitledVehicleDto> lst = new List<Utility.Standard.Dto.IRP.UntitledVehicleDto>();
            // The map is read only by the error log, so its keys do not have to match the SQL
            // parameter names bound below.
            Dictionary<String, Object> map = new Dictionary<String, Object>();
            map.Add("fromDate",fromDate);
            map.Add("toDate",toDate);
            map.Add("pageindex", pageindex);
            map.Add("pagesize", pagesize);
            try
            {
            	
               // The CTE numbers every matching row with ROW_NUMBER over the account, fleet,
               // expiry, supplement, vehicle, sequence and registration columns, and paging
               // depends on that order. The MAX(SUP_NBR) subquery keeps a row only if its
               // supplement is the highest-numbered one for the same account, fleet and expiry
               // year and month, has a VEH_SUP row for this vehicle, and has a status other than
               // 'O' in any case. The service-type list and the date range sit inside that
               // subquery but refer to the outer VS row. A VS row that fails them gets a NULL
               // maximum, so the equality fails and the row drops out.
               String sql=
            		   "with tempdata as (\n"+
            		   "SELECT ROW_NUMBER() OVER (ORDER BY VS.ACCOUNT_NBR,VS.FL_NBR,VS.FL_EXP_CCYY,VS.FL_EXP_MM,VS.SUP_NBR,VS.VEH_ID,VS.SEQ_NBR,R.REG_ID) Row,R.UNIT_NBR,R.PLATE_NBR,R.REG_STATUS_CD,V.VIN_ID,V.MODEL_MAKE_IND,\n" +
						" F.FL_DBA_NAME,VS.ACCOUNT_NBR,VS.FL_NBR,VS.FL_EXP_CCYY,VS.SUP_NBR,VS.VEH_SUP_EFF_DT \n" +
						" FROM "+SCHEMA_TRANS+".MCS_IR_REG R,"+SCHEMA_TRANS+".MCS_IR_VEH V,"+SCHEMA_TRANS+".MCS_IR_FL F, "+SCHEMA_TRANS+".MCS_IR_FL_VEH FV," +
						SCHEMA_TRANS+".MCS_IR_VEH_SUP VS \n" +
						"                 WHERE R.TITLE_NBR LIKE '%NITI%' AND \n" +
						"                 R.PLATE_NBR <> '' AND \n" +
						"                 R.PLATE_NBR IS NOT NULL AND \n" +
						"                 FV.VEH_STATUS_IND ='A' AND \n" +
						"                 FV.REG_ID = R.REG_ID AND \n" +
						"                 FV.VEH_ID = V.VEH_ID AND \n" +
						"                 F.ACCOUNT_NBR = FV.ACCOUNT_NBR AND \n" +
						"                 F.FL_NBR = FV.FL_NBR AND \n" +
						"                 F.FL_EXP_CCYY = FV.FL_EXP_CCYY AND \n" +
						"                 FV.ACCOUNT_NBR = VS.ACCOUNT_NBR AND \n" +
						"                 FV.FL_NBR = VS.FL_NBR AND \n" +
						"                 FV.FL_EXP_CCYY = VS.FL_EXP_CCYY AND \n" +
						"                 FV.VEH_ID = VS.VEH_ID AND \n" +
						"                 VS.VEH_ID = V.VEH_ID AND \n" +
						"                 VS.SEQ_NBR = V.SEQ_NBR AND \n"+
						"                 VS.SUP_NBR=(SELECT MAX(S.SUP_NBR) FROM "+SCHEMA_TRANS+".MCS_IR_SUP S, "+SCHEMA_TRANS+".MCS_IR_VEH_SUP A \n" +
						"                 WHERE VS.ACCOUNT_NBR = S.ACCOUNT_NBR AND \n"+
						"                 VS.FL_NBR = S.FL_NBR AND \n"+
						"                 VS.FL_EXP_CCYY = S.FL_EXP_CCYY AND \n"+
						"                 VS.FL_EXP_MM = S.FL_EXP_MM AND \n"+
						"                 A.ACCOUNT_NBR = S.ACCOUNT_NBR AND \n"+
						"                 A.FL_NBR = S.FL_NBR AND \n"+
						"                 A.FL_EXP_CCYY = S.FL_EXP_CCYY AND \n"+
						"                 A.FL_EXP_MM = S.FL_EXP_MM AND \n"+
						"                 A.SUP_NBR=S.SUP_NBR AND\n"+
						"                 A.VEH_ID=VS.VEH_ID AND \n" +
						"                 UPPER (S.SUP_STAT_IND)!='O' and \n"+
						" vs.SRVC_TYPE_IND IN ('AAC','AFL','AVE','AXT','AFT','RWC','RNC') and \n" +
						" VS.VEH_SUP_EFF_DT BETWEEN CAST( @FROM_DT AS DATETIME) AND CAST( @TO_DT AS DATETIME)))";
               	       // Turns the page number and size into an inclusive Row range. For example,
               	       // page 2 of size 10 gives (2-1)*10+1 = 11 through 2*10 = 20.
               	       String sql1=" SELECT * FROM TEMPDATA WHERE Row BETWEEN ( @PAGE_INDEX -1)* @PAGE_SIZE +1 AND @PAGE_INDEX* @PAGE_SIZE;";
               	       // sql1 starts with a space, so joining the two strings keeps the closing
               	       // parenthesis of the CTE apart from SELECT.
               	       String sqlfinal  = sql + sql1;  

            	conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlfinal);

                // The array size comes from map.Count, which is four. The four Populate calls must
                // fill indexes 0 to 3 in the same order as FROM_DT, TO_DT, PAGE_INDEX and
                // PAGE_SIZE.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, map.Count);
                _daoImpl.PopulateIDbDataParameter(param[0], "FROM_DT", fromDate);
                _daoImpl.PopulateIDbDataParameter(param[1], "TO_DT", toDate);
                _daoImpl.PopulateIDbDataParameter(param[2], "PAGE_INDEX", pageindex);
                _daoImpl.PopulateIDbDataParameter(param[3], "PAGE_SIZE", pagesize);

                _daoImpl.AddRange(cmd, param);

                rs = cmd.ExecuteReader();

                // Builds one UntitledVehicleDto per row, in the CTE's Row order. The CTE's Row
                // column and VEH_ID are selected but not copied into the DTO.
                while (rs.Read())
                {
                	Utility.Standard.Dto.IRP.UntitledVehicleDto dto = new Utility.Standard.Dto.IRP.UntitledVehicleDto();
                	dto.setAccountName(_daoImpl.getStringValue(rs, "FL_DBA_NAME"));
                	dto.setAccountNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                	dto.setFleetNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                	dto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                	dto.setModelMakeInd(_daoImpl.getStringValue(rs, "MODEL_MAKE_IND"));
                	dto.setPlateNbr(_daoImpl.getStringValue(rs, "PLATE_NBR"));
                	dto.setSuppNo(_daoImpl.getShortValue(rs, "SUP_NBR"));

                	dto.setUnitNo(_daoImpl.getStringValue(rs, "UNIT_NBR"));
                	dto.setVehStsInd(_daoImpl.getStringValue(rs, "REG_STATUS_CD"));
                	dto.setVehSuppEffDate(_daoImpl.getDateTimeValue(rs, "VEH_SUP_EFF_DT"));
                	dto.setVin(_daoImpl.getStringValue(rs, "VIN_ID"));

                    lst.Add(dto);
                }
            }
            catch (Exception e)
            {
                // The message carries the serialized inputs. The original exception is kept both
                // as the logged cause and as the inner exception of the one rethrown.
                logger.fatal("Exception in fetching VehicleSupplementDaoSql.fetchvehiclesupplementRecordsforNITI()-Data[" + SerializationUtil.GiveStringOfParas(map) + "] " + e.Message, e);
                throw new System.Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementRecordsforNITI() @ " + e.Message, e);
            }
            finally
            {
                // Each close is guarded by a null check because an exception can occur before the
                // connection, command or reader has been assigned.
                if (conn != null)
                    conn.Close();

                if (rs != null)
                    rs.Close();

                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Ending VehicleSupplementDaoSql.fetchvehiclesupplementRecordsforNITI()");
            // Returns an empty array, not null, when no rows matched.
            return lst.ToArray();
        }
    	
        /**
         * Retrieve Vehicle Supplement record for corresponding details.
         */
        public VehicleSupplementDto getVehicleSupDtoForRefund(int accountNbr, short fltNbr, short fltExpYear, short fltExpMm, short suppNbr, int vehiId)
	    {
	        // Looks up the supplement row for one vehicle, identified by account, fleet, expiry
	        // year and month, supplement number and vehicle id. Only the first row the reader
	        // returns is used. The result is null when nothing matches.
	        IDbConnection conn = null;
	        IDbCommand cmd = null;
			IDataReader rs = null;
			VehicleSupplementDto dto = null;
	        logger.debug("Entering RefundTransDaoDb2sp.getVehicleSupDtoForRefund()");
	        Dictionary<String, Object> map = new Dictionary<String, Object>();
	        map.Add("accountNo", accountNbr);
        	map.Add("fltNo", fltNbr);
        	map.Add("fltExpYear", fltExpYear);
        	map.Add("fltExpMonth", fltExpMm);
        	map.Add("suppNo", suppNbr);
        	map.Add("vehiId", vehiId);
            try
            {
               conn = _daoImpl.getDatabaseConnection();
               cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_VEH_SUP_DTO);

                // Six parameters, filled at fixed indexes 0 to 5. They must stay in the same order
                // as the placeholders in SQL_GET_VEH_SUP_DTO.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, map.Count);
                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR", fltNbr);
				_daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY", fltExpYear);
				_daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(param[4], "SUP_NBR", suppNbr);
				_daoImpl.PopulateIDbDataParameter(param[5], "VEH_ID", vehiId);

				_daoImpl.AddRange(cmd, param);

				rs = cmd.ExecuteReader();

                // Only the first row is read. Any later rows are never fetched and are discarded
                // when the reader closes.
                if (rs.Read())
                {
                    // Uses the refund-specific mapper, which copies DEL_REASON_IND along with the
                    // key columns.
                    dto = rsToVehicleRefundSupDto(rs);
                }
            }
			catch (Exception e)
            {
                logger.fatal("Exception in RefundTransDaoDb2sp.getVehicleSupDtoForRefund()-Data[" + SerializationUtil.GiveStringOfParas(map) + "]@" + e.Message, e);
                throw new System.Exception("Exception in RefundTransDaoDb2sp.getVehicleSupDtoForRefund()@" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting RefundTransDaoDb2sp.getVehicleSupDtoForRefund()");
            return dto;
        }


        //To get value from DataReader
        private VehicleSupplementDto rsToVehicleRefundSupDto(IDataReader rs)
	    {
	        // Copies the seven key and delete-reason columns from the current row. With a null
	        // reader it returns a new DTO with nothing set, not null. The caller calls it only
	        // after Read() returned true.
	        logger.debug("entering RefundTransDaoDb2sp.rsToVehicleRefundSupDto()" );
			VehicleSupplementDto dto = new VehicleSupplementDto();
	        if (rs != null)
	        {                               
	            dto.setAccountNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
				dto.setFleetNo(_daoImpl.getShortValue(rs, "FL_NBR"));
				dto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
				dto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
				dto.setSupNo(_daoImpl.getShortValue(rs, "SUP_NBR"));
				dto.setDelReasonInd(_daoImpl.getStringValue(rs, "DEL_REASON_IND"));
				dto.setVehId(_daoImpl.getIntValue(rs, "VEH_ID"));
			}
		    logger.debug("Exiting RefundTransDaoDb2sp.rsToVehicleRefundSupDto()");
	        return dto;
		}

		
		/**
		 * It fetches all record for the vehicle supplement of the IRP registration,The supplements can vary based on the number of effective dates
		 * and also based upon the addition/removal of vehicles.
		 */
		public VehicleSupplementDto[] fetchVehicleSuppDetailsByVinInd(int accountNbr, short fleetNumber, short fleetExpYear,
				short fleetExpMonth, int vehId){
			// Returns every supplement row for one vehicle under the given account, fleet and
			// expiry year and month, each mapped by rsToDto. The result is an empty array when
			// nothing matches.
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinInd()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			ArrayList lst=new ArrayList();
			Dictionary<String, Object> map = new Dictionary<String, Object>();
			map.Add("accountNbr",accountNbr);
			map.Add("fleetNumber",fleetNumber);
			map.Add("fleetExpYear",fleetExpYear);
			map.Add("fleetExpMonth",fleetExpMonth);
			map.Add("vehId",vehId);
			
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_DETAILS_BYVIN);
				// ord++ fixes each parameter's index by the order of the statements. Reordering
				// these lines would bind values to the wrong placeholders in
				// SQL_FETCH_SUPPLEMENT_DETAILS_BYVIN.
				IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int ord=0;
				_daoImpl.PopulateIDbDataParameter(param[ord++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(param[ord++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(param[ord++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(param[ord++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(param[ord++], "VEH_ID_IN", vehId);
				_daoImpl.AddRange(cmd, param);
				rs = cmd.ExecuteReader();
				while (rs.Read())
				{
					VehicleSupplementDto dto=rsToDto(rs);
					
					lst.Add(dto);
				}
				
				   
			}
			catch (Exception e)
			{
				// This log call adds the exception's text into the message string instead of
				// passing the exception as a separate argument.
				logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinInd() -Data[" + SerializationUtil.GiveStringOfParas(map) + "] Exception @ " + e);
				throw new System.Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinInd() @ " + e.Message, e);
			}
			finally
			{
				if (conn != null)
					conn.Close();
				if (rs != null)
					rs.Close();
				if (cmd != null)
					cmd.Dispose();
			}
			// ArrayList.ToArray(Type) builds a new typed array, returned as System.Array, so the
			// cast is needed. It throws InvalidCastException only if an element is not a
			// VehicleSupplementDto. TrimToSize does not change the result.
			lst.TrimToSize();
			logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppDetailsByVinInd()");
			return (VehicleSupplementDto[])lst.ToArray(typeof(VehicleSupplementDto));
		}
		
		/**
		 * Fetching only the billed VehicleSupplement record
		 */
		
		public VehicleSupplementDto[] getBilledRecords(int accountno,short fleetno,short fltexpyear,short flexpmonth, short suppno)
		{
			// Returns the rows that SQL_FETCH_BILLED_RECORDS selects for one account, fleet,
			// expiry year and month and supplement number, mapped by rsToDto. The result is an
			// empty array when none match.
			logger.debug("Entering VehicleSupplementDaoSql.getBilledRecords()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			ArrayList lst = new ArrayList();
			Dictionary<String, Object> map = new Dictionary<String, Object>();
			map.Add("accountno",accountno);
			map.Add("fleetno",fleetno);
			map.Add("fltexpyear",fltexpyear);
			map.Add("flexpmonth",flexpmonth);
			map.Add("suppno",suppno);
			

			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_BILLED_RECORDS);
				// The five parameters are bound in order ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,
				// FL_EXP_MM, SUP_NBR, the same order getDeletedRecords uses.
				IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int ord=0;
				_daoImpl.PopulateIDbDataParameter(param[ord++], "ACCOUNT_NBR", accountno);
				_daoImpl.PopulateIDbDataParameter(param[ord++], "FL_NBR", fleetno);
				_daoImpl.PopulateIDbDataParameter(param[ord++], "FL_EXP_CCYY", fltexpyear);
				_daoImpl.PopulateIDbDataParameter(param[ord++], "FL_EXP_MM", flexpmonth);
				_daoImpl.PopulateIDbDataParameter(param[ord++], "SUP_NBR", suppno);
				
				
				_daoImpl.AddRange(cmd, param);
				rs = cmd.ExecuteReader();
				while (rs.Read())
				{
					VehicleSupplementDto dto=rsToDto(rs);
					lst.Add(dto);
				}
				
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.getBilledRecords() -Data[" + SerializationUtil.GiveStringOfParas(map) + "] Exception @ " + e);
				throw new System.Exception("Exception @ VehicleSupplementDaoSql.getBilledRecords() @ " + e.Message, e);
			}
			finally
			{
				if (conn != null)
					conn.Close();
				if (rs != null)
					rs.Close();
				if (cmd != null)
					cmd.Dispose();
			}
			lst.TrimToSize();
			logger.debug("Exiting VehicleSupplementDao.getBilledRecords()");
			// The returned array keeps the order in which the query delivers the rows.
			return (VehicleSupplementDto[])lst.ToArray(typeof(VehicleSupplementDto));
		}
		
		/**
		 * Fetching only the Deleted VehicleSupplement record
		 */
		
		public VehicleSupplementDto[] getDeletedRecords(int accountno,short fleetno,short fltexpyear,short flexpmonth, short suppno)
		{
			// Same flow and parameters as getBilledRecords. The only difference is the statement
			// run, SQL_FETCH_DELETED_RECORDS, so the row selection lives entirely in that SQL.
			logger.debug("Entering VehicleSupplementDaoSql.getDeletedRecords()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			ArrayList lst = new ArrayList();
			Dictionary<String, Object> map = new Dictionary<String, Object>();
			map.Add("accountno",accountno);
			map.Add("fleetno",fleetno);
			map.Add("fltexpyear",fltexpyear);
			map.Add("flexpmonth",flexpmonth);
			map.Add("suppno",suppno);
			
			
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_DELETED_RECORDS);
				IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int ord=0;
				_daoImpl.PopulateIDbDataParameter(param[ord++], "ACCOUNT_NBR", accountno);
				_daoImpl.PopulateIDbDataParameter(param[ord++], "FL_NBR", fleetno);
				_daoImpl.PopulateIDbDataParameter(param[ord++], "FL_EXP_CCYY", fltexpyear);
				_daoImpl.PopulateIDbDataParameter(param[ord++], "FL_EXP_MM", flexpmonth);
				_daoImpl.PopulateIDbDataParameter(param[ord++], "SUP_NBR", suppno);
				
				
				_daoImpl.AddRange(cmd, param);
				rs = cmd.ExecuteReader();
				while (rs.Read())
				{
					VehicleSupplementDto dto=rsToDto(rs);
					lst.Add(dto);
				}
				
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.getDeletedRecords() -Data[" + SerializationUtil.GiveStringOfParas(map) + "] Exception @ " + e);
				throw new System.Exception("Exception @ VehicleSupplementDaoSql.getDeletedRecords() @ " + e.Message, e);
			}
			finally
			{
				if (conn != null)
					conn.Close();
				if (rs != null)
					rs.Close();
				if (cmd != null)
					cmd.Dispose();
			}
			// The result is an empty array, not null, when no row matches.
			lst.TrimToSize();
			logger.debug("Exiting VehicleSupplementDao.getDeletedRecords()");
			return (VehicleSupplementDto[])lst.ToArray(typeof(VehicleSupplementDto));
		}

		public VehicleSupplementDto prevVehSupDtoForVehiTransInquiry(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehid, int supNo)
		{
			// Returns the first row of GET_PREV_VEH_SUPP_DTO_FOR_VEHTRANS_INQUIRY for this vehicle
			// and supplement, or null when there is none. Unlike the other methods here, the
			// supplement number is passed as an int.
			logger.debug("Entering VehicleSupplementDaoSql.prevVehSupDtoForVehiTransInquiry()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            VehicleSupplementDto dto = null;
            Dictionary<String, Object> map = new Dictionary<String, Object>();
			
			map.Add("accountNo", accountNo);
			map.Add("fleetNo", fleetNo);
			map.Add("fleetExpYear", fleetExpYear);
			map.Add("fleetExpMonth", fleetExpMonth);
			map.Add("vehid", vehid);
			// supNo is logged under the key seqNo. This map is used only in the error message.
			map.Add("seqNo", supNo);

            try
            {
				conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_PREV_VEH_SUPP_DTO_FOR_VEHTRANS_INQUIRY);

                // Eleven parameters are needed because the query uses the account, fleet, expiry
                // and vehicle values twice. The _1 set has five and the _2 set adds SUP_NBR for
                // six. The same C# argument feeds both copies of each value.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 11);
                int index = 0;
				_daoImpl.PopulateIDbDataParameter(param[index++], "ACCOUNT_NBR_IN_1", accountNo);
				_daoImpl.PopulateIDbDataParameter(param[index++], "FL_NBR_IN_1", fleetNo);
				_daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_CCYY_IN_1", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_MM_IN_1", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(param[index++], "VEH_ID_IN_1", vehid);
				_daoImpl.PopulateIDbDataParameter(param[index++], "ACCOUNT_NBR_IN_2", accountNo);
				_daoImpl.PopulateIDbDataParameter(param[index++], "FL_NBR_IN_2", fleetNo);
				_daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_CCYY_IN_2", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_MM_IN_2", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(param[index++], "SUP_NBR_IN_2", supNo);
				_daoImpl.PopulateIDbDataParameter(param[index++], "VEH_ID_IN_2", vehid);
                
				_daoImpl.AddRange(cmd, param);
                rs = cmd.ExecuteReader();

                // Only the first row counts, so the row that comes back first in the query's order
                // decides the result.
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
			}
			catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.prevVehSupDtoForVehiTransInquiry() -Data[" + SerializationUtil.GiveStringOfParas(map) + "] Exception @ " + e);
                throw new System.Exception("Exception @ VehicleSupplementDaoSql.prevVehSupDtoForVehiTransInquiry() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.prevVehSupDtoForVehiTransInquiry()");
            return dto;
		}

		/**
		 * This method gets the list of srvcTransId by using the account no,fltNo,fltExpyear and SupNo.
		 */

			public List<int> fetchSrvcTransIdForSupp(int accountNo,short fltNo,short fltExpYear,short suppNo){
				// Collects SRVC_TRANS_ID from every row for the given account, fleet, expiry year
				// and supplement number. No expiry month is used. Duplicates are kept in query
				// order, and the result is an empty list, never null, when nothing matches.
				IDbConnection conn=null;
				IDbCommand cmd=null;
				IDataReader rs=null;
				List<int> srvcTransIdList=new List<int>();
				logger.debug("Entering VehicleSupplementDaoSql.fetchSrvcTransIdForSupp()");
				try
				{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, FETCH_SRVC_TRANS_ID_FOR_SUPP);

				// Four parameters, bound at indexes 0 to 3 in the order the
				// FETCH_SRVC_TRANS_ID_FOR_SUPP placeholders expect.
				IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 4);
				_daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR",accountNo);
				_daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR", fltNo);
				_daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY", fltExpYear);
				_daoImpl.PopulateIDbDataParameter(param[3], "SUP_NBR", suppNo);

				_daoImpl.AddRange(cmd, param);

				rs = cmd.ExecuteReader();

					while (rs.Read())
					{
						srvcTransIdList.Add(_daoImpl.getIntValue(rs, "SRVC_TRANS_ID"));
					}	
				}
				catch (Exception e)
				{
					// No parameter map is built here, so the fatal log records only the exception
					// message and not the inputs.
					logger.fatal("Exception in VehicleSupplementDaoSql.fetchSrvcTransIdForSupp()@" + e.Message, e);
					throw new System.Exception("Exception in VehicleSupplementDaoSql.fetchSrvcTransIdForSupp()@" + e.Message, e);
	 
				}
				finally
				{
					// This method releases resources in the order reader, command, connection, the
					// reverse of the order it created them.
					if (rs != null)
					rs.Close();
					if (cmd != null)
					cmd.Dispose();
					if (conn != null)
					conn.Close();
				}
				logger.debug("Exiting VehicleSupplementDaoSql.fetchSrvcTransIdForSupp()");
				return srvcTransIdList;
			}

		/**
		 * This method gets the VehicleSupplementRecord for VIN Correction processing.It looks up the serviceTransIds of the supplement and returns the details from the
		 * VEH_SUP table for each of them.
		 */

		   public List<VehicleSupplementDto[]> fetchVehSuppDtoForVinCorrection(int accountNo,short fltNo,short fltExpYear,short suppNo){
			   // Returns one two-slot array per service transaction id of the supplement, in the
			   // order fetchSrvcTransIdForSupp returns the ids. Slot 0 holds the VCF row and slot
			   // 1 the VCT row. Each slot stays null if no row of that type comes back. If several
			   // rows share a type, the last one read overwrites the earlier ones.
			   IDbConnection conn=null;
			   IDbCommand cmd=null;
			   IDataReader rs=null;
			   List<VehicleSupplementDto[]> vehList=new List<VehicleSupplementDto[]>();
			   try
			   {
				   logger.debug("Entering VehicleSupplementDaoSql.fetchVehSuppDtoForVinCorrection()");
				   // This call opens and closes its own connection before this method opens the
				   // one its loop uses. An empty id list gives an empty result, although a
				   // connection is still opened and closed.
				   List<int> srvcTransId=fetchSrvcTransIdForSupp(accountNo,fltNo,fltExpYear,suppNo);
				   conn = _daoImpl.getDatabaseConnection();
				   foreach(int srvcId in srvcTransId){
					   // A new array is made on each pass, so entries in vehList never share
					   // slots.
					   VehicleSupplementDto[] vehSup=new VehicleSupplementDto[2];
					   // All per-id commands run on this one connection. Each command is disposed
					   // at the end of its pass, before the next one is created.
					   cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEH_SUPP_DTO_FOR_VIN_CORRECTION);

					   IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 5);
					   _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR",accountNo);
					   _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR", fltNo);
					   _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY", fltExpYear);
					   _daoImpl.PopulateIDbDataParameter(param[3], "SUP_NBR", suppNo);
					   _daoImpl.PopulateIDbDataParameter(param[4], "SRVC_TRANS_ID",srvcId);

					   _daoImpl.AddRange(cmd, param);

					   rs = cmd.ExecuteReader();

					   while (rs.Read())
					   {
						   String SrvcInd=_daoImpl.getStringValue(rs, "SRVC_TYPE_IND");
						   // The type comparison ignores case. Rows whose type is neither VCF nor
						   // VCT are read but not stored.
						   if(StringUtil.equalsIgnoreCase(SrvcInd, "VCF")){
							   vehSup[0]=rsToDto(rs); 
						   }else if(StringUtil.equalsIgnoreCase(SrvcInd, "VCT")){
							   vehSup[1]=rsToDto(rs); 
						   }

					   }
					   vehList.Add(vehSup);
					   // Releases this pass's command and reader before the next id is processed.
					   // The finally block covers a failure partway through a pass.
					   cmd.Dispose();
					   rs.Close();
				   }
			   }
			   catch (Exception e)
			   {
				   logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehSuppDtoForVinCorrection()@" + e.Message, e);
				   throw new System.Exception("Exception in VehicleSupplementDaoSql.fetchVehSuppDtoForVinCorrection()@" + e.Message, e);
			   }
			   finally
			   {
				   if (rs != null)
					   rs.Close();
				   if (cmd != null)
					   cmd.Dispose();
				   if (conn != null)
					   conn.Close();
			   }
			   logger.debug("Exiting VehicleSupplementDaoSql.fetchVehSuppDtoForVinCorrection()");
			   return vehList;
		   }
    }
}
