/*
 * Allocates the paper and point-data structures in unmanaged memory and zeroes each one, since
 * AllocHGlobal leaves the contents undefined. It sizes the rectangle-count grid as question groups
 * by question spaces. ReleaseSource frees both blocks and nulls the pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace ImageProcessWrapper
{
    public sealed partial class PaperProcessor
    {
        private unsafe void Initialize()
        {
            m_Paper = (PaperInfo*)Marshal.AllocHGlobal(sizeof(PaperInfo));
            *m_Paper = default(PaperInfo);
            m_PointData = (std.k*)Marshal.AllocHGlobal(sizeof(std.k));
            *m_PointData = default(std.k);
            m_ArrayQuestionRectangleCount = new int[m_QuestionGroups.Count, gm_QuestionSpaceCount];
        }

        private unsafe void ReleaseSource()
        {
            Marshal.FreeHGlobal((IntPtr)m_Paper);
            Marshal.FreeHGlobal((IntPtr)m_PointData);
            m_Paper = null;
            m_PointData = null;
        }
    }
}
