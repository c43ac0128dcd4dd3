using GenUtil.Util;
using System;

namespace PermitServiceLayer.MobApp
{
    /// <summary>
    /// This Class is for XC2 when the application permit load has dimensions.. 
    /// </summary>    
    public class DimensionWC
    {

        private AppLogger logger = new AppLogger(typeof(DimensionWC));

        /// <summary>
        /// vehicle length in ft
        /// <pre>
        /// contains
        /// overall length if height is more than 14 feet 
        /// otherwise longest vehicle dimension
        /// </pre>
        /// </summary>
        private decimal vehLength;
        /// <summary>
        /// vehicle Length in  ft.
        /// </summary>
        public decimal VehLength
        { get { return vehLength; } set { vehLength = value; } }


        /// <summary>
        /// utility method to return vehLength
        /// </summary>
        /// <returns></returns>
        public decimal getVehLength()
        {
            return vehLength;
        }


        /// <summary>
        /// utility method to set vehLength
        /// </summary>
        /// <param name="value"></param>
        public void setVehLength(decimal value)
        {
            vehLength = value;
        }




        /// <summary>
        /// overall combination length in ft
        /// </summary>
        private decimal overallComLen;
        /// <summary>
        /// overal combination length in  ft.
        /// </summary>
        public decimal OverAllComLength
        { get { return overallComLen; } set { overallComLen = value; } }


        /// <summary>
        /// utility method to return OverAllComLength
        /// </summary>
        /// <returns></returns>
        public decimal getOverAllComLength()
        {
            return overallComLen;
        }


        /// <summary>
        /// utility method to set OverAllComLength
        /// </summary>
        /// <param name="value"></param>
        public void setOverAllComLength(decimal value)
        {
            overallComLen = value;
        }




        /// <summary>
        /// load Width in ft.
        /// </summary>
        private double loadWidth;
        /// <summary>
        /// load Width in  ft.
        /// </summary>
        public Double LoadWidth
        { get { return loadWidth; } set { loadWidth = value; } }


        /// <summary>
        /// utility method to return LoadWidth
        /// </summary>
        /// <returns></returns>
        public Double getLoadWidth()
        {
            return loadWidth;
        }


        /// <summary>
        /// utility method to set LoadWidth
        /// </summary>
        /// <param name="value"></param>
        public void setLoadWidth(Double value)
        {
            loadWidth = value;
        }




        /// <summary>
        /// load Height in ft.
        /// </summary>
        private double loadHeight;
        /// <summary>
        /// load Height in ft.
        /// </summary>
        public Double LoadHeight
        { get { return loadHeight; } set { loadHeight = value; } }


        /// <summary>
        /// utility method to return LoadHeight
        /// </summary>
        /// <returns></returns>
        public Double getLoadHeight()
        {
            return loadHeight;
        }


        /// <summary>
        /// utility method to set LoadHeight
        /// </summary>
        /// <param name="value"></param>
        public void setLoadHeight(Double value)
        {
            loadHeight = value;
        }




        /// <summary>
        /// Load length in ft.
        /// </summary>
        private Double loadLength;
        /// <summary>
        /// Load length in ft.
        /// </summary>
        public Double LoadLength
        { get { return loadLength; } set { loadLength = value; } }


        /// <summary>
        /// utility method to return loadLength
        /// </summary>
        /// <returns></returns>
        public Double getLoadLength()
        {

            return loadLength;
        }


        /// <summary>
        /// utility method to set loadLength
        /// </summary>
        /// <param name="value"></param>
        public void setLoadLength(Double value)
        {
            loadLength = value;
        }




        /// <summary>
        /// Trailer width in ft.
        /// </summary>
        private decimal trailerWidth;
        /// <summary>
        /// Trailer width in ft.
        /// </summary>
        public decimal TrailerWidth
        { get { return trailerWidth; } set { trailerWidth = value; } }


        /// <summary>
        /// utility method to return TrailerWidth
        /// </summary>
        /// <returns></returns>
        public decimal getTrailerWidth()
        {
            return trailerWidth;
        }


        /// <summary>
        /// utility method to set TrailerWidth
        /// </summary>
        /// <param name="value"></param>
        public void setTrailerWidth(decimal value)
        {
            trailerWidth = value;
        }




        /// <summary>
        /// Overall width in ft.
        /// </summary>
        private decimal overallWidth;
        /// <summary>
        /// Overall width in ft.
        /// </summary>
        public decimal OverAllWidth
        { get { return overallWidth; } set { overallWidth = value; } }


        /// <summary>
        /// utility method to return OverAllWidth
        /// </summary>
        /// <returns></returns>
        public decimal getOverAllWidth()
        {
            return overallWidth;
        }


        /// <summary>
        /// utility method to set OverAllWidth
        /// </summary>
        /// <param name="value"></param>
        public void setOverAllWidth(decimal value)
        {
            overallWidth = value;
        }




        /// <summary>
        /// Overall height in ft.
        /// </summary>
        private decimal overallHeight;
        /// <summary>
        /// Overall height in ft.
        /// </summary>
        public decimal OverAllHeight
        { get { return overallHeight; } set { overallHeight = value; } }


        /// <summary>
        /// utility method to return OverAllHeight
        /// </summary>
        /// <returns></returns>
        public decimal getOverAllHeight()
        {
            return overallHeight;
        }


        /// <summary>
        /// utility method to set OverAllHeight
        /// </summary>
        /// <param name="value"></param>
        public void setOverAllHeight(decimal value)
        {
            overallHeight = value;
        }




        /// <summary>
        /// Trailer length in ft.
        /// </summary>
        private decimal trailerLength;
        /// <summary>
        /// Trailer length in ft.
        /// </summary>
        public decimal TrailerLength
        { get { return trailerLength; } set { trailerLength = value; } }


        /// <summary>
        /// utility method to return TrailerLength
        /// </summary>
        /// <returns></returns>
        public decimal getTrailerLength()
        {
            return trailerLength;
        }


        /// <summary>
        /// utility method to set TrailerLength
        /// </summary>
        /// <param name="value"></param>
        public void setTrailerLength(decimal value)
        {
            trailerLength = value;
        }



        /// <summary>
        /// utility method to convert object to String
        /// </summary>
        /// <returns></returns>
        public String getString()
        {
            // Every field is encrypted on its own and followed by "##", so the result ends with a
            // trailing "##" and holds nine tokens in a fixed order that setObject reads back by
            // position.
            String ret = "";
            DtoEncryptDecrypt convertEncDec = new DtoEncryptDecrypt();
            logger.debug("Start - DimensionWC.getString()");
            try
            {
                // Field order here must match the read order in setObject; adding, removing or
                // swapping a line shifts every later token.
                ret += convertEncDec.stringEncryption(Convert.ToString(VehLength)) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString((OverAllComLength))) + "##";
                // Load width, height and length are doubles and go through Convert.ToString with
                // the current culture, so the text form depends on the culture of the serializing
                // thread.
                ret += convertEncDec.stringEncryption(Convert.ToString(getLoadWidth())) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(getLoadHeight())) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(getLoadLength())) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(TrailerWidth)) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(OverAllWidth)) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(OverAllHeight)) + "##";
                ret += convertEncDec.stringEncryption(Convert.ToString(TrailerLength)) + "##";
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - DimensionWC.getString() : " + ex.GetBaseException(), ex);
                // Rethrowing with "throw ex" resets the stack trace to this method, though the
                // original exception is still logged just above.
                throw ex;
            }
            logger.debug("End - DimensionWC.getString()");
            return ret;
        }


        /// <summary>
        /// utility method to convert String to Object
        /// </summary>
        /// <returns></returns>
        public void setObject(String DimensionString)
        {
            // Nine is the number of tokens written by getString; it is passed to stringDecryption
            // as the expected token count.
            int strCount = 9;
            String[] tokenSplit = new String[strCount];
            int cnt = 0;
            DtoEncryptDecrypt convertEncDec = new DtoEncryptDecrypt();

            logger.debug("Start - DimensionWC.setObject()");
            try
            {
                tokenSplit = convertEncDec.stringDecryption(DimensionString, strCount);
                // Reading advances cnt once per field, so the assignments must stay in the same
                // order as the writes in getString.
                VehLength = Convert.ToDecimal(tokenSplit[cnt++]);
                OverAllComLength = Convert.ToDecimal(tokenSplit[cnt++]);
                setLoadWidth(Convert.ToDouble(tokenSplit[cnt++]));
                setLoadHeight(Convert.ToDouble(tokenSplit[cnt++]));
                setLoadLength(Convert.ToDouble(tokenSplit[cnt++]));
                TrailerWidth = Convert.ToDecimal(tokenSplit[cnt++]);
                OverAllWidth = Convert.ToDecimal(tokenSplit[cnt++]);
                OverAllHeight = Convert.ToDecimal(tokenSplit[cnt++]);
                TrailerLength = Convert.ToDecimal(tokenSplit[cnt++]);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - DimensionWC.setObject() : " + ex.GetBaseException(), ex);
                throw ex;
            }
            logger.debug("End - DimensionWC.setObject()");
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
                // An exact type match is required, so an instance of a subclass never compares
                // equal.
                if (o.GetType() == typeof(DimensionWC))
                {
                    DimensionWC dim = (DimensionWC)o;
                    // Boxed comparison via Object.Equals on double means NaN equals NaN here,
                    // unlike the == operator.
                    if (Object.Equals((VehLength), dim.VehLength) &&
                        Object.Equals((OverAllComLength), dim.OverAllComLength) &&
                        Object.Equals((getLoadWidth()), dim.getLoadWidth()) &&
                        Object.Equals((getLoadHeight()), dim.getLoadHeight()) &&
                        Object.Equals((getLoadLength()), dim.getLoadLength()) &&
                        Object.Equals((TrailerWidth), dim.TrailerWidth) &&
                        Object.Equals((OverAllWidth), dim.OverAllWidth) &&
                        Object.Equals((OverAllHeight), dim.OverAllHeight) &&
                        Object.Equals((TrailerLength), dim.TrailerLength)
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
