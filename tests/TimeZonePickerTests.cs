/*
 * Tests aaTimeZonePicker against a server list holding one server that starts logged off. The
 * combo lists the client zone first, then every zone the servers know. The list view has an
 * Application row for the picked zone, a Client row, and one row per server. A server's row shows
 * its zone and its daylight-saving start and end for this year once it logs on. The test then
 * checks setting TimeZone, picking a zone by double-clicking a server row, and that a disposed
 * picker stops following server changes. Column, Cells and LastSunday build the expected values.
 */
using System;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.UI.TimeZonePicker;
using Xunit;
using static ElleLix.HistClient.UI.Tests.Reach;

namespace ElleLix.HistClient.UI.Tests
{
    public class TimeZonePickerTests
    {
        [Fact]
        public void ShowsClientAndServerZonesFollowsSelectionAndServerState()
        {
            // The stand-in server, not yet logged on: its zone is unknown until it is.
            IServerInterface server = StandInServer.NotLoggedOn();
            IServersInterface servers = aaServersFactory.Create(false);
            servers.AddServer(server);
            aaTimeZone local = new aaTimeZoneList().LocalTimeZone;
            // This year is used because the server row shows this year's daylight-saving
            // transition times.
            int year = DateTime.Now.Year;

            using (Form form = new Form())
            {
                aaTimeZonePicker picker = new aaTimeZonePicker { Servers = servers, TimeZone = null };
                form.Controls.Add(picker);
                form.Show();
                ComboBox combo = Field<ComboBox>(picker, "cbTimeZones");
                ListView list = Field<ListView>(picker, "lvTimeZones");
                int changes = 0;
                picker.OnTimeZoneChanged += () => changes++;

                Assert.Equal("Client time zone (" + local.DisplayName + ")", combo.Items[0]);
                // The combo holds one entry per zone in DisplayList, plus the client entry at
                // index 0.
                Assert.Equal(servers.TimeZones.DisplayList.Length + 1, combo.Items.Count);
                Assert.Null(picker.TimeZone);
                // Rows: Application (the picked zone), Client, then one row per server.
                Assert.Equal(new[] { "Application", "Client", "localhost" }, Column(list, 0));
                Assert.Equal(local.Name, list.Items[0].SubItems[1].Text);
                // Until the server logs on, its zone is unknown and its row says so.
                Assert.Equal("Time zone unavailable", list.Items[2].SubItems[1].Text);

                // Logging on rebuilds the rows with the zone the server reports.
                string reason;
                Assert.True(server.LogOn(out reason), reason);
                // The expected transitions are the last Sunday of March at 2:00 and the last
                // Sunday of October at 3:00, formatted with "g" in the current culture.
                Assert.Equal(new[] { "localhost", "Europe/Berlin", LastSunday(year, 3, 2).ToString("g"),
                    LastSunday(year, 10, 3).ToString("g") }, Cells(list.Items[2]));

                picker.TimeZone = new aaTimeZoneList().GetTimeZoneByRegistryName("Asia/Tokyo");
                // Setting TimeZone raises OnTimeZoneChanged once.
                Assert.Equal(1, changes);
                Assert.Equal("Asia/Tokyo", picker.TimeZone.Name);
                // A zone without daylight saving fills both transition columns with the same text.
                Assert.Equal(new[] { "Application", "Asia/Tokyo", "No daylight saving", "No daylight saving" },
                    Cells(list.Items[0]));

                // Double-clicking the server's row picks its zone.
                list.Items[2].Selected = true;
                // OnDoubleClick is protected and is called through Call. The picker then takes the
                // zone of the selected server row.
                Call(list, typeof(Control), "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(2, changes);
                Assert.Equal("Europe/Berlin", picker.TimeZone.Name);
                Assert.Equal("Europe/Berlin", list.Items[0].SubItems[1].Text);

                // A disposed picker no longer follows the servers.
                form.Dispose();
                servers.Remove(server);
                // Three rows remain after the server is removed, so the disposed picker did not
                // rebuild its list.
                Assert.Equal(3, list.Items.Count);
            }
        }

        private static string[] Column(ListView list, int column)
        {
            string[] texts = new string[list.Items.Count];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = list.Items[i].SubItems[column].Text;
            return texts;
        }

        private static string[] Cells(ListViewItem item)
        {
            string[] texts = new string[item.SubItems.Count];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = item.SubItems[i].Text;
            return texts;
        }

        private static DateTime LastSunday(int year, int month, int hour)
        {
            // Starts at the month's last day at the given hour and steps back one day until
            // Sunday. If the month ends on a Tuesday, it goes back two days.
            DateTime day = new DateTime(year, month, DateTime.DaysInMonth(year, month), hour, 0, 0);
            while (day.DayOfWeek != DayOfWeek.Sunday)
                day = day.AddDays(-1);
            return day;
        }
    }
}
