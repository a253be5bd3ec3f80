/*
 * Edits one scheduled replay time: an hour, a minute, seven weekday boxes, and an All box kept in
 * step with the weekdays. RefreshDisplay loads an AutoReplayDetail into the controls.
 * GetTimerDetail builds a new one from them, tagged with a caller-supplied number, and CheckData
 * uses it to reject a row with no weekday. The weekday handler and the All handler write to each
 * other's boxes, so each detaches the other's handler while it writes and reattaches it
 * afterwards. Clicking the close label raises OnCloseClick to subscribers.
 */
using EasyReplayWindows.Operation;
using EasyReplayWindows.Operation.DataClass;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EasyReplayWindows.Forms.UserControls
{
    public class UserControlTimer : UserControl
    {
        #region コントロール
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox CheckBoxSat;
        private System.Windows.Forms.CheckBox CheckBoxFri;
        private System.Windows.Forms.CheckBox CheckBoxSun;
        private System.Windows.Forms.CheckBox CheckBoxThu;
        private System.Windows.Forms.CheckBox CheckBoxMon;
        private System.Windows.Forms.CheckBox CheckBoxWed;
        private System.Windows.Forms.CheckBox CheckBoxTue;
        private System.Windows.Forms.NumericUpDown NumericUpDownMin;
        private System.Windows.Forms.NumericUpDown NumericUpDownHr;
        private System.Windows.Forms.Label LabelMin;
        private System.Windows.Forms.Label LabelHr;
        public System.Windows.Forms.Label LabelClose;
        private System.Windows.Forms.CheckBox CheckBoxAll;
        #endregion

        #region プライベート変数
        /// <summary>
        /// Holds the seven weekday boxes in order from Sun to Sat. Both CheckedChanged handlers
        /// iterate over this list. It is filled after InitializeComponent because the box fields
        /// are null before that call.
        /// </summary>
        List<CheckBox> _allCheckBoxes = new List<CheckBox>();
        #endregion

        #region コンストラクタ
        public UserControlTimer()
        {
            InitializeComponent();

            _allCheckBoxes.Add(CheckBoxSun);
            _allCheckBoxes.Add(CheckBoxMon);
            _allCheckBoxes.Add(CheckBoxTue);
            _allCheckBoxes.Add(CheckBoxWed);
            _allCheckBoxes.Add(CheckBoxThu);
            _allCheckBoxes.Add(CheckBoxFri);
            _allCheckBoxes.Add(CheckBoxSat);

            // Neither handler is wired in InitializeComponent, so these two calls are the only
            // subscriptions. Calling either one again without a matching detach would attach a
            // handler twice, and it would then run twice per change.
            SetCheckBoxEvent();
            SetCheckBoxAllEvent();
        }
        #endregion

        #region UserControlTimerのロード時イベント
        /// <summary>
        /// UserControlTimerのLoad時イベント
        /// </summary>
        private void UserControlTimer_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region 画面表示
        /// <summary>
        /// Setting each weekday's Checked fires the weekday handler, which recomputes All every
        /// time. After Sat is set, All is checked only if all seven days are true. The spinners
        /// throw if Hour falls outside 0 to 23 or Minute outside 0 to 59.
        /// </summary>
        public void RefreshDisplay(AutoReplayDetail timer)
        {
            LabelHr.Text = "hr".GetLocalString();
            LabelMin.Text = "min".GetLocalString();
            CheckBoxAll.Text = "All".GetLocalString();
            CheckBoxSun.Text = "Sun".GetLocalString();
            CheckBoxMon.Text = "Mon".GetLocalString();
            CheckBoxTue.Text = "Tue".GetLocalString();
            CheckBoxWed.Text = "Wed".GetLocalString();
            CheckBoxThu.Text = "Thu".GetLocalString();
            CheckBoxFri.Text = "Fri".GetLocalString();
            CheckBoxSat.Text = "Sat".GetLocalString();

            //時、分
            NumericUpDownHr.Value = timer.Hour;
            NumericUpDownMin.Value = timer.Minute;

            //曜日
            CheckBoxSun.Checked = timer.Sun;
            CheckBoxMon.Checked = timer.Mon;
            CheckBoxTue.Checked = timer.Tue;
            CheckBoxWed.Checked = timer.Wed;
            CheckBoxThu.Checked = timer.Thu;
            CheckBoxFri.Checked = timer.Fri;
            CheckBoxSat.Checked = timer.Sat;
        }
        #endregion

        #region 曜日チェックボックスのCheckChanged時イベント
        /// <summary>
        /// Passing false detaches the weekday handler and passing true attaches it. Every detach
        /// must be matched by one reattach.
        /// </summary>
        private void SetCheckBoxEvent(bool set = true)
        {
            foreach (CheckBox checkBox in _allCheckBoxes)
            {
                if (set == true)
                {
                    checkBox.CheckedChanged += CheckBox_CheckedChanged;
                }
                else
                {
                    checkBox.CheckedChanged -= CheckBox_CheckedChanged;
                }
            }
        }
        #endregion

        #region 全曜日チェックボックスのCheckChanged時イベント
        private void CheckBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            //チェック状態を変更しても、チェック状態が連動してほかのテキストボックスのチェックが外れないように
            //一旦CheckChangedイベントを取り除いておく
            SetCheckBoxEvent(false);

            // The loop reads CheckBoxAll.Checked on each pass. Example: only Mon is checked and
            // the user ticks All. If the weekday handler were still attached, checking Sun would
            // find unchecked days and turn All off. Every later box would then be set to false.
            foreach (CheckBox checkBox in _allCheckBoxes)
            {
                checkBox.Checked = CheckBoxAll.Checked;
            }

            //CheckChangedイベントを再度登録しておく
            SetCheckBoxEvent();
        }
        #endregion

        #region 曜日チェックボックスのCheckChanged時イベント
        /// <summary>
        /// 曜日チェックボックスのCheckChanged時イベント
        /// いずれかのチェックボックスのチェックが外れている場合は全曜日チェックボックスのチェックを外し、すべてチェックされている場合はチェックする
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                //チェックが外れているチェックボックスがあるか判定
                bool hasUnchecked = _allCheckBoxes.Where(x => x.Checked == false).Any();

                //チェック状態を変更しても、チェック状態が連動してほかのテキストボックスのチェックが外れないように
                //一旦CheckChangedイベントを取り除いておく
                SetCheckBoxAllEvent(false);
                // Example: all seven days are checked and the user unchecks Wed. hasUnchecked
                // becomes true, so All turns off. Because the All handler is detached at this
                // point, that change does not clear the other six days.
                CheckBoxAll.Checked = !hasUnchecked;

                //CheckChangedイベントを再度登録しておく
                SetCheckBoxAllEvent();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }
        #endregion

        #region 全曜日チェックボックスのCheckChanged時イベント
        private void SetCheckBoxAllEvent(bool set = true)
        {
            if (set == true)
            {
                CheckBoxAll.CheckedChanged += CheckBoxAll_CheckedChanged;
            }
            else
            {
                CheckBoxAll.CheckedChanged -= CheckBoxAll_CheckedChanged;
            }
        }
        #endregion

        #region 登録前チェック処理
        /// <summary>
        /// The check only looks at weekdays; hour and minute are already bounded by their spinners.
        /// The row number replaces XXX in the message so the user can tell which row failed.
        /// </summary>
        public bool CheckData(int no)
        {
            AutoReplayDetail timer = GetTimerDetail(no);

            //曜日を一件以上指定しているかチェック
            if ((timer.Sun == false) && (timer.Mon == false) && (timer.Tue == false) && (timer.Wed == false) && (timer.Thu == false) && (timer.Fri == false) && (timer.Sat == false))
            {
                "Please specify one or more days of the week".GetLocalString().Replace("XXX", no.ToString()).MsgBoxErr(this);
                return false;
            }
            return true;
        }
        #endregion

        #region 登録値の取得
        /// <summary>
        /// Returns a new object on every call. Hour and Minute are cast from the spinners' decimal
        /// values, which lie within 0 to 23 and 0 to 59.
        /// </summary>
        public AutoReplayDetail GetTimerDetail(int no)
        {
            //時間、分、曜日を登録
            return new AutoReplayDetail()
            {
                No = no,
                Hour = (int)NumericUpDownHr.Value,
                Minute = (int)NumericUpDownMin.Value,
                Sun = CheckBoxSun.Checked,
                Mon = CheckBoxMon.Checked,
                Tue = CheckBoxTue.Checked,
                Wed = CheckBoxWed.Checked,
                Thu = CheckBoxThu.Checked,
                Fri = CheckBoxFri.Checked,
                Sat = CheckBoxSat.Checked
            };

        }
        #endregion

        #region 画面表示・非表示
        public delegate void OnCloseClickHandler(object sender, EventArgs e);
        public event OnCloseClickHandler OnCloseClick;
        /// <summary>
        /// The event is raised with this control as sender, not the label, so subscribers can tell
        /// which timer row to remove. If there are no subscribers, nothing happens. Exceptions
        /// thrown by subscribers are caught and shown as an error message.
        /// </summary>
        private void LabelClose_Click(object sender, EventArgs e)
        {
            try
            {
                //イベントの呼び出し
                OnCloseClick?.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }
        #endregion

        #region 破棄
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 画面レイアウト
        private void InitializeComponent()
        {
            this.CheckBoxSat = new System.Windows.Forms.CheckBox();
            this.CheckBoxFri = new System.Windows.Forms.CheckBox();
            this.CheckBoxSun = new System.Windows.Forms.CheckBox();
            this.CheckBoxThu = new System.Windows.Forms.CheckBox();
            this.CheckBoxMon = new System.Windows.Forms.CheckBox();
            this.CheckBoxWed = new System.Windows.Forms.CheckBox();
            this.CheckBoxTue = new System.Windows.Forms.CheckBox();
            this.NumericUpDownMin = new System.Windows.Forms.NumericUpDown();
            this.NumericUpDownHr = new System.Windows.Forms.NumericUpDown();
            this.LabelMin = new System.Windows.Forms.Label();
            this.LabelHr = new System.Windows.Forms.Label();
            this.LabelClose = new System.Windows.Forms.Label();
            this.CheckBoxAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownHr)).BeginInit();
            this.SuspendLayout();
            // 
            // CheckBoxSat
            // 
            this.CheckBoxSat.AutoSize = true;
            this.CheckBoxSat.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CheckBoxSat.Location = new System.Drawing.Point(661, 6);
            this.CheckBoxSat.Name = "CheckBoxSat";
            this.CheckBoxSat.Size = new System.Drawing.Size(47, 22);
            this.CheckBoxSat.TabIndex = 11;
            this.CheckBoxSat.Text = "Sat";
            this.CheckBoxSat.UseVisualStyleBackColor = false;
            // 
            // CheckBoxFri
            // 
            this.CheckBoxFri.AutoSize = true;
            this.CheckBoxFri.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CheckBoxFri.Location = new System.Drawing.Point(615, 6);
            this.CheckBoxFri.Name = "CheckBoxFri";
            this.CheckBoxFri.Size = new System.Drawing.Size(42, 22);
            this.CheckBoxFri.TabIndex = 10;
            this.CheckBoxFri.Text = "Fri";
            this.CheckBoxFri.UseVisualStyleBackColor = false;
            // 
            // CheckBoxSun
            // 
            this.CheckBoxSun.AutoSize = true;
            this.CheckBoxSun.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CheckBoxSun.Location = new System.Drawing.Point(343, 6);
            this.CheckBoxSun.Name = "CheckBoxSun";
            this.CheckBoxSun.Size = new System.Drawing.Size(49, 22);
            this.CheckBoxSun.TabIndex = 5;
            this.CheckBoxSun.Text = "Sun";
            this.CheckBoxSun.UseVisualStyleBackColor = false;
            // 
            // CheckBoxThu
            // 
            this.CheckBoxThu.AutoSize = true;
            this.CheckBoxThu.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CheckBoxThu.Location = new System.Drawing.Point(561, 6);
            this.CheckBoxThu.Name = "CheckBoxThu";
            this.CheckBoxThu.Size = new System.Drawing.Size(49, 22);
            this.CheckBoxThu.TabIndex = 9;
            this.CheckBoxThu.Text = "Thu";
            this.CheckBoxThu.UseVisualStyleBackColor = false;
            // 
            // CheckBoxMon
            // 
            this.CheckBoxMon.AutoSize = true;
            this.CheckBoxMon.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CheckBoxMon.Location = new System.Drawing.Point(397, 6);
            this.CheckBoxMon.Name = "CheckBoxMon";
            this.CheckBoxMon.Size = new System.Drawing.Size(51, 22);
            this.CheckBoxMon.TabIndex = 6;
            this.CheckBoxMon.Text = "Mon";
            this.CheckBoxMon.UseVisualStyleBackColor = false;
            // 
            // CheckBoxWed
            // 
            this.CheckBoxWed.AutoSize = true;
            this.CheckBoxWed.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CheckBoxWed.Location = new System.Drawing.Point(505, 6);
            this.CheckBoxWed.Name = "CheckBoxWed";
            this.CheckBoxWed.Size = new System.Drawing.Size(52, 22);
            this.CheckBoxWed.TabIndex = 8;
            this.CheckBoxWed.Text = "Wed";
            this.CheckBoxWed.UseVisualStyleBackColor = false;
            // 
            // CheckBoxTue
            // 
            this.CheckBoxTue.AutoSize = true;
            this.CheckBoxTue.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CheckBoxTue.Location = new System.Drawing.Point(453, 6);
            this.CheckBoxTue.Name = "CheckBoxTue";
            this.CheckBoxTue.Size = new System.Drawing.Size(48, 22);
            this.CheckBoxTue.TabIndex = 7;
            this.CheckBoxTue.Text = "Tue";
            this.CheckBoxTue.UseVisualStyleBackColor = false;
            // 
            // NumericUpDownMin
            // 
            this.NumericUpDownMin.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NumericUpDownMin.Location = new System.Drawing.Point(109, 5);
            this.NumericUpDownMin.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.NumericUpDownMin.Name = "NumericUpDownMin";
            this.NumericUpDownMin.Size = new System.Drawing.Size(53, 25);
            this.NumericUpDownMin.TabIndex = 2;
            // 
            // NumericUpDownHr
            // 
            this.NumericUpDownHr.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NumericUpDownHr.Location = new System.Drawing.Point(27, 5);
            this.NumericUpDownHr.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.NumericUpDownHr.Name = "NumericUpDownHr";
            this.NumericUpDownHr.Size = new System.Drawing.Size(53, 25);
            this.NumericUpDownHr.TabIndex = 0;
            this.NumericUpDownHr.Value = new decimal(new int[] { 12, 0, 0, 0 });
            // 
            // LabelMin
            // 
            this.LabelMin.AutoSize = true;
            this.LabelMin.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelMin.Location = new System.Drawing.Point(168, 7);
            this.LabelMin.Name = "LabelMin";
            this.LabelMin.Size = new System.Drawing.Size(30, 18);
            this.LabelMin.TabIndex = 3;
            this.LabelMin.Text = "min";
            // 
            // LabelHr
            // 
            this.LabelHr.AutoSize = true;
            this.LabelHr.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelHr.Location = new System.Drawing.Point(86, 7);
            this.LabelHr.Name = "LabelHr";
            this.LabelHr.Size = new System.Drawing.Size(20, 18);
            this.LabelHr.TabIndex = 1;
            this.LabelHr.Text = "hr";
            // 
            // LabelClose
            // 
            this.LabelClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelClose.AutoSize = true;
            this.LabelClose.BackColor = System.Drawing.Color.Transparent;
            this.LabelClose.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelClose.Location = new System.Drawing.Point(727, 5);
            this.LabelClose.Margin = new System.Windows.Forms.Padding(0, 2, 2, 0);
            this.LabelClose.Name = "LabelClose";
            this.LabelClose.Size = new System.Drawing.Size(21, 21);
            this.LabelClose.TabIndex = 12;
            this.LabelClose.Text = "×";
            this.LabelClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelClose.Click += new System.EventHandler(this.LabelClose_Click);
            // 
            // CheckBoxAll
            // 
            this.CheckBoxAll.AutoSize = true;
            this.CheckBoxAll.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CheckBoxAll.Location = new System.Drawing.Point(291, 6);
            this.CheckBoxAll.Name = "CheckBoxAll";
            this.CheckBoxAll.Size = new System.Drawing.Size(41, 22);
            this.CheckBoxAll.TabIndex = 4;
            this.CheckBoxAll.Text = "All";
            this.CheckBoxAll.UseVisualStyleBackColor = true;
            // 
            // UserControlTimer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.Controls.Add(this.CheckBoxAll);
            this.Controls.Add(this.LabelClose);
            this.Controls.Add(this.CheckBoxSat);
            this.Controls.Add(this.CheckBoxFri);
            this.Controls.Add(this.CheckBoxSun);
            this.Controls.Add(this.CheckBoxThu);
            this.Controls.Add(this.CheckBoxMon);
            this.Controls.Add(this.CheckBoxWed);
            this.Controls.Add(this.CheckBoxTue);
            this.Controls.Add(this.NumericUpDownMin);
            this.Controls.Add(this.NumericUpDownHr);
            this.Controls.Add(this.LabelMin);
            this.Controls.Add(this.LabelHr);
            this.Name = "UserControlTimer";
            this.Size = new System.Drawing.Size(750, 35);
            this.Load += new System.EventHandler(this.UserControlTimer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownHr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
