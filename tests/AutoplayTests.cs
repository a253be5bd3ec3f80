using EasyReplayWindows.Forms;
using EasyReplayWindows.Operation;
using EasyReplayWindows.Operation.DataClass;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EasyReplayWindows.Tests
{
    public class AutoplayTests : TestBase
    {
        /// <summary>
        /// A fresh temp file per test instance, so repeated or parallel runs never share the file
        /// the recording deletes.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "erw-auto-" + Guid.NewGuid() + ".txt");

        /// <summary>Saves a recording that deletes the file, with one timer for today at the given next date.</summary>
        private void SaveTimedRecording(DateTime nextDate)
        {
            File.WriteAllText(_file, "x");
            var detail = new RecordDetail { RecordNo = 1 };
            detail.Operations.Add(new OperationData { No = 1, MainOperation = new FileDelete { Path = _file } });
            detail.SaveXML();
            var timer = new AutoReplayDetail { No = 1, Hour = nextDate.Hour, Minute = nextDate.Minute, NextDate = nextDate };
            // The day flag is found by the first three letters of the day name, so "Monday"
            // becomes the field Mon. Only today's flag is set.
            typeof(AutoReplayDetail).GetField(nextDate.DayOfWeek.ToString().Substring(0, 3)).SetValue(timer, true);
            var list = new RecordList();
            list.RecordHeaders.Add(new RecordHeader { RecordNo = 1, RecordName = "timed", Timers = { timer } });
            list.SaveXML();
        }

        private static AutoReplayDetail SavedTimer()
        {
            return RecordList.ReadXML().RecordHeaders.Single().Timers.Single();
        }

        [Fact]
        public void Due_timer_plays_its_recording_in_the_main_window_and_moves_on()
        {
            var tray = new FormTaskTray(true);
            SaveTimedRecording(DateTime.Now);

            // the tray's own timer finds the due timer within about ten seconds
            bool warned = false;
            var started = DateTime.Now;
            var watch = new Timer { Interval = 50 };
            watch.Tick += (sender, e) =>
            {
                // The or-assignment keeps warned true once the editor was seen with its warning
                // label, even after playback closes the editor.
                warned |= GlobalData.FormMain != null && GlobalData.FormMain.ActiveChildForm is FormRecordEdit && Find<Label>(GlobalData.FormMain, "LabelWarning").Visible;
                // Ends the run once playback has finished after the warning, or after 40 seconds
                // so a missed timer cannot hang the test.
                if ((warned && !GlobalData.IsAutoReplaying) || DateTime.Now - started > TimeSpan.FromSeconds(40))
                {
                    watch.Stop();
                    tray.Close();
                }
            };
            watch.Start();
            // should the message loop stop running, it is ended from outside
            var watchdog = new System.Threading.Timer(state => Application.Exit(), null, 45000, System.Threading.Timeout.Infinite);
            Application.Run(tray);
            watchdog.Dispose();

            Assert.True(warned);
            var main = GlobalData.FormMain;
            Assert.Empty(Messages);
            Assert.False(File.Exists(_file));
            // After autoplay the main window is back on the record list.
            Assert.Same(main.FormRecordList, main.ActiveChildForm);
            Assert.False(Find<Label>(main, "LabelWarning").Visible);
            var timer = SavedTimer();
            Assert.True(DateTime.Now - timer.LastDate < TimeSpan.FromMinutes(1));
            Assert.Equal(Utils.SetNextDate(timer), timer.NextDate);
            // Only today is checked, so the next date is a week ahead, which is more than six
            // days.
            Assert.True(timer.NextDate > DateTime.Now.AddDays(6));
            Assert.True(DateTime.Now - RecordList.ReadXML().RecordHeaders.Single().LastExecuteDate < TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void No_autoplay_without_licence_during_a_playback_or_with_the_editor_open()
        {
            var tray = new FormTaskTray(true);
            tray.Show();
            DateTime due = DateTime.Now;
            SaveTimedRecording(due);

            GlobalData.IsLicenseActive = false;
            // Each of these three checks must leave the due timer untouched, so the saved NextDate
            // stays equal to due.
            tray.CheckAutoplay();
            GlobalData.IsLicenseActive = true;
            GlobalData.IsManualReplaying = true;
            tray.CheckAutoplay();
            GlobalData.IsManualReplaying = false;
            Assert.Null(GlobalData.FormMain);

            OpenEditor(OpenMain());
            tray.CheckAutoplay();

            Assert.False(GlobalData.IsAutoReplaying);
            Assert.True(File.Exists(_file));
            Assert.Equal(due, SavedTimer().NextDate);
            File.Delete(_file);
        }

        [Fact]
        public void Time_missed_while_the_program_was_not_running_is_not_played_but_moved_on()
        {
            // A time 30 seconds past counts as missed: it is not played, but its next date is
            // still recomputed.
            SaveTimedRecording(DateTime.Now.AddSeconds(-30));
            var tray = new FormTaskTray(true);
            tray.Show();
            tray.CheckAutoplay();

            Assert.False(GlobalData.IsAutoReplaying);
            Assert.Null(GlobalData.FormMain);
            Assert.True(File.Exists(_file));
            var timer = SavedTimer();
            Assert.Equal(Utils.SetNextDate(timer), timer.NextDate);
            File.Delete(_file);
        }
    }
}
