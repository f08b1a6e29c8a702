/*
 * Checks which retrieval options aaRetrievalTabControl offers and enables, both with a logged-on
 * server and with none at item level. Each test hosts the control on a shown form, fills it and
 * applies the defaults. The tests then set properties and read the enabled state and combo
 * contents back by control name. The first test also checks that values set under one mode are
 * still returned after switching to another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.HistClient.UI.Tests
{
    public class RetrievalTabControlTests
    {
        [Fact]
        public void OptionsFollowTheServerVersionAndTheChosenMode()
        {
            using (Form form = new Form())
            {
                aaRetrievalTabControl control = Host(form, StandInServer.LoggedOn(), false);
                int changes = 0;
                control.SelectionChanged += delegate { changes++; };
                // With a logged-on server and item level off, exactly these thirteen modes are
                // offered, starting with UseClosestRetrieval.
                Assert.Equal(new object[] { aaRetrievalMode.UseClosestRetrieval, aaRetrievalMode.Delta, aaRetrievalMode.Snapshot,
                    aaRetrievalMode.BestFit, aaRetrievalMode.Full, aaRetrievalMode.Interpolated, aaRetrievalMode.Minimum, aaRetrievalMode.Maximum,
                    aaRetrievalMode.Average, aaRetrievalMode.StdDev, aaRetrievalMode.Counter, aaRetrievalMode.RoundTrip,
                    aaRetrievalMode.ObtainableValues }, Values(control, "cboRetrievalMode"));

                // Delta enables the deadband group and disables the cyclic group, and its filter
                // list offers SnapTo.
                control.RetrievalMode = aaRetrievalMode.Delta;
                Assert.True(Find(control, "grpDeadbands").Enabled);
                Assert.False(Find(control, "grpCyclicAttributes").Enabled);
                Assert.Contains(aaAnalogFilter.SnapTo, Values(control, "cboAnalogFilters"));
                control.TimeDeadband = 500;
                control.ValueDeadband = 2.5;
                control.AnalogFilter = "SnapTo(0.5,1.0,2.0)";
                Assert.Equal("SnapTo(0.5,1.0,2.0)", control.AnalogFilter);

                control.RetrievalMode = aaRetrievalMode.Average;
                control.UseAutoCycles = false;
                Assert.True(Find(control, "numCycleCount").Enabled);
                // Choosing resolution disables the cycle count that turning auto cycles off had
                // just enabled.
                control.UseResolution = true;
                Assert.False(Find(control, "numCycleCount").Enabled);
                Assert.True(Find(control, "rpResolution").Enabled);
                Assert.False(Find(control, "grpDeadbands").Enabled);
                control.Resolution = 60000;
                control.CycleCount = 250;

                int before = changes;
                // A mode change raises SelectionChanged at least once; RoundTrip enables the state
                // group.
                control.RetrievalMode = aaRetrievalMode.RoundTrip;
                Assert.True(changes > before);
                Assert.True(Find(control, "grpState").Enabled);
                // State_US_US is not offered for RoundTrip, and State_US_ES is the value already
                // selected.
                Assert.DoesNotContain(aaStateCalculation.State_US_US, Values(control, "cboStateCalculation"));
                Assert.Equal(aaStateCalculation.State_US_ES, control.StateCalculation);
                control.StateCalculation = aaStateCalculation.State_ES_ES;
                control.TimeStampRule = aaTimeStampRules.End;
                control.QualityRule = aaQualityRules.Counter;
                control.HistoryVersion = aaRetrievalVersion.AllTheAvailableVersions;
                before = changes;
                // Setting the row limit also raises SelectionChanged.
                control.RowLimit = 1000;
                Assert.True(changes > before);

                Assert.Equal(aaRetrievalMode.RoundTrip, control.RetrievalMode);
                Assert.Equal(aaStateCalculation.State_ES_ES, control.StateCalculation);
                Assert.Equal(aaTimeStampRules.End, control.TimeStampRule);
                Assert.Equal(aaQualityRules.Counter, control.QualityRule);
                Assert.Equal(aaRetrievalVersion.AllTheAvailableVersions, control.HistoryVersion);
                // Resolution and cycle count set under Average, and the time deadband set under
                // Delta, are all still returned after the switch to RoundTrip.
                Assert.Equal(new[] { 1000, 250, 60000, 500 }, new[] { control.RowLimit, control.CycleCount, control.Resolution, control.TimeDeadband });
                Assert.Equal(2.5, control.ValueDeadband);
            }
        }

        [Fact]
        public void WithoutServerAnItemTakesTheApplicationMode()
        {
            using (Form form = new Form())
            {
                // No server and item level on: the list starts with AttributeWiseConfiguration,
                // includes RoundTrip and leaves out ObtainableValues.
                aaRetrievalTabControl control = Host(form, null, true);
                List<object> modes = Values(control, "cboRetrievalMode");
                Assert.Equal(aaRetrievalMode.AttributeWiseConfiguration, modes[0]);
                Assert.Contains(aaRetrievalMode.RoundTrip, modes);
                Assert.DoesNotContain(aaRetrievalMode.ObtainableValues, modes);

                // With the attribute-wise mode chosen, the groups follow the application mode, so
                // setting it to Delta gives Delta's enabled deadbands and disabled cyclic group.
                control.AppRetrievalMode = aaRetrievalMode.Delta;
                control.RetrievalMode = aaRetrievalMode.AttributeWiseConfiguration;
                Assert.True(Find(control, "grpDeadbands").Enabled);
                Assert.False(Find(control, "grpCyclicAttributes").Enabled);
            }
        }

        private static aaRetrievalTabControl Host(Form form, IServerInterface server, bool itemLevel)
        {
            // A null server casts to null without error, which the second test relies on.
            aaRetrievalTabControl control = new aaRetrievalTabControl { Server = (IServerBase)server };
            form.Controls.Add(control);
            form.Show();
            // PopulateControls runs after Show and before SetDefaults, so the defaults are chosen
            // from the lists it has just filled.
            control.PopulateControls(itemLevel);
            control.SetDefaults();
            return control;
        }

        private static Control Find(Control control, string name)
        {
            return control.Controls.Find(name, true)[0];
        }

        private static List<object> Values(Control control, string combo)
        {
            // The combos are bound to lists of aaStringObjectPair, so the offered values are read
            // as each pair's Object rather than its display text.
            return ((IEnumerable<aaStringObjectPair>)((ComboBox)Find(control, combo)).DataSource).Select(p => p.Object).ToList();
        }
    }
}
