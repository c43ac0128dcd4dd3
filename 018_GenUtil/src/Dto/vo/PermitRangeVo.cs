/*
 * Holds a serializable permit range: a permit number, an application number and a count of
 * identical items. Each value can be reached through a DataMember property and through a matching
 * get/set method pair that share one field.
 */
using System;
using System.Runtime.Serialization;


namespace GenUtil.Dto.vo
{
    /// <summary>
    /// Under DataContract serialization only the three DataMember properties are written; the
    /// get/set methods are not part of the contract.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PermitRangeVo
    {
        private String permitNbr;
        private int appNbr;
        private int noOfIdentical;

        [DataMember]
        public String PermitNbr
        {
            get { return permitNbr; }
            set { permitNbr = value; }
        }
        public String getPermitNbr()
        {
            return permitNbr;
        }
        public void setPermitNbr(String value)
        {
            permitNbr = value;
        }

        [DataMember]
        public int AppNbr
        {
            get { return appNbr; }
            set { appNbr = value; }
        }
        public int getAppNbr()
        {
            return appNbr;
        }
        public void setAppNbr(int value)
        {
            appNbr = value;
        }

        [DataMember]
        public int NoOfIdentical
        {
            get { return noOfIdentical; }
            set { noOfIdentical = value; }
        }

        public int getNoOfIdentical()
        {
            return noOfIdentical;
        }

        public void setNoOfIdentical(int value)
        {
            noOfIdentical = value;
        }
    }
}
