/*
 * Holds one record of ten values and converts it to and from a "##"-delimited string of separately
 * encrypted pieces. getString writes the ten values in a fixed order through DtoEncryptDecrypt.
 * setObject decrypts such a string into ten pieces and assigns them back in the same order, so the
 * two lists must stay aligned. The copy constructor duplicates every field of another instance.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsPrmtBridgeMapDto
    {
        private int bridgeSeqNbr;
        private int bridgeUid1;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private int mapPosition;
        private int mapSeqNbr;
        private int mapUid1;
        private String officeId;
        private String supportUserid;
        private String workstationId;

        public McsPrmtBridgeMapDto() { }

        /// <summary>
        /// Copies every private field from the source through its public properties. All fields are
        /// ints, a DateTime or strings, so the copy shares no mutable state with the source.
        /// </summary>
        public McsPrmtBridgeMapDto(McsPrmtBridgeMapDto mcsPrmtBridgeMap)
        {
            this.bridgeSeqNbr = mcsPrmtBridgeMap.BridgeSeqNbr;
            this.bridgeUid1 = mcsPrmtBridgeMap.BridgeUid1;
            this.lastUpdTs = mcsPrmtBridgeMap.LastUpdTs;
            this.lastUpdUserid = mcsPrmtBridgeMap.LastUpdUserid;
            this.mapPosition = mcsPrmtBridgeMap.MapPosition;
            this.mapSeqNbr = mcsPrmtBridgeMap.MapSeqNbr;
            this.mapUid1 = mcsPrmtBridgeMap.MapUid1;
            this.officeId = mcsPrmtBridgeMap.OfficeId;
            this.supportUserid = mcsPrmtBridgeMap.SupportUserid;
            this.workstationId = mcsPrmtBridgeMap.WorkstationId;
        }

        public int BridgeSeqNbr
        {
            get
            {
                return bridgeSeqNbr;
            }
            set
            {
                bridgeSeqNbr = value;
            }
        }

        public int BridgeUid1
        {
            get
            {
                return bridgeUid1;
            }
            set
            {
                bridgeUid1 = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                lastUpdTs = value;
            }
        }

        public String LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }
            set
            {
                lastUpdUserid = value;
            }
        }

        public int MapPosition
        {
            get
            {
                return mapPosition;
            }
            set
            {
                mapPosition = value;
            }
        }

        public int MapSeqNbr
        {
            get
            {
                return mapSeqNbr;
            }
            set
            {
                mapSeqNbr = value;
            }
        }

        public int MapUid1
        {
            get
            {
                return mapUid1;
            }
            set
            {
                mapUid1 = value;
            }
        }

        public String OfficeId
        {
            get
            {
                return officeId;
            }
            set
            {
                officeId = value;
            }
        }

        public String SupportUserid
        {
            get
            {
                return supportUserid;
            }
            set
            {
                supportUserid = value;
            }
        }

        public String WorkstationId
        {
            get
            {
                return workstationId;
            }
            set
            {
                workstationId = value;
            }
        }

        /// <summary>
        /// Each value is converted to text, encrypted on its own and followed by "##", including
        /// the last, so ten values yield ten pieces and ten separators. For BridgeSeqNbr 3 and
        /// BridgeUid1 17 the string begins E("3")##E("17")##.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt encyptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                tempString += encyptDecrypt.stringEncryption(Convert.ToString(BridgeSeqNbr)) + "##";
                tempString += encyptDecrypt.stringEncryption(Convert.ToString(BridgeUid1)) + "##";
                // LastUpdTs at DateTime.MinValue counts as unset and is sent as an empty string;
                // any other value is formatted by StringUtil.DateTimeToString.
                tempString += encyptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                // Null strings are written as empty and others are trimmed, so leading and
                // trailing spaces are lost in a round trip.
                tempString += encyptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += encyptDecrypt.stringEncryption(Convert.ToString(MapPosition)) + "##";
                tempString += encyptDecrypt.stringEncryption(Convert.ToString(MapSeqNbr)) + "##";
                tempString += encyptDecrypt.stringEncryption(Convert.ToString(MapUid1)) + "##";
                tempString += encyptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += encyptDecrypt.stringEncryption(SupportUserid == null ? "" : SupportUserid.Trim()) + "##";
                tempString += encyptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Reverses getString: recCount tells stringDecryption how many pieces to produce, and
        /// count walks the returned array in the order getString wrote. The order and the count of
        /// ten must change together with getString.
        /// </summary>
        public void setObject(String tempString)
        {
            int recCount = 10;
            String[] stringData = new String[recCount];
            DtoEncryptDecrypt aa = new DtoEncryptDecrypt();
            try
            {
                int count = 0;
                stringData = aa.stringDecryption(tempString, recCount);
                // The five int fields use Convert.ToInt32, which throws FormatException on empty
                // or non-numeric text. The exception is rethrown, and fields assigned before it
                // keep their new values.
                BridgeSeqNbr = Convert.ToInt32(stringData[count++]);
                BridgeUid1 = Convert.ToInt32(stringData[count++]);
                LastUpdTs = stringData[count++].ConvertToDateTime();
                LastUpdUserid = (stringData[count++]);
                MapPosition = Convert.ToInt32(stringData[count++]);
                MapSeqNbr = Convert.ToInt32(stringData[count++]);
                MapUid1 = Convert.ToInt32(stringData[count++]);
                OfficeId = (stringData[count++]);
                SupportUserid = (stringData[count++]);
                WorkstationId = (stringData[count++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
