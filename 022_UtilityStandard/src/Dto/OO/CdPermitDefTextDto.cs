//-----------------------------------------------------------------------------
//   File Name   : CdPermitDefText
//   Creation Date : 10-Mar-14
//   Description : This file defines the Dto class(Business object) for
//                       <TableInstance> - CDPermitDefText#
//-----------------------------------------------------------------------------

using System;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// <h2>Description of CdPermitDefTextDto.</h2>
    ///This Dto class to act as a mirror of the <TableInstance>CDPermitDefText#</Table> Table.
    ///For reference look into the DDF/TDF of the file or <TableInstance>CDPermitDefText#</Table>
    /// Table.
    /// </summary>
    public class CdPermitDefTextDto
    {
        /// <summary>
        /// Each field below has a property and a get/set method pair over the same storage.
        /// workStationId has only the property. getString and setObject carry all eleven fields in
        /// a fixed order.
        /// </summary>
        private String baseJur;
        private String permitCd;
        private int permitSeqNbr;
        private int propertyId;
        private int definitionSeqNbr;
        private String defTextValue;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String splCondition;
        private String office_id;
    private string workStationId;
    public CdPermitDefTextDto()
        {

        }

        /// <summary>
        /// Copy Constructor for CdPermitDefText
        /// </summary>
        /// <param name="CdPermitDefText">an instance of 
        /// <code>CdPermitDefText</code>object whose properties are to be copied.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public CdPermitDefTextDto(CdPermitDefTextDto CdPermitDefText)
        {
            // Strings are immutable and DateTime is a value type, so the new instance shares no
            // mutable state with the source. A null argument throws NullReferenceException on the
            // first call.
            this.baseJur = CdPermitDefText.getBaseJur();
            this.permitCd = CdPermitDefText.getPermitCd();
            this.permitSeqNbr = CdPermitDefText.getPermitSeqNbr();
            this.propertyId = CdPermitDefText.getPropertyId();
            this.definitionSeqNbr = CdPermitDefText.getDefinitionSeqNbr();
            this.defTextValue = CdPermitDefText.getDefTextValue();
            this.lastUpdTs = CdPermitDefText.getLastUpdTs();
            this.lastUpdUserid = CdPermitDefText.getLastUpdUserid();
            this.splCondition = CdPermitDefText.getSplCondition();
            this.office_id = CdPermitDefText.getOffice_id();
            this.workStationId = CdPermitDefText.WorkStationId;
        }


        /// <summary>
        ///This method for baseJur
        /// </summary>
        /// <returns>Returns the baseJur.</returns>.
        /// 
        public String BaseJur
        {
            get
            {
                return baseJur;
            }
            set
            {
                this.baseJur = value;
            }
        }

        /// <summary>
        /// This method returns the baseJur.
        /// </summary>
        /// <returns>Returns the baseJur.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public String getBaseJur()
        {
            return baseJur;
        }

        /// <summary>
        /// This method set the baseJur.
        /// </summary>
        /// <param name="baseJur">The baseJur to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public void setBaseJur(String value)
        {
            this.baseJur = value;
        }

        /// <summary>
        ///This method for permitCd
        /// </summary>
        /// <returns>Returns the permitCd.</returns>.
        /// 
        public String PermitCd
        {
            get
            {
                return permitCd;
            }
            set
            {
                this.permitCd = value;
            }
        }

        /// <summary>
        /// This method returns the permitCd.
        /// </summary>
        /// <returns>Returns the permitCd.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public String getPermitCd()
        {
            return permitCd;
        }

        /// <summary>
        /// This method set the permitCd.
        /// </summary>
        /// <param name="permitCd">The permitCd to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public void setPermitCd(String value)
        {
            this.permitCd = value;
        }

        /// <summary>
        ///This method for permitSeqNbr
        /// </summary>
        /// <returns>Returns the permitSeqNbr.</returns>.
        /// 
        public int PermitSeqNbr
        {
            get
            {
                return permitSeqNbr;
            }
            set
            {
                this.permitSeqNbr = value;
            }
        }

        /// <summary>
        /// This method returns the permitSeqNbr.
        /// </summary>
        /// <returns>Returns the permitSeqNbr.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public int getPermitSeqNbr()
        {
            return permitSeqNbr;
        }

        /// <summary>
        /// This method set the permitSeqNbr.
        /// </summary>
        /// <param name="permitSeqNbr">The permitSeqNbr to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public void setPermitSeqNbr(int value)
        {
            this.permitSeqNbr = value;
        }

        /// <summary>
        ///This method for propertyId
        /// </summary>
        /// <returns>Returns the propertyId.</returns>.
        /// 
        public int PropertyId
        {
            get
            {
                return propertyId;
            }
            set
            {
                this.propertyId = value;
            }
        }

        /// <summary>
        /// This method returns the propertyId.
        /// </summary>
        /// <returns>Returns the propertyId.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public int getPropertyId()
        {
            return propertyId;
        }

        /// <summary>
        /// This method set the propertyId.
        /// </summary>
        /// <param name="propertyId">The propertyId to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public void setPropertyId(int value)
        {
            this.propertyId = value;
        }

        /// <summary>
        ///This method for definitionSeqNbr
        /// </summary>
        /// <returns>Returns the definitionSeqNbr.</returns>.
        /// 
        public int DefinitionSeqNbr
        {
            get
            {
                return definitionSeqNbr;
            }
            set
            {
                this.definitionSeqNbr = value;
            }
        }

        /// <summary>
        /// This method returns the definitionSeqNbr.
        /// </summary>
        /// <returns>Returns the definitionSeqNbr.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public int getDefinitionSeqNbr()
        {
            return definitionSeqNbr;
        }

        /// <summary>
        /// This method set the definitionSeqNbr.
        /// </summary>
        /// <param name="definitionSeqNbr">The definitionSeqNbr to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public void setDefinitionSeqNbr(int value)
        {
            this.definitionSeqNbr = value;
        }

        /// <summary>
        ///This method for defTextValue
        /// </summary>
        /// <returns>Returns the defTextValue.</returns>.
        /// 
        public String DefTextValue
        {
            get
            {
                return defTextValue;
            }
            set
            {
                this.defTextValue = value;
            }
        }

        /// <summary>
        /// This method returns the defTextValue.
        /// </summary>
        /// <returns>Returns the defTextValue.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public String getDefTextValue()
        {
            return defTextValue;
        }

        /// <summary>
        /// This method set the defTextValue.
        /// </summary>
        /// <param name="defTextValue">The defTextValue to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public void setDefTextValue(String value)
        {
            this.defTextValue = value;
        }

        /// <summary>
        ///This method for lastUpdTs
        /// </summary>
        /// <returns>Returns the lastUpdTs.</returns>.
        /// 
        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }

        /// <summary>
        /// This method returns the lastUpdTs.
        /// </summary>
        /// <returns>Returns the lastUpdTs.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        /// <summary>
        /// This method set the lastUpdTs.
        /// </summary>
        /// <param name="lastUpdTs">The lastUpdTs to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        /// <summary>
        ///This method for lastUpdUserid
        /// </summary>
        /// <returns>Returns the lastUpdUserid.</returns>.
        /// 
        public String LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }

        /// <summary>
        /// This method returns the lastUpdUserid.
        /// </summary>
        /// <returns>Returns the lastUpdUserid.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public String getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        /// <summary>
        /// This method set the lastUpdUserid.
        /// </summary>
        /// <param name="lastUpdUserid">The lastUpdUserid to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public void setLastUpdUserid(String value)
        {
            this.lastUpdUserid = value;
        }

        /// <summary>
        ///This method for splCondition
        /// </summary>
        /// <returns>Returns the splCondition.</returns>.
        /// 
        public String SplCondition
        {
            get
            {
                return splCondition;
            }
            set
            {
                this.splCondition = value;
            }
        }

        /// <summary>
        /// This method returns the splCondition.
        /// </summary>
        /// <returns>Returns the splCondition.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public String getSplCondition()
        {
            return splCondition;
        }

        /// <summary>
        /// This method set the splCondition.
        /// </summary>
        /// <param name="splCondition">The splCondition to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public void setSplCondition(String value)
        {
            this.splCondition = value;
        }

        /// <summary>
        ///This method for office_id
        /// </summary>
        /// <returns>Returns the office_id.</returns>.
        /// 
        public String Office_id
        {
            get
            {
                return office_id;
            }
            set
            {
                this.office_id = value;
            }
        }

        /// <summary>
        /// This method set the office_id.
        /// </summary>
        /// <param name="office_id">The office_id to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public void setOffice_id(String office_id)
        {
            this.office_id = office_id;
        }

        /// <summary>
        /// This method returns the office_id.
        /// </summary>
        /// <returns>Returns the office_id.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitDefText</TableRef>
        public String getOffice_id()
        {
            return office_id;
        }

    /// <summary>
    ///This method for workStationId
    /// </summary>
    /// <returns>Returns the workStationId.</returns>.
    /// 
    public String WorkStationId
        {
            get
            {
                return workStationId;
            }
            set
            {
            workStationId = value;
            }
        }
        /// <summary>
        /// Builds one text in which each field is encrypted on its own and followed by "##", in the
        /// order setObject reads them back. With three fields the shape would be "e1##e2##e3##", so
        /// the text always ends in the separator. Text fields are trimmed and null becomes an empty
        /// field, so surrounding whitespace and the difference between null and empty do not
        /// survive a round trip.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            // A new DtoEncryptDecrypt is made per call, and nothing is kept on this instance
            // between calls.
            Utility.Standard.Util.DtoEncryptDecrypt encDecr = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                tempString += encDecr.stringEncryption(getBaseJur() == null ? "" : getBaseJur().Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(getPermitCd() == null ? "" : getPermitCd().Trim()) + "##";
                // Integer fields are written with Convert.ToString, which never yields null, so
                // zero is written as "0" and these fields are never empty.
                tempString = tempString + encDecr.stringEncryption(System.Convert.ToString(getPermitSeqNbr())) + "##";
                tempString = tempString + encDecr.stringEncryption(System.Convert.ToString(getPropertyId())) + "##";
                tempString = tempString + encDecr.stringEncryption(System.Convert.ToString(getDefinitionSeqNbr())) + "##";
                tempString = tempString + encDecr.stringEncryption(getDefTextValue() == null ? "" : getDefTextValue().Trim()) + "##";
                // DateTime.MinValue is what a timestamp holds when it was never set, and it is
                // written as an empty field rather than a date string.
                tempString = tempString + encDecr.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateTimeToString(getLastUpdTs()))) + "##";
                tempString = tempString + encDecr.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(getSplCondition() == null ? "" : getSplCondition().Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(getOffice_id() == null ? "" : getOffice_id().Trim()) + "##";
                // WorkStationId is written last, and setObject reads it from the final position.
                tempString = tempString + encDecr.stringEncryption(WorkStationId == null ? "" : WorkStationId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                // Any failure reaches the caller, and no partly built text is returned.
                throw ex;
            }
            return tempString;
        }
        /// <summary>
        /// Rebuilds the fields from text made by getString. Values are taken strictly by position,
        /// so reordering lines in either method shifts every later field into the wrong member.
        /// </summary>
        public void setObject(String tempString)
        {
            int totalNumberColsInDTO = 11;
            String[] tempArray = new String[totalNumberColsInDTO];
            Utility.Standard.Util.DtoEncryptDecrypt encDecr = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                int tempArrayIndex = 0;
                // The decrypted fields come back as an array indexed in write order.
                tempArray = encDecr.stringDecryption(tempString, totalNumberColsInDTO);
                setBaseJur(tempArray[tempArrayIndex++]);
                setPermitCd(tempArray[tempArrayIndex++]);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric field, and
                // that exception reaches the caller through the rethrow below.
                setPermitSeqNbr(System.Convert.ToInt32(tempArray[tempArrayIndex++]));
                setPropertyId(System.Convert.ToInt32(tempArray[tempArrayIndex++]));
                setDefinitionSeqNbr(System.Convert.ToInt32(tempArray[tempArrayIndex++]));
                setDefTextValue(tempArray[tempArrayIndex++]);
                // The timestamp is parsed with StringUtil.ConvertToDateTime, from the same utility
                // class whose DateTimeToString wrote it.
                setLastUpdTs(Utility.Standard.Util.StringUtil.ConvertToDateTime(tempArray[tempArrayIndex++]));
                setLastUpdUserid(tempArray[tempArrayIndex++]);
                setSplCondition(tempArray[tempArrayIndex++]);
                setOffice_id(tempArray[tempArrayIndex++]);
                // WorkStationId is read from the last position written by getString.
                WorkStationId = tempArray[tempArrayIndex++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
