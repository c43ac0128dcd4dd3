/*
 * Reads and writes rows of the LETTER_FIELD_VALUE table under the SCHEMA prefix: it inserts a row,
 * updates a row found by its letter and field ids, reads one row by that pair, and lists the
 * values stored for a letter together with the label and category of each field from
 * LETTER_CD_FIELD. Each public method gets its own connection from the injected IDao, builds a
 * command from one of the SQL strings, fills named parameters, runs it, and then releases the
 * command, reader and connection in a finally block. Any failure is logged with the input data and
 * rethrown as a DaoException. Two private mappers copy the current reader row into a DTO by column
 * name.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace GenDataLayer.Standard.Dao.Sql 
{ 
    /// <summary>
    /// Every method uses the _daoImpl and logger set by the constructor, so an instance built
    /// without them would fail on its first call.
    /// </summary>
    public class LetterFieldValueDaoSql : BasicDao,LetterFieldValueDao
    {
        //SQL Constants
        //Database Table is LETTER_FIELD_VALUE
        private static String SQL_INSERT_LETTER_FIELD_VALUE = @"Insert into "+ SCHEMA +@".LETTER_FIELD_VALUE
            (CREATE_TS,
             FIELD_ID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LETTER_ID,
             TABLE_ID,
             ROW_ID,
             VALUE,
             OFFICE_ID
            )
            values
            (@CREATE_TS,@FIELD_ID,@LAST_UPD_TS,@LAST_UPD_USERID,@LETTER_ID,@TABLE_ID,@ROW_ID,@VALUE,@OFFICE_ID)";

        /// <summary>
        /// The query can match more than one row only if the table allows duplicates of the
        /// LETTER_ID and FIELD_ID pair; the get method reads just the first row, in whatever order
        /// the database returns it.
        /// </summary>
        private static String SQL_GET_LETTER_FIELD_VALUE = @"Select * from "+ SCHEMA +@".LETTER_FIELD_VALUE
            where LETTER_ID =@LETTER_ID
              and FIELD_ID =@FIELD_ID";

        /// <summary>
        /// TABLE_ID and ROW_ID are not in the set list, so an update keeps their stored values.
        /// CREATE_TS is overwritten with whatever the DTO carries.
        /// </summary>
        private static String SQL_UPDATE_LETTER_FIELD_VALUE = @"Update "+ SCHEMA +@".LETTER_FIELD_VALUE
            set CREATE_TS =@CREATE_TS,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                VALUE =@VALUE,
                OFFICE_ID =@OFFICE_ID
            where FIELD_ID =@FIELD_ID
              and LETTER_ID =@LETTER_ID
";

        /// <summary>
        /// Because the WHERE clause tests a column of F, a field code with no value row for the
        /// letter has a null F.LETTER_ID and is left out. Only fields that have a stored value come
        /// back.
        /// </summary>
        private String GET_SQL_LETTER_FIELD_VALUE = @"SELECT F.LETTER_ID, F.FIELD_ID,C.FIELD_LABEL,F.VALUE,C.FIELD_CATEGORY,F.TABLE_ID,F.ROW_ID,F.OFFICE_ID FROM "+ SCHEMA +@".LETTER_CD_FIELD C 
        LEFT OUTER JOIN "+ SCHEMA +@".LETTER_FIELD_VALUE F ON C.FIELD_ID = F.FIELD_ID
        WHERE F.LETTER_ID=@LETTER_ID";



        /// <summary>
	    /// Constructor
	    /// </summary>
	    /// <param name="daoImpl">IDao implementation class</param>
	    public LetterFieldValueDaoSql(IDao daoImpl)
        {
            // The IDao passed in supplies every connection, command, parameter and typed column
            // read used below.
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(LetterFieldValueDaoSql));
            _isInitialized = true;
        }

        /// <summary>
	    /// Inserts information regarding a LetterFieldValue
	    /// </summary>
        /// <param name="letterFieldValueDto">LetterFieldValueDto Object that needs to be inserted</param>
        /// <exception cref="DaoException">General DaoException if any dataaccess related error occurs</exception>
        public void insertLetterFieldValueDto(LetterFieldValueDto letterFieldValueDto)
        {
        	logger.debug("Entering LetterFieldValueDaoSql.insertLetterFieldValueDto()");
            IDbConnection conn = null;
		    IDbCommand cmd = null;
		    try
		    {
			    conn = this._daoImpl.getDatabaseConnection();
			    cmd = this._daoImpl.CreateIDbCommand(conn, LetterFieldValueDaoSql.SQL_INSERT_LETTER_FIELD_VALUE);
				
		  		// The array size must equal the number of Populate calls below: nine here, one for
		  		// each placeholder in the insert. Adding a column means changing the SQL, this
		  		// count and the calls together, or IDPs[i++] runs past the end of the array.
		  		IDbDataParameter[] IDPs = this._daoImpl.CreateIDbDataParameter(cmd,9);
				int i=0;
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"CREATE_TS",(object)letterFieldValueDto.getCreateTs());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"FIELD_ID",(object)letterFieldValueDto.getFieldId());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"LAST_UPD_TS",(object)letterFieldValueDto.getLastUpdTs());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"LAST_UPD_USERID",(object)letterFieldValueDto.getLastUpdUserid());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"LETTER_ID",(object)letterFieldValueDto.getLetterId());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"VALUE",(object)letterFieldValueDto.getValue());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"TABLE_ID",(object)letterFieldValueDto.getTableId());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"OFFICE_ID",(object)letterFieldValueDto.OfficeId);
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"ROW_ID",(object)letterFieldValueDto.RowId);

				this._daoImpl.AddRange(cmd, IDPs);
				// A failure from the database, such as a constraint violation, is caught below and
				// rethrown as a DaoException.
				cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
                // The message includes a dump of the DTO from SerializationUtil.InvokeMethods, so
                // the failing input can be found in the log.
                logger.fatal("Exception in LetterFieldValueDaoSql.insertLetterFieldValueDto()-Data[" + SerializationUtil.InvokeMethods( letterFieldValueDto) + "]" + ex.Message, ex);
				throw new DaoException("Exception in LetterFieldValueDaoSql.insertLetterFieldValueDto():" + ex.Message, ex);
			}
			finally  // in case of an exception, connection clean up
			{
				// Each null check covers a failure before that object was created; for example, if
				// getDatabaseConnection throws, both cmd and conn are still null and nothing is
				// closed.
				if (cmd != null) cmd.Dispose();
				if (conn != null) conn.Close();
			}     
            logger.debug("Exiting LetterFieldValueDaoSql.insertLetterFieldValueDto()");    
        }

        /// <summary>
		/// Method to getLetterFieldValueDto from database.
		/// </summary>
        public LetterFieldValueDto getLetterFieldValueDto(string fieldId,int letterId)   
        {

        	logger.debug("Entering LetterFieldValueDaoSql.getLetterFieldValueDto()");
		    // Params is used only to put the two inputs into the error log text.
		    Dictionary<string,object> Params = new Dictionary<string,object>();							
			Params.Add("fieldId", fieldId);
			Params.Add("letterId", letterId);
			LetterFieldValueDto letterFieldValueDto = null;
			IDbConnection conn = null;
		    IDbCommand cmd = null;
		    IDataReader reader = null;
		    try 
		    {
                // Connect to the database and create the command object from the SQL statement
                conn = this._daoImpl.getDatabaseConnection();
			    cmd = this._daoImpl.CreateIDbCommand(conn, LetterFieldValueDaoSql.SQL_GET_LETTER_FIELD_VALUE);

			    // Populate the input parameters					
			    IDbDataParameter[] IDPs = this._daoImpl.CreateIDbDataParameter(cmd,2);
			    int i=0;
			    // The names must match the @LETTER_ID and @FIELD_ID placeholders in
			    // SQL_GET_LETTER_FIELD_VALUE; fieldId is a string and letterId an int, as the DTO
			    // stores them.
			    this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"LETTER_ID",letterId);
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"FIELD_ID",fieldId);
				
				this._daoImpl.AddRange(cmd, IDPs);
				// Execute the query
			    reader = cmd.ExecuteReader(); 			    
		        // Only the first row is mapped. If no row matches, letterFieldValueDto stays null
		        // and the caller gets null rather than an exception.
		        if(reader.Read()) 
		        {
			        letterFieldValueDto = this.rsToDto(reader);
                }

            }
            catch (Exception ex) 
		    {
                logger.fatal("Exception in LetterFieldValueDaoSql.getLetterFieldValueDto()-Data[" + SerializationUtil.GiveStringOfParas(Params) + "]" + ex.Message, ex);
			    throw new DaoException("Exception in LetterFieldValueDaoSql.getLetterFieldValueDto():" + ex.Message, ex);
		    }
		    finally  // in case of an exception, connection clean up
		    {
			    if (cmd != null) cmd.Dispose();
			    // The reader is closed before the connection, so it is not left open on a closed
			    // connection.
			    if (reader != null) reader.Close();
			    if (conn != null) conn.Close();
            }
            logger.debug("Exiting LetterFieldValueDaoSql.getLetterFieldValueDto()");
            return letterFieldValueDto;
        }

		/// <summary>
		/// Updates information regarding a LetterFieldValue
	    /// </summary>
        /// <param name="letterFieldValueDto">LetterFieldValueDto Object that needs to be updated</param>
        /// <exception cref="DaoException">General DaoException if any dataaccess related error occurs</exception>
        public void updateLetterFieldValueDto(LetterFieldValueDto letterFieldValueDto)
        {
        	logger.debug("Entering LetterFieldValueDaoSql.updateLetterFieldValueDto()");
            IDbConnection conn = null;
		    IDbCommand cmd = null;
		    try
		    {
			    conn = this._daoImpl.getDatabaseConnection();
			    cmd = this._daoImpl.CreateIDbCommand(conn, LetterFieldValueDaoSql.SQL_UPDATE_LETTER_FIELD_VALUE);
				
		  		// Seven parameters fill the seven placeholders of the update. TABLE_ID and ROW_ID
		  		// are left out because the update statement does not use them.
		  		IDbDataParameter[] IDPs = this._daoImpl.CreateIDbDataParameter(cmd,7);
				int i=0;
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"CREATE_TS",letterFieldValueDto.getCreateTs());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"FIELD_ID",letterFieldValueDto.getFieldId());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"LAST_UPD_TS",letterFieldValueDto.getLastUpdTs());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"LAST_UPD_USERID",letterFieldValueDto.getLastUpdUserid());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"LETTER_ID",letterFieldValueDto.getLetterId());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"VALUE",letterFieldValueDto.getValue());
				this._daoImpl.PopulateIDbDataParameter(IDPs[i++],"OFFICE_ID",letterFieldValueDto.OfficeId);
				
				this._daoImpl.AddRange(cmd, IDPs);
				// The affected row count is ignored. When no row has this FIELD_ID and LETTER_ID,
				// nothing changes and the method returns normally.
				cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
                logger.fatal("Exception in LetterFieldValueDaoSql.updateLetterFieldValueDto()-Data[" + SerializationUtil.InvokeMethods( letterFieldValueDto) + "]" + ex.Message, ex);
				throw new DaoException("Exception in LetterFieldValueDaoSql.updateLetterFieldValueDto():" + ex.Message, ex);
			}
			finally  // in case of an exception, connection clean up
			{
				if (cmd != null) cmd.Dispose();
				if (conn != null) conn.Close();
			}     
            logger.debug("Exiting LetterFieldValueDaoSql.updateLetterFieldValueDto()");    
        }


             /// <summary>
             /// Lists every field that has a stored value for the letter, with its label and
             /// category. The list is created before the query, so a letter with no values gives an
             /// empty list, not null.
             /// </summary>
             public List<LetterFieldValueVODto> getLetterFieldValueVODto(int letterId)
        {
            logger.debug("Entering LetterFieldValueDaoSql.getLetterFieldValueVODto()");
            Dictionary<string, object> Params = new Dictionary<string, object>();
            Params.Add("letterId", letterId);           
            List<LetterFieldValueVODto> LetterFieldValueList = new List<LetterFieldValueVODto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                // Connect to the database and create the command object from the SQL statement
                conn = this._daoImpl.getDatabaseConnection();
                // GET_SQL_LETTER_FIELD_VALUE is an instance field, unlike the static SQL constants
                // above, so it is read through this.
                cmd = this._daoImpl.CreateIDbCommand(conn, this.GET_SQL_LETTER_FIELD_VALUE);

                // Populate the input parameters
                IDbDataParameter[] IDPs = this._daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                this._daoImpl.PopulateIDbDataParameter(IDPs[i++], "LETTER_ID", letterId);
                this._daoImpl.AddRange(cmd, IDPs);
                // Execute the query
                reader = cmd.ExecuteReader();
                // Each row of the join becomes one LetterFieldValueVODto, in the order the
                // database returns the rows, since the query has no ORDER BY.
                while (reader.Read())
                {
                    LetterFieldValueVODto letterFieldValueVODto = this.rsToDtoForVo(reader);
                    LetterFieldValueList.Add(letterFieldValueVODto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in LetterFieldValueDaoSql.getLetterFieldValueVODto()-Data[" + SerializationUtil.GiveStringOfParas(Params) + "]" + ex.Message, ex);
                throw new DaoException("Exception in LetterFieldValueDaoSql.getLetterFieldValueVODto():" + ex.Message, ex);
            }
            finally  // in case of an exception, connection clean up
            {
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting LetterFieldValueDaoSql.getLetterFieldValueVODto()");
            return LetterFieldValueList;
        }


        /// <summary>
        /// Maps one row of the join query. It reads only the eight columns that query selects; the
        /// timestamps and user id are not in that result and stay unset on the returned object.
        /// </summary>
        private LetterFieldValueVODto rsToDtoForVo(IDataReader dr)
        {
            LetterFieldValueVODto letterFieldValueVODto = null; // Method should return null if a null is supplied as parameter
            if (dr != null)
            {
                letterFieldValueVODto = new LetterFieldValueVODto();
                letterFieldValueVODto.setFieldId(this._daoImpl.getStringValue(dr, "FIELD_ID"));
                letterFieldValueVODto.setLetterId(this._daoImpl.getIntValue(dr, "LETTER_ID"));
                letterFieldValueVODto.setValue(this._daoImpl.getStringValue(dr, "VALUE"));
                // FIELD_LABEL and FIELD_CATEGORY come from LETTER_CD_FIELD, and the other columns
                // come from LETTER_FIELD_VALUE.
                letterFieldValueVODto.setFieldLabel(this._daoImpl.getStringValue(dr, "FIELD_LABEL"));
                letterFieldValueVODto.setFieldCategory(this._daoImpl.getStringValue(dr, "FIELD_CATEGORY"));
                letterFieldValueVODto.setTableId(this._daoImpl.getIntValue(dr, "TABLE_ID"));
                letterFieldValueVODto.setRowId(this._daoImpl.getIntValue(dr, "ROW_ID"));
                letterFieldValueVODto.OfficeId = this._daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return letterFieldValueVODto;
        }


        /// <summary>
		/// Creates a LetterFieldValueDto based on information available in the DataReader object
		/// </summary>
		/// <param name="dr">IDataReader object containing the resultset</param>
		/// <returns>LetterFieldValueDto with attributes populated from resultset</returns>
		private LetterFieldValueDto rsToDto(IDataReader dr)    
		{
			LetterFieldValueDto letterFieldValueDto = null; // Method should return null if a null is supplied as parameter
						if(dr != null)   
			{
				// All nine table columns are read by name from the Select * result, so renaming a
				// column in the table breaks this mapping even though the query text does not
				// change.
				letterFieldValueDto = new LetterFieldValueDto();
				letterFieldValueDto.setCreateTs(this._daoImpl.getDateTimeValue(dr,"CREATE_TS"));
				letterFieldValueDto.setFieldId(this._daoImpl.getStringValue(dr,"FIELD_ID"));
				letterFieldValueDto.setLastUpdTs(this._daoImpl.getDateTimeValue(dr,"LAST_UPD_TS"));
				letterFieldValueDto.setLastUpdUserid(this._daoImpl.getStringValue(dr,"LAST_UPD_USERID"));
				letterFieldValueDto.setLetterId(this._daoImpl.getIntValue(dr,"LETTER_ID"));
				letterFieldValueDto.setValue(this._daoImpl.getStringValue(dr,"VALUE"));
				letterFieldValueDto.setTableId(this._daoImpl.getIntValue(dr,"TABLE_ID"));
				letterFieldValueDto.setRowId(this._daoImpl.getIntValue(dr,"ROW_ID"));
				letterFieldValueDto.OfficeId = this._daoImpl.getStringValue(dr, "OFFICE_ID");
			}
			return letterFieldValueDto;
		}   
    }
} 
