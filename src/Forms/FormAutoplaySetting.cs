/*
 * Edits a list of autoplay timers in a modal dialog, with one UserControlTimer per entry inside
 * FlowLayoutPanel1 and the add label kept as the panel's last child. Load and LabelAdd_Click
 * create these controls and subscribe Timer_OnCloseClick, so each control can remove itself. On
 * save the controls are read back in panel order, validated one by one and checked for repeated
 * hour-minute pairs. Only after all of that are they written to AutoReplayDetails and DialogResult
 * set to OK.
 */
using EasyReplayWindows.Forms.UserControls;
using EasyReplayWindows.Language;
using EasyReplayWindows.Operation.DataClass;
using BrarovexSoftwareCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EasyReplayWindows.Forms
{
    public partial class FormAutoplaySetting : FormBase
    {
        /// <summary>
        /// Holds the caller's list until a successful save replaces it with a newly built list.
        /// After Cancel it is still the list that was passed in, or an empty list if null was
        /// passed.
        /// </summary>
        public List<AutoReplayDetail> AutoReplayDetails;
        public FormAutoplaySetting(List<AutoReplayDetail> autoReplayDetails = null)
        {
            InitializeComponent();
            
            if (autoReplayDetails != null)
            {
                this.AutoReplayDetails = autoReplayDetails;
            }
            else
            {
                this.AutoReplayDetails = new List<AutoReplayDetail>();
            }
        }

        /// <summary>
        /// フォーム起動時（Load時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormAutoplaySetting_Load(object sender, EventArgs e)
        {
            try
            {
                foreach (var x in this.AutoReplayDetails)
                {
                    var ctrl = new UserControlTimer();
                    ctrl.RefreshDisplay(x);
                    ctrl.OnCloseClick += Timer_OnCloseClick;
                    FlowLayoutPanel1.Controls.Add(ctrl);
                }
                // The designer added LabelAdd to the panel first, so every timer added here lands
                // after it. Setting its index to Count - 1 moves it behind them, because a flow
                // panel lays out its children in index order.
                MoveLastLabelAdd();

                this.Text = "Autoplay settings".GetLocalString();
                LabelTime.Text = "Time".GetLocalString();
                LabelDayOfWeek.Text = "Day of week".GetLocalString();
                LabelAdd.Text = "Add".GetLocalString();
                ButtonCancel.Text = "Cancel".GetLocalString();
                ButtonSave.Text = "Save".GetLocalString();
                LabelMessage.Text = "If your computer is not turned on at the time you set here, it will not run".GetLocalString();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        /// <summary>
        /// 追加クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabelAdd_Click(object sender, EventArgs e)
        {
            try
            {
                var ctrl = new UserControlTimer();
                // A blank detail gives the new row its default values.
                ctrl.RefreshDisplay(new AutoReplayDetail());
                ctrl.OnCloseClick += Timer_OnCloseClick;
                FlowLayoutPanel1.Controls.Add(ctrl);
                MoveLastLabelAdd();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        /// <summary>
        /// With two timers and the label the count is 3, so the label moves to index 2.
        /// </summary>
        private void MoveLastLabelAdd()
        {
            //追加ボタンを一番最後にする
            FlowLayoutPanel1.Controls.SetChildIndex(LabelAdd, FlowLayoutPanel1.Controls.Count - 1);
        }

        private void Timer_OnCloseClick(object sender, EventArgs e)
        {
            try
            {
                var userControlTimer = (UserControlTimer)sender;
                FlowLayoutPanel1.Controls.Remove(userControlTimer);
                // Remove only detaches the control from the panel, so it is disposed here to
                // release its resources.
                userControlTimer.Dispose();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            try
            {
                var timers = new List<AutoReplayDetail>();
                // no counts every panel child, the label included. Because LabelAdd is kept last,
                // the timers still get 1, 2, 3 in display order: with two timers they get 1 and 2,
                // and the label takes 3.
                int no = 1;
                foreach (var x in FlowLayoutPanel1.Controls)
                {
                    var userControl = x as UserControlTimer;
                    if (userControl != null)
                    {
                        // The first invalid timer ends the save without touching
                        // AutoReplayDetails, so the dialog stays open.
                        if (userControl.CheckData(no) == false) return;
                        timers.Add(userControl.GetTimerDetail(no));
                    }
                    no++;
                }

                // 同じ時刻があったらエラー
                var sameTimers = timers.GroupBy(x => new { x.Hour, x.Minute })
                                        .Where(x => x.Count() > 1)
                                        .Select(x => x.Key)
                                        .ToList();
                // The grouping key is only Hour and Minute, so two timers at 9:30 count as
                // duplicates whatever else they carry. The message then lists "Hour: 9, Minute:
                // 30" once per repeated pair.
                if (sameTimers.Any())
                {
                    string text = "";
                    foreach (var x in sameTimers)
                    {
                        text += "\r\n" + string.Format("Hour: {0}, Minute: {1}", x.Hour, x.Minute);
                    }
                    ("There are multiple identical combinations of hours and minutes".GetLocalString() + text).MsgBoxErr(this);
                    return;
                }

                // Assigned only after every check passes, so the caller reads a complete list with
                // no repeated times.
                this.AutoReplayDetails = timers;
                // Setting DialogResult on a modal form closes it and returns this value from
                // ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // AutoReplayDetails keeps the value it had when the dialog opened.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
