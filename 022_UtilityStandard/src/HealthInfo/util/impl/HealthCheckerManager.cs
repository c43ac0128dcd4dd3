/*
 * Runs a list of health checkers in order and collects one result per entry, so the output has the
 * same count and order as the input.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.HealthInfo.vo;


namespace Utility.Standard.HealthInfo.util.impl
{
    public class HealthCheckerManager
    {
        public List<HealthCheckerOutputVO> checkHealth(List<IHealthCheckerDefinition> inputs)
        {
            // Returns null, not an empty list, when the input is null.
            if (inputs == null)
                return null;
            List<HealthCheckerOutputVO> js = new List<HealthCheckerOutputVO>();
            foreach (IHealthCheckerDefinition input in inputs)
            {
                try
                {
                    js.Add(input.check());
                }
                catch (Exception)
                {
                    // A check that throws, or a null entry in the list, becomes this placeholder
                    // with Label left null.
                    HealthCheckerOutputVO vo = new HealthCheckerOutputVO
                    {
                        Name = "ERROR",
                        Status = -1
                    };

                    js.Add(vo);
                }
            }
            return js;
        }
    }
}
