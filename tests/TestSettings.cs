using System;
using System.Data;
using System.IO;
using System.Reflection;
using Omron.EasyKM;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.FileIO;
using Xunit;

namespace OmronEasyKM.Tests
{
    /// <summary>
    /// The shipped settings (002_OmronEasyKM/Settings) installed into a temp XDG_CONFIG_HOME, as start.sh
    /// installs them, and loaded into Program as Program.Main loads them. Tests that use it join the
    /// collection: they share Program's static state and the FileController and language singletons,
    /// so they run one at a time and after the other tests.
    /// </summary>
    [CollectionDefinition(TestSettings.COLLECTION, DisableParallelization = true)]
    public class TestSettings
    {
        public const string COLLECTION = "Program settings";

        private static readonly Type PROGRAM = typeof(AppInit).Assembly.GetType("Omron.EasyKM.Program");

        private static string _dataFolder;

        /// <summary>Program.KMUnit (index = unit number)</summary>
        public static KMUnit[] Units
        {
            get { return (KMUnit[])PROGRAM.GetField("KMUnit").GetValue(null); }
        }

        /// <summary>A DataSet of Program.SettingData: "KMInf" or "KMNet"</summary>
        public static DataSet Setting(string name)
        {
            object data = PROGRAM.GetField("SettingData").GetValue(null);
            return (DataSet)data.GetType().GetField(name).GetValue(data);
        }

        /// <summary>
        /// Installs the settings on the first call (the FileController singleton then takes this folder),
        /// empties the measurement and summary folders and loads the settings and units afresh.
        /// </summary>
        /// <returns>Profile folder "&lt;XDG_CONFIG_HOME&gt;/EasyKM Manager/01"</returns>
        public static string Load()
        {
            if (_dataFolder == null)
            {
                string root = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(root, "002_OmronEasyKM")))
                {
                    root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
                }
                string settings = Path.Combine(root, "002_OmronEasyKM", "Settings");
                string xdg = Path.Combine(Path.GetTempPath(), "easykm-tests-" + Guid.NewGuid().ToString("N"));
                string data = Path.Combine(xdg, "EasyKM Manager");
                Directory.CreateDirectory(Path.Combine(data, "01"));
                foreach (string file in Directory.GetFiles(Path.Combine(settings, "01"), "*.INI"))
                {
                    File.Copy(file, Path.Combine(data, "01", Path.GetFileName(file)));
                }
                foreach (string file in Directory.GetFiles(settings, "*.XML"))
                {
                    File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
                }
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdg);
                // A test run before may have made the singleton on another folder.
                typeof(FileController).GetField("_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                _dataFolder = Path.Combine(data, "01");
            }
            foreach (string folder in new[] { "RCV", "SUM" })
            {
                if (Directory.Exists(Path.Combine(_dataFolder, folder)))
                {
                    Directory.Delete(Path.Combine(_dataFolder, folder), true);
                }
            }
            AppInit.AppSettingLoad();
            AppInit.NetSettingLoad();
            AppInit.KMSettingLoad();
            AppInit.KMUnitLoad();
            return _dataFolder;
        }
    }
}
