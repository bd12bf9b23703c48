/*
 * Holds the settings and lookup state for a processor that works over one examination and its
 * question groups. The constructor copies the group sequence into its own list, builds a
 * per-examination capture directory in a static field and then calls Initialize. FindGroup and
 * FindQuestion resolve ids by linear search over those groups, and Dispose(true) calls
 * ReleaseSource.
 */
using System;
using System.Collections.Generic;
using CymeVia.BizDomain.Models;
using System.IO;
using CymeVia.Framework.Core.Constants;

namespace ImageProcessWrapper
{    
    public sealed class ProcessorSettings
    {
        public bool NegativeScoreSection { get; set; }
        public bool EmptyMarkAlert { get; set; }
        public bool EmptyAnswerAlert { get; set; }
        public float RedThreshold { get; set; }
        public bool FixPoint { get; set; }
    }

    public sealed partial class PaperProcessor : IDisposable
    {
        public static string CaptureDic = null;
        public static string ErrorCaptureRootDirectory = null;
        int gm_QuestionSpaceCount = 22;
        Examination m_Examination;//当前加工试卷
        List<QuestionGroup> m_QuestionGroups;
        int[,] m_ArrayQuestionRectangleCount;

        unsafe PaperInfo* m_Paper;
        unsafe std.k* m_PointData;
        int m_QuestionId = 0;
        int m_GroupId = 0;

        public PaperProcessor(Examination examination, IEnumerable<QuestionGroup> questionGroups)
        {
            m_Examination = examination;
            // Because the list is a copy, later changes to the caller's sequence do not alter what
            // FindGroup searches; a null sequence makes the List constructor throw
            // ArgumentNullException.
            m_QuestionGroups = new List<QuestionGroup>(questionGroups);           

            // CaptureDic and ErrorCaptureRootDirectory are static, so each new PaperProcessor
            // overwrites them for every instance. Year and Month are written without padding, so
            // month 5 becomes the path segment "5".
            CaptureDic = Path.Combine(CymeVia.Framework.Core.Constants.Paths.Local.ErrorCaptureRootDirectory, 
                examination.Profile.Category.School.Id.ToString(), 
                examination.Profile.CreateTime.Year.ToString(), 
                examination.Profile.CreateTime.Month.ToString(), 
                examination.Id.ToString());
            ErrorCaptureRootDirectory = CymeVia.Framework.Core.Constants.Paths.Local.ErrorCaptureRootDirectory;

            Initialize();
        }

        /// <summary>
        /// Returns the first question in the group whose id matches, or null when none does; with
        /// duplicate ids, the earlier one wins.
        /// </summary>
        private Question FindQuestion(QuestionGroup group, int questionid)
        {            
            foreach (var each in group.Questions)
            {                
                if (each.Id == questionid)
                {
                    return each;
                }
            }

            return null;
        }

        /// <summary>
        /// Same first-match linear search over the copied group list; null means no group has that
        /// id.
        /// </summary>
        private QuestionGroup FindGroup(int groupId)
        {
            foreach (var each in m_QuestionGroups)
            {                
                if (each.Id == groupId)
                {
                    return each;
                }
            }

            return null;
        }

        protected void Dispose(bool disposing)
        {
            // ReleaseSource runs only on the explicit Dispose path; with disposing false nothing
            // is released.
            if (disposing)
            {
                ReleaseSource();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
