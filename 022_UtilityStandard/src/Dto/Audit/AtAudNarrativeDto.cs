/*
 * Holds one audit narrative entry: an audit id, two header strings, a description and a
 * last-update stamp, each behind a plain get/set property. The class has no serialization of its
 * own, and the copy constructor duplicates an entry field by field.
 */
using System;

namespace Utility.Standard.Dto.Audit
{
    public class AtAudNarrativeDto
    {
        private int audId;
        private string narrativeHdr;
        private string narrativeHdrF;
        private string narrativeDesc;
        /// <summary>
        /// Stays at DateTime.MinValue until set.
        /// </summary>
        private DateTime lastUpdTs;
        private string lastUpdUserId;


        #region Constructors

        public AtAudNarrativeDto()
        {
        }

        /// <summary>
        /// Unlike the detail record's copy constructor, this one reads the source through its
        /// public properties rather than its fields. A null argument throws NullReferenceException.
        /// </summary>
        public AtAudNarrativeDto(AtAudNarrativeDto atAudNarrativeDto)
        {
            audId = atAudNarrativeDto.AudId;
            narrativeHdr = atAudNarrativeDto.NarrativeHdr;
            narrativeHdrF = atAudNarrativeDto.NarrativeHdrF;
            narrativeDesc = atAudNarrativeDto.NarrativeDesc;
            lastUpdTs = atAudNarrativeDto.LastUpdTs;
            lastUpdUserId = atAudNarrativeDto.LastUpdUserId;
        }


        #endregion

        #region Accessor Functions

        public int AudId
        {
            get { 
                return audId; 
            }
            set {
                audId = value;
            }
        }

        public string NarrativeHdr
        {
            get { 
                return narrativeHdr; 
            }
            set {
                narrativeHdr = value;
            }
        }

        public string NarrativeHdrF
        {
            get { 
                return narrativeHdrF; 
            }
            set {
                narrativeHdrF = value;
            }
        }

        public string NarrativeDesc
        {
            get { 
                return narrativeDesc; 
            }
            set {
                narrativeDesc = value;
            }
        }

        public DateTime LastUpdTs
        {
            get {
                return lastUpdTs; 
            }
            set {
                lastUpdTs = value;
            }
        }

        public string LastUpdUserId
        {
            get { 
                return lastUpdUserId; 
            }
            set {
                lastUpdUserId = value;
            }
        }

        #endregion
    }
}
