/*
 * Holds one work-queue reason record and converts it to and from a single delimited string.
 * getString passes each value through DtoEncryptDecrypt.stringEncryption and appends "##" after
 * every field. setObject hands such a string to stringDecryption and assigns the returned pieces
 * by position. Both methods must therefore keep the same field order: created timestamp, creating
 * user, reason text, office, queue, reason, workstation. An instance is built empty, copied from
 * another with the copy constructor, or filled from a string that getString produced.
 */
namespace Utility.Standard.Dto.Enterprise
{
    using Utility.Standard.Util;

    /// <summary>
    /// McsWorkQueueReasonsDto object.
    /// </summary>
    public class McsWorkQueueReasonsDto
    {
        /// <summary>
        /// Private fields
        /// </summary>
        private System.DateTime createTs;
        private string createUserid;
        private string officeId;
        private int queueId;
        private int reasonId;
        private string workstationId;
        private string reasonTxt;
        private string workStationId;

        /// <summary>
        /// Construct an empty instance of the McsWorkQueueReasonsDto.
        /// </summary>
        public McsWorkQueueReasonsDto()
        {
        }

        /// <summary>
        /// Construct an instance of the McsWorkQueueReasonsDto and take whatever values 
        /// that already exist in a previous McsWorkQueueReasonsDto object.
        /// </summary>
        /// <param name="mcsWorkQueueReasons">McsWorkQueueReasonsDto</param>
        /// <returns>constructor</returns>
        public McsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasons)
		{
			// Copies the values one by one from the source; the strings share references, which
			// cannot change underneath either object because C# strings are immutable.
			createTs =  mcsWorkQueueReasons.CreateTs;
			createUserid =  mcsWorkQueueReasons.CreateUserid;
            reasonTxt = mcsWorkQueueReasons.ReasonTxt;
            officeId = mcsWorkQueueReasons.OfficeId;
			queueId =  mcsWorkQueueReasons.QueueId;
			reasonId =  mcsWorkQueueReasons.ReasonId;
			workstationId =  mcsWorkQueueReasons.WorkstationId;
		}
		
		#region Accessor methods
		
        public System.DateTime CreateTs
		{
		    get{ return createTs; }
		    set{ createTs = value; }
		}

        public string CreateUserid
		{
		    get{ return createUserid; }
		    set{ createUserid = value; }
		}

        public string OfficeId
		{
		    get{ return officeId; }
		    set{ officeId = value; }
		}

        public int QueueId
		{
		    get{ return queueId; }
		    set{ queueId = value; }
		}

        public int ReasonId
		{
		    get{ return reasonId; }
		    set{ reasonId = value; }
		}

        public string WorkstationId
		{
		    get{ return workstationId; }
		    set{ workstationId = value; }
		}
		
        public string ReasonTxt
		{
		    get{ return reasonTxt; }
		    set{ reasonTxt = value; }
		} 
        
		public string WorkStationId
		{
			get{ return workStationId; }
			set{ workStationId = value; }
		}
        #endregion

        #region toString methods

        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();

            try
            {
                // A DateTime left at its default MinValue is written as an empty field instead of
                // a date; any other value uses the current culture's default DateTime.ToString()
                // format, so the reading side must parse with a compatible culture.
                tempString = tempString + dtoED.stringEncryption((CreateTs == System.DateTime.MinValue) ? "" : CreateTs.ToString()) + "##";
                // Null strings become empty fields and others are trimmed, so a value such as "
                // abc " comes back as "abc" after a round trip.
                tempString = tempString + dtoED.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + dtoED.stringEncryption((ReasonTxt == null) ? "" : ReasonTxt.Trim()) + "##";
                tempString = tempString + dtoED.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
                // Integers always produce a field: a QueueId of 0 is written as "0", not left
                // empty, so the matching Convert.ToInt32 in setObject gets a number.
                tempString = tempString + dtoED.stringEncryption(System.Convert.ToString(QueueId)) + "##";
                tempString = tempString + dtoED.stringEncryption(System.Convert.ToString(ReasonId)) + "##";
                tempString = tempString + dtoED.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
            }
            catch (System.Exception e)
            {
                // Rethrows whatever the encryption helper raised, so the caller gets no partially
                // built string.
                throw e;
            }

            return tempString;
        }

        public void setObject(string tempString)
        {
            int numFields = 8;
            string[] dtoFields = new string[numFields];
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();

            try
            {
                int dtofieldCntr = 0;
                // The expected field count goes to stringDecryption along with the input, and the
                // array it returns replaces the one allocated above.
                dtoFields = dtoED.stringDecryption(tempString, numFields);
                // dtofieldCntr advances once per assignment, so pieces are consumed strictly in
                // the order getString wrote them; reordering either method shifts every later
                // value into the wrong property.
                CreateTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(dtoFields[dtofieldCntr++]);
                CreateUserid = dtoFields[dtofieldCntr++];
                ReasonTxt = dtoFields[dtofieldCntr++];
                OfficeId = dtoFields[dtofieldCntr++];
                // Convert.ToInt32 throws FormatException on an empty or non-numeric piece; the
                // catch rethrows it, and properties assigned before that point keep their new
                // values.
                QueueId = System.Convert.ToInt32(dtoFields[dtofieldCntr++]);
                ReasonId = System.Convert.ToInt32(dtoFields[dtofieldCntr++]);
                WorkstationId = dtoFields[dtofieldCntr++];
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        #endregion
    }
}
