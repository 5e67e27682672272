/*
 * Checks that deleting measurement files removes files older than the keeping period and keeps
 * today's files, for both a unit's own file and its per-circuit file in RCV/U02.
 */
using System;
using System.IO;
using Omron.EasyKM.Library.Common.FileIO;
using Xunit;

namespace OmronEasyKM.Tests
{
    [Collection(TestSettings.COLLECTION)]
    public class FileKeepingTests
    {
        [Fact]
        public void MeasurementFilesPastTheKeepingPeriodAreDeletedCircuitFilesToo()
        {
            string folder = Path.Combine(TestSettings.Load(null), "RCV", "U02");
            Directory.CreateDirectory(folder);
            // The yyMMdd stamp in each name is what dates the file; the test expects 401 days back
            // to lie past the keeping period in the shipped settings, and today's stamp to lie
            // inside it.
            string old = DateTime.Now.AddDays(-401).ToString("yyMMdd"), today = DateTime.Now.ToString("yyMMdd");
            string[] oldFiles = { "UI02" + old + ".CSV", "UI0201-" + old + ".CSV" };
            string[] newFiles = { "UI02" + today + ".CSV", "UI0201-" + today + ".CSV" };
            foreach (string name in oldFiles) { File.WriteAllText(Path.Combine(folder, name), ""); }
            foreach (string name in newFiles) { File.WriteAllText(Path.Combine(folder, name), ""); }

            Assert.True(FileController.GetInstance(1).FileDelete(FileController.FileKind.Mea));

            foreach (string name in oldFiles) { Assert.False(File.Exists(Path.Combine(folder, name)), name); }
            foreach (string name in newFiles) { Assert.True(File.Exists(Path.Combine(folder, name)), name); }
        }
    }
}
