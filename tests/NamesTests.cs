using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using Omron.EasyKM.Communications;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Forms;
using Xunit;

namespace OmronEasyKM.Tests
{
    public class NamesTests
    {
        /// <summary>Puts the shipped EasyKMNet.INI, with NET_TYPE and PROTOCOL as given, into Program.SettingData.</summary>
        private static void LoadNet(string netType, string protocol)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "002_OmronEasyKM")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            DataSet net = new IniFileReadWriter(Path.Combine(dir, "002_OmronEasyKM", "Settings", "01", "EasyKMNet.INI")).ReadAll();
            net.Tables["BASE"].Rows[0]["NET_TYPE"] = netType;
            net.Tables["BASE"].Rows[0]["PROTOCOL"] = protocol;

            FieldInfo settingData = typeof(CommunicationManager).Assembly.GetType("Omron.EasyKM.Program").GetField("SettingData");
            object data = settingData.GetValue(null);
            data.GetType().GetField("KMNet").SetValue(data, net);
            data.GetType().GetField("KMSeries").SetValue(data, new KMSeries());
            settingData.SetValue(null, data);
        }

        private static CommunicationConfig.SetupData CommParam(string netType, string protocol)
        {
            LoadNet(netType, protocol);
            var manager = new CommunicationManager();
            manager.SetCommParam();
            var commBase = (CommunicationBase)typeof(CommunicationManager)
                .GetField("_commBase", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
            return commBase.CommunicationParameter;
        }

        [Fact]
        public void SetCommParamTakesTheLinkFromNetTypeAndTheProtocolFromProtocol()
        {
            CommunicationConfig.SetupData socket = CommParam("1", "0");
            Assert.Equal(CommunicationConfig.TransferDevice.Socket, socket.TransferDevice);
            Assert.Equal(CommunicationConfig.TransferProtocol.CompoWayF, socket.TransferProtocol);

            CommunicationConfig.SetupData serial = CommParam("0", "1");
            Assert.Equal(CommunicationConfig.TransferDevice.Serial, serial.TransferDevice);
            Assert.Equal(CommunicationConfig.TransferProtocol.Modbus, serial.TransferProtocol);
        }

        [Fact]
        public void LoggingRoundAndEndsReachTheRequestingFormAsTheirOwnKinds()
        {
            var got = new List<SystemConfig.LoggingExecKind>();
            using (var form = new KMFormBase())
            {
                IntPtr handle = form.Handle;
                var logging = new CommInterruptLogging();
                logging.RequestForm = form;
                logging.RequestDelegate = new SystemConfig.DelegateFormRequest(got.Add);

                logging.Execute(new int[0], DateTime.Now);
                logging.ExecuteEnd();
                logging.ExecuteMeasurementPassageEnd();
                logging.ExecuteFailedEnd();
            }
            Assert.Equal(new[] {
                SystemConfig.LoggingExecKind.ExecutionCompletion, SystemConfig.LoggingExecKind.ExecuteEnd,
                SystemConfig.LoggingExecKind.ExecuteMeasurementPassageEnd, SystemConfig.LoggingExecKind.ExecuteFailedEnd }, got.ToArray());
        }
    }
}
