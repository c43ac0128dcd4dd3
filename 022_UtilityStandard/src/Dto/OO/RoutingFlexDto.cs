/*
 * Carries one routing record as plain mutable state: two integers and a set of strings, each held
 * in a private field. Every value is reachable both through a property and through a matching
 * get/set method pair, and both read and write the same field, so a value set through one is seen
 * through the other. Nothing is validated or converted on the way in or out, and there is no
 * required call order. A new instance starts with zero in the integer fields and null in every
 * string field.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    public class RoutingFlexDto
    {
        ///<summary>
        /// Default class constructor
        ///</summary>
	    public RoutingFlexDto() {}

        /// <summary>
        /// R_UId and SeqNbr are the only integer values here; every other value, including
        /// TotalDistance, is stored and returned as an uninterpreted string, so any numeric meaning
        /// must be parsed by the caller.
        /// </summary>
        public int R_UId { get { return r_UID; } set { r_UID = value; } }
        public int getR_UId() { return r_UID; }
        public void setR_UId(int value) { r_UID = value; }

        public int SeqNbr { get { return seqNbr; } set { seqNbr = value; } }
        public int getSeqNbr() { return seqNbr; }
        public void setSeqNbr(int value) { seqNbr = value; }

        public string R_Nbr { get { return r_Nbr; } set { r_Nbr = value; } }
        public string getR_Nbr() { return r_Nbr; }
        public void setR_Nbr(string value) { r_Nbr = value; }

        public string R_Seq { get { return r_Seq; } set { r_Seq = value; } }
        public string getR_Seq() { return r_Seq; }
        public void setR_Seq(string value) { r_Seq = value; }

        public string R_Dist_Seq { get { return r_Dist_Seq; } set { r_Dist_Seq = value; } }
        public string getR_Dist_Seq() { return r_Dist_Seq; }
        public void setR_Dist_Seq(string value) { r_Dist_Seq = value; }

        public string R_IdNbr_Seq { get { return r_IdNbr_Seq; } set { r_IdNbr_Seq = value; } }
        public string getR_IdNbr_Seq() { return r_IdNbr_Seq; }
        public void setR_IdNbr_Seq(string value) { r_IdNbr_Seq = value; }

        public string R_Dir_Seq { get { return r_Dir_Seq; } set { r_Dir_Seq = value; } }
        public string getR_Dir_Seq() { return r_Dir_Seq; }
        public void setR_Dir_Seq(string value) { r_Dir_Seq = value; }

        public string TotalDistance { get { return totalDistance; } set { totalDistance = value; } }
        public string getTotalDistance() { return totalDistance; }
        public void setTotalDistance(string value) { totalDistance = value; }

        public string LastUpdUserId { get { return lastUpdUserId; } set { lastUpdUserId = value; } }
        public string getLastUpdUserId() { return lastUpdUserId; }
        public void setLastUpdUserId(string value) { lastUpdUserId = value; }

        /// <summary>
        /// The method pair for this value is spelled in the singular, getWarningMessage and
        /// setWarningMessage, but it reads and writes the same warningMessages field as the
        /// WarningMessages property.
        /// </summary>
        public string WarningMessages { get { return warningMessages; } set { warningMessages = value; } }
        public string getWarningMessage() { return warningMessages; }
        public void setWarningMessage(string value) { warningMessages = value; }

        public string Bridges { get { return bridges; } set { bridges = value; } }
        public string getBridges() { return bridges; }
        public void setBridges(string value) { bridges = value; }

        /// <summary>
        /// R_STATUS and R_REASON are backed by r_Status and r_Reason, so the property names and the
        /// field names differ in case; search by both when tracing where these values are set.
        /// </summary>
        public string R_STATUS { get { return r_Status; } set { r_Status = value; } }
        public string getR_STATUS() { return r_Status; }
        public void setR_STATUS(string value) { r_Status = value; }

        public string R_REASON { get { return r_Reason; } set { r_Reason = value; } }
        public string getR_REASON() { return r_Reason; }
        public void setR_REASON(string value) { r_Reason = value; }

        #region Private Variables

        private int r_UID;
        private int seqNbr;
        private string r_Nbr;
        private string r_Seq;
        private string r_Dist_Seq;
        private string r_IdNbr_Seq;
        private string r_Dir_Seq;
        private string totalDistance;
        private string lastUpdUserId;
        private string warningMessages;
        private string bridges;

        private string r_Status;
        private string r_Reason;

        #endregion

        #region Logger Object

        private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(RoutingFlexDto));

        #endregion
    }
}
