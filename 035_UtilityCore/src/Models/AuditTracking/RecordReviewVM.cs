/*
 * Groups the record-review state into three exam sections and an auditor's note, each built in
 * property initializers. Every TaskVM gets a TaskType code and a header message from AppResources.
 * Every CommentDateVM gets a CommentType equal to its section's task prefix, "3A", "3B" or "3C",
 * or "3D" for the note. ParentModelName strings are the property path from RecordReviewVM:
 * "MlgExam.Task3A1" means the MlgExam property, then its Task3A1 property.
 */
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants.AuditTracking;

namespace Utility.Core.Models.AuditTracking
{
    public class RecordReviewVM : BaseViewModel
    {
        public MlgExamVM MlgExam { get; set; } = new MlgExamVM();
        public FuelExamVM FuelExam { get; set; } = new FuelExamVM();
        public OtherExamVM OtherExam { get; set; } = new OtherExamVM();
        public AuditorsNoteVM AuditorsNote { get; set; } = new AuditorsNoteVM();
        /// <summary>
        /// ActiveTab and Document have no initializer and are null on a new instance.
        /// </summary>
        public string ActiveTab { get; set; }
        public string Document { get; set; }

        /// <summary>
        /// Holds three numbered tasks and three lettered sub-tasks. Their TaskType values use
        /// uppercase letters, as in "3A4A", while the matching resource keys end in lowercase, as
        /// in lblAuditHeaderR3A4a.
        /// </summary>
        public class MlgExamVM
        {
            public TaskVM Task3A1 { get; set; } = new TaskVM { ParentModelName = "MlgExam.Task3A1", TaskType = "3A1", Message = AppResources.lblAuditHeaderR3A1 };
            public TaskVM Task3A2 { get; set; } = new TaskVM { ParentModelName = "MlgExam.Task3A2", TaskType = "3A2", Message = AppResources.lblAuditHeaderR3A2 };
            public TaskVM Task3A3 { get; set; } = new TaskVM { ParentModelName = "MlgExam.Task3A3", TaskType = "3A3", Message = AppResources.lblAuditHeaderR3A3 };
            public TaskVM Task3A4A { get; set; } = new TaskVM { ParentModelName = "MlgExam.Task3A4A", TaskType = "3A4A", Message = AppResources.lblAuditHeaderR3A4a };
            public TaskVM Task3A4B { get; set; } = new TaskVM { ParentModelName = "MlgExam.Task3A4B", TaskType = "3A4B", Message = AppResources.lblAuditHeaderR3A4b };
            public TaskVM Task3A4C { get; set; } = new TaskVM { ParentModelName = "MlgExam.Task3A4C", TaskType = "3A4C", Message = AppResources.lblAuditHeaderR3A4c };
            /// <summary>
            /// CommentType "3A" is the common prefix of every TaskType above it in this class.
            /// </summary>
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "MlgExam.CommentDate", CommentType = "3A" };
        }

        /// <summary>
        /// Holds nine fuel tasks, from 3B1 to 3B7B, with two lettered pairs under 3B6 and 3B7, plus
        /// a comment block typed "3B".
        /// </summary>
        public class FuelExamVM
        {
            public TaskVM Task3B1 { get; set; } = new TaskVM { ParentModelName = "FuelExam.Task3B1", TaskType = "3B1", Message = AppResources.lblAuditHeaderR3B1 };
            public TaskVM Task3B2 { get; set; } = new TaskVM { ParentModelName = "FuelExam.Task3B2", TaskType = "3B2", Message = AppResources.lblAuditHeaderR3B2 };
            public TaskVM Task3B3 { get; set; } = new TaskVM { ParentModelName = "FuelExam.Task3B3", TaskType = "3B3", Message = AppResources.lblAuditHeaderR3B3 };
            public TaskVM Task3B4 { get; set; } = new TaskVM { ParentModelName = "FuelExam.Task3B4", TaskType = "3B4", Message = AppResources.lblAuditHeaderR3B4 };
            public TaskVM Task3B5 { get; set; } = new TaskVM { ParentModelName = "FuelExam.Task3B5", TaskType = "3B5", Message = AppResources.lblAuditHeaderR3B5 };
            public TaskVM Task3B6A { get; set; } = new TaskVM { ParentModelName = "FuelExam.Task3B6A", TaskType = "3B6A", Message = AppResources.lblAuditHeaderR3B6a };
            public TaskVM Task3B6B { get; set; } = new TaskVM { ParentModelName = "FuelExam.Task3B6B", TaskType = "3B6B", Message = AppResources.lblAuditHeaderR3B6b };
            public TaskVM Task3B7A { get; set; } = new TaskVM { ParentModelName = "FuelExam.Task3B7A", TaskType = "3B7A", Message = AppResources.lblAuditHeaderR3B7a };
            public TaskVM Task3B7B { get; set; } = new TaskVM { ParentModelName = "FuelExam.Task3B7B", TaskType = "3B7B", Message = AppResources.lblAuditHeaderR3B7b };
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "FuelExam.CommentDate", CommentType = "3B" };
        }

        public class OtherExamVM
        {
            public TaskVM Task3C1 { get; set; } = new TaskVM { ParentModelName = "OtherExam.Task3C1", TaskType = "3C1", Message = AppResources.lblAuditHeaderR3C1 };
            public TaskVM Task3C2 { get; set; } = new TaskVM { ParentModelName = "OtherExam.Task3C2", TaskType = "3C2", Message = AppResources.lblAuditHeaderR3C2 };
            public TaskVM Task3C3 { get; set; } = new TaskVM { ParentModelName = "OtherExam.Task3C3", TaskType = "3C3", Message = AppResources.lblAuditHeaderR3C3 };
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "OtherExam.CommentDate", CommentType = "3C" };
        }

        /// <summary>
        /// This is the only CommentDateVM in the class that sets CommentLabelText. The other three
        /// leave it unset.
        /// </summary>
        public class AuditorsNoteVM
        {
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "AuditorsNote.CommentDate", CommentType = "3D", CommentLabelText = AppResources.lblAuditorsNote };
        }

        /// <summary>
        /// Each RecordReviewVM gets its own AuditTrackingVM at construction. The property belongs
        /// to RecordReviewVM even though it is declared after the nested classes.
        /// </summary>
        public AuditTrackingVM AuditTrackingVM { get; set; } = new AuditTrackingVM();
    }
}
