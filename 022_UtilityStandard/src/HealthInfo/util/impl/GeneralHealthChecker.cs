/*
 * Wraps any parameterless delegate as a health check. The check passes when the delegate returns
 * normally and fails when it throws, with the exception message in the label.
 */
using System;
using Utility.Standard.HealthInfo.vo;


namespace Utility.Standard.HealthInfo.util.impl
{
    public class GeneralHealthChecker : IHealthCheckerDefinition
    {
        public delegate void DelegateToCheck();
        private readonly DelegateToCheck _delegateToCheck;
        private readonly string _name = null;


        public GeneralHealthChecker(DelegateToCheck delegateToCheck, string name)
        {
            _delegateToCheck = delegateToCheck;
            _name = name;
        }

        public HealthCheckerOutputVO check()
        {
            HealthCheckerOutputVO vo = new HealthCheckerOutputVO();

            vo.Name = _name;
            try
            {
                // A null delegate throws NullReferenceException here, and the catch turns that
                // into Status -1.
                _delegateToCheck();
                vo.Status = 0;
                // The success label is the same fixed text for every delegate.
                vo.Label = "DB check fine";
            }
            catch (Exception exp)
            {
                vo.Status = -1;
                vo.Label = "ERROR:" + exp.Message;
            }

            return vo;
        }
    }
}
