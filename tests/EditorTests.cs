using EasyReplayWindows.Forms;
using EasyReplayWindows.Forms.UserControls;
using EasyReplayWindows.Operation;
using EasyReplayWindows.Operation.DataClass;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EasyReplayWindows.Tests
{
    public class EditorTests : TestBase
    {
        [Fact]
        public void Palette_lists_the_addable_blocks_in_their_order()
        {
            var editor = OpenEditor(OpenMain());
            var palette = Find<FlowLayoutPanel>(editor, "FlowLayoutPanelAdditionsPossibleList").Controls.Cast<Control>().Select(x => x.GetType());
            // Only these five kinds can be added from the palette. Mouse and Keyboard blocks are
            // not offered.
            Assert.Equal(new[] { typeof(UserControlOperationSleep), typeof(UserControlOperationWaitUntilFileExists),
                typeof(UserControlOperationFileDelete), typeof(UserControlOperationLoopStart), typeof(UserControlOperationLoopEnd) }, palette);
        }

        [Fact]
        public void Saved_recording_reopens_with_exactly_its_blocks_and_values()
        {
            var main = OpenMain();
            var editor = OpenEditor(main);
            Find<NumericUpDown>(AddBlock<UserControlOperationSleep>(editor), "NumericUpDownSleepTime").Value = 5;
            Find<NumericUpDown>(AddBlock<UserControlOperationLoopStart>(editor), "NumericUpDownLoopCount").Value = 3;
            Find<TextBox>(AddBlock<UserControlOperationFileDelete>(editor), "TextBoxFilePath").Text = "/tmp/a.txt";
            AddBlock<UserControlOperationLoopEnd>(editor);
            Save(editor, "First");
            Assert.Same(main.FormRecordList, main.ActiveChildForm);

            // saving again must not add the blocks a second time
            Save(OpenEditor(main, "First"), "First");
            editor = OpenEditor(main, "First");

            Assert.Equal(new[] { "1", "2", "3", "4" }, Blocks(editor).Select(x => x.LabelNo.Text));
            Assert.Equal(5, Find<NumericUpDown>(Blocks(editor)[0], "NumericUpDownSleepTime").Value);
            Assert.Equal(3, Find<NumericUpDown>(Blocks(editor)[1], "NumericUpDownLoopCount").Value);
            Assert.Equal("/tmp/a.txt", Find<TextBox>(Blocks(editor)[2], "TextBoxFilePath").Text);
            var detail = RecordDetail.ReadXML(Header("First").RecordNo);
            Assert.Equal(new[] { 1, 2, 3, 4 }, detail.Operations.Select(x => x.No));
            // LoopStartNo 2 names the LoopStart, the second block.
            Assert.Equal(2, ((LoopEnd)detail.Operations[3].MainOperation).LoopStartNo);
            // Nothing may be written under the unnumbered record number -1.
            Assert.False(File.Exists(RecordDetail.GetFileName(-1)));
        }

        [Fact]
        public void Save_refuses_an_empty_or_duplicate_name_and_numbers_new_recordings_on()
        {
            var main = OpenMain();
            var editor = OpenEditor(main);
            AddBlock<UserControlOperationSleep>(editor);
            Save(editor, "");
            Assert.Equal("Please enter Recording name", Messages.Last());
            Save(editor, "b");
            editor = OpenEditor(main);
            AddBlock<UserControlOperationSleep>(editor);
            Save(editor, "b");
            Assert.Equal("Recording name is already registered. Please choose a different name", Messages.Last());
            Save(editor, "a");

            // Numbers follow the order of successful saves. The refused save of a duplicate "b"
            // uses no number.
            Assert.Equal(new[] { 1, 2 }, new[] { Header("b").RecordNo, Header("a").RecordNo });
            var grid = Find<DataGridView>(main.FormRecordList, "DataGridViewList");
            // The grid lists names in column 1, sorted by name, so "a" comes before "b".
            Assert.Equal(new[] { "a", "b" }, grid.Rows.Cast<DataGridViewRow>().Select(x => (string)x.Cells[1].Value));
        }

        [Fact]
        public void Blocks_are_numbered_indented_in_loops_reordered_and_removed()
        {
            var main = OpenMain();
            var editor = OpenEditor(main);
            AddBlock<UserControlOperationLoopStart>(editor);
            var sleep = AddBlock<UserControlOperationSleep>(editor);
            var end = AddBlock<UserControlOperationLoopEnd>(editor);
            var delete = AddBlock<UserControlOperationFileDelete>(editor);
            // The base margin is 8. The block between LoopStart and LoopEnd is indented by a
            // further 8.
            Assert.Equal(new[] { 8, 16, 8, 8 }, Blocks(editor).Select(x => x.Margin.Left));

            // drag the file delete block onto the sleep block: the two swap
            Call(editor, "RecordUserControl_MouseDown", delete, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // The drop target is set by placing the real cursor over the sleep block. Both events
            // carry the same 5,5.
            Cursor.Position = sleep.PointToScreen(new Point(20, 10));
            Call(editor, "RecordUserControl_MouseUp", delete, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Equal(new[] { "1", "2", "3", "4" }, Blocks(editor).Select(x => x.LabelNo.Text));
            Assert.Same(delete, Blocks(editor)[1]);
            Assert.Same(sleep, Blocks(editor)[3]);

            // pressing into a number box does not start a drag
            var numberBox = Find<NumericUpDown>(sleep, "NumericUpDownSleepTime");
            foreach (Control part in numberBox.Controls)
            {
                // OnMouseDown is protected, so reflection fires it on each inner part of the
                // number box.
                part.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(part, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            }
            // No block may be marked as being dragged.
            Assert.Null(editor.GetType().GetField("_draggingRecordUserControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor));

            Call(editor, "RecordUserControl_OnCloseClick", end, EventArgs.Empty);
            Assert.Equal(3, Blocks(editor).Count);
            Assert.Equal("3", sleep.LabelNo.Text);
            // With LoopEnd removed, LoopStart has no end, so the blocks after it stay indented.
            Assert.Equal(16, sleep.Margin.Left);
        }

        [Fact]
        public void Loop_blocks_must_pair_without_nesting()
        {
            var editor = OpenEditor(OpenMain());
            AddBlock<UserControlOperationLoopEnd>(editor);
            Save(editor, "x");
            // The loop checks report in this order: an end without a start, a start without an
            // end, then a start inside a start.
            Assert.Equal("Please specify Loop end after Loop start", Messages.Last());

            Call(editor, "RecordUserControl_OnCloseClick", Blocks(editor)[0], EventArgs.Empty);
            AddBlock<UserControlOperationLoopStart>(editor);
            Save(editor, "x");
            Assert.Equal("Please specify Loop end", Messages.Last());

            AddBlock<UserControlOperationLoopStart>(editor);
            Save(editor, "x");
            Assert.Equal("Loop start cannot be specified within Loop start", Messages.Last());
            // None of the refused saves wrote a header.
            Assert.Empty(RecordList.ReadXML().RecordHeaders);
        }

        [Fact]
        public void Go_back_asks_only_after_a_change_and_delete_removes_the_recording()
        {
            var main = OpenMain();
            var editor = OpenEditor(main);
            AddBlock<UserControlOperationSleep>(editor);
            Save(editor, "keep");

            editor = OpenEditor(main, "keep");
            // An unchanged editor goes back without asking.
            Click(editor, "ButtonGoBack");
            Assert.Empty(Messages);
            Assert.True(editor.IsDisposed);

            // a new name, an added block and a removed block each count as a change
            foreach (Action<FormRecordEdit> change in new Action<FormRecordEdit>[] {
                x => Find<TextBox>(x, "TextBoxRecordName").Text = "changed",
                x => AddBlock<UserControlOperationSleep>(x),
                x => Call(x, "RecordUserControl_OnCloseClick", Blocks(x)[0], EventArgs.Empty) })
            {
                editor = OpenEditor(main, "keep");
                change(editor);
                // Cancel keeps the editor open. The second click asks again and goes back, so each
                // change gives two messages, six in all.
                Answers.Enqueue(DialogResult.Cancel);
                Click(editor, "ButtonGoBack");
                Assert.Equal("The contents have been changed. Do you want to return without saving?", Messages.Last());
                Assert.False(editor.IsDisposed);
                Click(editor, "ButtonGoBack");
                Assert.True(editor.IsDisposed);
            }
            Assert.Equal(6, Messages.Count);

            editor = OpenEditor(main, "keep");
            // The unsaved changes above left the recording with its single block.
            Assert.Single(Blocks(editor));
            Click(editor, "ButtonDelete");
            Assert.Empty(RecordList.ReadXML().RecordHeaders);
            // Deleting removes both the header and the record file of number 1.
            Assert.False(File.Exists(RecordDetail.GetFileName(1)));
            Assert.Equal(0, Find<DataGridView>(main.FormRecordList, "DataGridViewList").Rows.Count);
        }

        [Fact]
        public void Autoplay_settings_refuse_a_row_without_day_or_a_repeated_time_and_are_kept_on_save()
        {
            var form = new FormAutoplaySetting();
            form.Show();
            var add = Find<Label>(form, "LabelAdd");
            Call(form, "LabelAdd_Click", add, EventArgs.Empty);
            Call(form, "LabelAdd_Click", add, EventArgs.Empty);
            // Both new rows have no day checked. The first failing row is the one reported.
            Call(form, "ButtonSave_Click", null, EventArgs.Empty);
            Assert.Equal("Please specify one or more days of the week (row 1)", Messages.Last());

            var rows = form.Controls.Find("FlowLayoutPanel1", true)[0].Controls.OfType<UserControlTimer>().ToList();
            rows.ForEach(x => Find<CheckBox>(x, "CheckBoxMon").Checked = true);
            Call(form, "ButtonSave_Click", null, EventArgs.Empty);
            // Both rows start at 0:00, so they are duplicates once both have a day.
            Assert.StartsWith("There are multiple identical combinations of hours and minutes\r\nHour: 0, Minute: 0", Messages.Last());

            Call(form, "Timer_OnCloseClick", rows[1], EventArgs.Empty);
            Find<NumericUpDown>(rows[0], "NumericUpDownHr").Value = 7;
            Call(form, "ButtonSave_Click", null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            var timer = form.AutoReplayDetails.Single();
            Assert.True(timer.Mon && !timer.Sun && timer.Hour == 7 && timer.No == 1);

            // the editor keeps the timers it gets from the dialog and gives them their next date on save
            var main = OpenMain();
            var editor = OpenEditor(main);
            Assert.False(Find<Label>(editor, "LabelAutoplayWarning").Visible);
            AddBlock<UserControlOperationSleep>(editor);
            // The handler clears itself, so only this dialog is driven by it.
            OnDialog = dialog =>
            {
                OnDialog = null;
                Call(dialog, "LabelAdd_Click", null, EventArgs.Empty);
                Find<CheckBox>(dialog, "CheckBoxAll").Checked = true;
                Call(dialog, "ButtonSave_Click", null, EventArgs.Empty);
            };
            Click(editor, "ButtonAutoplaySettings");
            Save(editor, "timed");
            var saved = Header("timed").Timers.Single();
            Assert.True(saved.Sun && saved.Sat);
            Assert.Equal(Utils.SetNextDate(saved), saved.NextDate);
            // Once any recording has timers, even a new editor shows the warning.
            Assert.True(Find<Label>(OpenEditor(main), "LabelAutoplayWarning").Visible);
        }
    }
}
