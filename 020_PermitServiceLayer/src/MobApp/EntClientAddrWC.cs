using GenUtil.Util;
using System;

namespace PermitServiceLayer.MobApp
{
    /// <summary>
    /// This Class is for MCS-XC2 Mobile application
    /// </summary>   
    public class EntClientAddrWC
    {
   
        /// <summary>
        /// type of Address
        /// </summary>
        private string _addrType;
        /// <summary>
        /// type- addr_type
        /// </summary>
        public string addrType { get { return _addrType; } set { _addrType = value; } }
      
        /// <summary>
        /// addr_line_1
        /// </summary>
        private string _addrlineOne;
        public string addrlineOne { get { return _addrlineOne; } set { _addrlineOne = value; } }

        /// <summary>
        /// addr_line_2
        /// </summary>
        private string _addrlineTwo;
        public string addrlineTwo { get { return _addrlineTwo; } set { _addrlineTwo = value; } }

        /// <summary>
        /// city
        /// </summary>
        private string _city;
        public string city { get { return _city; } set { _city = value; } }

        /// <summary>
        /// juris
        /// </summary>
        private string _juris;
        public string juris { get { return _juris; } set { _juris = value; } }

        /// <summary>
        /// zip
        /// </summary>
        private string _zip;
        public string zip { get { return _zip; } set { _zip = value; } }
        
        /// <summary>
        /// country
        /// </summary>
        private string _country;
        public string country { get { return _country; } set { _country = value; } }
      

        //utility method

        /// <summary>
        /// utility method to return addrType.
        /// </summary>
        /// <returns></returns>
        public string getAddrType()
        {
            return _addrType;
        }
       

        /// <summary>
        /// utility method to return addrlineOne.
        /// </summary>
        /// <returns></returns>
        public string getAddrlineOne()
        {
            return _addrlineOne;
        }
    

        /// <summary>
        /// utility method to return addrlineTwo.
        /// </summary>
        /// <returns></returns>
        public string getAddrlineTwo()
        {
            return _addrlineTwo;
        }
      

        /// <summary>
        /// utility method to return city.
        /// </summary>
        /// <returns></returns>
        public string getCity()
        {
            return _city;
        }
     

        /// <summary>
        /// utility method to return juris.
        /// </summary>
        /// <returns></returns>
        public string getJuris()
        {
            return _juris;
        }
    

        /// <summary>
        /// utility method to return zip.
        /// </summary>
        /// <returns></returns>
        public string getZip()
        {
            return _zip;
        }
  

        /// <summary>
        /// utility method to return country.
        /// </summary>
        /// <returns></returns>
        public string getCountry()
        {
            return _country;
        }


        //utility method

        /// <summary>
        /// utility method to set _addrType.
        /// </summary>
        /// <param name="value"></param>
        public void setAddrType(string value)
        {
            _addrType = value;
        }

        /// <summary>
        ///  utility method to set _addrlineOne.
        /// </summary>
        /// <param name="value"></param>
        public void setAddrlineOne(string value)
        {
            _addrlineOne = value;
        }

        /// <summary>
        ///  utility method to set _addrlineTwo.
        /// </summary>
        /// <param name="value"></param>
        public void setAddrlineTwo(string value)
        {
            _addrlineTwo = value;
        }

        /// <summary>
        ///  utility method to set _city.
        /// </summary>
        /// <param name="value"></param>
        public void setCity(string value)
        {
            _city = value;
        }

        /// <summary>
        ///  utility method to set _juris.
        /// </summary>
        /// <param name="value"></param>
        public void setJuris(string value)
        {
            _juris = value;
        }

        /// <summary>
        /// utility method to set _zip.
        /// </summary>
        /// <param name="value"></param>
        public void setZip(string value)
        {
            _zip = value;
        }
        /// <summary>
        /// utility method to set _country.
        /// </summary>
        /// <param name="value"></param>
        public void setCountry(string value)
        {
            _country = value;
        }
       

        /// <summary>
        /// utility method to convert object to String
        /// </summary>
        /// <returns></returns>
        public String getString()
        {
            // Seven tokens are written in a fixed order that setObject reads back by index.
            String ret = "";
            DtoEncryptDecrypt convertEncDec = new DtoEncryptDecrypt();
            try
            {
                // Null type, line one, line two and jurisdiction are written as empty strings;
                // city, zip and country are passed through as they are, even when null.
                ret += convertEncDec.stringEncryption((getAddrType() == null ? "" : getAddrType())) + "##";
                ret += convertEncDec.stringEncryption((getAddrlineOne() == null ? "" : getAddrlineOne())) + "##";
                ret += convertEncDec.stringEncryption((getAddrlineTwo() == null ? "" : getAddrlineTwo())) + "##";
                ret += convertEncDec.stringEncryption(getCity()) + "##";
                ret += convertEncDec.stringEncryption((getJuris() == null ? "" : getJuris())) + "##";
                ret += convertEncDec.stringEncryption(getZip()) + "##";
                ret += convertEncDec.stringEncryption(getCountry()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return ret;
        }

        /// <summary>
        /// utility method to compare objects
        /// </summary>
        /// <returns></returns>
        public bool equals(Object o)
        {
            bool retVal = false;
            if (o != null)
            {
                if (o.GetType() == typeof(EntClientAddrWC))
                {
                    EntClientAddrWC clientAddr = (EntClientAddrWC)o;
                    // String.Equals treats null and "" as different, so this comparison is
                    // sensitive to the null-to-empty change made by serialization.
                    if (String.Equals(getAddrType(), clientAddr.getAddrType()) &&
                        String.Equals(getAddrlineOne(), clientAddr.getAddrlineOne()) &&
                        String.Equals(getAddrlineTwo(), clientAddr.getAddrlineTwo()) &&
                        String.Equals(getCity(), clientAddr.getCity()) &&
                        String.Equals(getJuris(), clientAddr.getJuris()) &&
                        String.Equals(getZip(), clientAddr.getZip()) &&
                        String.Equals(getCountry(), clientAddr.getCountry())
                        )
                    {
                        retVal = true;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// utility method to convert String to Object
        /// </summary>
        /// <returns></returns>
        public void setObject(String EntClientString)
        {
            // Seven must match the number of tokens getString writes.
            int strCount = 7;
            String[] tokenSplit = new String[strCount];
            DtoEncryptDecrypt convertEncDec = new DtoEncryptDecrypt();

            try
            {
                tokenSplit = convertEncDec.stringDecryption(EntClientString, strCount);
                setAddrType((tokenSplit[0].Equals("") ? null : tokenSplit[0]));
                setAddrlineOne((tokenSplit[1].Equals("") ? null : tokenSplit[1]));
                // Type, line one, line two and jurisdiction turn an empty token back into null,
                // matching how getString writes them; city, zip and country keep what was read.
                setAddrlineTwo((tokenSplit[2].Equals("") ? null : tokenSplit[2]));
                setCity(tokenSplit[3]);
                setJuris((tokenSplit[4].Equals("") ? null : tokenSplit[4]));
                setZip(tokenSplit[5]);
                setCountry(tokenSplit[6]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns 0 for any argument, so every address ranks as equal to every other.
        /// </summary>
        public int compareTo(Object o)
        {
            return 0;
        }

    }
}
