using System;

namespace Utility.Standard.Dto.FTAX
{
    /// <summary>
    /// The link of a comment to a fuel-tax licence, location, return or amendment.
    /// </summary>
    [Serializable]
    public class McsCommentRelFtaxDto
    {
        public int CommentNbr { get; set; }

        public int AccountNbr { get; set; }

        public int LocNbr { get; set; }

        public int LocExpCcyy { get; set; }

        public int LocExpMM { get; set; }

        public int SupNbr { get; set; }

        public int ReturnYear { get; set; }

        public int ReturnQtr { get; set; }

        public string FuelType { get; set; }

        public int AmendNbr { get; set; }

        public string CommentType { get; set; }

        public string ApplicationType { get; set; }

        public DateTime CommentExpDt { get; set; }

        public string WorkStationId { get; set; }

        public DateTime LastUpdTs { get; set; }

        public string LastUpdUserid { get; set; }

        public string OfficeId { get; set; }

        public int getCommentNbr()
        {
            return CommentNbr;
        }

        public DateTime getLastUpdTs()
        {
            return LastUpdTs;
        }

        public string getLastUpdUserid()
        {
            return LastUpdUserid;
        }

        public void setLastUpdTs(DateTime value)
        {
            LastUpdTs = value;
        }

        public void setLastUpdUserid(string value)
        {
            LastUpdUserid = value;
        }
    }
}
