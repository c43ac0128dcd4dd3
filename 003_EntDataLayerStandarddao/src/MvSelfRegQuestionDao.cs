/*
 * Reads self-registration questions, either all of them or one by question id. It also inserts
 * user answers and lists questions with answers for a self-registration id.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface MvSelfRegQuestionDao
    {
        List<MvSelfRegQuestionDto> getMvSelfRegQuestionDao();
        MvSelfRegQuestionDto getMvSelfRegQuestionDaoByQuesId(int Quesid);
        /// <summary>
        /// Takes a raw SQL string and a parameter dictionary from the caller, so the query text is
        /// built outside this contract.
        /// </summary>
        Utility.Standard.Vo.Enterprise.MvSelfRegQuestionDtoVO getMvSelfRegUserAnswerDto(string Sql, Dictionary<string, object> AnsPara);
        void insertMvSelfRegUserAnswerDto(MvSelfRegUserAnswerDto mvSelfRegUserAnswerDto);
        List<Utility.Standard.Vo.Enterprise.SelfRegQuestionVO> getMvSelfregQuestionAnswerById(int SelfRegId);
    }
}
