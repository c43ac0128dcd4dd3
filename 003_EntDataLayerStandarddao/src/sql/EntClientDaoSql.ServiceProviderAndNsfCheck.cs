/*
 * Reads and writes client and dishonored-check records through the data-access helper held in
 * _daoImpl, for an enterprise client store. Every method follows the same path: open a connection,
 * create a command from a SQL constant or a string assembled here, create a parameter array sized
 * to the number of values, fill it in a fixed order, attach it, then execute as a reader, a data
 * adapter fill or a non-query. Failures are logged at fatal level and rethrown as System.Exception
 * with the original as the inner exception. Connections are closed in finally blocks, so each call
 * leaves nothing open for the next.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    public partial class EntClientDaoSql : BasicDao, EntClientDao

	{
		/// <summary>
		/// Builds a customer search from the base query by appending one AND filter for each
		/// criterion that is supplied, then returns one client per CAN with all of its address rows
		/// gathered together. Zero or negative numbers and blank names are treated as not supplied.
		/// If nothing is supplied, the base query runs without any extra filter.
		/// </summary>
		public List<EntClientDto> getCMCSCustomers(int customerNo, int TinOrSSN, int USDOT, String LegalName, String DbaName)
        {
            logger.debug("Entering EntClientDaoSql().getCMCSCustomers()");
            List<EntClientDto> listOfEntClientDto = new List<EntClientDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            // Counts the filters that are appended, so the parameter array created later has
            // exactly one slot per placeholder.
            int i = 0;
            
            try
            {
                String sql = SQL_GET_CMCS_CUSTOMERS;
                // The filters are appended in the order CAN, TIN, USDOT, legal name, DBA name. The
                // parameter block below must test the same conditions in the same order, or values
                // land in the wrong slots.
                if (customerNo > 0)
                {
                    sql += " AND A.CAN = @CAN";
                    i++;
                }
                if (TinOrSSN > 0)
                {
                    sql += " AND A.TIN = @TIN";
                    i++;
                }
                if (USDOT > 0)
                {
                    sql += " AND A.USDOT_NBR = @USDOT_NBR";
                    i++;
                }
                if (StringUtil.isNotBlank(LegalName))
                {
                    sql += " AND B.BUS_NAME LIKE @BUS_NAME";
                    i++;
                }

				if (StringUtil.isNotBlank(DbaName))
				{
					sql += " AND B.DBA_NAME LIKE @DBA_NAME";
					i++;
				}

				connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection , sql);

                // paramCount walks the array in step with the filters above. With only TIN and DBA
                // name supplied, i is 2, TIN fills slot 0 and DBA_NAME fills slot 1.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, i);
                int paramCount = 0;
                if (customerNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "CAN", customerNo);
                }
                if (TinOrSSN > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "TIN", TinOrSSN);
                }
                if (USDOT > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "USDOT_NBR", USDOT);
                }
                if (StringUtil.isNotBlank(LegalName))
                {
                    // Names are upper-cased and passed through the helper's wildcard routine
                    // before they are bound to the LIKE placeholder.
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "BUS_NAME", _daoImpl.getNameSearchWildCard(LegalName.ToUpper()));
                }

				if (StringUtil.isNotBlank(DbaName))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "DBA_NAME", _daoImpl.getNameSearchWildCard(DbaName.ToUpper()));
				}
				_daoImpl.AddRange(command, parameters);
                rs = command.ExecuteReader();

                // The query can return several rows for one CAN, one per address. They are merged
                // here, so the result holds each CAN only once.
                while (rs.Read())
                {
                    EntClientDto EntClientDto = new EntClientDto();
                    EntClientDto = rsToClientDto(rs);
                    // The first row seen for a CAN supplies the client, business and first-address
                    // data. Later rows for that CAN add only their address.
                    if (listOfEntClientDto.Where(a => a.can == EntClientDto.can).FirstOrDefault() == null)
                    {
                        EntClientDto.bussClient = new BusinessClientDto();
                        EntClientDto.bussClient = rstoBusDto(rs);
                        EntClientDto.address = new List<EntClientAddressDto>();
                        EntClientDto.address.Add(rsToAddressDto(rs));
                        listOfEntClientDto.Add(EntClientDto);
                    }
                    else
                    {
                        EntClientDto clientDto = listOfEntClientDto.Where(a => a.can == EntClientDto.can).FirstOrDefault();
                        // Removing the client and adding it back moves it to the end of the list.
                        // The list therefore ends up ordered by the last row seen for each CAN:
                        // rows for CANs 5, 7, 5 give the list [7, 5].
                        listOfEntClientDto.Remove(clientDto);
                        clientDto.address.Add(rsToAddressDto(rs));
                        listOfEntClientDto.Add(clientDto);
                    }
                }
				
			}
			catch (Exception e)
			{
                logger.fatal("Exception in EntClientDaoSql().getCMCSCustomers():" + e);
				throw new System.Exception("Exception in EntClientDaoSql().getCMCSCustomers():" + e.Message, e);
			}
			finally
			{
				// The command is disposed before the reader and connection are closed. All three
				// are null-checked, because a failure can occur before any of them is created.
				if (command != null)
                    command.Dispose();
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
                
			}
            logger.debug("Exiting EntClientDaoSql().getCMCSCustomers()");
            return listOfEntClientDto;
		}



		//get ds by account number or tin or usdot no or customer name

		public DataSet getCustomerDSByAccountNoOrTinOrUsdotOrCustName(int can, int tin, int usdotNo, string legalnm,
			int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
		{
			logger.debug("Entering in EntClientDaoSql.getCustomerDSByAccountNoOrTinOrUsdotOrCustName()");
			IDbConnection con = null;
			// Only SortDirection.Ascending maps to ASC. Every other value sorts DESC.
			string sortingDirection = sortDirection.Equals(SortDirection.Ascending) ? "ASC" : "DESC";
			// The subqueries keep only the row with the highest UID1 for each CAN in both
			// MCS_CLIENT and MCS_BUS_CLIENT. For example, CAN 10 with client rows of UID1 3 and 5
			// contributes only row 5. The inner join to MCS_IR_CLIENT keeps only CANs that also
			// appear there as ACCOUNT_NBR.
			String SQL_QUERY = "SELECT A.*,"
							   + "\r\n           B.BUS_NAME,B.DBA_NAME"
							   + "\r\n    FROM   " + SCHEMA_TRANS + ".MCS_CLIENT A"
							   + "\r\n           INNER JOIN " + SCHEMA_TRANS + ".MCS_BUS_CLIENT B"
							   + "\r\n                   ON A.CAN = B.CAN"
							   + "\r\n                      AND B.UID1 = (SELECT MAX(D.UID1)"
							   + "\r\n                                   FROM   " + SCHEMA_TRANS + ".MCS_BUS_CLIENT D"
							   + "\r\n                                   WHERE  D.CAN = A.CAN)"
							   + "\r\n           INNER JOIN " + SCHEMA_TRANS + ".MCS_IR_CLIENT I"
							   + "\r\n                   ON I.ACCOUNT_NBR = A.CAN"
							   + "\r\n    WHERE  A.UID1 IN (SELECT MAX(C.UID1)"
							   + "\r\n                      FROM   " + SCHEMA_TRANS + ".MCS_CLIENT C"
							   + "\r\n                      WHERE  C.CAN = A.CAN) ";
			IDbDataAdapter adapter = null;
			DataSet ds = new DataSet();
			try
			{
				IDbCommand command = null;
				con = _daoImpl.getDatabaseConnection();
				adapter = _daoImpl.CreateIDbDataAdapter();


                // Filter fragments are joined onto this string by ConcateSqlQueryUtil and appended
                // after the base WHERE clause.
                string paramString = " ";


                int i = 0;

                // As in the search above, the filter order here must match the order in which
                // parameters are populated below, since i and paramCount track the same sequence.
                if (can >0)
                {
                    paramString = ConcateSqlQueryUtil.concateSqlQuery(paramString, " A.CAN = @CAN ");
                    i++;

                }

                if (tin>0)
                {
                    paramString = ConcateSqlQueryUtil.concateSqlQuery(paramString, " TIN = @TIN ");
                    i++;
                }

                if (usdotNo>0)
                {
                    paramString = ConcateSqlQueryUtil.concateSqlQuery(paramString, " A.USDOT_NBR= @USDOT_NBR ");
                    i++;
                }

                if (StringUtil.isNotBlank(legalnm))
                {
                    paramString = ConcateSqlQueryUtil.concateSqlQuery(paramString, " B.BUS_NAME LIKE @BUS_NAME");
                    i++;
                }

                // An empty sort expression becomes "CAN" before it is handed to the paging helper
                // along with the direction.
                if (sortExpression == "")
                {
                    sortExpression = "CAN";
                }
                if (sortExpression.Contains("BUS_NAME"))
                {
                    paramString = paramString + " ORDER BY  A.CAN, A.LAST_UPD_TS DESC";
                }
                else
                {
                    paramString = paramString + " ORDER BY   A.CAN, A.LAST_UPD_TS DESC";
                }

                string paramSQL = SQL_QUERY + paramString;
                // The connection opened above is reused here and closed in finally.
                if (con == null) con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, paramSQL);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, i);

                int paramCount = 0;

                if (can >0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "CAN", can);
                }

                if (tin>0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "TIN", tin);
                }

                if (usdotNo >0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "USDOT_NBR", usdotNo);
                }

                if (StringUtil.isNotBlank(legalnm))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "BUS_NAME", _daoImpl.getNameSearchWildCard(legalnm.ToUpper()));
                }

                // The same parameter array is used both for the count query and for the paged
                // select command.
                if(totalCount==-1)
                {
                    totalCount=(_daoImpl.givePagedCount(con, parameters, paramSQL));
                }
                IDbDataParameter[] givePagedparameters = parameters;
                // The paging helper receives the page start index, page size, sort column and
                // direction, and builds the select command that the adapter uses to fill the
                // DataSet.
                adapter.SelectCommand = _daoImpl.givePaged(con, givePagedparameters, paramSQL, currentindex, count, sortExpression, sortingDirection, totalCount);
				adapter.Fill(ds);
			}
			catch (Exception e)
			{
				logger.fatal("Exception occured in EntClientDaoSql.getCustomerDSByAccountNoOrTinOrUsdotOrCustName() @ " + e.Message, e);
				throw new System.Exception("Exception @ EntClientDaoSql.getCustomerDSByAccountNoOrTinOrUsdotOrCustName() @ " + e.Message, e);
			}
			finally			{
				if (con != null) con.Close();
			}
			logger.debug("Ending in EntClientDaoSql.getCustomerDSByAccountNoOrTinOrUsdotOrCustName() ");
			return ds;
		}

		/// <summary>
		/// Writes the DTO's GratisCustomerId into the LEGACY_CUST_ID column, together with the
		/// last-update timestamp and user id, for the client identified by the DTO's CAN.
		/// </summary>
		public void UpdateGratisIDEntClient(EntClientDto entClientDto)
		{
			logger.debug("Entering EntClientDaoSql.UpdateGratisIDEntClient()");
            IDbConnection connection = null;
            IDbCommand command = null;
			try
			{

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_GRATIS_ENT_CLIENT);

                // Four parameters are created, one for each value populated below. CAN is placed
                // last, after the three values being written.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command,4);
                int paramCount = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "LEGACY_CUST_ID", entClientDto.GratisCustomerId);
                _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "LAST_UPD_TS", entClientDto.lastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "LAST_UPD_USERID", entClientDto.lastUpdUserId);

                _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "CAN",entClientDto.can);

                _daoImpl.AddRange(command, parameters);
				
				command.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				logger.fatal("Exception in EntClientDaoSql.UpdateGratisIDEntClient():"+e.Message);
				throw new System.Exception("Exception in EntClientDaoSql.UpdateGratisIDEntClient():"+e.Message,e);
			}
			finally
			{
                if (command != null)
                    command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting EntClientDaoSql.UpdateGratisIDEntClient()");
		}

		/// <summary>
		/// Returns one label per row for the given account number, in the form fleet number, month
		/// description and FL_EXP_CCYY joined by hyphens.
		/// </summary>
		public List<string> getReportingServiceCustomersFltExpMMYY(int accountNbr)
		{
			logger.debug("entering EntClientDaoSql.getReportingServiceCustomersFltExpMMYY()");

			List<String> reportingServiceCustomersList = new List<String>();
            IDbConnection connection = null ;
            IDbCommand command=null;
            IDataReader rs   = null;
			
			Dictionary<string, object> logParamMap = new Dictionary<string, object>();
			logParamMap.Add("accountNbr", accountNbr);
			
			try
			{
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_REPORTING_SERVICE_FLTEXPMMYY);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                // The account number is bound to the SRVC_PRVDR_ID_IN parameter.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "SRVC_PRVDR_ID_IN", accountNbr);
                _daoImpl.AddRange(command, parameters);
                rs = command.ExecuteReader();
                string FleetExpMonthDescription;
                while (rs.Read())
				{
                    // The month number from FL_EXP_MM is matched against the keys of
                    // Constants.fltMMDescription, and the last matching value is taken. If nothing
                    // matches, the result is null and that part of the label comes out empty.
                    FleetExpMonthDescription = Constants.fltMMDescription.Where(x => x.Key.Equals(Convert.ToInt16(rs["FL_EXP_MM"]))).Select(a=>a.Value).LastOrDefault();
                    // The "000" format pads FL_NBR to three digits, so fleet 7 becomes "007" and
                    // fleet 123 stays "123".
                    reportingServiceCustomersList.Add(Convert.ToInt32(rs["FL_NBR"]).ToString("000") 
                        + "-" + FleetExpMonthDescription+"-"+ rs["FL_EXP_CCYY"].ToString());
				}
			}
			catch (Exception e)
			{
				// The input parameters are serialized into the log message so the failing account
				// number can be seen.
				logger.fatal("Excepton EntClientDaoSql.getReportingServiceCustomersFltExpMMYY()-Data["+ SerializationUtil.GiveStringOfParas(logParamMap)+"] Exception @ "+ e.Message,e);
				throw new System.Exception("Exception @ EntClientDaoSql.getReportingServiceCustomersFltExpMMYY() @ " + e.GetBaseException(), e);
			}
			finally
			{
				if (rs != null) rs.Close();
				if (connection != null) connection.Close();
			}
			logger.debug("exiting EntClientDaoSql.getReportingServiceCustomersFltExpMMYY()");
			return reportingServiceCustomersList;
		}


		/// <summary>
		/// Returns the CAN values that GET_SRVC_PROVIDER_REMINDER_LIST yields when the run date is
		/// bound as BOND_EXP_DT. This method and the update-list method below differ only in the
		/// SQL constant they run.
		/// </summary>
		public List<int> getServiceProviderListForReminder(DateTime runDate)
		{
			logger.debug("entering EntClientDaoSql.getServiceProviderListForReminder()");
			List<int> canlist = new List<int>();
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader rs = null;
			Dictionary<string, object> logParamMap = new Dictionary<string, object>();
			logParamMap.Add("runDate", runDate);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, GET_SRVC_PROVIDER_REMINDER_LIST);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "BOND_EXP_DT", runDate);
				_daoImpl.AddRange(command, parameters);
				rs = command.ExecuteReader();
				while (rs.Read())
				{
					// Each CAN is converted with Convert.ToInt32, so a non-numeric or null CAN
					// value raises an error, which the catch block wraps and rethrows.
					canlist.Add(Convert.ToInt32(rs["CAN"]));
				}
			}
			catch (Exception e)
			{
				logger.fatal("Excepton EntClientDaoSql.getServiceProviderListForReminder()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] Exception @ " + e.Message, e);
				throw new System.Exception("Exception @ EntClientDaoSql.getServiceProviderListForReminder() @ " + e.GetBaseException(), e);
			}
			finally
			{
				if (rs != null) rs.Close();
				if (connection != null) connection.Close();
			}
			logger.debug("exiting EntClientDaoSql.getServiceProviderListForReminder()");
			return canlist;
		}

		/// <summary>
		/// Returns the CAN values that GET_SRVC_PROVIDER_UPDATE_LIST yields when the run date is
		/// bound as BOND_EXP_DT.
		/// </summary>
		public List<int> getServiceProviderListForUpdate(DateTime runDate)
		{
			logger.debug("entering EntClientDaoSql.getServiceProviderListForUpdate()");
			List<int> canlist = new List<int>();
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader rs = null;
			Dictionary<string, object> logParamMap = new Dictionary<string, object>();
			logParamMap.Add("runDate", runDate);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, GET_SRVC_PROVIDER_UPDATE_LIST);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "BOND_EXP_DT", runDate);
				_daoImpl.AddRange(command, parameters);
				rs = command.ExecuteReader();
				while (rs.Read())
				{
					canlist.Add(Convert.ToInt32(rs["CAN"]));
				}
			}
			catch (Exception e)
			{
				logger.fatal("Excepton EntClientDaoSql.getServiceProviderListForUpdate()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] Exception @ " + e.Message, e);
				throw new System.Exception("Exception @ EntClientDaoSql.getServiceProviderListForUpdate() @ " + e.GetBaseException(), e);
			}
			finally
			{
				if (rs != null) rs.Close();
				if (connection != null) connection.Close();
			}
			logger.debug("exiting EntClientDaoSql.getServiceProviderListForUpdate()");
			return canlist;
		}



		/// <summary>
		/// Runs GET_INVALI_ADDRES_LIST, which takes no parameters, and maps each row into an
		/// address DTO. Only the line, city, jurisdiction, zip, type and last-update fields are
		/// filled in.
		/// </summary>
		public List<EntClientAddressDto> getInvalidPhysicalAddresses()
		{
			logger.debug("entering EntClientDaoSql.getInvalidPhysicalAddresses()");
			List<EntClientAddressDto> EntCladdrlist = new List<EntClientAddressDto>();
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader rs = null;
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, GET_INVALI_ADDRES_LIST);

				rs = command.ExecuteReader();
				while (rs.Read())
				{
					EntClientAddressDto addressDto = new EntClientAddressDto();
										
					// Values are read through the helper's typed getters rather than by direct
					// casts on the reader.
					addressDto.addrlineOne = _daoImpl.getStringValue(rs, "ADDR_LINE");
                    addressDto.city =  _daoImpl.getStringValue(rs, "CITY");
                    addressDto.juris = _daoImpl.getStringValue(rs, "JUR");
                    addressDto.zip =  _daoImpl.getStringValue(rs, "ZIP");
                    addressDto.addrType = _daoImpl.getStringValue(rs, "ADDR_TYPE");
                    addressDto.lastUpdTs= _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					addressDto.lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
										
					EntCladdrlist.Add(addressDto);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Excepton EntClientDaoSql.getInvalidPhysicalAddresses()-Data[] Exception @ " + e.Message, e);
				throw new System.Exception("Exception @ EntClientDaoSql.getInvalidPhysicalAddresses() @ " + e.GetBaseException(), e);
			}
			finally
			{
				if (rs != null) rs.Close();
				if (connection != null) connection.Close();
			}
			logger.debug("exiting EntClientDaoSql.getInvalidPhysicalAddresses()");
			return EntCladdrlist;
		}

        /// <summary>
        /// Reads the "seq" column from the first row of GET_MCS_NSF_CHECK_UID_SEQ. The method
        /// returns 0 both when no row comes back and when the value is DBNull.
        /// </summary>
        public int getEntNsfUidSeq()
        {
            logger.debug("Entering EntClientDaoSql().getEntNsfUidSeq()");
            int returnVal = 0;

            IDbConnection con = null;
            IDbCommand command = null;
            IDataReader rs = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, GET_MCS_NSF_CHECK_UID_SEQ);

                rs = command.ExecuteReader();

                // Only the first row is read, so any further rows are ignored.
                if (rs.Read())
                {
                    returnVal = rs["seq"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql().getEntNsfUidSeq():" + e);
                throw new System.Exception("Exception in EntClientDaoSql().getEntNsfUidSeq():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();

                if (rs != null)
                    rs.Close();

                if (con != null)
                    con.Close();
            }

            logger.debug("Exiting EntClientDaoSql().getEntNsfUidSeq()");
            return returnVal;
        }

		/*
		* This method is used to save the entNsfChkDto object persistently
		* @param NsfChkDto
		* @return int
		*/
        public int saveEntNsfChkDto(EntNsfCheckDto NsfChkDto)
        {
            logger.debug("Entering in EntClientDaoSql.saveEntNsfChkDto() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            try
            {

                connection = _daoImpl.getDatabaseConnection();
                string stringSql = SQL_INSERT_NSF_CHK;
                command = _daoImpl.CreateIDbCommand(connection, stringSql);

                IDbDataParameter[] parameter = new IDbDataParameter[10];
                for (int i = 0; i < parameter.Length; i++)
                {
                    parameter[i] = command.CreateParameter();
                }
                // Slot indexes are fixed, so adding a column means growing the array and keeping
                // each index unique.
                _daoImpl.PopulateIDbDataParameter(parameter[0], "UID1", NsfChkDto.uid);
                _daoImpl.PopulateIDbDataParameter(parameter[1], "CUST_UID", NsfChkDto.CustUid);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "ACCOUNT_NBR", NsfChkDto.accNo);
                _daoImpl.PopulateIDbDataParameter(parameter[3], "CHECK_AMT", NsfChkDto.CheckAmt);
                _daoImpl.PopulateIDbDataParameter(parameter[4], "CHECK_NBR", NsfChkDto.CheckNo);
                _daoImpl.PopulateIDbDataParameter(parameter[5], "CHECK_DT", NsfChkDto.CheckDate);
                _daoImpl.PopulateIDbDataParameter(parameter[6], "LAST_UPD_TS", NsfChkDto.lastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameter[7], "LAST_UPD_USERID", NsfChkDto.lastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameter[8], "WORKSTATION_ID", NsfChkDto.workStationId);

                _daoImpl.PopulateIDbDataParameter(parameter[9], "OFFICE_ID", NsfChkDto.officeId);

                _daoImpl.AddRange(command, parameter);

                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EntClientDaoSql.saveEntNsfChkDto()-" + e.Message, e);
                throw new System.Exception("Exception in EntClientDaoSql.saveEntNsfChkDto()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting of EntClientDaoSql.saveEntNsfChkDto() ");
            return 0;
        }

        /// <summary>
        /// Lists the dishonored checks stored under one account number. Only the account number,
        /// amount, date and check number are mapped into each DTO.
        /// </summary>
        public List<EntNsfCheckDto> getEntNSFCheckDtos(int accNo)
        {
            logger.debug("entering EntClientDaoSql.getEntNSFCheckDtos()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            List<EntNsfCheckDto> nsfChkDtos = new List<EntNsfCheckDto>();

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_NSF_CHECK);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accNo);
                _daoImpl.AddRange(command, parameters);
                rs = command.ExecuteReader();

                while (rs.Read())
                {
                    EntNsfCheckDto nsfChkDto = new EntNsfCheckDto();

                    nsfChkDto.accNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    nsfChkDto.CheckAmt =  _daoImpl.getDecimalValue(rs, "CHECK_AMT");
                    nsfChkDto.CheckDate = _daoImpl.getDateTimeValue(rs, "CHECK_DT");
                    nsfChkDto.CheckNo = _daoImpl.getStringValue(rs,"CHECK_NBR");

                    nsfChkDtos.Add(nsfChkDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql.getEntNSFCheckDtos()-" + e.Message, e);
                throw new System.Exception("Exception in EntClientDaoSql.getEntNSFCheckDtos()-" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting from EntClientDaoSql @ getEntNSFCheckDtos()");
            return nsfChkDtos;
        }

        /// <summary>
        /// Runs the history query for an account number and customer UID, binding ACCOUNT_NBR first
        /// and CUST_UID second. Each row is mapped to the same four fields as in the
        /// single-argument overload.
        /// </summary>
        public List<EntNsfCheckDto> getEntNSFCheckDtos(int accNo, int custUid)
        {
            logger.debug("entering EntClientDaoSql.getEntNSFCheckDtos()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            List<EntNsfCheckDto> nsfChkDtos = new List<EntNsfCheckDto>();

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_NSF_CHECK_HIST);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "CUST_UID", custUid);
                _daoImpl.AddRange(command, parameters);
                rs = command.ExecuteReader();

                while (rs.Read())
                {
                    EntNsfCheckDto nsfChkDto = new EntNsfCheckDto();

                    nsfChkDto.accNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    nsfChkDto.CheckAmt =  _daoImpl.getDecimalValue(rs, "CHECK_AMT");
                    nsfChkDto.CheckDate = _daoImpl.getDateTimeValue(rs, "CHECK_DT");
                    nsfChkDto.CheckNo = _daoImpl.getStringValue(rs,"CHECK_NBR");

                    nsfChkDtos.Add(nsfChkDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql.getEntNSFCheckDtos()-" + e.Message, e);
                throw new System.Exception("Exception in EntClientDaoSql.getEntNSFCheckDtos()-" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting from EntClientDaoSql @ getEntNSFCheckDtos()");
            return nsfChkDtos;
        }
    }
}
