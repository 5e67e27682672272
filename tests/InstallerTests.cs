/*
 * Exercises the installer step's Install, Commit and Uninstall in a fresh temporary folder that
 * the base_path parameter points at. Each test writes files there and builds a step whose
 * InstallContext carries comma-separated file lists and version values. It then runs one or two
 * stages and checks which files remain and what they contain.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using Xunit;
using Step = CustomInstaller.CustomInstaller;

namespace OmronEasyKM.Tests
{
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp path gives each test its own folder. xUnit creates a new
        /// instance for every test, so the constructor and Dispose create and delete the folder
        /// around each one.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public InstallerTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        // Parameters as the host puts them into the InstallContext (name, value, name, value, ...).
        private Step Installer(params string[] parameters)
        {
            var context = new InstallContext();
            context.Parameters["base_path"] = dir;
            // Names and values alternate, so the count must be even, or parameters[i + 1] runs
            // past the end.
            for (int i = 0; i < parameters.Length; i += 2)
                context.Parameters[parameters[i]] = parameters[i + 1];
            return new Step { Context = context };
        }

        private string Read(string name) { return File.ReadAllText(Path.Combine(dir, name)); }

        private void Write(string name, string text) { File.WriteAllText(Path.Combine(dir, name), text); }

        [Fact]
        public void InstallMovesPairsAndSkipsUnequalLists()
        {
            Write("a.new", "a"); Write("b.new", "b"); Write("c.new", "c");
            // The host's default run: Install, then Commit with the same parameters and state (no bak_files).
            var state = new Hashtable();
            // The two lists pair up by position: a.new becomes a.config and b.new becomes
            // b.config.
            var step = Installer("in_files", "a.new,b.new", "out_files", "a.config,b.config");
            step.Install(state);
            step.Commit(state);
            Assert.Equal("a", Read("a.config"));
            Assert.Equal("b", Read("b.config"));
            Assert.False(File.Exists(Path.Combine(dir, "a.new")));
            // This gives one input and two outputs. Because the lists differ in length, nothing is
            // moved, and c.new stays where it is.
            Installer("in_files", "c.new", "out_files", "c.config,d.config").Install(new Hashtable());
            Assert.True(File.Exists(Path.Combine(dir, "c.new")));
            Assert.False(File.Exists(Path.Combine(dir, "c.config")));
        }

        [Fact]
        public void CommitRestoresBackupUnlessVersionsAreEqual()
        {
            Write("a.config", "new"); Write("a.bak", "user");
            // With verWrite set, Commit writes the ver value into VersionInfo.dat. The backup
            // a.bak replaces a.config and is then deleted.
            Installer("in_files", "a.new", "out_files", "a.config", "bak_files", "a.bak", "ver", "1.2.0.0", "verWrite", "yes").Commit(new Hashtable());
            Assert.Equal("user", Read("a.config"));
            Assert.False(File.Exists(Path.Combine(dir, "a.bak")));
            Assert.Equal("1.2.0.0", Read("VersionInfo.dat"));
            Write("a.config", "new"); Write("a.bak", "user");
            Installer("in_files", "a.new", "out_files", "a.config", "bak_files", "a.bak", "ver", "1.2.0.0").Commit(new Hashtable());
            Assert.Equal("new", Read("a.config"));
            Assert.False(File.Exists(Path.Combine(dir, "a.bak")));
        }

        [Fact]
        public void UninstallRemovesFilesAndVersionInfo()
        {
            Write("a.config", "a"); Write("b.config", "b"); Write("VersionInfo.dat", "1.2.0.0");
            Installer("files", "a.config,b.config").Uninstall(new Hashtable());
            // Uninstall deletes every listed file and VersionInfo.dat as well, which leaves the
            // folder with no entries.
            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }
    }
}
