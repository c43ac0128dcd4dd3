/*
 * Wraps one business short name and converts it to and from a single string. getString passes the
 * name through DtoEncryptDecrypt.stringEncryption and appends "##", and setObject reads one value
 * back with stringDecryption. Exceptions in either direction are rethrown without logging.
 */
using GenUtil.Util;
using System;

namespace PermitServiceLayer.MobApp
{
    public class BusinessClientWC
    {
        private String _busShortName;

        public String busShortName
        {
            get { return _busShortName; }
            set { _busShortName = value; }
        }

        public String getBusShortName() { return _busShortName; }

        public void setBusShortName(String value) { _busShortName = value; }

        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // A null name is sent as an empty string, so getString never passes null to
                // stringEncryption.
                tempString += dtoEncryptDecrypt.stringEncryption((getBusShortName() == null ? "" : getBusShortName())) + "##";

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        public bool equals(Object o)
        {
            bool returnString = false;
            if (o != null && (o.GetType() == typeof(BusinessClientWC)))
            {
                BusinessClientWC businessClientWc = (BusinessClientWC)o;

                // Names are compared through StringUtil.equalsIgnoreCase, unlike BillingWC, which
                // compares its message with String.Equals.
                if (StringUtil.equalsIgnoreCase(getBusShortName(), businessClientWc.getBusShortName()))
                {
                    returnString = true;
                }
            }
            return returnString;
        }

        public void setObject(String EntClientString)
        {
            int no_of_prop = 1;
            String[] arrayData = new String[no_of_prop];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                arrayData = dtoEncryptDecrypt.stringDecryption(EntClientString, no_of_prop);
                // Only the first returned value is read, and the returned array replaces the
                // preallocated one.
                setBusShortName(arrayData[0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
