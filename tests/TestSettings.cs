using System;
using System.Data;
using System.IO;
using System.Reflection;
using KMDevice;
using Omron.EasyKM;
using Omron.EasyKM.Communications;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Utility;
using Xunit;

namespace OmronEasyKM.Tests
{
    /// <summary>
    /// The one set-up of the tests on Program's settings: the shipped settings (002_OmronEasyKM/Settings) installed
    /// into the run's temp XDG_CONFIG_HOME as start.sh installs them, and loaded into Program as Program.Main loads
    /// them. Tests that use it join the collection: they share Program's static state and the FileController, log
    /// and language singletons, so they run one at a time.
    /// </summary>
    [CollectionDefinition(TestSettings.COLLECTION, DisableParallelization = true)]
    public class TestSettings
    {
        public const string COLLECTION = "Program settings";

        /// <summary>Omron.EasyKM.Program</summary>
        public static readonly Type PROGRAM = typeof(AppInit).Assembly.GetType("Omron.EasyKM.Program");

        /// <summary>XDG_CONFIG_HOME of the run (ApplicationData under Mono), deleted when the run ends</summary>
        public static readonly string HOME = Path.Combine(Path.GetTempPath(), "easykm-tests-" + Guid.NewGuid().ToString("N"));

        static TestSettings()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", HOME);
            AppDomain.CurrentDomain.DomainUnload += delegate { Directory.Delete(HOME, true); };
        }

        /// <summary>Program.KMUnit (index = unit number)</summary>
        public static KMUnit[] Units
        {
            get { return (KMUnit[])PROGRAM.GetField("KMUnit").GetValue(null); }
        }

        /// <summary>Program.CommManager</summary>
        public static CommunicationManager CommManager
        {
            get { return (CommunicationManager)PROGRAM.GetField("CommManager").GetValue(null); }
        }

        /// <summary>A member of Program.SettingData: "KMInf", "KMNet" (DataSets) or "KMSeries"</summary>
        public static object Setting(string name)
        {
            object data = PROGRAM.GetField("SettingData").GetValue(null);
            return data.GetType().GetField(name).GetValue(data);
        }

        /// <summary>
        /// Copies the shipped settings, all but leaveOut, into a new data folder (the files a test wrote are gone)
        /// and makes the FileController, log and language singletons start over from there.
        /// </summary>
        /// <returns>Data folder "&lt;XDG_CONFIG_HOME&gt;/EasyKM Manager"</returns>
        public static string Install(string leaveOut)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "002_OmronEasyKM")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string settings = Path.Combine(root, "002_OmronEasyKM", "Settings");
            string data = Path.Combine(HOME, "EasyKM Manager");
            if (Directory.Exists(data))
            {
                Directory.Delete(data, true);
            }
            Directory.CreateDirectory(Path.Combine(data, "01"));
            foreach (string file in Directory.GetFiles(Path.Combine(settings, "01"), "*.INI"))
            {
                File.Copy(file, Path.Combine(data, "01", Path.GetFileName(file)));
            }
            foreach (string file in Directory.GetFiles(settings, "*.XML"))
            {
                if (Path.GetFileName(file) != leaveOut)
                {
                    File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
                }
            }
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
            typeof(FileController).GetField("_Instance", flags).SetValue(null, null);
            typeof(LogOutput).GetField("instance", flags).SetValue(null, Activator.CreateInstance(typeof(LogOutput), true));
            LanguageDefineStorage.ReloadInstance();
            return data;
        }

        /// <summary>
        /// Installs the shipped settings and loads them and Program.CommManager as Program.Main does. A device
        /// stand-in given (or null) is started, and Ethernet entry 01, that of units 01 and 02, takes its port.
        /// </summary>
        /// <returns>Profile folder "&lt;XDG_CONFIG_HOME&gt;/EasyKM Manager/01"</returns>
        public static string Load(KMDeviceServer device)
        {
            string data = Install(null);
            Assert.True(AppInit.AppSettingLoad() && AppInit.NetSettingLoad());
            if (device != null)
            {
                ((DataSet)Setting("KMNet")).Tables["ETHERNET_PORT"].Rows[0]["01"] = device.Start(0).ToString();
            }
            Assert.True(AppInit.KMSettingLoad() && AppInit.KMUnitLoad());
            var manager = new CommunicationManager();
            manager.SetCommParam();
            PROGRAM.GetField("CommManager").SetValue(null, manager);
            return Path.Combine(data, "01");
        }
    }

    /// <summary>
    /// TestSettings for a whole test class, with unit 01 (EKMS1) on an in-process device stand-in.
    /// </summary>
    public class ExportFixture : IDisposable
    {
        /// <summary>XDG_CONFIG_HOME, where the tests also make their own folders</summary>
        public readonly string Dir = TestSettings.HOME;
        public readonly KMDeviceServer Device = new KMDeviceServer();

        public ExportFixture()
        {
            Device.SetModel(1, "EKMS1");
            TestSettings.Load(Device);
        }

        public static Type Program()
        {
            return TestSettings.PROGRAM;
        }

        public static object Setting(string name)
        {
            return TestSettings.Setting(name);
        }

        public void Dispose()
        {
            Device.Stop();
        }
    }
}
