// The modern copy of 018 GenUtil's McsPermitBridgeCalcDto (018 is net48); 004's TransactionLogInquiry reads row images with it.
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
    {
    /// <summary>
    /// Holds one set of bridge-calculation results for an axle: a base length, a wheel-base width,
    /// three groups of eight values (prefixed E, N and R) with the same members in the same order,
    /// and audit columns. The copy constructor copies every field of another instance. getString
    /// turns the 30 values into one string: each value goes through
    /// DtoEncryptDecrypt.stringEncryption and is followed by "##". setObject reads such a string
    /// back through stringDecryption, in the same fixed order. Adding, removing or reordering a
    /// field therefore means changing both methods and the count of 30 together.
    /// </summary>
    public class McsPermitBridgeCalcDto
        {
        /* Start - Bridge calculations variable declaration */

        private int axleUid;

        /// <summary>
        /// Position 0 in the string. setObject assigns it first, so if this field does not parse as
        /// an integer, the FormatException leaves every property of the object unchanged.
        /// </summary>
        public int AxleUid
            {
            get => axleUid;
            set => axleUid = value;
            }

        /// <summary>
        /// Decimal fields default to 0, so a new object writes "0" here. Convert.ToString and
        /// Convert.ToDecimal both use the current culture: 12.5 is written with that culture's
        /// decimal separator and is parsed back with it.
        /// </summary>
        private decimal baseLength;

        public decimal BaseLength
            {
            get => baseLength;
            set => baseLength = value;
            }

        /// <summary>
        /// The E group sits at positions 2 to 9 of the string, the N group at 12 to 19 and the R
        /// group at 21 to 28 (counting from 0). Each group keeps the order Agvwr, AllowableGvw,
        /// AxleNearestCog, Eccentricity, EquiBendMoment, LeftSideMoment, RightSideMoment, TotalGvw.
        /// </summary>
        private decimal eAgvwr;

        public decimal EAgvwr
            {
            get => eAgvwr;
            set => eAgvwr = value;
            }

        private decimal eAllowableGvw;

        public decimal EAllowableGvw
            {
            get => eAllowableGvw;
            set => eAllowableGvw = value;
            }

        /// <summary>
        /// The AxleNearestCog fields are ints, so setObject reads them with Convert.ToInt32. A
        /// field holding decimal text such as "3.0" throws instead of rounding.
        /// </summary>
        private int eAxleNearestCog;

        public int EAxleNearestCog
            {
            get => eAxleNearestCog;
            set => eAxleNearestCog = value;
            }

        private decimal eEccentricity;

        public decimal EEccentricity
            {
            get => eEccentricity;
            set => eEccentricity = value;
            }

        private decimal eEquiBendMoment;

        public decimal EEquiBendMoment
            {
            get => eEquiBendMoment;
            set => eEquiBendMoment = value;
            }

        private decimal eLeftSideMoment;

        public decimal ELeftSideMoment
            {
            get => eLeftSideMoment;
            set => eLeftSideMoment = value;
            }

        private decimal eRightSideMoment;

        public decimal ERightSideMoment
            {
            get => eRightSideMoment;
            set => eRightSideMoment = value;
            }

        /// <summary>
        /// The TotalGvw fields are ints, while AllowableGvw is decimal. Convert.ToString writes the
        /// ints without a decimal point, which is the form Convert.ToInt32 needs to read them back.
        /// </summary>
        private int eTotalGvw;

        public int ETotalGvw
            {
            get => eTotalGvw;
            set => eTotalGvw = value;
            }

        /// <summary>
        /// Defaults to DateTime.MinValue. getString writes that value as an empty field rather than
        /// as a formatted date.
        /// </summary>
        private DateTime lastUpdTs;

        public DateTime LastUpdTs
            {
            get => lastUpdTs;
            set => lastUpdTs = value;
            }

        /// <summary>
        /// Null by default. getString writes null as an empty field, so in the string a null user
        /// id looks the same as an empty one.
        /// </summary>
        private string lastUpdUserid;

        public string LastUpdUserid
            {
            get => lastUpdUserid;
            set => lastUpdUserid = value;
            }

        private decimal nAgvwr;

        public decimal NAgvwr
            {
            get => nAgvwr;
            set => nAgvwr = value;
            }

        private decimal nAllowableGvw;

        public decimal NAllowableGvw
            {
            get => nAllowableGvw;
            set => nAllowableGvw = value;
            }

        private int nAxleNearestCog;

        public int NAxleNearestCog
            {
            get => nAxleNearestCog;
            set => nAxleNearestCog = value;
            }

        private decimal nEccentricity;

        public decimal NEccentricity
            {
            get => nEccentricity;
            set => nEccentricity = value;
            }

        private decimal nEquiBendMoment;

        public decimal NEquiBendMoment
            {
            get => nEquiBendMoment;
            set => nEquiBendMoment = value;
            }

        private decimal nLeftSideMoment;

        public decimal NLeftSideMoment
            {
            get => nLeftSideMoment;
            set => nLeftSideMoment = value;
            }

        private decimal nRightSideMoment;

        public decimal NRightSideMoment
            {
            get => nRightSideMoment;
            set => nRightSideMoment = value;
            }

        private int nTotalGvw;

        public int NTotalGvw
            {
            get => nTotalGvw;
            set => nTotalGvw = value;
            }

        /// <summary>
        /// Position 20, between the N and R groups. It is trimmed on the way out but assigned as
        /// decoded on the way in.
        /// </summary>
        private string officeId;

        public string OfficeId
            {
            get => officeId;
            set => officeId = value;
            }

        private decimal rAgvwr;

        public decimal RAgvwr
            {
            get => rAgvwr;
            set => rAgvwr = value;
            }

        private decimal rAllowableGvw;

        public decimal RAllowableGvw
            {
            get => rAllowableGvw;
            set => rAllowableGvw = value;
            }

        private int rAxleNearestCog;

        public int RAxleNearestCog
            {
            get => rAxleNearestCog;
            set => rAxleNearestCog = value;
            }

        private decimal rEccentricity;

        public decimal REccentricity
            {
            get => rEccentricity;
            set => rEccentricity = value;
            }

        private decimal rEquiBendMoment;

        public decimal REquiBendMoment
            {
            get => rEquiBendMoment;
            set => rEquiBendMoment = value;
            }

        private decimal rLeftSideMoment;

        public decimal RLeftSideMoment
            {
            get => rLeftSideMoment;
            set => rLeftSideMoment = value;
            }

        private decimal rRightSideMoment;

        public decimal RRightSideMoment
            {
            get => rRightSideMoment;
            set => rRightSideMoment = value;
            }

        private int rTotalGvw;

        public int RTotalGvw
            {
            get => rTotalGvw;
            set => rTotalGvw = value;
            }

        /// <summary>
        /// Position 29, the last field. setObject's index reaches 30 after reading it.
        /// </summary>
        private decimal wheelBaseWidth;

        public decimal WheelBaseWidth
            {
            get => wheelBaseWidth;
            set => wheelBaseWidth = value;
            }

        /* End - Bridge calculations variable declaration */
        public McsPermitBridgeCalcDto()
            {
            }

        /// <summary>
        /// Copies all 30 values field by field. The strings are shared, which is harmless because
        /// strings are immutable. A null argument throws NullReferenceException on the first read.
        /// </summary>
        public McsPermitBridgeCalcDto( McsPermitBridgeCalcDto bridgeCalcResult )
            {
            // Reads through the source's properties but writes this object's backing fields
            // directly. Since every property just gets or sets its field, the result is the same
            // either way.
            axleUid = bridgeCalcResult.AxleUid;
            baseLength = bridgeCalcResult.BaseLength;
            eAgvwr = bridgeCalcResult.EAgvwr;
            eAllowableGvw = bridgeCalcResult.EAllowableGvw;
            eAxleNearestCog = bridgeCalcResult.EAxleNearestCog;
            eEccentricity = bridgeCalcResult.EEccentricity;
            eEquiBendMoment = bridgeCalcResult.EEquiBendMoment;
            eLeftSideMoment = bridgeCalcResult.ELeftSideMoment;
            eRightSideMoment = bridgeCalcResult.ERightSideMoment;
            eTotalGvw = bridgeCalcResult.ETotalGvw;
            lastUpdTs = bridgeCalcResult.LastUpdTs;
            lastUpdUserid = bridgeCalcResult.LastUpdUserid;
            nAgvwr = bridgeCalcResult.NAgvwr;
            nAllowableGvw = bridgeCalcResult.NAllowableGvw;
            nAxleNearestCog = bridgeCalcResult.NAxleNearestCog;
            nEccentricity = bridgeCalcResult.NEccentricity;
            nEquiBendMoment = bridgeCalcResult.NEquiBendMoment;
            nLeftSideMoment = bridgeCalcResult.NLeftSideMoment;
            nRightSideMoment = bridgeCalcResult.NRightSideMoment;
            nTotalGvw = bridgeCalcResult.NTotalGvw;
            officeId = bridgeCalcResult.OfficeId;
            rAgvwr = bridgeCalcResult.RAgvwr;
            rAllowableGvw = bridgeCalcResult.RAllowableGvw;
            rAxleNearestCog = bridgeCalcResult.RAxleNearestCog;
            rEccentricity = bridgeCalcResult.REccentricity;
            rEquiBendMoment = bridgeCalcResult.REquiBendMoment;
            rLeftSideMoment = bridgeCalcResult.RLeftSideMoment;
            rRightSideMoment = bridgeCalcResult.RRightSideMoment;
            rTotalGvw = bridgeCalcResult.RTotalGvw;
            wheelBaseWidth = bridgeCalcResult.WheelBaseWidth;
            }

        /// <summary>
        /// Builds the serialized form that setObject reads. Every field, the last one included, is
        /// encrypted and then followed by "##", so 30 values give 30 separators and the string
        /// always ends with "##".
        /// </summary>
        public String getString()
            {
            // A new DtoEncryptDecrypt is made on each call. No state is kept between calls.
            String tempString = "";
            DtoEncryptDecrypt encDcrpt = new DtoEncryptDecrypt();

            try
                {
                // Worked example: with AxleUid 7 and BaseLength 12.5 under a culture that uses "."
                // as the separator, the string begins stringEncryption("7") + "##" +
                // stringEncryption("12.5") + "##".
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( AxleUid ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( BaseLength ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( EAgvwr ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( EAllowableGvw ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( EAxleNearestCog ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( EEccentricity ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( EEquiBendMoment ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( ELeftSideMoment ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( ERightSideMoment ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( ETotalGvw ) ) + "##";
                // MinValue becomes "", and any other date goes through
                // StringUtil.DateTimeToString. This matches the StringUtil.ConvertToDateTime call
                // in setObject.
                tempString = tempString + encDcrpt.stringEncryption( LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString( LastUpdTs ) ) + "##";
                // The user id is trimmed and a null one becomes "". Numeric fields need no null
                // check because they are value types.
                tempString = tempString + encDcrpt.stringEncryption( LastUpdUserid == null ? "" : LastUpdUserid.Trim() ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NAgvwr ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NAllowableGvw ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NAxleNearestCog ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NEccentricity ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NEquiBendMoment ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NLeftSideMoment ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NRightSideMoment ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NTotalGvw ) ) + "##";
                // OfficeId gets the same null-to-empty and trim treatment as LastUpdUserid.
                tempString = tempString + encDcrpt.stringEncryption( OfficeId == null ? "" : OfficeId.Trim() ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( RAgvwr ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( RAllowableGvw ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( RAxleNearestCog ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( REccentricity ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( REquiBendMoment ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( RLeftSideMoment ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( RRightSideMoment ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( RTotalGvw ) ) + "##";
                // WheelBaseWidth is the 30th value. If a field is added, countFields in setObject
                // must grow by one as well.
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( WheelBaseWidth ) ) + "##";
                }
            catch ( System.Exception ex )
                {
                throw ex;
                }

            return tempString;
            }

        /// <summary>
        /// Rebuilds the object from a string made by getString. Properties are assigned one at a
        /// time in getString's order, so a conversion failure part-way leaves the earlier
        /// properties already overwritten.
        /// </summary>
        public void setObject( String tempString )
            {
            // Must equal the number of values getString writes (30). stringDecryption receives
            // this count along with the string.
            int countFields = 30;
            String[] field = new String[countFields];
            DtoEncryptDecrypt encDcrpt = new DtoEncryptDecrypt();

            try
                {
                int i = 0;
                // The returned array replaces the preallocated one, and from here on it is read by
                // index 0 to 29.
                field = encDcrpt.stringDecryption( tempString, countFields );
                // Each read advances i by one. The position of every field therefore depends only
                // on the order of these lines, which must match getString line for line.
                AxleUid = Convert.ToInt32( field[i++] );
                BaseLength = Convert.ToDecimal( field[i++] );
                EAgvwr = Convert.ToDecimal( field[i++] );
                EAllowableGvw = Convert.ToDecimal( field[i++] );
                EAxleNearestCog = Convert.ToInt32( field[i++] );
                EEccentricity = Convert.ToDecimal( field[i++] );
                EEquiBendMoment = Convert.ToDecimal( field[i++] );
                ELeftSideMoment = Convert.ToDecimal( field[i++] );
                ERightSideMoment = Convert.ToDecimal( field[i++] );
                ETotalGvw = Convert.ToInt32( field[i++] );
                // The date goes through StringUtil.ConvertToDateTime, the counterpart of
                // DateTimeToString in getString.
                LastUpdTs = StringUtil.ConvertToDateTime( field[i++] );
                // The string is assigned as decoded, with no trimming or null handling on this
                // side.
                LastUpdUserid = field[i++];
                NAgvwr = Convert.ToDecimal( field[i++] );
                NAllowableGvw = Convert.ToDecimal( field[i++] );
                NAxleNearestCog = Convert.ToInt32( field[i++] );
                NEccentricity = Convert.ToDecimal( field[i++] );
                NEquiBendMoment = Convert.ToDecimal( field[i++] );
                NLeftSideMoment = Convert.ToDecimal( field[i++] );
                NRightSideMoment = Convert.ToDecimal( field[i++] );
                NTotalGvw = Convert.ToInt32( field[i++] );
                OfficeId = field[i++];
                RAgvwr = Convert.ToDecimal( field[i++] );
                RAllowableGvw = Convert.ToDecimal( field[i++] );
                RAxleNearestCog = Convert.ToInt32( field[i++] );
                REccentricity = Convert.ToDecimal( field[i++] );
                REquiBendMoment = Convert.ToDecimal( field[i++] );
                RLeftSideMoment = Convert.ToDecimal( field[i++] );
                RRightSideMoment = Convert.ToDecimal( field[i++] );
                RTotalGvw = Convert.ToInt32( field[i++] );
                // The last read, with i at 29.
                WheelBaseWidth = Convert.ToDecimal( field[i++] );
                }
            catch ( Exception ex )
                {
                throw ex;
                }
            }
        }
    }
