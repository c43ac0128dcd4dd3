using System.ComponentModel.DataAnnotations;
using R = Utility.Standard.Resources.AppResources;


namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// Represents the view model for fieldwork activities, containing various components such as exams, notes, and tasks.
    /// </summary>
    public class FieldWorkVM : BaseViewModel
    {
        /// <summary>
        /// Each nested task and comment model builds its ParentModelName as "&lt;FieldWorkVM
        /// property&gt;.&lt;member&gt;", for example "FuelExam.Task3C1". This matches the path the
        /// model binder follows from FieldWorkVM down to that field. Because the names come from
        /// nameof, renaming a property keeps the prefix in step. Moving a nested model under a
        /// different property breaks binding unless its prefix is built from the new property. The
        /// TaskType codes (3B1 to 3B4, 3C1 to 3C11E, 3D1 to 3D3, 3A1) and the CommentType codes 3B,
        /// 3C, 3D and 3E group entries by section letter, so a new task in a section should follow
        /// the same code pattern. Every nested exam, note and workbook model is created when
        /// FieldWorkVM is constructed, so they are never null on a new instance.
        /// </summary>
        public string ActiveTab { get; set; }
        /// <summary>
        /// Gets or sets the document description.
        /// </summary>
        public string Document { get; set; }

        /// <summary>
        /// Gets or sets the database document description.
        /// </summary>
        public string DBDocument { get; set; }

        /// <summary>
        /// Gets the MLG exam view model.
        /// </summary>
        public MlgExamVM MlgExam { get; set; } = new MlgExamVM();

        /// <summary>
        /// Gets the fuel exam view model.
        /// </summary>
        public FuelExamVM FuelExam { get; set; } = new FuelExamVM();

        /// <summary>
        /// Gets the other exam view model.
        /// </summary>
        public OtherExamVM OtherExam { get; set; } = new OtherExamVM();
        /// <summary>
        /// Unlike the nested exam, note and workbook models, CommentsVM1 is not initialised here,
        /// so it stays null until the caller assigns it. Views reading it must allow for that.
        /// </summary>
        public Comments.CommentsVM CommentsVM1 { get; set; }

        /// <summary>
        /// Gets the auditor's note view model.
        /// </summary>
        public AuditorsNoteVM AuditorsNote { get; set; } = new AuditorsNoteVM();

        /// <summary>
        /// Gets the auditor's workbook view model.
        /// </summary>
        public AuditorsWorkbookVM AuditorsWorkbook { get; set; } = new AuditorsWorkbookVM();

        /// <summary>
        /// Gets or sets the audit tracking view model.
        /// </summary>
        public AuditTrackingVM AuditTrackingVM { get; set; } = new AuditTrackingVM();

        /// <summary>
        /// Represents the view model for the auditor's workbook.
        /// </summary>
        public class AuditorsWorkbookVM
        {
            /// <summary>
            /// Gets the task for re-audit/auditor's rep.
            /// </summary>
            public TaskVM Task3A1 { get; set; } = new TaskVM { ParentModelName = $"{nameof(AuditorsWorkbook)}.{nameof(Task3A1)}", TaskType = "3A1", Message = R.lblAuditSB3A };
        }

        /// <summary>
        /// Represents the view model for the MLG exam.
        /// </summary>
        public class MlgExamVM
        {
            /// <summary>
            /// Gets the task for Authorizations.
            /// </summary>
            public TaskVM Task3B1 { get; set; } = new TaskVM { ParentModelName = $"{nameof(MlgExam)}.{nameof(Task3B1)}", TaskType = "3B1", Message = R.lblAuditHeader3B1 };

            /// <summary>
            /// Gets the task for Location & Use of Records Required.
            /// </summary>
            public TaskVM Task3B2 { get; set; } = new TaskVM { ParentModelName = $"{nameof(MlgExam)}.{nameof(Task3B2)}", TaskType = "3B2", Message = R.lblAuditHeader3B2 };

            /// <summary>
            /// Gets the task for Availability of Records.
            /// </summary>
            public TaskVM Task3B3 { get; set; } = new TaskVM { ParentModelName = $"{nameof(MlgExam)}.{nameof(Task3B3)}", TaskType = "3B3", Message = R.lblAuditHeader3B3 };

            /// <summary>
            /// Gets the task for Audit Sample Selection.
            /// </summary>
            public TaskVM Task3B4 { get; set; } = new TaskVM { ParentModelName = $"{nameof(MlgExam)}.{nameof(Task3B4)}", TaskType = "3B4", Message = R.lblAuditHeader3B4 };


            /// <summary>
            /// Gets or sets the document description.
            /// </summary>
            [Display(Name = "lblAuditHeader3B5A", ResourceType = typeof(R))]
            public string Document5B { get; set; }

            /// <summary>
            /// Gets or sets the document description.
            /// </summary>
            [Display(Name = "lblAuditHeader3B5B", ResourceType = typeof(R))]
            public string Document5C { get; set; }

            /// <summary>
            /// Gets or sets the document description.
            /// </summary>
            [Display(Name = "lblAuditHeader3B5C", ResourceType = typeof(R))]
            public string Document5D { get; set; }

            /// <summary>
            /// Gets or sets the document description.
            /// </summary>
            [Display(Name = "lblAuditHeader3B5D", ResourceType = typeof(R))]
            public string Document5E { get; set; }

            /// <summary>
            /// Gets or sets the document description.
            /// </summary>
            [Display(Name = "lblAuditHeader3B5E", ResourceType = typeof(R))]
            public string Document5F { get; set; }

            /// <summary>
            /// Gets the comment date view model.
            /// </summary>
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = $"{nameof(MlgExam)}.{nameof(CommentDate)}", CommentType = "3B" };
        }

        /// <summary>
        /// Represents the view model for the fuel exam.
        /// </summary>
        public class FuelExamVM
        {
            /// <summary>
            /// Gets the task for Fuel Purchase Records Maintained.
            /// </summary>
            public TaskVM Task3C1 { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C1)}", TaskType = "3C1", Message = R.lblAuditHeader3C1 };

            /// <summary>
            /// Gets the task for Received Tax Exempt Fuel.
            /// </summary>
            public TaskVM Task3C2 { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C2)}", TaskType = "3C2", Message = R.lblAuditHeader3C2 };

            /// <summary>
            /// Gets the task for Blender Pump Exam.
            /// </summary>
            public TaskVM Task3C3 { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C3)}", TaskType = "3C3", Message = R.lblAuditHeader3C3 };

            /// <summary>
            /// Gets the task for Recondite Petroleum Product Permit.
            /// </summary>
            public TaskVM Task3C4 { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C4)}", TaskType = "3C4", Message = R.lblAuditHeader3C4 };

            /// <summary>
            /// Gets the task for Catacarb Fuel Purchased.
            /// </summary>
            public TaskVM Task3C5 { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C5)}", TaskType = "3C5", Message = R.lblAuditHeader3C5 };

            /// <summary>
            /// Gets the task for Cat-2 Fuel Purchased.
            /// </summary>
            public TaskVM Task3C6 { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C6)}", TaskType = "3C6", Message = R.lblAuditHeader3C6 };

            /// <summary>
            /// Gets the task for Exempt Sales to State.
            /// </summary>
            public TaskVM Task3C7 { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C7)}", TaskType = "3C7", Message = R.lblAuditHeader3C7 };

            /// <summary>
            /// Gets the task for Retailer Statement Review.
            /// </summary>
            public TaskVM Task3C8 { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C8)}", TaskType = "3C8", Message = R.lblAuditHeader3C8 };

            /// <summary>
            /// Gets the task for Tax Paid Exempt Fuel Sales
            /// </summary>
            public TaskVM Task3C9 { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C9)}", TaskType = "3C9", Message = R.lblAuditHeader3C9 };

            /// <summary>
            /// Gets the task for 6 Cent Discount.
            /// </summary>
            public TaskVM Task3C10 { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C10)}", TaskType = "3C10", Message = R.lblAuditHeader3C10 };

            /// <summary>
            /// Gets the task for Transportation Maintenance Cost(s) - Trip Ticket Deduction.
            /// </summary>
            public TaskVM Task3C11A { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C11A)}", TaskType = "3C11A", Message = R.lblAuditHeader3C11A };

            /// <summary>
            /// Gets the task for Transportation Maintenance Cost(s) - User Agreement.
            /// </summary>
            public TaskVM Task3C11B { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C11B)}", TaskType = "3C11B", Message = R.lblAuditHeader3C11B };

            /// <summary>
            /// Gets the task for Transportation Maintenance Cost(s) - MTC Audit.
            /// </summary>
            public TaskVM Task3C11C { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C11C)}", TaskType = "3C11C", Message = R.lblAuditHeader3C11C };

            /// <summary>
            /// Gets the task for Transportation Maintenance Cost(s) - Direct Rev.
            /// </summary>
            public TaskVM Task3C11D { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C11D)}", TaskType = "3C11D", Message = R.lblAuditHeader3B11D };

            /// <summary>
            /// Gets the task for Transportation Maintenance Cost(s) - Pest Affidavit.
            /// </summary>
            public TaskVM Task3C11E { get; set; } = new TaskVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(Task3C11E)}", TaskType = "3C11E", Message = R.lblAuditHeader3C11E };

            /// <summary>
            /// Gets the comment date view model.
            /// </summary>
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = $"{nameof(FuelExam)}.{nameof(CommentDate)}", CommentType = "3C" };
        }

        /// <summary>
        /// Represents the view model for the other exam.
        /// </summary>
        public class OtherExamVM
        {
            /// <summary>
            /// Gets the task for SB/RD.
            /// </summary>
            public TaskVM Task3D1 { get; set; } = new TaskVM { ParentModelName = $"{nameof(OtherExam)}.{nameof(Task3D1)}", TaskType = "3D1", Message = R.lblAuditHeader3D1 };

            /// <summary>
            /// Gets the task for Fuel Drivers.
            /// </summary>
            public TaskVM Task3D2 { get; set; } = new TaskVM { ParentModelName = $"{nameof(OtherExam)}.{nameof(Task3D2)}", TaskType = "3D2", Message = R.lblAuditHeader3D2 };

            /// <summary>
            /// Gets the task for SPED. 
            /// </summary>
            public TaskVM Task3D3 { get; set; } = new TaskVM { ParentModelName = $"{nameof(OtherExam)}.{nameof(Task3D3)}", TaskType = "3D3", Message = R.lblAuditHeader3D3 };

            /// <summary>
            /// Gets the comment date view model.
            /// </summary>
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = $"{nameof(OtherExam)}.{nameof(CommentDate)}", CommentType = "3D" };
        }

        /// <summary>
        /// Represents the view model for auditor's notes.
        /// </summary>
        public class AuditorsNoteVM
        {
            /// <summary>
            /// Gets the comment date view model.
            /// </summary>
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = $"{nameof(AuditorsNote)}.{nameof(CommentDate)}", CommentType = "3E", CommentLabelText = R.lblAuditorsNote };
        }
    }
}
