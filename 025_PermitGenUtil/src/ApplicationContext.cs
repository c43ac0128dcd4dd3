/*
 * Holds a string-to-integer dictionary in memory; the field stays null until ActionIds is
 * assigned, and the getter returns that same instance.
 */
using System;
using System.Collections.Generic;

namespace PermitGenUtil
{
    /// <summary>
    /// Encapsulates In-Memory Properties
    /// </summary>
    public class ApplicationContext
    {
        private Dictionary<string, int> _ActionIds;

        public Dictionary<string, int> ActionIds
        {
            get { return _ActionIds; }
            set { _ActionIds = value; }
        }
    }
}
