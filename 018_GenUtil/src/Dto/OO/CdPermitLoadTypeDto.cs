//-----------------------------------------------------------------------------
//   File Name   : CdPermitLoadType
//   Creation Date : 06-Nov-14
//   Description : This file defines the Dto class(Business object) for
//                       <TableInstance> - CdPermitLoadType#
//-----------------------------------------------------------------------------

using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// <h2>Description of CdPermitLoadTypeDto.</h2>
    ///This Dto class to act as a mirror of the <TableInstance>CDPermitLoadType#</Table> Table.
    ///For reference look into the DDF/TDF of the file or <TableInstance>CDPermitLoadType#</Table>
    /// Table.
    /// </summary>
    public class CdPermitLoadTypeDto
    {
        /// <summary>
        /// This is a plain record with no encrypted text form, unlike the other permit records
        /// here. Each field is exposed both as a property and as a get/set method pair over the
        /// same storage, so a value set one way is read back the other way.
        /// </summary>
        private String baseJur;
        private String loadCode;
        private String loadType;
        private String loadDescription;
        /// <summary>
        /// lastUpdTs is a value type, so an instance that was never filled holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        /// <summary>
        /// Strings start as null and lastUpdTs starts at DateTime.MinValue. Callers fill the fields
        /// through the setters or the properties.
        /// </summary>
        public CdPermitLoadTypeDto()
        {

        }

        /// <summary>
        /// Copy Constructor for CdPermitLoadType
        /// </summary>
        /// <param name="cdPermitLoadTypeDto">an instance of 
        /// <code>CdPermitLoadTypeDto</code>object whose properties are to be copied.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitLoadType</TableRef>
        public CdPermitLoadTypeDto(CdPermitLoadTypeDto cdPermitLoadTypeDto)
        {
            // This is a field-by-field copy. Strings are immutable and DateTime is a value type,
            // so later changes to either instance do not affect the other. A null argument throws
            // NullReferenceException.
            this.baseJur = cdPermitLoadTypeDto.getBaseJur();
            this.loadCode = cdPermitLoadTypeDto.getLoadCode();
            this.loadType = cdPermitLoadTypeDto.getLoadType();
            this.loadDescription = cdPermitLoadTypeDto.getLoadDescription();
            this.lastUpdTs = cdPermitLoadTypeDto.getLastUpdTs();
            this.lastUpdUserid = cdPermitLoadTypeDto.getLastUpdUserid();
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
            // No validation or trimming happens on set. The value is stored as given, including
            // null.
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
        /// <TableRef>CDPermitLoadType</TableRef>
        public String getBaseJur()
        {
            return baseJur;
        }

        /// <summary>
        /// This method set the baseJur.
        /// </summary>
        /// <param name="baseJur">The baseJur to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitLoadType</TableRef>
        public void setBaseJur(String value)
        {
            this.baseJur = value;
        }

        /// <summary>
        ///This method for loadCode
        /// </summary>
        /// <returns>Returns the loadCode.</returns>.
        /// 
        public String LoadCode
        {
            get
            {
                return loadCode;
            }
            set
            {
                this.loadCode = value;
            }
        }

        /// <summary>
        /// This method returns the loadCode.
        /// </summary>
        /// <returns>Returns the loadCode.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitLoadType</TableRef>
        public String getLoadCode()
        {
            return loadCode;
        }

        /// <summary>
        /// This method set the loadCode.
        /// </summary>
        /// <param name="loadCode">The loadCode to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitLoadType</TableRef>
        public void setLoadCode(String value)
        {
            this.loadCode = value;
        }

        /// <summary>
        ///This method for loadType
        /// </summary>
        /// <returns>Returns the loadType.</returns>.
        /// 
        public String LoadType
        {
            get
            {
                return loadType;
            }
            set
            {
                this.loadType = value;
            }
        }

        /// <summary>
        /// This method returns the loadType.
        /// </summary>
        /// <returns>Returns the loadType.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitLoadType</TableRef>
        public String getLoadType()
        {
            return loadType;
        }

        /// <summary>
        /// This method set the loadType.
        /// </summary>
        /// <param name="loadType">The loadType to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitLoadType</TableRef>
        public void setLoadType(String value)
        {
            this.loadType = value;
        }

        /// <summary>
        ///This method for loadDescription
        /// </summary>
        /// <returns>Returns the loadDescription.</returns>.
        /// 
        public String LoadDescription
        {
            get
            {
                return loadDescription;
            }
            set
            {
                this.loadDescription = value;
            }
        }

        /// <summary>
        /// This method returns the loadDescription.
        /// </summary>
        /// <returns>Returns the loadDescription.</returns>.
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitLoadType</TableRef>
        public String getLoadDescription()
        {
            return loadDescription;
        }

        /// <summary>
        /// This method set the loadDescription.
        /// </summary>
        /// <param name="loadDescription">The loadDescription to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitLoadType</TableRef>
        public void setLoadDescription(String value)
        {
            this.loadDescription = value;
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
        /// <TableRef>CDPermitLoadType</TableRef>
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        /// <summary>
        /// This method set the lastUpdTs.
        /// </summary>
        /// <param name="lastUpdTs">The lastUpdTs to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitLoadType</TableRef>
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
        /// <TableRef>CDPermitLoadType</TableRef>
        public String getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        /// <summary>
        /// This method set the lastUpdUserid.
        /// </summary>
        /// <param name="lastUpdUserid">The lastUpdUserid to set.</param>
        /// <SubModule>Common</SubModule>
        /// <TableRef>CDPermitLoadType</TableRef>
        public void setLastUpdUserid(String value)
        {
            this.lastUpdUserid = value;
        }

    }

}
