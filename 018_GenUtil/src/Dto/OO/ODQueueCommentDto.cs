/*
 * Holds one queue comment record and converts it to and from an encrypted string, using the same
 * scheme as ODPermitVehDto. Every field has both a property and a get/set method pair over one
 * backing field. getString encrypts ten values in a fixed order, each followed by
 * DtoMediator.DOUBLE_HASH. setObject decodes ten values with DtoEncryptDecrypt.stringDecryption
 * and assigns them by position. queueID is neither written by getString nor read by setObject, so
 * it does not survive the round trip and must be set separately.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO
{
    public class ODQueueCommentDto
    {
        /// <summary>
        /// Each instance creates its own AppLogger, which getString and setObject use for start and
        /// end debug lines and for fatal logging before they rethrow.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODQueueCommentDto));

        private int queueCommentNo;
        /// <summary>
        /// Not part of the encrypted string. After setObject on a new instance it stays 0 until
        /// assigned directly.
        /// </summary>
        private int queueID;
        private String commentType;
        private String text;
        private String altIndexType;
        private int alternativeIndex;
        /// <summary>
        /// createTS and lastUpdTs use DateTime.MinValue to mean no date. getString writes that as
        /// an empty string, and setObject reads an empty string back as MinValue.
        /// </summary>
        private DateTime createTS;
        private String createUserId;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private String workStationId;

        /// <summary>
        /// Every property here shares its backing field with the get/set method pair that follows
        /// it, and the serialization methods go through those methods.
        /// </summary>
        public int QueueCommentNo
        {
            get
            {
                return this.queueCommentNo;
            }
            set
            {
                this.queueCommentNo = value;
            }
        }

        public int getQueueCommentNo()
        {
            return this.queueCommentNo;
        }
        public void setQueueCommentNo(int value)
        {
            this.queueCommentNo = value;
        }

        public int QueueID
        {
            get
            {
                return this.queueID;
            }
            set
            {
                this.queueID = value;
            }
        }

        public int getQueueID()
        {
            return this.queueID;
        }
        public void setQueueID(int value)
        {
            this.queueID = value;
        }

        public String CommentType
        {
            get
            {
                return this.commentType;
            }
            set
            {
                this.commentType = value;
            }
        }

        public String getCommentType()
        {
            return this.commentType;
        }
        public void setCommentType(String value)
        {
            this.commentType = value;
        }

        public String Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        public String getText()
        {
            return this.text;
        }
        public void setText(String value)
        {
            this.text = value;
        }

        public String AltIndexType
        {
            get
            {
                return this.altIndexType;
            }
            set
            {
                this.altIndexType = value;
            }
        }

        public String getAltIndexType()
        {
            return this.altIndexType;
        }
        public void setAltIndexType(String value)
        {
            this.altIndexType = value;
        }

        public int AlternativeIndex
        {
            get
            {
                return this.alternativeIndex;
            }
            set
            {
                this.alternativeIndex = value;
            }
        }

        public int getAlternativeIndex()
        {
            return this.alternativeIndex;
        }
        public void setAlternativeIndex(int value)
        {
            this.alternativeIndex = value;
        }

        public DateTime CreateTS
        {
            get
            {
                return this.createTS;
            }
            set
            {
                this.createTS = value;
            }
        }

        public DateTime getCreateTS()
        {
            return this.createTS;
        }
        public void setCreateTS(DateTime value)
        {
            this.createTS = value;
        }

        public String CreateUserId
        {
            get
            {
                return this.createUserId;
            }
            set
            {
                this.createUserId = value;
            }
        }

        public String getCreateUserId()
        {
            return this.createUserId;
        }
        public void setCreateUserId(String value)
        {
            this.createUserId = value;
        }

        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public String LastUpdUserId
        {
            get
            {
                return this.lastUpdUserId;
            }
            set
            {
                this.lastUpdUserId = value;
            }
        }

        public String getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }
        public void setLastUpdUserId(String value)
        {
            this.lastUpdUserId = value;
        }

        public String WorkStationId
        {
            get
            {
                return this.workStationId;
            }
            set
            {
                this.workStationId = value;
            }
        }

        public String getWorkStationId()
        {
            return this.workStationId;
        }
        public void setWorkStationId(String value)
        {
            this.workStationId = value;
        }
        /// <summary>
        /// Writes queueCommentNo, commentType, text, altIndexType, alternativeIndex, workStationId,
        /// createUserId, createTS, lastUpdTs and lastUpdUserId, in that order. setObject reads
        /// indexes 0 to 9 in the same order, so any change must be made on both sides. The result
        /// ends with a trailing separator.
        /// </summary>
        public String getString()
        {
            String rtnString = "";
            DtoEncryptDecrypt encryp = new DtoEncryptDecrypt();
            logger.debug("start - ODQueueCommentDto.getString()");

            try
            {
                rtnString = encryp.stringEncryption(getQueueCommentNo().ToString()) + DtoMediator.DOUBLE_HASH;
                // commentType, text and altIndexType are called with .ToString() and must be
                // non-null. A null one throws NullReferenceException, which is logged as fatal and
                // rethrown, and no string is returned.
                rtnString = rtnString + encryp.stringEncryption(getCommentType().ToString()) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getText().ToString()) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getAltIndexType().ToString()) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getAlternativeIndex().ToString()) + DtoMediator.DOUBLE_HASH;
                // Convert.ToString(string) returns its argument unchanged, so a null workStationId
                // is not stopped here and reaches stringEncryption as null.
                rtnString = rtnString + encryp.stringEncryption(Convert.ToString(getWorkStationId())) + DtoMediator.DOUBLE_HASH;
                // createUserId and lastUpdUserId become an empty string when null and are trimmed
                // otherwise, so setObject gets them back without surrounding spaces.
                rtnString = rtnString + encryp.stringEncryption(getCreateUserId() == null ? "" : getCreateUserId().Trim()) + DtoMediator.DOUBLE_HASH;
                // Dates are formatted with the current culture's general pattern, which keeps
                // whole seconds only. setObject parses them with the current culture, so both ends
                // must share it, and fractional seconds are dropped.
                rtnString = rtnString + encryp.stringEncryption(getCreateTS() == DateTime.MinValue ? "" : Convert.ToString(getCreateTS())) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(getLastUpdTs())) + DtoMediator.DOUBLE_HASH;
                rtnString = rtnString + encryp.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + DtoMediator.DOUBLE_HASH;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - ODQueueCommentDto.getString() : " + ex.Message, ex);
                throw ex;
            }
            logger.debug("end - ODQueueCommentDto.getString()");
            return rtnString;
        }
        /// <summary>
        /// Restores the ten serialized fields from a string produced by getString. A decoding or
        /// conversion failure is logged and rethrown, and setters that already ran keep their new
        /// values.
        /// </summary>
        public void setObject(String addString)
        {
            int parameters = 10;
            String[] info = new String[parameters];
            DtoEncryptDecrypt encryp = new DtoEncryptDecrypt();
            logger.debug("start - ODQueueCommentDto.setObject()");
            try
            {
                info = encryp.stringDecryption(addString, parameters);
                setQueueCommentNo(Convert.ToInt32(info[0]));
                setCommentType(Convert.ToString(info[1]));
                setText(Convert.ToString(info[2]));
                setAltIndexType(Convert.ToString(info[3]));
                // Convert.ToInt32 throws FormatException on an empty or non-numeric entry and
                // OverflowException on a number outside the int range.
                setAlternativeIndex(Convert.ToInt32(info[4]));
                setWorkStationId(Convert.ToString(info[5]));  
                // createTS is set before createUserId, but the indexes follow getString's order:
                // index 6 is the user id and index 7 is the timestamp.
                setCreateTS(info[7] == "" ? DateTime.MinValue : Convert.ToDateTime(info[7]));
                setCreateUserId(info[6]);
                setLastUpdTs(info[8] == "" ? DateTime.MinValue : Convert.ToDateTime(info[8]));
                setLastUpdUserId(info[9]);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception - ODQueueCommentDto.setObject() : " + ex.Message, ex);
                throw ex;
            }
            logger.debug("End - ODQueueCommentDto.setObject()");
        }
    }
}
