/*
 * Represents one self-registration question with up to five user-entered answers and five stored
 * answers. It is built either empty, for model binding, or by copying a SelfRegQuestionVO. The
 * expected answer type is kept as AnswerDataType: the constructor sets it by casting the VO's
 * value, and the static GetAnswerDataType turns a one-letter code into the same enum.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.SelfRegistration
{
    public class SelfRegQuestionVM
    {
        public SelfRegQuestionVM() { }

        /// <summary>
        /// Copies the description, all ten answers, the input count and the match flag from the VO;
        /// QuestionID is not among them, so it stays 0 unless set afterwards. A null argument
        /// throws NullReferenceException on the first read.
        /// </summary>
        public SelfRegQuestionVM(SelfRegQuestionVO selfRegQuestionVO)
        {

            QuestionDesc = selfRegQuestionVO.QuestionDesc;
            UserAnswer1 = selfRegQuestionVO.UserAnswer1;
            UserAnswer2 = selfRegQuestionVO.UserAnswer2;
            UserAnswer3 = selfRegQuestionVO.UserAnswer3;
            UserAnswer4 = selfRegQuestionVO.UserAnswer4;
            UserAnswer5 = selfRegQuestionVO.UserAnswer5;

            ActualAnswer1 = selfRegQuestionVO.ActualAnswer1;
            ActualAnswer2 = selfRegQuestionVO.ActualAnswer2;
            ActualAnswer3 = selfRegQuestionVO.ActualAnswer3;
            ActualAnswer4 = selfRegQuestionVO.ActualAnswer4;
            ActualAnswer5 = selfRegQuestionVO.ActualAnswer5;

            // An explicit enum cast does not check that the value is a defined AnswerDataType
            // member, unlike GetAnswerDataType below.
            DataType= (AnswerDataType)selfRegQuestionVO.DataType;
            NoOfInput = selfRegQuestionVO.NoOfInput;
            IsBothMatch = selfRegQuestionVO.IsBothMatch;
        }

        public int QuestionID { get; set; }

        public string QuestionDesc { get; set; }

        [cTextBoxMaxlength(50)]

        public string UserAnswer1 { get; set; }

        [cTextBoxMaxlength(45)]
        public string UserAnswer2 { get; set; }

        [cTextBoxMaxlength(45)]
        public string UserAnswer3 { get; set; }

        [cTextBoxMaxlength(45)]
        public string UserAnswer4 { get; set; }

        [cTextBoxMaxlength(45)]
        public string UserAnswer5 { get; set; }

        public string ActualAnswer1 { get; set; }

        public string ActualAnswer2 { get; set; }

        public string ActualAnswer3 { get; set; }
        public string ActualAnswer4 { get; set; }
        public string ActualAnswer5 { get; set; }

        public int NoOfInput { get; set; }
        public bool IsBothMatch { get; set; }

        public AnswerDataType DataType { get; set; }

        /// <summary>
        /// Matching is exact and case-sensitive: "N" gives Number, but "n" or null falls to the
        /// default and throws InvalidOperationException with the value in its message.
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
                default:
                    throw new InvalidOperationException("Invalid datatype :" + dataType);
            }
        }
    }
  }
