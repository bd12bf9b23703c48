/*
 * Opens a PaperProcessor for examination 42 of school 7 and checks the static paths it sets.
 * CaptureDic must be the root joined with school id, creation year, unpadded month ("3", not "03")
 * and examination id. ErrorCaptureRootDirectory must equal the temp-folder root that Paths.Local
 * gives.
 */
using System;
using System.IO;
using CymeVia.BizDomain.Models;
using CymeVia.Framework.Core.Constants;
using Xunit;

namespace ImageProcessWrapper.Tests
{
    public class PaperProcessorTests
    {
        [Fact]
        public void OpeningForAnExaminationSetsItsCaptureFolderAndDisposeReleasesOnce()
        {
            var examination = new Examination
            {
                Id = 42,
                Profile = new Profile
                {
                    CreateTime = new DateTime(2024, 3, 5),
                    Category = new Category { School = new School { Id = 7 } }
                }
            };
            var groups = new[] { new QuestionGroup { Id = 1 }, new QuestionGroup { Id = 2 } };

            using (var processor = new PaperProcessor(examination, groups))
            {
                Assert.Equal(Path.Combine(Paths.Local.ErrorCaptureRootDirectory, "7", "2024", "3", "42"), PaperProcessor.CaptureDic);
                Assert.Equal(Paths.Local.ErrorCaptureRootDirectory, PaperProcessor.ErrorCaptureRootDirectory);
                // Disposes inside the using block, so the using's Dispose runs a second time. The
                // test passes only if that repeated call does not throw.
                processor.Dispose();
            }
        }
    }
}
