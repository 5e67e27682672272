using System;
using System.Data;
using System.Reflection;
using System.Threading;
using Omron.EasyKM.Alert;
using Omron.EasyKM.Communications;
using Omron.EasyKM.Forms;
using Xunit;

namespace OmronEasyKM.Tests
{
    /// <summary>
    /// The alert thread's states as the monitoring screen sets them from a measurement of the
    /// in-process device stand-in (ExportFixture), with the shipped settings.
    /// </summary>
    [Collection(TestSettings.COLLECTION)]
    public class AlertTests : IClassFixture<ExportFixture>
    {
        /// <summary>
        /// Public and non-public instance members, so private methods and fields of the program are
        /// found.
        /// </summary>
        private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        private readonly ExportFixture _fixture;

        public AlertTests(ExportFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Finds the method by name alone, so an overloaded name makes GetMethod throw
        /// AmbiguousMatchException.
        /// </summary>
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, ANY).Invoke(target, args);
        }

        /// <summary>One regular measurement cycle, then the monitoring screen's timer tick on the flash tab.</summary>
        private static void Measure(object measure, MonitoringForm form)
        {
            // The order matters: the measurement must store its result before the screen reads it,
            // and the alert status is worked out from the refreshed values.
            Call(measure, "Execute", DateTime.Now);
            Call(form, "UpdateMomentValue", true);
            Call(form, "UpdateAlertStatus");
        }

        [Fact]
        public void CommErrorOfAMeasurementRaisesTheAlertAndTheNextGoodOneClearsIt()
        {
            _fixture.Device.SetModel(2, "EKMM2");
            var alert = new AlertManager();
            // The field is static (null target), so the monitoring screen works with this new
            // manager and not with one left by an earlier test.
            TestSettings.PROGRAM.GetField("AlertManager").SetValue(null, alert);
            object manager = TestSettings.CommManager;
            object measure = manager.GetType().GetField("_commRegularMeasure", ANY).GetValue(manager);

            using (var form = new MonitoringForm())
            {
                Call(form, "InitdtMomentWorkTable");
                Call(form, "PlacementMomentValueCtrl");
                Call(form, "AlertStart", true);
                try
                {
                    Measure(measure, form);
                    Assert.True(alert.AlertThreadProcessing);
                    // A good measurement gives no alert, while the alert thread keeps running.
                    Assert.Equal(AlertManager.AlertKind.None, alert.AlertType);

                    // the stand-in stops: every unit times out
                    int port = int.Parse((string)((DataSet)TestSettings.Setting("KMNet")).Tables["ETHERNET_PORT"].Rows[0]["01"]);
                    _fixture.Device.Stop();
                    Measure(measure, form);
                    Assert.Equal(AlertManager.AlertKind.CommErr, alert.AlertType);
                    Assert.Equal(AlertManager.CommState.Err, alert.CommSts);

                    _fixture.Device.Start(port);
                    Measure(measure, form);
                    Assert.Equal(AlertManager.AlertKind.None, alert.AlertType);
                    Assert.Equal(AlertManager.CommState.None, alert.CommSts);
                    // Recovery clears the alert without stopping the thread.
                    Assert.True(alert.AlertThreadProcessing);
                }
                finally
                {
                    // Stops the alert thread even when an assertion fails, so it does not run on
                    // into later tests of the collection.
                    Call(form, "AlertStop", true);
                }
            }
        }
        [Fact]
        public void AStopAndAStartWithinTheWatchIntervalLeaveOneAlarmThread()
        {
            var alert = new AlertManager();
            // The private thread field is read after each start to get the thread that start
            // created.
            FieldInfo thread = typeof(AlertManager).GetField("thread", ANY);
            alert.AlertManagementStart();
            var first = (Thread)thread.GetValue(alert);
            alert.AlertManagementEnd();
            alert.AlertManagementStart();
            try
            {
                // the first thread ends after its wait instead of playing beside the new one
                Assert.True(first.Join(3000));
                // After the restart the field holds a live thread: the newer one, not the ended
                // first one.
                Assert.True(((Thread)thread.GetValue(alert)).IsAlive);
            }
            finally
            {
                alert.AlertManagementEnd();
            }
        }
    }
}
