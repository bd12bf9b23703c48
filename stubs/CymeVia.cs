// Stand-in for the marking product's CymeVia.BizDomain.Models and CymeVia.Framework.Core.Constants libraries.
using System;
using System.Collections.Generic;
using System.IO;

namespace CymeVia.BizDomain.Models
{
    public class Examination
    {
        public int Id { get; set; }
        public Profile Profile { get; set; }
    }

    public class Profile
    {
        public Category Category { get; set; }
        public DateTime CreateTime { get; set; }
    }

    public class Category
    {
        public School School { get; set; }
    }

    public class School
    {
        public int Id { get; set; }
    }

    public class QuestionGroup
    {
        public int Id { get; set; }
        public List<Question> Questions { get; set; }
    }

    public class Question
    {
        public int Id { get; set; }
    }
}

namespace CymeVia.Framework.Core.Constants
{
    public static class Paths
    {
        public static class Local
        {
            public static readonly string ErrorCaptureRootDirectory = Path.Combine(Path.GetTempPath(), "ErrorCapture");
        }
    }
}
