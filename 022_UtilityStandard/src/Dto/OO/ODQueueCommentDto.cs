/*
 * Holds one comment tied to a queue ID and converts it to and from a single text string. Each
 * value sits in a private field behind both a property and a get/set method pair. getString
 * encrypts ten of the values one by one with DtoEncryptDecrypt and joins them with "##". setObject
 * passes such a string back to DtoEncryptDecrypt and assigns the ten results in the same order, so
 * the two methods must change together. QueueID is not in the string and keeps whatever value the
 * receiving object already has.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    [Serializable()]
    public class ODQueueCommentDto
    {
        /// <summary>
        /// Each instance creates its own AppLogger, used only for the debug and fatal messages in
        /// getString and setObject.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODQueueCommentDto));
        
        /// <summary>
        /// No field has an initializer: strings start null, ints at 0 and dates at
        /// DateTime.MinValue, which getString writes as an empty entry.
        /// </summary>
        private int queueCommentNo;
        private int queueID;
        private String commentType;
        private String text;
        private String altIndexType;
        private int alternativeIndex;
        private DateTime createTS;
        private String createUserId;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private String workStationId;
      
        public int QueueCommentNo
        {
            get
            {
                return queueCommentNo;
            }
            set
            {
                queueCommentNo = value;
            }
        }

        public int getQueueCommentNo()
        {
            return queueCommentNo;
        }

        public void setQueueCommentNo(int value)
        {
            queueCommentNo = value;
        }
        public int QueueID
        {
            get
            {
                return queueID;
            }
            set
            {
                queueID = value;
            }
        }

        public int getQueueID()
        {
            return queueID;
        }

        public void setQueueID(int value)
        {
            queueID = value;
        }
        public String CommentType
        {
            get
            {
                return commentType;
            }
            set
            {
                commentType = value;
            }
        }

        public String getCommentType()
        {
            return commentType;
        }

        public void setCommentType(String value)
        {
            commentType = value;
        }
        public String Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        public String getText()
        {
            return text;
        }

        public void setText(String value)
        {
            text = value;
        }
        public String AltIndexType
        {
            get
            {
                return altIndexType;
            }
            set
            {
                altIndexType = value;
            }
        }

        public String getAltIndexType()
        {
            return altIndexType;
        }

        public void setAltIndexType(String value)
        {
            altIndexType = value;
        }
        public int AlternativeIndex
        {
            get
            {
                return alternativeIndex;
            }
            set
            {
                alternativeIndex = value;
            }
        }

        public int getAlternativeIndex()
        {
            return alternativeIndex;
        }

        public void setAlternativeIndex(int value)
        {
            alternativeIndex = value;
        }
        public DateTime CreateTS
        {
            get
            {
                return createTS;
            }
            set
            {
                createTS = value;
            }
        }

        public DateTime getCreateTS()
        {
            return createTS;
        }

        public void setCreateTS(DateTime value)
        {
            createTS = value;
        }
        public String CreateUserId
        {
            get
            {
                return createUserId;
            }
            set
            {
                createUserId = value;
            }
        }

        public String getCreateUserId()
        {
            return createUserId;
        }

        public void setCreateUserId(String value)
        {
            createUserId = value;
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

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }
        public String LastUpdUserId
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

        public String getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(String value)
        {
            lastUpdUserId = value;
        }
      
        public String WorkStationId
        {
            get
            {
                return workStationId;
            }
            set
            {
                workStationId = value;
            }
        }

        public String getWorkStationId()
        {
            return workStationId;
        }

        public void setWorkStationId(String value)
        {
            workStationId = value;
        }
       
        /// <summary>
        /// Builds the string one field at a time: each value is turned into text, passed through
        /// stringEncryption and followed by "##", so the result also ends with "##". The order is
        /// QueueCommentNo, CommentType, Text, AltIndexType, AlternativeIndex, WorkStationId,
        /// CreateUserId, CreateTS, LastUpdTs, LastUpdUserId.
        /// </summary>
        public string getString()
        {
            string s = "";
            // A fresh DtoEncryptDecrypt is made on each call, and the same instance handles every
            // field.
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - ODQueueCommentDto.getString()");
            try
            {
                // Ints become their decimal text before encryption; for example, QueueCommentNo 12
                // is encrypted as "12".
                s = encDec.stringEncryption(getQueueCommentNo().ToString()) + "##";
                // CommentType, Text and AltIndexType call ToString on the string itself, so a null
                // in any of them raises NullReferenceException, which the catch block logs and
                // rethrows.
                s += encDec.stringEncryption(getCommentType().ToString()) + "##";
                s += encDec.stringEncryption(getText().ToString()) + "##";
                s += encDec.stringEncryption(getAltIndexType().ToString()) + "##";
                s += encDec.stringEncryption(getAlternativeIndex().ToString()) + "##";
                // Convert.ToString on a string returns it unchanged, so a null WorkStationId
                // reaches stringEncryption as null instead of failing here.
                s += encDec.stringEncryption(Convert.ToString(getWorkStationId())) + "##";
                // The two user ids are the only strings checked for null: null becomes "" and any
                // other value is trimmed, so " abc " is written as "abc".
                s += encDec.stringEncryption(((Object)getCreateUserId()) == null ? "" : getCreateUserId().Trim()) + "##";
                // DateTime.MinValue is written as "" so that setObject can turn it back into
                // MinValue. Any other date goes through Convert.ToString, which uses the current
                // culture's general format and keeps whole seconds only.
                s += encDec.stringEncryption(getCreateTS() == DateTime.MinValue ? "" : Convert.ToString(getCreateTS())) + "##";
                s += encDec.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : Convert.ToString(getLastUpdTs())) + "##";
                s += encDec.stringEncryption(((Object)getLastUpdUserId()) == null ? "" : getLastUpdUserId().Trim()) + "##";
            }
            catch (Exception Exp)
            {
                // Any failure is logged as fatal with its message and then rethrown, so the caller
                // never receives a partly built string.
                logger.fatal("Exception - ODQueueCommentDto.getString() : " + Exp.Message, Exp);
                throw Exp;
            }
            logger.debug("end - ODQueueCommentDto.getString()");
            return s;
        }
  
        /// <summary>
        /// Reverses getString: stringDecryption receives the whole string and the expected count,
        /// and the returned entries are assigned by fixed index in getString's order.
        /// </summary>
        public void setObject(string addString)
        {
            // total has to equal the number of fields getString writes; adding a field means
            // raising it and appending the field at the same position on both sides.
            int total = 10;
            String[] param = new String[total];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - ODQueueCommentDto.setObject()");
            try
            {
                param = encDec.stringDecryption(addString,total);
                // Convert.ToInt32 treats a null entry as 0 but throws FormatException on "" or
                // non-numeric text. Setters that already ran before such a failure keep their new
                // values.
                setQueueCommentNo(Convert.ToInt32(param[0]));
                setCommentType(Convert.ToString(param[1]));
                setText(Convert.ToString(param[2]));
                setAltIndexType(Convert.ToString(param[3]));
                setAlternativeIndex(Convert.ToInt32(param[4]));
                setWorkStationId(Convert.ToString(param[5]));
                // Assigned without conversion, so a user id that was null when written comes back
                // as "", not null.
                setCreateUserId(param[6]);
                // An empty entry restores DateTime.MinValue. Other text is parsed by
                // Convert.ToDateTime under the current culture, so a string written under a
                // different culture may parse to another date or throw.
                setCreateTS(param[7] == "" ? DateTime.MinValue : Convert.ToDateTime(param[7]));
                setLastUpdTs(param[8] == "" ? DateTime.MinValue : Convert.ToDateTime(param[8]));
                setLastUpdUserId(param[9]);
            }
            catch (Exception Exp)
            {
                // A decryption or parse failure is logged as fatal and rethrown to the caller.
                logger.fatal("Exception - ODQueueCommentDto.setObject() : " + Exp.Message, Exp);
                throw Exp;
            }
            logger.debug("End - ODQueueCommentDto.setObject()");
        }
    }
}
