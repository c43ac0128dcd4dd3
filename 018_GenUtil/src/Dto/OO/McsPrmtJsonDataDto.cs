/*
 * Holds one JSON data record for a module, together with audit and workstation fields. It encodes
 * the record to a string of separately encrypted values, each ending in "##", and decodes it back.
 * getString writes eight properties in a fixed order, and setObject decrypts eight pieces and
 * assigns them by position in that same order, so the two methods must change together. JsonData
 * is copied by the copy constructor but is not part of the encoded string, so setObject leaves it
 * untouched.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class McsPrmtJsonDataDto
    {
        AppLogger logger = new AppLogger(typeof(McsPrmtJsonDataDto));

        public McsPrmtJsonDataDto() { }

        /// <summary>
        /// Copies all nine properties, including JsonData; a null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public McsPrmtJsonDataDto(McsPrmtJsonDataDto mcsPrmtJsonData)
        {
            this.Uid1 = mcsPrmtJsonData.Uid1;
            this.Module = mcsPrmtJsonData.Module;
            this.JsonData = mcsPrmtJsonData.JsonData;
            this.CreateTs = mcsPrmtJsonData.CreateTs;
            this.CreateUserId = mcsPrmtJsonData.CreateUserId;
            this.LastUpdTs = mcsPrmtJsonData.LastUpdTs;
            this.LastUpdUserId = mcsPrmtJsonData.LastUpdUserId;
            this.WorkStationId = mcsPrmtJsonData.WorkStationId;
            this.OfficeId = mcsPrmtJsonData.OfficeId;
        }

        public int Uid1
        {
            set; get;
        }

        public string Module
        {
            set; get;
        }

        public string JsonData
        {
            set; get;
        }

        public DateTime CreateTs
        {
            set; get;
        }

        public string CreateUserId
        {
            set; get;
        }

        public DateTime LastUpdTs
        {
            set; get;
        }

        public string LastUpdUserId
        {
            set; get;
        }

        public string WorkStationId
        {
            set; get;
        }

        public string OfficeId
        {
            set; get;
        }


        /// <summary>
        /// Empty text stands for both a null string and DateTime.MinValue, and strings are trimmed,
        /// so a round trip turns " X " into "X".
        /// </summary>
        public string getString()

        {
            string clientString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {

                clientString += dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(CreateUserId == null ? "" : CreateUserId.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(LastUpdUserId == null ? "" : LastUpdUserId.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Module == null ? "" : Module.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                // Uid1 is formatted with the current culture, for example 42 becomes "42".
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid1)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(WorkStationId == null ? "" : WorkStationId.Trim()) + "##";
			}
            catch (Exception e)
            {
                throw e;
            }
            return clientString;
        }

        /// <summary>
        /// If a piece fails to convert, the exception is rethrown after earlier properties have
        /// already been assigned, which can leave the instance half updated.
        /// </summary>
        public void setObject(string tempString)
        {
            int ct = 8;
            string[] strings = new string[ct];

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                strings = dtoEncryptDecrypt.stringDecryption(tempString, ct);
                CreateTs = StringUtil.ConvertToDateTime(strings[i++]);
                CreateUserId = strings[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(strings[i++]);
                LastUpdUserId = strings[i++];
                Module = strings[i++];
                OfficeId = strings[i++];
                // Convert.ToInt32 throws FormatException on an empty piece, so this value must
                // always be written by getString.
                Uid1 = Convert.ToInt32(strings[i++]);
                WorkStationId = strings[i++];
			}
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
