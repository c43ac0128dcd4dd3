/*
 * Converts one bulk-transaction row between typed properties and a string of separately encrypted
 * fields. getString writes the 18 properties in a fixed column order, each trimmed, encrypted and
 * followed by DtoMediator.DOUBLE_HASH. setObject decrypts such a string into NUMBER_OF_FIELDS
 * parts and assigns them back in the same order through StringUtil converters. The two methods
 * share no state beyond the properties, so their only contract is that order and count.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// One row of MCS_ODOW_BULK_TRANSACTION: a permit (the destination) made by a bulk
    /// transaction from a source permit. getString/setObject give the '#'-delimited row image
    /// that the transaction log keeps and backs out from.
    /// </summary>
    [Serializable]
    public class McsOdowBulkTransactionDto
    {
        /// <summary>
        /// Must equal both the entries in getString's fields array and the reads in setObject; all
        /// three are 18, so a new column means changing all three together.
        /// </summary>
        private const int NUMBER_OF_FIELDS = 18;

        public int SourceAccountNbr { get; set; }
        public string SourcePermitCode { get; set; }
        public short SourcePermitYear { get; set; }
        public short SourcePermitMonth { get; set; }
        public int SourceSupSeqNbr { get; set; }
        public short SourceSupNbr { get; set; }
        public int AccountNbr { get; set; }
        public string PermitCode { get; set; }
        public short PermitYear { get; set; }
        public short PermitMonth { get; set; }
        public int SupSeqNbr { get; set; }
        public short SupNbr { get; set; }
        public string WorkStationId { get; set; }
        public DateTime CreateTS { get; set; }
        public string CreateUserId { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }
        public string OfficeId { get; set; }

        /// <summary>The fields in column order, each escaped and followed by "##".</summary>
        public string getString()
        {
            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();
            // Each entry's position is its column in the row string, so reordering here without
            // the same change in setObject puts values into the wrong properties. Dates go through
            // StringUtil.DateTimeToString even when they hold DateTime.MinValue; unlike the
            // restriction notice, nothing turns them into an empty field.
            string[] fields =
            {
                Convert.ToString(SourceAccountNbr), SourcePermitCode, Convert.ToString(SourcePermitYear),
                Convert.ToString(SourcePermitMonth), Convert.ToString(SourceSupSeqNbr), Convert.ToString(SourceSupNbr),
                Convert.ToString(AccountNbr), PermitCode, Convert.ToString(PermitYear), Convert.ToString(PermitMonth),
                Convert.ToString(SupSeqNbr), Convert.ToString(SupNbr), WorkStationId,
                StringUtil.DateTimeToString(CreateTS), CreateUserId, StringUtil.DateTimeToString(LastUpdTs),
                LastUpdUserId, OfficeId
            };
            string result = "";
            foreach (string field in fields)
            {
                // Null and empty text are written identically, and trimming means surrounding
                // spaces do not survive a round trip.
                result += encrypt.stringEncryption(field == null ? "" : field.Trim()) + DtoMediator.DOUBLE_HASH;
            }
            return result;
        }

        /// <summary>Reads back a string made by getString.</summary>
        public void setObject(string bulkTransactionString)
        {
            // The decryption is given the expected count, and field is then read from index 0
            // through 17.
            string[] field = new DtoEncryptDecrypt().stringDecryption(bulkTransactionString, NUMBER_OF_FIELDS);
            // i advances once per read, so the assignment order below is the column order.
            int i = 0;
            SourceAccountNbr = StringUtil.ConvertToInt(field[i++]);
            SourcePermitCode = field[i++];
            SourcePermitYear = StringUtil.ConvertToShort(field[i++]);
            SourcePermitMonth = StringUtil.ConvertToShort(field[i++]);
            SourceSupSeqNbr = StringUtil.ConvertToInt(field[i++]);
            SourceSupNbr = StringUtil.ConvertToShort(field[i++]);
            AccountNbr = StringUtil.ConvertToInt(field[i++]);
            PermitCode = field[i++];
            PermitYear = StringUtil.ConvertToShort(field[i++]);
            PermitMonth = StringUtil.ConvertToShort(field[i++]);
            SupSeqNbr = StringUtil.ConvertToInt(field[i++]);
            SupNbr = StringUtil.ConvertToShort(field[i++]);
            WorkStationId = field[i++];
            CreateTS = StringUtil.ConvertToDateTime(field[i++]);
            CreateUserId = field[i++];
            LastUpdTs = StringUtil.ConvertToDateTime(field[i++]);
            LastUpdUserId = field[i++];
            // OfficeId is the last column, matching the last entry of the fields array in
            // getString.
            OfficeId = field[i++];
        }
    }
}
