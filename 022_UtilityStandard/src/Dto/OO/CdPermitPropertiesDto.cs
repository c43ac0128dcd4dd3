//-----------------------------------------------------------------------------
//   File Name   : CdPermitProperties
//   Creation Date : 10-Mar-14
//   Description : This file defines the Dto class(Business object) for
//                       <TableInstance> - CDPermitProperties#
//-----------------------------------------------------------------------------

using System;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// <h2>Description of CdPermitPropertiesDto.</h2>
    ///This Dto class to act as a mirror of the <TableInstance>CDPermitProperties#</Table> Table.
    ///For reference look into the DDF/TDF of the file or <TableInstance>CDPermitProperties#</Table>
    /// Table.
    /// </summary>
    public class CdPermitPropertiesDto
    {
        /// <summary>
        /// Each field has both a property and a get/set method pair over the same storage.
        /// getString and setObject carry all five fields in declaration order.
        /// </summary>
        private int propertyId;
        private String propertyName;
        private String propertyCategory;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        public CdPermitPropertiesDto()
        {

        }

        /// <summary>
        /// Copy Constructor for CdPermitProperties
        /// </summary>
        /// <param name="cdPermitProperties">an instance of 
        /// <code>CdPermitProperties</code>object whose properties are to be copied.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitProperties</TableRef>
        public CdPermitPropertiesDto(CdPermitPropertiesDto cdPermitProperties)
        {
            // Strings are immutable and DateTime is a value type, so the copy shares no mutable
            // state with the source. A null argument throws NullReferenceException.
            this.propertyId = cdPermitProperties.getPropertyId();
            this.propertyName = cdPermitProperties.getPropertyName();
            this.propertyCategory = cdPermitProperties.getPropertyCategory();
            this.lastUpdTs = cdPermitProperties.getLastUpdTs();
            this.lastUpdUserid = cdPermitProperties.getLastUpdUserid();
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
        /// <TableRef>CDPermitProperties</TableRef>
        public int getPropertyId()
        {
            return propertyId;
        }

        /// <summary>
        /// This method set the propertyId.
        /// </summary>
        /// <param name="propertyId">The propertyId to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitProperties</TableRef>
        public void setPropertyId(int value)
        {
            this.propertyId = value;
        }

        /// <summary>
        ///This method for propertyName
        /// </summary>
        /// <returns>Returns the propertyName.</returns>.
        /// 
        public String PropertyName
        {
            get
            {
                return propertyName;
            }
            set
            {
                this.propertyName = value;
            }
        }

        /// <summary>
        /// This method returns the propertyName.
        /// </summary>
        /// <returns>Returns the propertyName.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitProperties</TableRef>
        public String getPropertyName()
        {
            return propertyName;
        }

        /// <summary>
        /// This method set the propertyName.
        /// </summary>
        /// <param name="propertyName">The propertyName to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitProperties</TableRef>
        public void setPropertyName(String value)
        {
            this.propertyName = value;
        }

        /// <summary>
        ///This method for propertyCategory
        /// </summary>
        /// <returns>Returns the propertyCategory.</returns>.
        /// 
        public String PropertyCategory
        {
            get
            {
                return propertyCategory;
            }
            set
            {
                this.propertyCategory = value;
            }
        }

        /// <summary>
        /// This method returns the propertyCategory.
        /// </summary>
        /// <returns>Returns the propertyCategory.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitProperties</TableRef>
        public String getPropertyCategory()
        {
            return propertyCategory;
        }

        /// <summary>
        /// This method set the propertyCategory.
        /// </summary>
        /// <param name="propertyCategory">The propertyCategory to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitProperties</TableRef>
        public void setPropertyCategory(String value)
        {
            this.propertyCategory = value;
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
        /// <TableRef>CDPermitProperties</TableRef>
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        /// <summary>
        /// This method set the lastUpdTs.
        /// </summary>
        /// <param name="lastUpdTs">The lastUpdTs to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitProperties</TableRef>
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
        /// <TableRef>CDPermitProperties</TableRef>
        public String getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        /// <summary>
        /// This method set the lastUpdUserid.
        /// </summary>
        /// <param name="lastUpdUserid">The lastUpdUserid to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitProperties</TableRef>
        public void setLastUpdUserid(String value)
        {
            this.lastUpdUserid = value;
        }
        /// <summary>
        /// This has the same "##"-separated shape as the other records. Here the timestamp is
        /// written with DateTime.ToString() rather than StringUtil.DateTimeToString, and it is read
        /// back to match.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            Utility.Standard.Util.DtoEncryptDecrypt encDecr = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                // Convert.ToString of an int never returns null, so this field is never empty, and
                // zero becomes "0".
                tempString = tempString + encDecr.stringEncryption(System.Convert.ToString(getPropertyId())) + "##";
                tempString = tempString + encDecr.stringEncryption(getPropertyName() == null ? "" : getPropertyName().Trim()) + "##";
                tempString = tempString + encDecr.stringEncryption(getPropertyCategory() == null ? "" : getPropertyCategory().Trim()) + "##";
                // MinValue is written as an empty field. Any other value uses the default ToString
                // format of the current culture.
                tempString = tempString + encDecr.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString())) + "##";
                tempString = tempString + encDecr.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }
        public void setObject(String tempString)
        {
            // Five matches the number of fields written by getString.
            int totalNumberColsInDTO = 5;
            String[] tempArray = new String[totalNumberColsInDTO];
            Utility.Standard.Util.DtoEncryptDecrypt encDecr = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                int tempArrayIndex = 0;
                tempArray = encDecr.stringDecryption(tempString, totalNumberColsInDTO);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric field, and the
                // catch below passes it on.
                setPropertyId(System.Convert.ToInt32(tempArray[tempArrayIndex++]));
                setPropertyName(tempArray[tempArrayIndex++]);
                setPropertyCategory(tempArray[tempArrayIndex++]);
                // By the time the comparison finishes, the index has already moved past the
                // timestamp, so tempArrayIndex - 1 points back at the same element. An empty field
                // restores DateTime.MinValue, mirroring how getString wrote it. Other text goes to
                // Convert.ToDateTime, which throws FormatException if it cannot parse the value.
                setLastUpdTs(tempArray[tempArrayIndex++] == "" ? DateTime.MinValue : System.Convert.ToDateTime(tempArray[tempArrayIndex - 1]));
                // The user id is read from the last of the five positions.
                setLastUpdUserid(tempArray[tempArrayIndex++]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
