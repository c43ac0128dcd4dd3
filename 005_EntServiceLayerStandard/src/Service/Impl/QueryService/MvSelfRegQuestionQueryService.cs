/*
 * Reads self-registration questions and answers through MvSelfRegQuestionDao: the full question
 * list, one question by id, a user's answers from caller-supplied SQL and parameters, and
 * question-answer pairs for one self-registration id. Each method logs entry, delegates once to
 * the DAO, logs exit and returns the DAO result unchanged. Any exception is logged at fatal level
 * without parameter values and rethrown as a new System.Exception whose InnerException is the
 * original. The only state is the injected DAO and a per-instance logger.
 */
using System;
using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvSelfRegQuestionQueryService : IMvSelfRegQuestionQueryService
    {
        private readonly MvSelfRegQuestionDao _mvSelfRegQuestionDao;
        private AppLogger logger = new AppLogger(typeof(MvSelfRegQuestionQueryService));

        public MvSelfRegQuestionQueryService(MvSelfRegQuestionDao mvSelfRegQuestionDao)
        {
            _mvSelfRegQuestionDao = mvSelfRegQuestionDao;
        }

        /// <summary>
        /// Parameterless overload that fetches the whole question list through the DAO's
        /// getMvSelfRegQuestionDao.
        /// </summary>
        public List<MvSelfRegQuestionDto> getMvSelfRegQuestionDtos()
        {
            logger.debug("Entering in MvSelfRegQuestionQueryService.getMvSelfRegQuestionDtos()");
            List<MvSelfRegQuestionDto> mvSelfRegQuestionDtos = null;
            try
            {
                mvSelfRegQuestionDtos = _mvSelfRegQuestionDao.getMvSelfRegQuestionDao();
            }
            catch (Exception ex)
            {
                logger.fatal(
                    "Exception in fetching MvSelfRegQuestionQueryService.getMvSelfRegQuestionDtos() " + ex.Message, ex);
                throw new Exception(
                    "Exception while MvSelfRegQuestionQueryService.getMvSelfRegQuestionDtos() from database." +
                    ex.Message, ex);
            }

            logger.debug("Ending MvSelfRegQuestionQueryService.getMvSelfRegQuestionDtos()");
            return mvSelfRegQuestionDtos;
        }

        /// <summary>
        /// Overload keyed on a question id; its log lines are word for word those of the
        /// parameterless overload, so the log cannot tell the two apart.
        /// </summary>
        public MvSelfRegQuestionDto getMvSelfRegQuestionDtos(int Quesid)
        {
            logger.debug("Entering in MvSelfRegQuestionQueryService.getMvSelfRegQuestionDtos()");
            MvSelfRegQuestionDto mvSelfRegQuestionDtos = null;
            try
            {
                mvSelfRegQuestionDtos = _mvSelfRegQuestionDao.getMvSelfRegQuestionDaoByQuesId(Quesid);
            }
            catch (Exception ex)
            {
                logger.fatal(
                    "Exception in fetching MvSelfRegQuestionQueryService.getMvSelfRegQuestionDtos() " + ex.Message, ex);
                throw new Exception(
                    "Exception while MvSelfRegQuestionQueryService.getMvSelfRegQuestionDtos() from database." +
                    ex.Message, ex);
            }

            logger.debug("Ending MvSelfRegQuestionQueryService.getMvSelfRegQuestionDtos()");
            return mvSelfRegQuestionDtos;
        }

        /// <summary>
        /// The SQL text and the AnsPara dictionary reach the DAO unchanged; nothing here builds,
        /// inspects or validates them, so the parameter names used in the SQL and the keys in
        /// AnsPara must be kept in step by the caller.
        /// </summary>
        public MvSelfRegQuestionDtoVO getMvSelfRegUserAnswerDto(string Sql, Dictionary<string, object> AnsPara)
        {
            logger.debug("Entering in MvSelfRegQuestionQueryService.getMvSelfRegUserAnswerDto()");
            string locationNm = string.Empty;
            MvSelfRegQuestionDtoVO mvSelfRegQuestionDtos = null;
            try
            {
                mvSelfRegQuestionDtos =
                    _mvSelfRegQuestionDao.getMvSelfRegUserAnswerDto(Sql, AnsPara);
            }
            catch (Exception ex)
            {
                logger.fatal(
                    "Exception in fetching MvSelfRegQuestionQueryService.getMvSelfRegUserAnswerDto() " + ex.Message,
                    ex);
                // The wrapped message is this text with the original message appended directly
                // after "database." with no separator.
                throw new Exception(
                    "Exception while MvSelfRegQuestionQueryService.getMvSelfRegUserAnswerDto() from database." +
                    ex.Message, ex);
            }

            logger.debug("Ending MvSelfRegQuestionQueryService.getMvSelfRegUserAnswerDto()");
            return mvSelfRegQuestionDtos;
        }

        /// <summary>
        /// Returns question-answer pairs for one self-registration id as SelfRegQuestionVO objects,
        /// exactly as the DAO builds them.
        /// </summary>
        public List<SelfRegQuestionVO> getMvSelfregQuestionAnswerById(int SelfRegId)
        {
            logger.debug("Entering in MvSelfRegQuestionQueryService.getMvSelfregQuestionAnswerById()");
            List<SelfRegQuestionVO> selfRegQuestion = null;
            try
            {
                selfRegQuestion =
                    _mvSelfRegQuestionDao.getMvSelfregQuestionAnswerById(SelfRegId);
            }
            catch (Exception ex)
            {
                logger.fatal(
                    "Exception in fetching MvSelfRegQuestionQueryService.getMvSelfregQuestionAnswerById() " +
                    ex.Message, ex);
                throw new Exception(
                    "Exception while MvSelfRegQuestionQueryService.getMvSelfregQuestionAnswerById() from database." +
                    ex.Message, ex);
            }

            logger.debug("Ending MvSelfRegQuestionQueryService.getMvSelfregQuestionAnswerById()");
            return selfRegQuestion;
        }
    }
}
