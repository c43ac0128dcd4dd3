/*
 * Serializable subclass of ReconcileCashDrawerVO that adds no members of its own.
 */
using System;
using Utility.Core.Vo;

namespace Utility.Standard.Vo.Enterprise
{
    [Serializable]
    public class ReconcileCashDrawerModel : ReconcileCashDrawerVO
    {
        public ReconcileCashDrawerModel()
        {
        }
    }
}
