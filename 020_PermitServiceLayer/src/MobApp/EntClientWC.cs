using GenUtil.Util;
using System;
using System.Collections.Generic;

namespace PermitServiceLayer.MobApp
{
    /// <summary>
    /// Class for MCS-XC2 mobile aaplication.
    /// </summary>
    
    public class EntClientWC
    {
        /// <summary>
        /// can
        /// </summary>
        private int _can;
        public int can { get { return _can; } set { _can = value; } }

        /// <summary>
        /// List of addresses
        /// </summary>
        private List<EntClientAddrWC> _address;
        public List<EntClientAddrWC> address { get { return _address; } set { _address = value; } }

        /// <summary>
        /// bussClient
        /// </summary>
        private BusinessClientWC _bussClient = new BusinessClientWC();
        public BusinessClientWC bussClient { get { return _bussClient; } set { _bussClient = value; } }

        /// <summary>
        /// utility method to return _can.
        /// </summary>
        /// <returns></returns>
        public int getCan()
        {
            return _can;
        }

        /// <summary>
        ///  utility method to return address list.
        /// </summary>
        /// <returns></returns>
        public List<EntClientAddrWC> getAddress()
        {
            return _address;
        }

        /// <summary>
        ///  utility method to return bussClient.
        /// </summary>
        /// <returns></returns>
        public BusinessClientWC getBussClient()
        {
            return _bussClient;
        }

        /// <summary>
        /// utility method to set can.
        /// </summary>
        /// <returns></returns>
        public void setCan(int i)
        {
            _can = i;
        }

        /// <summary>
        /// utility method to set address.
        /// </summary>
        /// <returns></returns>
        public void setAddress(List<EntClientAddrWC> list)
        {
            _address = list;
        }

        /// <summary>
        ///  utility method to set dto.
        /// </summary>
        /// <returns></returns>
        public void setBussClient(BusinessClientWC dto)
        {
            _bussClient = dto;
        }

        /// <summary>
        /// utility method to compare objects
        /// </summary>
        /// <returns></returns>
        public bool equals(Object o)
        {
            // Two clients are equal when they have the same can.
            bool retVal = false;
            if (o != null)
            {
                if (o.GetType() == typeof(EntClientWC))
                {
                    EntClientWC clientWC = (EntClientWC)o;
                    retVal = clientWC.getCan() == _can;
                }
            }
            return retVal;
        }

        /// <summary>
        /// utility method to convert objet to string.
        /// </summary>
        /// <returns></returns>
        public String getString()
        {
            // Only can is serialized; the address list and business client are left out and are
            // not restored by setObject.
            String ret = "";
            DtoEncryptDecrypt convertEncDec = new DtoEncryptDecrypt();
            try
            {
                ret += convertEncDec.stringEncryption((getCan().ToString())) + "##";             
            }
            catch (Exception e)
            {
                throw e;
            }
            return ret;
        }


        /// <summary>
        /// utility method to convert string to object.
        /// </summary>
        /// <returns></returns>
        public void setObject(String EntClientString)
        {
            // One token, matching the single can field written by getString.
            int strCount = 1;
            String[] tokenSplit = new String[strCount];
            DtoEncryptDecrypt convertEncDec = new DtoEncryptDecrypt();
            try
            {
                tokenSplit = convertEncDec.stringDecryption(EntClientString, strCount);
                // Convert.ToInt32 throws a FormatException on an empty or non-numeric token.
                setCan(Convert.ToInt32(tokenSplit[0]));
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns 0 for any argument.
        /// </summary>
        public int compareTo(Object o)
        {
            return 0;
        }

    }
}
