using GenUtil.Util;
using System;

namespace PermitServiceLayer.MobApp
{
    /// <summary>
    /// This Class is for XC2 when the application permit load has weight.. 
    /// </summary>
    public class LoadWC
    {
        private AppLogger logger = new AppLogger(typeof(LoadWC));

        /// <summary>
        /// load Description.
        /// </summary>
        private string ldDesc; 
        /// <summary>
        /// load Description.
        /// </summary>
        public String LdDesc
        { get { return ldDesc; } set { ldDesc = value; } }
      

        /// <summary>
        /// Equipment Type
        /// </summary>
        private string loadType;
        /// <summary>
        /// Equipment Type
        /// </summary>
        public string LoadType
        { get { return loadType; } set { loadType = value; } }


        /// <summary>
        /// utility method to return loadType
        /// </summary>
        /// <returns></returns>
        public string getLoadType()
        {
            return loadType;
        }


        /// <summary>
        /// utility method to set loadType
        /// </summary>
        /// <param name="value"></param>
        public void setLoadType(string value)
        {
            loadType = value;
        }




        /// <summary>
        ///Make
        /// </summary>
        private string make;
        /// <summary>
        /// Make
        /// </summary>
        public String Make
        { get { return make; } set { make = value; } }
        

        /// <summary>
        /// model number
        /// </summary>
        private string modelNbr;
        /// <summary>
        /// model number
        /// </summary>
        public String ModelNbr
        { get { return modelNbr; } set { modelNbr = value; } }
        

        /// <summary>
        /// serial number.
        /// </summary>
        private string serialNo;
        /// <summary>
        /// serial number.
        /// </summary>
        public String SerialNo
        { get { return serialNo; } set { serialNo = value; } }


        /// <summary>
        /// utility method to return serialNo.
        /// </summary>
        /// <returns></returns>
        public string getSerialNo()
        {
            return serialNo;
        }


        /// <summary>
        /// utility method to set serialNo.
        /// </summary>
        /// <param name="value"></param>
        public void setSerialNo(string value)
        {
            serialNo = value;
        }



        /// <summary>
        /// utility method to convert object to String
        /// </summary>
        /// <returns></returns>
        public String getString()
        {
            // Five tokens in a fixed order. Null description, type, make and model become empty
            // strings, and the load type is trimmed before writing.
            String ret = "";
            DtoEncryptDecrypt convertEncDec = new DtoEncryptDecrypt();
            logger.debug("Start - LoadWC.getString()");
            try
            {
                ret += convertEncDec.stringEncryption((LdDesc == null ? "" : LdDesc)) + "##";
                ret += convertEncDec.stringEncryption((getLoadType() == null ? "" : getLoadType().Trim())) + "##";
                ret += convertEncDec.stringEncryption((Make == null ? "" : Make)) + "##";
                ret += convertEncDec.stringEncryption((ModelNbr == null ? "" : ModelNbr)) + "##";
                // Convert.ToString on a null string gives null, so a null serial number reaches
                // stringEncryption as null rather than as an empty string.
                ret += convertEncDec.stringEncryption(Convert.ToString(getSerialNo())) + "##";
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - LoadWC.getString() : " + ex.GetBaseException(), ex);
                throw ex;
            }
            logger.debug("End - LoadWC.getString()");
            return ret;
        }


        /// <summary>
        /// utility method to convert String to Object
        /// </summary>
        /// <returns></returns>
        public void setObject(String LoadString)
        {
            int strCount = 5;
            String[] tokenSplit = new String[strCount];
            int cnt = 0;
            DtoEncryptDecrypt convertEncDec = new DtoEncryptDecrypt();

            logger.debug("Start - LoadWC.setObject()");
            try
            {
                tokenSplit = convertEncDec.stringDecryption(LoadString, strCount);
                // Tokens are assigned back as read, so null fields written as empty strings come
                // back as "".
                LdDesc = tokenSplit[cnt++];
                setLoadType(tokenSplit[cnt++]);
                Make = tokenSplit[cnt++];
                ModelNbr = tokenSplit[cnt++];
                setSerialNo(tokenSplit[cnt++]);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - LoadWC.setObject() : " + ex.GetBaseException(), ex);
                throw ex;
            }
            logger.debug("End - LoadWC.setObject()");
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
                if (o.GetType() == typeof(LoadWC))
                {
                    LoadWC load = (LoadWC)o;
                    if (String.Equals(LdDesc, load.LdDesc) &&
                        String.Equals((getLoadType() == null ? null : getLoadType().Trim()), (load.getLoadType() == null ? null : load.getLoadType().Trim())) &&
                        String.Equals(Make, load.Make) &&
                        String.Equals(ModelNbr, load.ModelNbr) &&
                        String.Equals(getSerialNo(), load.getSerialNo())
                        )
                    {
                        retVal = true;
                    }
                }
            }
            return retVal;
        }
        
    }
}
