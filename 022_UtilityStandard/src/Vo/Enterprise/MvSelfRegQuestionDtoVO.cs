/*
 * Adds five answer strings to MvSelfRegQuestionDto and provides a copy constructor that duplicates
 * both the base data and the answers.
 */
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Vo.Enterprise
{
    public class MvSelfRegQuestionDtoVO : MvSelfRegQuestionDto
    {

        /// <summary>
        /// Declaring the copy constructor removes the implicit parameterless one, so this empty
        /// constructor keeps plain construction available.
        /// </summary>
        public MvSelfRegQuestionDtoVO()
        {
        }

        /// <summary>
        /// The base copy constructor copies inherited members first, then the five answers are
        /// assigned. Strings are immutable, so the two instances can share them.
        /// </summary>
        public MvSelfRegQuestionDtoVO(MvSelfRegQuestionDtoVO mvSelfRegQuestionDtoVO) : base(mvSelfRegQuestionDtoVO)
        {
            UserAnswer1 = mvSelfRegQuestionDtoVO.UserAnswer1;
            UserAnswer2 = mvSelfRegQuestionDtoVO.UserAnswer2;
            UserAnswer3 = mvSelfRegQuestionDtoVO.UserAnswer3;
            UserAnswer4 = mvSelfRegQuestionDtoVO.UserAnswer4;
            UserAnswer5 = mvSelfRegQuestionDtoVO.UserAnswer5;
        }
        public string UserAnswer1 { get; set; }

        public string UserAnswer2 { get; set; }

        public string UserAnswer3 { get; set; }

        public string UserAnswer4 { get; set; }

        public string UserAnswer5 { get; set; }

    }
}
