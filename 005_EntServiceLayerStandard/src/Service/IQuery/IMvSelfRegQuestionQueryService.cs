/*
 * Declares reads of self-registration questions and answers. getMvSelfRegQuestionDtos is
 * overloaded: with no argument it returns a list, and with an integer ID it returns one DTO.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMvSelfRegQuestionQueryService
    {
        List<MvSelfRegQuestionDto> getMvSelfRegQuestionDtos();
        MvSelfRegQuestionDto getMvSelfRegQuestionDtos(int QuesId);
        /// <summary>
        /// The caller passes the SQL text and its named parameter values separately, the values in
        /// the dictionary.
        /// </summary>
        MvSelfRegQuestionDtoVO getMvSelfRegUserAnswerDto(string Sql, Dictionary<string, object> AnsPara);
        List<SelfRegQuestionVO> getMvSelfregQuestionAnswerById(int SelfRegId);
    }
}
