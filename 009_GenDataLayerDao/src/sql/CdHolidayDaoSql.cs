/*
 * Reads holiday rows from the CD_HOLIDAY table, either for a single date or for an inclusive date
 * range, and turns each row into a CdHolidayDto. Both query methods get a connection from the base
 * class and bind their date parameters, which the SQL casts to DATE so any time part of the
 * argument is dropped. They then step through a DbDataReader and hand each row to rsToDto.
 * Failures are logged as fatal and rethrown wrapped in a plain Exception, and the finally blocks
 * release the reader, command and connection.
 */
using System;
using System.Collections.Generic;
using GenUtil.Util;
using System.Data.Common;
using GenUtil.Dto.Enterprise;
namespace GenDataLayer.Dao.Sql
{
	public class CdHolidayDaoSql : BasicDaoSql,CdHolidayDao 
	{
		private static AppLogger logger = new AppLogger(typeof(CdHolidayDaoSql));
		/// <summary>
		/// Because the parameter is cast to DATE, a holDt carrying a time such as 14:30 still
		/// compares as that whole day.
		/// </summary>
		private static string SQL_GET_CD_HOLIDAY = "Select * from dbo.CD_HOLIDAY\r\n            where HOL_DT = CAST(@HOL_DT as DATE)" ;
		/// <summary>
		/// Both bounds are inclusive, so passing the same day as startdate and enddate returns that
		/// day's rows, and a startdate after enddate returns none.
		/// </summary>
		private const string SQL_CD_HOLIDAY_LIST = "select * from dbo.CD_HOLIDAY\r\n            where HOL_DT >= CAST(@startdate as DATE) and HOL_DT <= CAST(@enddate as DATE)"; 

		public CdHolidayDto getCdHolidayDto(System.DateTime holDt)
		{
			logger.debug("Entering CdHolidayDaoSql.getCdHolidayDto" + "()");
			Dictionary<string, object> data = new Dictionary<string, object>();
			// This dictionary is not sent to the database; it only supplies the parameter text for
			// the fatal log message.
			data.Add("holDt" , (object)holDt);
           		CdHolidayDto cdHolidayDto = null;
			DbConnection conn = null;
			DbCommand st = null;
			DbDataReader rs = null;
            
			try
			{
				conn = getDatabaseConnection();
				st = CreateDBCommand(conn, SQL_GET_CD_HOLIDAY);
                DbParameter[] parameters = CreateDBParameter(st, 1);
                int iIdx = 0;
				
				PopulateDBParameter(parameters[iIdx++], "HOL_DT", (object)holDt); 
				st.Parameters.AddRange(parameters);
				rs = st.ExecuteReader();

				// Only the first matching row is mapped, and when no row matches the method
				// returns null.
				if(rs.Read())
				{
			    	cdHolidayDto = rsToDto(rs);
				}

			}
			catch (DbException e)
			{
				// Only DbException is caught and wrapped here, so other exception types leave this
				// method unwrapped, unlike getCdHolidayList, which catches every Exception.
				logger.fatal("Exception in CdHolidayDaoSql.getCdHolidayDto" + "()-Data[" + StringUtil.GiveStringOfParas(data) + "]:" + e.Message);
				throw new Exception("Exception in CdHolidayDaoSql.getCdHolidayDto" + "():" + e.Message, e);
			}
			finally 
			{
				if (st != null) 
				{
					st.Dispose();
				}
				if (rs != null) 
				{
					rs.Close();
				}
				if (conn != null) 
				{
					conn.Close();
				}
			}
			
			logger.debug("Exiting CdHolidayDaoSql.getCdHolidayDto" + "()");
			return cdHolidayDto;
		}

		public List<CdHolidayDto> getCdHolidayList(System.DateTime startdate, System.DateTime enddate)
		{ 
			logger.debug("Entering CdHolidayDaoSql.getCdHolidayList()");
			List <CdHolidayDto> list = new List<CdHolidayDto>();
			DbCommand st = null;
			DbConnection conn = null;
			DbDataReader rs = null;
			int iIdx=0; 
            
			try 
			{
				conn = getDatabaseConnection();
                st = CreateDBCommand(conn, SQL_CD_HOLIDAY_LIST);
				DbParameter[] parameters = CreateDBParameter(st, 2);
				PopulateDBParameter(parameters[iIdx++], "startdate", (object)startdate); 
				PopulateDBParameter(parameters[iIdx++], "enddate", (object)enddate); 
				st.Parameters.AddRange(parameters);
				rs = st.ExecuteReader();
				// Each row read becomes one list element, and no matching rows gives an empty list
				// rather than null.
				while(rs.Read())
				{
			    	list.Add(rsToDto(rs));
				}
			}
            
			catch (Exception e)
			{
				logger.fatal("Exception in CdHolidayDaoSql.getCdHolidayList():" +e);
				throw new Exception("Exception in CdHolidayDaoSql.getCdHolidayList():" + 
				e.Message, e);
			}
			finally 
			{
				if (rs != null) 
				{
					rs.Close();
				}
				if (conn != null) 
				{
					conn.Close();
				}
				if (st != null) 
				{
					st.Dispose();
				}
			}
			logger.debug("Exiting CdHolidayDaoSql.getCdHolidayList()");
			
			return list;
		}
       
        
		/// <summary>
		/// Copies eight columns by name through the base-class getters, so each name must be
		/// present in the result set, which the select * queries provide; a null reader yields
		/// null.
		/// </summary>
		private CdHolidayDto rsToDto(DbDataReader dr)
		{
			CdHolidayDto cdHolidayDto1 =null;
			if (dr != null) 
			{
				cdHolidayDto1 = new CdHolidayDto();
				
                cdHolidayDto1.CreateTs= getDateTimeValue(dr,"CREATE_TS");
                cdHolidayDto1.CreateUserid= getStringValue(dr,"CREATE_USERID");
                cdHolidayDto1.HolDt= getDateTimeValue(dr,"HOL_DT");
                cdHolidayDto1.HolName= getStringValue(dr,"HOL_NAME");
                cdHolidayDto1.LastUpdTs= getDateTimeValue(dr,"LAST_UPD_TS");
                cdHolidayDto1.LastUpdUserid= getStringValue(dr,"LAST_UPD_USERID");
                cdHolidayDto1.ObsDt= getDateTimeValue(dr,"OBS_DT");
                cdHolidayDto1.WorkstationId= getStringValue(dr,"WORKSTATION_ID");
			}
			return cdHolidayDto1;
		}
        
	}


}
