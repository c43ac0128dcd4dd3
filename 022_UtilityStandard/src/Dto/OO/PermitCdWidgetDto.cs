/*
 * Holds one widget record made up of strings, dates, the integers DfHt, DfWd and RefInvterval, and
 * create and update audit fields. Each field has a property and, apart from Visible, a get/set
 * method pair over the same private field. getString writes 13 values as separately encrypted
 * entries, each followed by "##", and setObject reads them back in the same order, so the two
 * methods must change together.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.OO
{
    public class PermitCdWidgetDto
    {
        /// <summary>
        /// String constants for the codes "U" and "C". VwLoc itself is a plain string, and nothing
        /// here limits it to these two values.
        /// </summary>
        public class ViewLocations
        {

            public const String User = "U";

            public const String Customer = "C";
        }

        private String cdDesc;

        /// <summary>
        /// Unset times are DateTime.MinValue. getString writes each one as an empty entry, and
        /// setObject restores an empty entry to MinValue.
        /// </summary>
        private DateTime cdEffDt;

        private DateTime cdExpDt;

        private DateTime createTs;

        private String createUserid;

        private int dfHt;

        private int dfWd;

        private DateTime lastUpdTs;

        private String lastUpdUserid;

        private int refInvterval;

        private String vwLoc;

        private String widgetType;

        private String workstationId;

        /// <summary>
        /// Visible has only a property. It is not written by getString, so it is lost on a
        /// round trip.
        /// </summary>
        private String visible;

        /// <summary>
        /// Leaves every field at its default: null strings, zero integers and MinValue times, all
        /// of which getString handles.
        /// </summary>
        public PermitCdWidgetDto()
        {
        }

        /// <summary>
        /// Field-by-field copy of every field, including Visible. The strings are shared references,
        /// which is harmless because strings are immutable.
        /// </summary>
        public PermitCdWidgetDto(PermitCdWidgetDto cdWidget)
        {
            cdDesc = cdWidget.getCdDesc();
            cdEffDt = cdWidget.getCdEffDt();
            cdExpDt = cdWidget.getCdExpDt();
            createTs = cdWidget.getCreateTs();
            createUserid = cdWidget.getCreateUserid();
            dfHt = cdWidget.getDfHt();
            dfWd = cdWidget.getDfWd();
            lastUpdTs = cdWidget.getLastUpdTs();
            lastUpdUserid = cdWidget.getLastUpdUserid();
            refInvterval = cdWidget.getRefInvterval();
            vwLoc = cdWidget.getVwLoc();
            widgetType = cdWidget.getWidgetType();
            workstationId = cdWidget.getWorkstationId();
            visible = cdWidget.Visible;
        }

        public String CdDesc
        {
            get { return cdDesc; }
            set { cdDesc = value; }
        }

        public String getCdDesc()
        {
            return cdDesc;
        }

        public void setCdDesc(String value)
        {
            cdDesc = value;
        }

        public DateTime CdEffDt
        {
            get { return cdEffDt; }
            set { cdEffDt = value; }
        }


        public DateTime getCdEffDt()
        {
            return cdEffDt;
        }

        public void setCdEffDt(DateTime value)
        {
            cdEffDt = value;
        }

        public DateTime CdExpDt
        {
            get { return cdExpDt; }
            set { cdExpDt = value; }
        }


        public DateTime getCdExpDt()
        {
            return cdExpDt;
        }

        public void setCdExpDt(DateTime value)
        {
            cdExpDt = value;
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }


        public DateTime getCreateTs()
        {
            return createTs;
        }

        public void setCreateTs(DateTime value)
        {
            createTs = value;
        }

        public String CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public String getCreateUserid()
        {
            return createUserid;
        }

        public void setCreateUserid(String value)
        {
            createUserid = value;
        }

        public int DfHt
        {
            get { return dfHt; }
            set { dfHt = value; }
        }

        public int getDfHt()
        {
            return dfHt;
        }

        public void setDfHt(int value)
        {
            dfHt = value;
        }

        public int DfWd
        {
            get { return dfWd; }
            set { dfWd = value; }
        }

        public int getDfWd()
        {
            return dfWd;
        }

        public void setDfWd(int value)
        {
            dfWd = value;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }


        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public String getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(String value)
        {
            lastUpdUserid = value;
        }

        public int RefInvterval
        {
            get { return refInvterval; }
            set { refInvterval = value; }
        }


        public int getRefInvterval()
        {
            return refInvterval;
        }

        public void setRefInvterval(int value)
        {
            refInvterval = value;
        }

        public String VwLoc
        {
            get { return vwLoc; }
            set { vwLoc = value; }
        }


        public String getVwLoc()
        {
            return vwLoc;
        }

        public void setVwLoc(String value)
        {
            vwLoc = value;
        }

        public String WidgetType
        {
            get { return widgetType; }
            set { widgetType = value; }
        }


        public String getWidgetType()
        {
            return widgetType;
        }

        public void setWidgetType(String value)
        {
            widgetType = value;
        }

        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }


        public String getWorkstationId()
        {
            return workstationId;
        }



        public void setWorkstationId(String value)
        {
            workstationId = value;
        }

        public String Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// Writes 13 entries in field order. Strings are trimmed, with null written as "", and
        /// integers go through Convert.ToString. Times use DateTime.ToString under the current
        /// culture and keep only whole seconds, so 08:00:00.900 reads back as 08:00:00. A trailing
        /// "##" follows the last entry too.
        /// </summary>
        public String getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncrypterDecrypter = new DtoEncryptDecrypt();
            try
            {
                // setObject reads entries by this order, so adding a field here means adding it
                // there at the same position and raising its count of 13.
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getCdDesc() == null ? "" : this.getCdDesc().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption((this.getCdEffDt() == DateTime.MinValue) ? "" : this.getCdEffDt().ToString()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption((this.getCdExpDt() == DateTime.MinValue) ? "" : this.getCdExpDt().ToString()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption((this.getCreateTs() == DateTime.MinValue) ? "" : this.getCreateTs().ToString()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getCreateUserid() == null ? "" : this.getCreateUserid().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getDfHt())) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getDfWd())) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption((this.getLastUpdTs() == DateTime.MinValue) ? "" : this.getLastUpdTs().ToString()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(Convert.ToString(this.getRefInvterval())) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getVwLoc() == null ? "" : this.getVwLoc().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getWidgetType() == null ? "" : this.getWidgetType().ToString().Trim()) + "##";
                tempString = tempString + dtoEncrypterDecrypter.stringEncryption(this.getWorkstationId() == null ? "" : this.getWorkstationId().ToString().Trim()) + "##";

            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }
        /// <summary>
        /// stringDecryption is given the count of 13, and its array is indexed 0 to 12; an array
        /// with fewer entries throws IndexOutOfRangeException. Visible is neither read nor changed.
        /// String entries are kept as read, so a null description that getString wrote as "" comes
        /// back as "".
        /// </summary>
        public void setObject(String tempString)
        {
            int tempLenfth = 13;
            String[] templatestring = new String[tempLenfth];
            DtoEncryptDecrypt dtoEncrypterDecrypter = new DtoEncryptDecrypt();
            try
            {
                int cnt = 0;
                templatestring = dtoEncrypterDecrypter.stringDecryption(tempString, tempLenfth);
                this.setCdDesc(templatestring[cnt++]);
                // An empty entry gives MinValue; anything else goes to Convert.ToDateTime under
                // the current culture. cnt is advanced on its own line because the entry is read
                // twice.
                this.setCdEffDt((templatestring[cnt] == "") ? DateTime.MinValue : Convert.ToDateTime(templatestring[cnt]));
                cnt++;
                this.setCdExpDt((templatestring[cnt] == "") ? DateTime.MinValue : Convert.ToDateTime(templatestring[cnt]));
                cnt++;
                this.setCreateTs((templatestring[cnt] == "") ? DateTime.MinValue : Convert.ToDateTime(templatestring[cnt]));
                cnt++;
                this.setCreateUserid(templatestring[cnt++]);
                // DfHt, DfWd and RefInvterval must be integer text. An empty or non-numeric entry
                // throws FormatException, and the exception leaves this method.
                this.setDfHt(Convert.ToInt32(templatestring[cnt++]));
                this.setDfWd(Convert.ToInt32(templatestring[cnt++]));
                this.setLastUpdTs((templatestring[cnt] == "") ? DateTime.MinValue : Convert.ToDateTime(templatestring[cnt]));
                cnt++;
                this.setLastUpdUserid(templatestring[cnt++]);
                this.setRefInvterval(Convert.ToInt32(templatestring[cnt++]));
                this.setVwLoc(templatestring[cnt++]);
                this.setWidgetType(templatestring[cnt++]);
                this.setWorkstationId(templatestring[cnt++]);

            }
            catch (Exception e)
            {
                throw e;
            }

        }
    }
}
