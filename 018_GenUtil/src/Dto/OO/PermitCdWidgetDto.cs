/*
 * Holds the settings of one widget record and converts them into one string and back. The settings
 * are a description, effective and expiry dates, a default height and width, a refresh value, a
 * view location, a type, a workstation, a visibility flag and create/update stamps. getString
 * writes 13 values in a fixed order, each passed through DtoEncryptDecrypt.stringEncryption and
 * followed by '##'. setObject gives the string and the count 13 to stringDecryption and reads the
 * values back in the same order, so the two lists must stay aligned. Visible is not in that
 * string; only the copy constructor carries it over.
 */
using System;

namespace GenUtil.Dto.OO
{
    public class PermitCdWidgetDto
    {
        private string cdDesc;
        private DateTime cdEffDt;
        private DateTime cdExpDt;
        private DateTime createTs;
        private string createUserid;
        private int dfHt;
        private int dfWd;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int refInvterval;
        private string vwLoc;
        private string widgetType;
        private string workstationId;
        /// <summary>
        /// visible has only a property, with no get/set method pair, and getString does not write
        /// it, so setObject leaves it unchanged.
        /// </summary>
        private string visible;


        /// <summary>
        /// Leaves the dates at DateTime.MinValue, the numbers at 0 and the strings at null.
        /// </summary>
        public PermitCdWidgetDto() { }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public PermitCdWidgetDto(PermitCdWidgetDto cdWidget)
        {
            // Takes each of the 14 fields from cdWidget, most of them through its get methods. A
            // null cdWidget throws NullReferenceException on this first read.
            this.cdDesc = cdWidget.getCdDesc();
            this.cdEffDt = cdWidget.getCdEffDt();
            this.cdExpDt = cdWidget.getCdExpDt();
            this.createTs = cdWidget.getCreateTs();
            this.createUserid = cdWidget.getCreateUserid();
            this.dfHt = cdWidget.getDfHt();
            this.dfWd = cdWidget.getDfWd();
            this.lastUpdTs = cdWidget.getLastUpdTs();
            this.lastUpdUserid = cdWidget.getLastUpdUserid();
            this.refInvterval = cdWidget.getRefInvterval();
            this.vwLoc = cdWidget.getVwLoc();
            this.widgetType = cdWidget.getWidgetType();
            this.workstationId = cdWidget.getWorkstationId();
            // Visible has no get method, so it is read through the property.
            this.visible = cdWidget.Visible;
        }
        public string CdDesc
        {
            get
            {
                return this.cdDesc;

            }
            set
            {
                this.cdDesc = value;

            }
        }

        public string getCdDesc()
        {
            return this.cdDesc;
        }

        public void setCdDesc(string value)
        {
            this.cdDesc = value;
        }

        public DateTime CdEffDt
        {
            get
            {
                return this.cdEffDt;

            }
            set
            {
                this.cdEffDt = value;

            }
        }

        public DateTime getCdEffDt()
        {
            return this.cdEffDt;
        }

        public void setCdEffDt(DateTime value)
        {
            this.cdEffDt = value;
        }


        public DateTime CdExpDt
        {
            get
            {
                return this.cdExpDt;

            }
            set
            {
                this.cdExpDt = value;

            }
        }

        public DateTime getCdExpDt()
        {
            return this.cdExpDt;
        }

        public void setCdExpDt(DateTime value)
        {
            this.cdExpDt = value;
        }

        public DateTime CreateTs
        {
            get
            {
                return this.createTs;

            }
            set
            {
                this.createTs = value;

            }
        }

        public DateTime getCreateTs()
        {
            return this.createTs;
        }

        public void setCreateTs(DateTime value)
        {
            this.createTs = value;
        }
        public string CreateUserid
        {
            get
            {
                return this.createUserid;

            }
            set
            {
                this.createUserid = value;

            }
        }

        public string getCreateUserid()
        {
            return this.createUserid;
        }

        public void setCreateUserid(string value)
        {
            this.createUserid = value;
        }

        public int DfHt
        {
            get
            {
                return this.dfHt;

            }
            set
            {
                this.dfHt = value;

            }
        }

        public int getDfHt()
        {
            return this.dfHt;
        }
        public void setDfHt(int value)
        {
            this.dfHt = value;
        }

        public int DfWd
        {
            get
            {
                return this.dfWd;

            }
            set
            {
                this.dfWd = value;

            }
        }

        public int getDfWd()
        {
            return this.dfWd;
        }

        public void setDfWd(int value)
        {
            this.dfWd = value;
        }

        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;

            }
            set
            {
                this.lastUpdTs = value;

            }
        }


        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;

            }
            set
            {
                this.lastUpdUserid = value;

            }
        }

        public string getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        public void setLastUpdUserid(string value)
        {
            this.lastUpdUserid = value;
        }

        public int RefInvterval
        {
            get
            {
                return this.refInvterval;

            }
            set
            {
                this.refInvterval = value;

            }
        }

        public int getRefInvterval()
        {
            return this.refInvterval;
        }

        public void setRefInvterval(int value)
        {
            this.refInvterval = value;
        }

        public string VwLoc
        {
            get
            {
                return this.vwLoc;
            }
            set
            {
                this.vwLoc = value;
            }
        }

        public string getVwLoc()
        {
            return this.vwLoc;
        }

        public void setVwLoc(string value)
        {
            this.vwLoc = value;
        }

        public string WidgetType
        {
            get
            {
                return this.widgetType;
            }
            set
            {
                this.widgetType = value;
            }
        }

        public string getWidgetType()
        {
            return this.widgetType;
        }

        public void setWidgetType(string value)
        {
            this.widgetType = value;
        }

        public string WorkstationId
        {
            get
            {
                return this.workstationId;
            }
            set
            {
                this.workstationId = value;
            }
        }

        public string getWorkstationId()
        {
            return this.workstationId;
        }

        public void setWorkstationId(string value)
        {
            this.workstationId = value;
        }

        public string Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                this.visible = value;
            }
        }

        /// <summary>
        /// Starts from an empty string and appends, for each of the 13 values, its stringEncryption
        /// output plus '##'. A null string is written as empty and other strings are trimmed. A
        /// date equal to DateTime.MinValue is written as empty; other dates use DateTime.ToString
        /// in the current culture, so the code that parses them back must run under the same
        /// culture. The ints use Convert.ToString, so dfHt 300 becomes the stringEncryption output
        /// for '300' followed by '##'.
        /// </summary>
        public string getString()
        {
            string value = "";
            Util.DtoEncryptDecrypt encryptDecrypt = new Util.DtoEncryptDecrypt();
            try
            {
                //cdDesc (String)
                value += encryptDecrypt.stringEncryption(this.getCdDesc() == null ? "" : this.getCdDesc().Trim()) + "##";
                //dfCdEffDt (Datetime)
                value += encryptDecrypt.stringEncryption(this.getCdEffDt() == DateTime.MinValue ? "" : this.getCdEffDt().ToString()) + "##";
                //dfCdExpDt (Datetime)
                value += encryptDecrypt.stringEncryption(this.getCdExpDt() == DateTime.MinValue ? "" : this.getCdExpDt().ToString()) + "##";
                //dfCreateTs (Datetime)
                value += encryptDecrypt.stringEncryption(this.getCreateTs() == DateTime.MinValue ? "" : this.getCreateTs().ToString()) + "##";
                //dfCreateUserid (String)
                value += encryptDecrypt.stringEncryption(this.getCreateUserid() == null ? "" : this.getCreateUserid().Trim()) + "##";
                //dfHt (int)
                value += encryptDecrypt.stringEncryption(Convert.ToString(this.getDfHt())) + "##";
                //dfWd (int)
                value += encryptDecrypt.stringEncryption(Convert.ToString(this.getDfWd())) + "##";
                //lastUpdTs (Datetime)
                value += encryptDecrypt.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : this.getLastUpdTs().ToString()) + "##";
                //lastUpdUserid (String)
                value += encryptDecrypt.stringEncryption(this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().Trim()) + "##";
                //refInvterval (int)
                value += encryptDecrypt.stringEncryption(Convert.ToString(this.getRefInvterval())) + "##";
                //vwLoc (String)
                value += encryptDecrypt.stringEncryption(this.getVwLoc() == null ? "" : this.getVwLoc().Trim()) + "##";
                //widgetType (String)
                value += encryptDecrypt.stringEncryption(this.getWidgetType() == null ? "" : this.getWidgetType().Trim()) + "##";
                //workstationId (String)
                value += encryptDecrypt.stringEncryption(this.getWorkstationId() == null ? "" : this.getWorkstationId().Trim()) + "##";
            }
            catch (Exception gg)
            {
                throw gg;
            }
            return value;
        }

        /// <summary>
        /// Reads the 13 values back with a running index i in the order getString wrote them.
        /// Unlike PermitAddressDto, strings are stored as given, so an empty entry stays empty text
        /// rather than becoming null. An empty or non-numeric int entry makes Convert.ToInt32 throw
        /// a FormatException, which propagates with the earlier fields already set.
        /// </summary>
        public void setObject(string tempString)
        {
            int size = 13;
            string[] record = new string[size];
            Util.DtoEncryptDecrypt encryptDecrypt = new Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The returned array replaces the one allocated above and needs at least 13
                // entries. In each date line below, record[i++] == "" tests the current entry and
                // moves i on, so record[i - 1] in the same expression is that same entry. For
                // example, with i at 1, record[1] is tested, i becomes 2, and record[1] is parsed.
                record = encryptDecrypt.stringDecryption(tempString, size);
                //cdDesc (String)
                this.setCdDesc(record[i++]);
                //dfCdEffDt (Datetime)
                this.setCdEffDt((record[i++] == "") ? DateTime.MinValue : Convert.ToDateTime(record[i - 1]));
                //dfCdExpDt (Datetime)
                this.setCdExpDt((record[i++] == "") ? DateTime.MinValue : Convert.ToDateTime(record[i - 1]));
                //dfCreateTs (Datetime)
                this.setCreateTs((record[i++] == "") ? DateTime.MinValue : Convert.ToDateTime(record[i - 1]));
                //dfCreateUserid (String)
                this.setCreateUserid(record[i++]);
                //dfHt (int)
                this.setDfHt(Convert.ToInt32(record[i++]));
                //dfWd (int)
                this.setDfWd(Convert.ToInt32(record[i++]));
                //lastUpdTs (Datetime)
                this.setLastUpdTs((record[i++] == "") ? DateTime.MinValue : Convert.ToDateTime(record[i - 1]));
                //lastUpdUserid (String)
                this.setLastUpdUserid(record[i++]);
                //refInvterval (int)
                this.setRefInvterval(Convert.ToInt32(record[i++]));
                //vwLoc (String)
                this.setVwLoc(record[i++]);
                //widgetType (String)
                this.setWidgetType(record[i++]);
                //workstationId (String)
                this.setWorkstationId(record[i++]);
            }
            catch (Exception hc)
            {
                throw hc;
            }
        }

        /// <summary>
        /// Nested class holding the one-letter codes "U" and "C" under the names User and Customer.
        /// Because they are const, their values are compiled into any caller that uses them.
        /// </summary>
        public class ViewLocations
        {
            public const string User = "U";
            public const string Customer = "C";

        }
    }
}
