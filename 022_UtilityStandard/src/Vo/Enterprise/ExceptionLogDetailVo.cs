/*
 * Holds a list of ExceptionVo objects and a serialized session context string. Both are plain
 * get/set properties, with no validation and no copying.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise {
    public class ExceptionLogDetailVo {
        private List<ExceptionVo> _exceptionVos;
        private string _sessionContextSerialized;

        /// <summary>
        /// The setter stores the caller's list reference, so later changes to that list show
        /// through this property. Null is stored and returned as is.
        /// </summary>
        public List<ExceptionVo> ExceptionVos {
            get {
                return this._exceptionVos;
            }

            set {
                this._exceptionVos = value;
            }
        }

        public string SessionContextSerialized {
            get {
                return this._sessionContextSerialized;
            }

            set {
                this._sessionContextSerialized = value;
            }
        }
    }
}
