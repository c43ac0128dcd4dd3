/*
 * Returns a new list holding each distinct string once, in order of first appearance. A null
 * element throws when ToString is called on it.
 */
using System;
using System.Collections.Generic;

namespace com.welvidex.feecalc.util
{
    public class General
    {
        public static List<string> arrayListToSet(List<string> paramList)
        {
            List<string> dateSet = new List<string>();
            for(int i=0; i<paramList.Count; i++)
            {
                string date = paramList[i].ToString();
                if(!dateSet.Contains(date))
                {
                    dateSet.Add(date);
                }                
            }
            return dateSet;           
        }
    }
}
