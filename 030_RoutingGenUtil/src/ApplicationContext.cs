/*
 * Holds a replaceable map from string keys to integer action ids, read and set through one
 * property.
 */
using System.Collections.Generic;

namespace RoutingGenUtil
{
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
