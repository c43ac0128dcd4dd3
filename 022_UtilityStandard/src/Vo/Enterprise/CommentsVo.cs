/*
 * Groups a list of comment models with the one comment being edited, plus a name, an index, a
 * comment type, a default access level and a visibility flag.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class CommentsVo
    {
        public string index { get; set; }
        public string Name { get; set; }
        public string commentType { get; set; }
        public List<CommentsModelVo> CommentList { get; set; }
        public CommentsModelVo editComment { get; set; }
        public string DefaultAccessLevel { get; set; }
        public bool CommentDivVisible { get; set; }
    }
}
