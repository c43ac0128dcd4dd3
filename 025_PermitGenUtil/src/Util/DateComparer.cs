/*
 * Orders FileInfo objects newest first by creation time, for non-generic sorts that take an
 * IComparer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Web;

namespace PermitGenUtil.Util
{
    public class DateComparer : IComparer
    {
        public DateComparer()
        {
        }

        /// <summary>
        /// The sign is reversed: a file created at 10:00 compared with one created at 11:00 returns
        /// 1 and sorts after it. Non-FileInfo arguments throw InvalidCastException.
        /// </summary>
        public int Compare(object info1, object info2)
        {
            FileInfo fileInfo1 = (FileInfo)info1;
            FileInfo fileInfo2 = (FileInfo)info2;

            DateTime created1 = fileInfo1.CreationTime;
            DateTime created2 = fileInfo2.CreationTime;


            if (created1 < created2)
                return 1;
            if (created1 > created2)
                return -1;
            else
                return 0;
        }
    }
}
