/*
 * Checks that the communication parameters follow the NET_TYPE and PROTOCOL settings, and that the
 * interrupt-logging object reports each kind of run to the form that asked for it. The first test
 * edits the loaded settings in place and then builds a fresh manager. It joins the shared settings
 * collection because it changes Program's static settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Omron.EasyKM.Communications;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Forms;
using Xunit;

namespace OmronEasyKM.Tests
{
    [Collection(TestSettings.COLLECTION)]
    public class NamesTests
    {
        /// <summary>SetCommParam's parameters with NET_TYPE and PROTOCOL of the loaded EasyKMNet.INI as given.</summary>
        private static CommunicationConfig.SetupData CommParam(string netType, string protocol)
        {
            // The BASE table of the loaded network settings is edited in place, so the manager
            // built next reads these values.
            DataTable net = ((DataSet)TestSettings.Setting("KMNet")).Tables["BASE"];
            net.Rows[0]["NET_TYPE"] = netType;
            net.Rows[0]["PROTOCOL"] = protocol;
            var manager = new CommunicationManager();
            manager.SetCommParam();
            // The built parameters are held only in the private _commBase field, so they are read
            // by reflection.
            var commBase = (CommunicationBase)typeof(CommunicationManager)
                .GetField("_commBase", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
            return commBase.CommunicationParameter;
        }

        [Fact]
        public void SetCommParamTakesTheLinkFromNetTypeAndTheProtocolFromProtocol()
        {
            // Load(null) installs and loads the shipped settings with no device, so the Ethernet
            // port keeps its shipped value.
            TestSettings.Load(null);
            // NET_TYPE "1" gives a socket link and PROTOCOL "0" gives CompoWay/F; "0" and "1"
            // below give serial and Modbus.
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
                // Reading Handle creates the form's window before the logging object reports back
                // to it.
                IntPtr handle = form.Handle;
                var logging = new CommInterruptLogging();
                logging.RequestForm = form;
                logging.RequestDelegate = new SystemConfig.DelegateFormRequest(got.Add);

                // A measurement run with no items reports ExecutionCompletion, and each end call
                // after it reports its own kind, in the order called.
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
