/*
 * Holds one routing record as a flat set of fields, with no logic beyond storing and returning
 * values. Each field can be reached two ways, through a C# property and through a matching get/set
 * method pair. Both read and write the same private field, so a value stored through one is
 * returned by the other. Nothing is checked, trimmed or converted on the way in or out, and
 * strings, including null, come back exactly as stored.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Only the parameterless constructor exists, so a new instance starts with every int at 0 and
    /// every string at null until a caller sets it.
    /// </summary>
    public class RoutingFlexDto
    {
        /// <summary>
        /// The R_UId property and the getR_UId/setR_UId pair all use this field, so setR_UId(5)
        /// followed by reading R_UId yields 5.
        /// </summary>
        private int r_UID;
        /// <summary>
        /// No range check is made on store, so zero and negative values are kept as given.
        /// </summary>
        private int seqNbr;
        /// <summary>
        /// The string fields have no initializer, so reading any of them before it is set returns
        /// null, not an empty string.
        /// </summary>
        private String r_Nbr;
        private String r_Seq;
        private String r_Dist_Seq;
        private string r_IdNbr_Seq;
        private string r_Dir_Seq;
        /// <summary>
        /// Held as text rather than a number, so no parsing or unit handling happens here. A stored
        /// value such as "12.5" is returned unchanged, and a caller that needs arithmetic must
        /// parse it itself.
        /// </summary>
        private string totalDistance;
        private string lastUpdUserId;
        /// <summary>
        /// The property is named WarningMessages, while the method pair is
        /// getWarningMessage/setWarningMessage in the singular. All three use this one field, so
        /// the plain text stored through either name is what the other returns.
        /// </summary>
        private string warningMessages;
        private string bridges;
        private string r_Status;
        private string r_Reason;

        private AppLogger logger = new AppLogger(typeof(RoutingFlexDto));

        /// <summary>
        /// Sets nothing, so the language defaults apply: for example, a fresh instance reports
        /// SeqNbr 0 and Bridges null.
        /// </summary>
        public RoutingFlexDto()
        {
        }

        /// <summary>
        /// The property and the method pair that follow are interchangeable views of r_UID. Callers
        /// may use either style without the two getting out of step.
        /// </summary>
        public int R_UId
        {
            get
            {
                return this.r_UID;
            }
            set
            {
                this.r_UID = value;
            }
        }

        public int getR_UId()
        {
            return this.r_UID;
        }

        public void setR_UId(int value)
        {
            this.r_UID = value;
        }

        public int SeqNbr
        {
            get
            {
                return this.seqNbr;
            }
            set
            {
                this.seqNbr = value;
            }
        }

        public int getSeqNbr()
        {
            return this.seqNbr;
        }

        public void setSeqNbr(int value)
        {
            this.seqNbr = value;
        }

        public String R_Nbr
        {
            get
            {
                return this.r_Nbr;
            }
            set
            {
                this.r_Nbr = value;
            }
        }

        public String getR_Nbr()
        {
            return this.r_Nbr;
        }

        public void setR_Nbr(String value)
        {
            this.r_Nbr = value;
        }

        public String R_Seq
        {
            get
            {
                return this.r_Seq;
            }
            set
            {
                this.r_Seq = value;
            }
        }

        public String getR_Seq()
        {
            return this.r_Seq;
        }

        public void setR_Seq(String value)
        {
            this.r_Seq = value;
        }

        public String R_Dist_Seq
        {
            get
            {
                return this.r_Dist_Seq;
            }
            set
            {
                this.r_Dist_Seq = value;
            }
        }

        public String getR_Dist_Seq()
        {
            return this.r_Dist_Seq;
        }

        public void setR_Dist_Seq(String value)
        {
            this.r_Dist_Seq = value;
        }

        public string R_IdNbr_Seq
        {
            get
            {
                return r_IdNbr_Seq;
            }
            set
            {
                r_IdNbr_Seq = value;
            }
        }

        public string getR_IdNbr_Seq()
        {
            return r_IdNbr_Seq;
        }

        public void setR_IdNbr_Seq(string value)
        {
            r_IdNbr_Seq = value;
        }

        public string R_Dir_Seq
        {
            get
            {
                return r_Dir_Seq;
            }
            set
            {
                r_Dir_Seq = value;
            }
        }

        public string getR_Dir_Seq()
        {
            return r_Dir_Seq;
        }

        public void setR_Dir_Seq(string value)
        {
            r_Dir_Seq = value;
        }

        public string TotalDistance
        {
            get
            {
                return totalDistance;
            }
            set
            {
                totalDistance = value;
            }
        }

        public string getTotalDistance()
        {
            return totalDistance;
        }

        public void setTotalDistance(string value)
        {
            totalDistance = value;
        }

        public string LastUpdUserId
        {
            get
            {
                return lastUpdUserId;
            }
            set
            {
                lastUpdUserId = value;
            }
        }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }

        public string WarningMessages
        {
            get
            {
                return warningMessages;
            }
            set
            {
                warningMessages = value;
            }
        }

        /// <summary>
        /// The name is singular, but it returns the same warningMessages field as the
        /// WarningMessages property.
        /// </summary>
        public string getWarningMessage()
        {
            return warningMessages;
        }

        public void setWarningMessage(string value)
        {
            warningMessages = value;
        }

        public String Bridges
        {
            get
            {
                return bridges;
            }
            set
            {
                bridges = value;
            }
        }

        public String getBridges()
        {
            return bridges;
        }

        public void setBridges(String value)
        {
            bridges = value;
        }

        /// <summary>
        /// The upper-case property name still uses the r_Status field, which getR_STATUS and
        /// setR_STATUS also read and write.
        /// </summary>
        public String R_STATUS
        {
            get
            {
                return r_Status;
            }
            set
            {
                r_Status = value;
            }
        }

        public String getR_STATUS()
        {
            return r_Status;
        }

        public void setR_STATUS(String value)
        {
            r_Status = value;
        }

        /// <summary>
        /// Uses r_Reason, which it shares with getR_REASON and setR_REASON. A null stored here
        /// stays null.
        /// </summary>
        public String R_REASON
        {
            get
            {
                return r_Reason;
            }
            set
            {
                r_Reason = value;
            }
        }

        public String getR_REASON()
        {
            return r_Reason;
        }

        public void setR_REASON(String value)
        {
            r_Reason = value;
        }
    }
}
