/*
 * Holds one note passed between users: text and DateTime timestamps, sender, recipient, return
 * user, status, urgency, text, target account and last-update details. Each value lives in one
 * private field that is exposed through a property and a get/set method pair, and seven fields
 * also have an upper-case alias property, so all of these names read and write the same storage.
 * toString builds a short readable summary of five fields. No member validates or converts
 * anything.
 */
using System;
using System.Text;

namespace Utility.Standard.Dto.IRP
{
[Serializable]
        public class NotesDto
        {
            /// <summary>
            /// Text form of the note timestamp. It is stored apart from noteTsDt below and nothing
            /// keeps the two in step, so setting one leaves the other unchanged.
            /// </summary>
            private string noteTs;
            public string NoteTs
            {
                get { return noteTs; }
                set { noteTs = value; }
            }

            public string getNoteTs()
            {
                return this.noteTs;
            }

            public void setNoteTs(string timestamp)
            {
                this.noteTs = timestamp;
            }

            /// <summary>
            /// DateTime form of the note timestamp, which stays DateTime.MinValue until set.
            /// </summary>
            private DateTime noteTsDt;
            public DateTime NoteTsDt
            {
                get { return noteTsDt; }
                set { noteTsDt = value; }
            }

            public DateTime getNoteTsDt()
            {
                return this.noteTsDt;
            }

            public void setNoteTsDt(DateTime noteTsDt)
            {
                this.noteTsDt = noteTsDt;
            }


            /// <summary>
            /// userId, toUser, fromUser and returnUser are independent strings, and no member
            /// checks them or links them to each other.
            /// </summary>
            private string userId;
            public string UserId
            {
                get { return userId; }
                set { userId = value; }
            }

            public string getUserId()
            {
                return this.userId;
            }

            public void setUserId(string UserId)
            {
                this.userId = UserId;
            }

            private string toUser;
            public string ToUser
            {
                get { return toUser; }
                set { toUser = value; }
            }

            public string getToUser()
            {
                return this.toUser;
            }

            public void setToUser(string ToUser)
            {
                this.toUser = ToUser;
            }

            private string fromUser;
            public string FromUser
            {
                get { return fromUser; }
                set { fromUser = value; }
            }

            public string getFromUser()
            {
                return this.fromUser;
            }

            public void setFromUser(string val)
            {
                this.fromUser = val;
            }

            private string noteRefNum;
            public string NoteRefNum
            {
                get { return noteRefNum; }
                set { noteRefNum = value; }
            }

            public string getNoteRefNum()
            {
                return this.noteRefNum;
            }

            public void setNoteRefNum(string NoteRefNum)
            {
                this.noteRefNum = NoteRefNum;
            }

            /// <summary>
            /// urgencyFlag and noteStatus are plain strings that accept any value. URGENCY_F and
            /// NOTE_STATUS below are aliases for them.
            /// </summary>
            private string urgencyFlag;
            public string UrgencyFlag
            {
                get { return urgencyFlag; }
                set { urgencyFlag = value; }
            }

            public string getUrgencyFlag()
            {
                return this.urgencyFlag;
            }

            public void setUrgencyFlag(string c)
            {
                this.urgencyFlag = c;
            }

            private string noteStatus;
            public string NoteStatus
            {
                get { return noteStatus; }
                set { noteStatus = value; }
            }

            public string getNoteStatus()
            {
                return this.noteStatus;
            }

            public void setNoteStatus(string c)
            {
                this.noteStatus = c;
            }

            private string noteTxt;
            public string NoteTxt
            {
                get { return noteTxt; }
                set { noteTxt = value; }
            }

            public string getNoteTxt()
            {
                return this.noteTxt;
            }

            public void setNoteTxt(string NoteTxt)
            {
                this.noteTxt = NoteTxt;
            }

            /// <summary>
            /// Stays DateTime.MinValue until set and has no upper-case alias.
            /// </summary>
            private DateTime noteReadTs;
            public DateTime NoteReadTs
            {
                get { return noteReadTs; }
                set { noteReadTs = value; }
            }

            public DateTime getNoteReadTs()
            {
                return this.noteReadTs;
            }

            public void setNoteReadTs(DateTime timestamp)
            {
                this.noteReadTs = timestamp;
            }

            private string returnUser;
            public string ReturnUser
            {
                get { return returnUser; }
                set { returnUser = value; }
            }

            public string getReturnUser()
            {
                return this.returnUser;
            }

            public void setReturnUser(string ReturnUser)
            {
                this.returnUser = ReturnUser;
            }

            /// <summary>
            /// Integer account number carried on the note, 0 until set.
            /// </summary>
            private int toAccountNo;
            public int ToAccountNo
            {
                get { return toAccountNo; }
                set { toAccountNo = value; }
            }

            public int getToAccountNo()
            {
                return this.toAccountNo;
            }

            public void setToAccountNo(int i)
            {
                this.toAccountNo = i;
            }

            /// <summary>
            /// Last-update timestamp and user for the note. Nothing in the class fills them; only
            /// callers do.
            /// </summary>
            private DateTime lastUpdTs;
            public DateTime LastUpdTs
            {
                get { return lastUpdTs; }
                set { lastUpdTs = value; }
            }

            public DateTime getLastUpdTs()
            {
                return this.lastUpdTs;
            }

            public void setLastUpdTs(DateTime timestamp)
            {
                this.lastUpdTs = timestamp;
            }

            private string lastUpdUserId;
            public string LastUpdUserId
            {
                get { return lastUpdUserId; }
                set { lastUpdUserId = value; }
            }

            public string getLastUpdUserId()
            {
                return this.lastUpdUserId;
            }

            public void setLastUpdUserId(string LastUpdUserId)
            {
                this.lastUpdUserId = LastUpdUserId;
            }

            /// <summary>
            /// Kept as a string, so no counting or parsing happens here.
            /// </summary>
            private string newNoteCount;
            public string NewNoteCount
            {
                get { return newNoteCount; }
                set { newNoteCount = value; }
            }

            public string getNewNoteCount()
            {
                return this.newNoteCount;
            }

            public void setNewNoteCount(string NewNoteCount)
            {
                this.newNoteCount = NewNoteCount;
            }

            /// <summary>
            /// Reachable only through getAppTypeInd and setAppTypeInd. It has no property, so code
            /// that reads properties such as NoteTs or the upper-case aliases does not see it.
            /// </summary>
            private string AppTypeIND;

            public string getAppTypeInd() 
            {
                return this.AppTypeIND;
            }
            public void setAppTypeInd(string appTypeInd) 
            {
                this.AppTypeIND = appTypeInd;
            }

            /// <summary>
            /// An ordinary method rather than an override of ToString, so it runs only when called
            /// by this name. It starts with "User:" and appends five numbered lines, one per field.
            /// StringBuilder.Append skips a null string, so a null field shows as empty brackets;
            /// for example, userId "u1" with a null noteTxt gives "User:\n 1. User ID = [u1]\n 2.
            /// Note Text = []" followed by the other three lines.
            /// </summary>
            public string toString()
            {
                StringBuilder s = new StringBuilder("User:");
                s.Append("\n 1. User ID = [");
                s.Append(this.userId);
                s.Append("]");

                s.Append("\n 2. Note Text = [");
                s.Append(this.noteTxt);
                s.Append("]");

                s.Append("\n 3. Urgency Flag = [");
                s.Append(this.urgencyFlag);
                s.Append("]");

                s.Append("\n 4.Note To = [");
                s.Append(this.toUser);
                s.Append("]");

                s.Append("\n 5.Note From = [");
                s.Append(this.fromUser);
                s.Append("]");
                return s.ToString();
            }

            #region Upper case Properties
            /// <summary>
            /// Upper-case aliases over the same fields as NoteTs, FromUser, UrgencyFlag,
            /// ReturnUser, NoteTxt, ToUser and NoteStatus, so a write through either name changes
            /// both. Only these seven fields have an alias.
            /// </summary>
            public string NOTE_TS
            {
                get
                {
                    return noteTs;
                }
                set
                {
                    noteTs = value;
                }
            }

            public string FROM_USER
            {
                get
                {
                    return fromUser;
                }
                set
                {
                    fromUser = value;
                }
            }
            public string URGENCY_F
            {
                get
                {
                    return urgencyFlag;
                }
                set
                {
                    urgencyFlag = value;
                }
            }
            public string RETURN_USER
            {
                get
                {
                    return returnUser;
                }
                set
                {
                    returnUser = value;
                }
            }

            public string NOTE_TXT
            {
                get
                {
                    return noteTxt;
                }
                set
                {
                    noteTxt = value;
                }
            }

            public string TO_USER
            {
                get
                {
                    return toUser;
                }
                set
                {
                    toUser = value;
                }
            }

            public string NOTE_STATUS
            {
                get
                {
                    return noteStatus;
                }
                set
                {
                    noteStatus = value;
                }
            }

            #endregion
        }
}
