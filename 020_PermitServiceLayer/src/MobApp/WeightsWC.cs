using GenUtil.Util;
using System;

namespace PermitServiceLayer.MobApp
{
  

    /// <summary>
    /// This Class is for XC2 when the application permit load has weight.. 
    /// </summary>
    public class WeightsWC
    {
        private AppLogger logger = new AppLogger(typeof(WeightsWC));

        /// <summary>
        /// Equipment Type
        /// </summary>
        private string equipmentType;
        /// <summary>
        /// Equipment Type
        /// </summary>
        public String EquipmentType
        { get { return equipmentType; } set { equipmentType = value; } }


        /// <summary>
        /// utility method to return equipmentType
        /// </summary>
        /// <returns></returns>
        public string getEquipmentType()
        {
            return equipmentType;
        }


        /// <summary>
        /// utility method to set equipmentType
        /// </summary>
        /// <param name="value"></param>
        public void setEquipmentType(string value)
        {
            equipmentType = value;
        }




        /// <summary>
        /// Nbr of Tires
        /// </summary>
        private string noofTires;
        /// <summary>
        /// Nbr of Tires
        /// </summary>
        public String NbrofTires
        { get { return noofTires; } set { noofTires = value; } }


        /// <summary>
        /// utility method to return noofTires
        /// </summary>
        /// <returns></returns>
        public string getNbrofTires()
        {
            return noofTires;
        }


        /// <summary>
        /// utility method to set noofTires
        /// </summary>
        /// <param name="value"></param>
        public void setNbrofTires(string value)
        {
            noofTires = value;
        }




        /// <summary>
        ///Tire size
        /// </summary>
        private string tireSize;
        /// <summary>
        /// Tire size
        /// </summary>
        public String TireSize
        { get { return tireSize; } set { tireSize = value; } }


        /// <summary>
        /// utility method to return tireSize
        /// </summary>
        /// <returns></returns>
        public string getTireSize()
        {
            return tireSize;
        }


        /// <summary>
        /// utility method to set tireSize
        /// </summary>
        /// <param name="value"></param>
        public void setTireSize(string value)
        {
            tireSize = value;
        }




        /// <summary>
        /// Tire Rating
        /// </summary>
        private string tireRating;
        /// <summary>
        /// Tire Rating
        /// </summary>
        public String TireRating
        { get { return tireRating; } set { tireRating = value; } }


        /// <summary>
        /// utility method to return tireRating
        /// </summary>
        /// <returns></returns>
        public string getTireRating()
        {
            return tireRating;
        }


        /// <summary>
        /// utility method to set tireRating
        /// </summary>
        /// <param name="value"></param>
        public void setTireRating(string value)
        {
            tireRating = value;
        }




        /// <summary>
        /// MFG Rating.
        /// </summary>
        private string mfgRating;
        /// <summary>
        /// MFG Rating.
        /// </summary>
        public String MFGRating
        { get { return mfgRating; } set { mfgRating = value; } }


        /// <summary>
        /// utility method to return mfgRating
        /// </summary>
        /// <returns></returns>
        public string getMFGRating()
        {
            return mfgRating;
        }


        /// <summary>
        /// utility method to set mfgRating
        /// </summary>
        /// <param name="value"></param>
        public void setMFGRating(string value)
        {
            mfgRating = value;
        }



        /// <summary>
        /// Axle weight
        /// </summary>
        private string axleWeight;
        /// <summary>
        /// Axle Weight.
        /// </summary>
        public String AxleWeight
        { get { return axleWeight; } set { axleWeight = value; } }


        /// <summary>
        /// utility method to return axleWeight
        /// </summary>
        /// <returns></returns>
        public string getAxleWeight()
        {
            return axleWeight;
        }


        /// <summary>
        /// utility method to set axleWeight
        /// </summary>
        /// <param name="value"></param>
        public void setAxleWeight(string value)
        {
            axleWeight = value;
        }



        /// <summary>
        /// Axle Spacing.
        /// </summary>
        private string axleSpacing;
        /// <summary>
        /// Axle Spacing.
        /// </summary>
        public String AxleSpacing
        { get { return axleSpacing; } set { axleSpacing = value; } }


        /// <summary>
        /// utility method to return axleSpacing
        /// </summary>
        /// <returns></returns>
        public string getAxleSpacing()
        {
            return axleSpacing;
        }


        /// <summary>
        /// utility method to set axleSpacing
        /// </summary>
        /// <param name="value"></param>
        public void setAxleSpacing(string value)
        {
            axleSpacing = value;
        }



        /// <summary>
        /// This method is utility to convert object to String
        /// </summary>
        /// <returns></returns>
        public String getString()
        {
            // Seven tokens in a fixed order that setObject reads back by position.
            // Convert.ToString on a null string gives null, so null fields are passed to
            // stringEncryption as null.
            String ret = "";
            DtoEncryptDecrypt convertEncDec = new DtoEncryptDecrypt();
            logger.debug("Start - WeightsWC.getString()");
            try
            {
                // The order equipment, tires, size, rating, manufacturer rating, weight and
                // spacing must match the reads in setObject.
                ret += convertEncDec.stringEncryption(Convert.ToString(getEquipmentType())) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(getNbrofTires())) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(getTireSize())) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(getTireRating())) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(getMFGRating())) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(getAxleWeight())) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(getAxleSpacing())) + "##";
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - WeightsWC.getString() : " + ex.GetBaseException(), ex);
                throw ex;
            }
            logger.debug("End - WeightsWC.getString()");
            return ret;
        }


        /// <summary>
        /// utility method to convert String to Object
        /// </summary>
        /// <returns></returns>
        public void setObject(String LoadDimensionString)
        {
            // Seven must match the number of tokens written by getString.
            int strCount = 7;
            String[] tokenSplit = new String[strCount];
            int cnt = 0;
            DtoEncryptDecrypt convertEncDec = new DtoEncryptDecrypt();

            logger.debug("Start - WeightsWC.setObject()");
            try
            {
                tokenSplit = convertEncDec.stringDecryption(LoadDimensionString, strCount);
                setEquipmentType(tokenSplit[cnt++]);
                setNbrofTires(tokenSplit[cnt++]);
                setTireSize(tokenSplit[cnt++]);
                setTireRating(tokenSplit[cnt++]);
                setMFGRating(tokenSplit[cnt++]);
                setAxleWeight(tokenSplit[cnt++]);
                setAxleSpacing(tokenSplit[cnt++]);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - WeightsWC.setObject() : " + ex.GetBaseException(), ex);
                throw ex;
            }
            logger.debug("End - WeightsWC.setObject()");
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
                if (o.GetType() == typeof(WeightsWC))
                {
                    WeightsWC weights = (WeightsWC)o;
                    // Equipment type is compared without trimming, unlike the other fields, so
                    // surrounding whitespace makes it unequal.
                    if (String.Equals(getEquipmentType(), weights.getEquipmentType()) &&
                        String.Equals((getTireSize()?.Trim()), weights.getTireSize()?.Trim()) &&
                        String.Equals((getAxleSpacing()?.Trim()), weights.getAxleSpacing()?.Trim()) &&
                        String.Equals((getAxleWeight()?.Trim()), weights.getAxleWeight()?.Trim()) &&
                        String.Equals((getTireRating()?.Trim()), weights.getTireRating()?.Trim()) &&
                        String.Equals((getNbrofTires()?.Trim()), weights.getNbrofTires()?.Trim()) &&
                        String.Equals((getMFGRating()?.Trim()), weights.getMFGRating()?.Trim())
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
