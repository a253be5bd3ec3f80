using EasyReplayWindows.Language;
using EasyReplayWindows.Operation;
using EasyReplayWindows.Operation.DataClass;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Xunit;

namespace EasyReplayWindows.Tests
{
    public class DataTests : TestBase
    {
        [Fact]
        public void Every_block_kind_round_trips_through_the_record_file()
        {
            // One red pixel at (1, 2) in a 4 by 3 image shows that image data survives the round
            // trip pixel by pixel.
            var image = new Bitmap(4, 3);
            image.SetPixel(1, 2, Color.Red);
            var target = new OperationTarget { ClassName = "Form", Title = "Notes", ExePath = "/x/notes.exe", ClickClientX = 5, ClickClientY = 6, hWnd = new IntPtr(7) };
            var detail = new RecordDetail { RecordNo = 3 };
            OperationBase[] operations =
            {
                new Sleep { SleepTime = 3000 },
                new WaitUntilFileExists { Path = "/tmp/w", TimeOut = 4000 },
                new FileDelete { Path = "/tmp/d" },
                new LoopStart { LoopCount = 5 },
                new LoopEnd { LoopStartNo = 4 },
                new Mouse { ImageData = new ImageData(image), MouseOperations = { new MouseEventArg { MouseOperationType = MouseEventArg.MouseType.WHEEL_UP, X = 1, Y = 2, Time = 9, OperationInfo = target } } },
                new Keyboard { PlayedImage = new ImageData(image), KeyOperations = { new KeyEventArg { KeyCode = 65, Down = true, Time = 10 } } },
            };
            foreach (var operation in operations)
            {
                // Blocks are numbered from 1 in list order, so LoopStartNo 4 names the LoopStart,
                // the fourth entry.
                detail.Operations.Add(new OperationData { No = detail.Operations.Count + 1, MainOperation = operation });
            }
            detail.SaveXML();

            var read = RecordDetail.ReadXML(3);
            var xml = new XmlSerializer(typeof(RecordDetail));
            string Text(RecordDetail d)
            {
                var writer = new System.IO.StringWriter();
                xml.Serialize(writer, d);
                return writer.ToString();
            }
            // Comparing the serialized text of both catches any field lost on the way, not only
            // the ones asserted below.
            Assert.Equal(Text(detail), Text(read));
            Assert.Equal(operations.Select(x => x.GetType()), read.Operations.Select(x => x.MainOperation.GetType()));
            // Index 5 is the Mouse and index 6 the Keyboard, in the order of the array.
            var mouse = (Mouse)read.Operations[5].MainOperation;
            Assert.Equal(Color.Red.ToArgb(), mouse.ImageData.WindowImage.GetPixel(1, 2).ToArgb());
            Assert.Equal("Notes", mouse.MouseOperations[0].OperationInfo.Title);
            Assert.Equal(Color.Red.ToArgb(), read.Operations[6].MainOperation.PlayedImage.WindowImage.GetPixel(1, 2).ToArgb());

            RecordDetail.DeleteFile(3);
            // Once the file is deleted, reading gives an empty detail instead of failing.
            Assert.Empty(RecordDetail.ReadXML(3).Operations);
        }

        [Fact]
        public void Record_list_reads_empty_without_a_file_and_keeps_headers_and_timers()
        {
            Assert.Empty(RecordList.ReadXML().RecordHeaders);
            var list = new RecordList();
            list.RecordHeaders.Add(new RecordHeader { RecordNo = 2, RecordName = "n", LastExecuteDate = new DateTime(2026, 1, 2, 3, 4, 5), Timers = { new AutoReplayDetail { No = 1, Hour = 7, Tue = true, NextDate = new DateTime(2026, 1, 6, 7, 0, 0) } } });
            list.SaveXML();

            var header = RecordList.ReadXML().RecordHeaders.Single();
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), header.LastExecuteDate);
            Assert.Equal(list.RecordHeaders[0].Timers[0].ToString(), header.Timers.Single().ToString());
            // A header that was never numbered has RecordNo -1.
            Assert.Equal(-1, new RecordHeader().RecordNo);
        }

        [Fact]
        public void Texts_come_from_the_table_of_the_language_and_fall_back_to_the_key()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // The table text differs from the key by its trailing XXX, which proves the text
                // came from the table.
                Assert.Equal("Playback was interrupted (An error occurred during playback.)XXX", LocalStringManager.GetLocalString("Playback was interrupted (An error occurred during playback.)"));
                // A key missing from the table is returned unchanged.
                Assert.Equal("no such key", "no such key".GetLocalString());
                Assert.Equal("MM/dd/yyyy", LocalStringManager.GetDateFormat());

                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja-JP");
                Assert.True(LocalStringManager.IsJaJP());
                Assert.Equal("記録名", "Recording name".GetLocalString());
                Assert.Contains("XXX", "Playback was interrupted (An error occurred during playback.)".GetLocalString());
                Assert.Equal("yyyy/MM/dd", LocalStringManager.GetDateFormat());
            }
            finally
            {
                // The culture is restored so later tests on this thread run under their usual
                // culture.
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void Next_date_is_the_first_checked_day_at_the_set_time_still_ahead()
        {
            DateTime now = DateTime.Now;
            var later = new AutoReplayDetail { Hour = 23, Minute = 59, Sun = true, Mon = true, Tue = true, Wed = true, Thu = true, Fri = true, Sat = true };
            var passed = new AutoReplayDetail { Hour = 0, Minute = 0, Sun = true, Mon = true, Tue = true, Wed = true, Thu = true, Fri = true, Sat = true };
            var onlyToday = new AutoReplayDetail { Hour = 0, Minute = 0 };
            typeof(AutoReplayDetail).GetField(now.DayOfWeek.ToString().Substring(0, 3)).SetValue(onlyToday, true);

            // At 23:59 the "later" time is no longer ahead, so the expected dates would not hold
            // and the test stops early.
            if (now.Hour == 23 && now.Minute == 59)
            {
                return;
            }
            Assert.Equal(now.Date.AddHours(23).AddMinutes(59), Utils.SetNextDate(later));
            // 00:00 has already passed today, so the next date is tomorrow at midnight.
            Assert.Equal(now.Date.AddDays(1), Utils.SetNextDate(passed));
            // With only today checked and 00:00 passed, the next date falls a week later.
            Assert.Equal(now.Date.AddDays(7), Utils.SetNextDate(onlyToday));
            // With no day checked there is no next date, and the call throws.
            Assert.ThrowsAny<Exception>(() => Utils.SetNextDate(new AutoReplayDetail()));
        }
    }
}
