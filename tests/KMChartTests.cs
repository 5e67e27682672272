/*
 * Checks KMChart's ReDisplay on summary tables built in memory. It covers which bars ReDisplay
 * draws from the IntegralPower column, when it sets TargetOver against Target, and how ErrFlg
 * cells end up in AbnormalityFlgData.
 */
using System;
using System.Data;
using System.Linq;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Controls;
using Xunit;

namespace OmronEasyKM.Tests
{
    public class KMChartTests
    {
        // A unit summary table as GraphDisplayForm hands it over: one row per slot, unnamed columns
        // Column1..N read by position.
        private static DataTable Summary(params string[] integralPower)
        {
            var table = new DataTable();
            // Adds one column per colKMIndex value, so the positional indexes used below fall
            // inside the table.
            foreach (var index in Enum.GetValues(typeof(KMChart.colKMIndex)))
            {
                table.Columns.Add();
            }
            foreach (string value in integralPower)
            {
                DataRow row = table.NewRow();
                row[(int)KMChart.colKMIndex.IntegralPower] = value;
                table.Rows.Add(row);
            }
            return table;
        }

        private static KMChart Draw(double target, params string[] integralPower)
        {
            // TargetEmpty is cleared so that Target takes part in the comparison ReDisplay makes.
            var chart = new KMChart { MainData = Summary(integralPower), TargetEmpty = false, Target = target };
            chart.ReDisplay();
            return chart;
        }

        [Fact]
        public void TargetOverIsSetOnlyWhenAValuePassesTheTarget()
        {
            // Only a value strictly above the target sets TargetOver. Here 10.5 against 10 sets
            // it, while 10 against 10 does not.
            Assert.True(Draw(10, "4.5", "10.5").TargetOver);
            Assert.False(Draw(10, "4.5", "10").TargetOver);
        }

        [Fact]
        public void ReDisplayPutsTheTableValuesInTheBarsAndCollectsErrFlg()
        {
            DataTable data = Summary("1.5", "", "3");
            data.Rows[2][(int)KMChart.colKMIndex.ErrFlg] = "1";
            var chart = new KMChart { MainData = data };

            chart.ReDisplay();

            var bars = chart.Series[0].Points;
            Assert.Equal(3, bars.Count);
            // The empty string becomes an empty point rather than a zero bar, so only 1.5 and 3.0
            // carry values.
            Assert.True(bars[1].IsEmpty);
            Assert.Equal(new[] { 1.5, 3.0 }, bars.Where(p => !p.IsEmpty).Select(p => p.YValues[0]));
            // The flag "1" in the third row is expected to come out as IntegralPowerErr.
            Assert.Equal(SystemConfig.ErrFlg.IntegralPowerErr, chart.AbnormalityFlgData);
        }
    }
}
