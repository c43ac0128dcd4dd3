/*
 * Pairs a list of ExceptionVo entries with the session context in serialized string form; the list
 * stays null until assigned.
 */
using System.Collections.Generic;

namespace GenUtil.Dto.vo
{
    public class ExceptionLogDetailVo
    {
        private List<ExceptionVo> _exceptionVos;
        private string _sessionContextSerialized;

        public List<ExceptionVo> ExceptionVos
        {
            get { return _exceptionVos; }
            set { _exceptionVos = value; }
        }

        public string SessionContextSerialized
        {
            get { return _sessionContextSerialized; }
            set { _sessionContextSerialized = value; }
        }
    }
}
