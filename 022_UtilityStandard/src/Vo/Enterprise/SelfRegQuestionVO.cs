/*
 * Carries one self-registration question: its id and text, how many inputs it takes, the expected
 * and the user's answers in five fixed slots each, the answer data type, and a match flag that
 * callers set.
 */
namespace Utility.Standard.Vo.Enterprise
{
    using System;

    public class SelfRegQuestionVO
    {
        public string ActualAnswer1 { get; set; }

        public string ActualAnswer2 { get; set; }

        public string ActualAnswer3 { get; set; }

        public string ActualAnswer4 { get; set; }

        public string ActualAnswer5 { get; set; }

        public AnswerDataType DataType { get; set; }

        /// <summary>
        /// Maps a one-letter code to an AnswerDataType, case-sensitively. "D" gives Date and "T"
        /// gives DateTime, while "d", an empty string or null match no case and throw
        /// InvalidOperationException naming the code.
        /// </summary>
        public static AnswerDataType GetAnswerDataType(string dataType)
        {
            switch (dataType)
            {
                case "S":
                    return AnswerDataType.String;

                case "N":
                    return AnswerDataType.Number;

                case "D":
                    return AnswerDataType.Date;

                case "T":
                    return AnswerDataType.DateTime;

                case "E":
                    return AnswerDataType.Email;
            }
            throw new InvalidOperationException("Invalid datatype :" + dataType);
        }

        public bool IsBothMatch { get; set; }

        public int NoOfInput { get; set; }

        public int QuestionID { get; set; }

        public string QuestionDesc { get; set; }

        public string UserAnswer1 { get; set; }

        public string UserAnswer2 { get; set; }

        public string UserAnswer3 { get; set; }

        public string UserAnswer4 { get; set; }

        public string UserAnswer5 { get; set; }
    }
}
