/*
 * Builds an examination from three command-line arguments (id, invariant-culture creation time,
 * school id) and two question groups. It then opens a PaperProcessor for them and prints its
 * static capture folder and error-capture root before disposing it.
 */
using System;
using System.Globalization;
using CymeVia.BizDomain.Models;
using ImageProcessWrapper;

namespace example
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var examination = new Examination
            {
                Id = int.Parse(args[0]),
                Profile = new Profile
                {
                    CreateTime = DateTime.Parse(args[1], CultureInfo.InvariantCulture),
                    Category = new Category { School = new School { Id = int.Parse(args[2]) } }
                }
            };
            var groups = new[] { new QuestionGroup { Id = 1 }, new QuestionGroup { Id = 2 } };

            using (new PaperProcessor(examination, groups))
            {
                Console.WriteLine(PaperProcessor.CaptureDic);
                Console.WriteLine(PaperProcessor.ErrorCaptureRootDirectory);
            }
        }
    }
}
