using BrarovexSoftwareCore;
using EasyReplayWindows.Operation.DataClass;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EasyReplayWindows.Forms
{
    /// <summary>
    /// タスクトレイ常駐画面（非表示のまま動き続ける）
    /// </summary>
    public class FormTaskTray : FormBase
    {
        private System.ComponentModel.IContainer components;
        private NotifyIcon NotifyIcon1;
        private ContextMenuStrip ContextMenuStrip1;
        private ToolStripMenuItem MenuItemOpen;
        private ToolStripMenuItem MenuItemExit;
        private Timer TimerAutoplay;

        private readonly bool _isStartup;

        /// <summary>
        /// 起動日時（これより前の予定は起動していなかったので実行しない）
        /// </summary>
        private readonly DateTime _startDate = DateTime.Now;

        public FormTaskTray(bool isStartup)
        {
            _isStartup = isStartup;
            InitializeComponent();
            // 名前付きパイプからのInvokeのためにハンドルを作っておく
            CreateHandle();
        }

        /// <summary>
        /// 起動処理（ライセンスチェック、メイン画面表示、自動再生の確認開始）
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                Utils.CheckLicenseActive(out LICENSE_TYPE licenseType, out DateTime expiredDate);
                JSKLog.Info($"ライセンス:{licenseType} 有効:{GlobalData.IsLicenseActive} 期限:{expiredDate}");
            }
            catch (Exception ex)
            {
                GlobalData.IsLicenseActive = false;
                JSKLog.Err("ライセンスチェック失敗", ex);
            }

            if (!_isStartup)
            {
                ShowFormMain();
            }
            TimerAutoplay.Enabled = true;
        }

        /// <summary>
        /// この画面自体は表示しない（タスクトレイのみ）
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Hide();
        }

        /// <summary>
        /// メイン画面を表示（表示済みなら前面に出す）
        /// </summary>
        public void ShowFormMain()
        {
            if (GlobalData.FormMain == null || GlobalData.FormMain.IsDisposed)
            {
                new FormMain().Show();
                return;
            }
            if (GlobalData.FormMain.WindowState == FormWindowState.Minimized)
            {
                GlobalData.FormMain.WindowState = FormWindowState.Normal;
            }
            GlobalData.FormMain.Activate();
        }

        /// <summary>
        /// 予定日時が来た自動再生を開始する
        /// </summary>
        public void CheckAutoplay()
        {
            if (!GlobalData.IsLicenseActive || GlobalData.IsAutoReplaying || GlobalData.IsManualReplaying)
            {
                return;
            }
            // 記録・編集画面を開いているときは自動再生しない
            if (GlobalData.FormMain != null && !GlobalData.FormMain.IsDisposed && GlobalData.FormMain.ActiveChildForm is FormRecordEdit)
            {
                return;
            }

            DateTime now = DateTime.Now;
            RecordList recordList = RecordList.ReadXML();
            bool isChanged = false;
            foreach (RecordHeader recordHeader in recordList.RecordHeaders)
            {
                foreach (AutoReplayDetail timer in recordHeader.Timers.Where(x => x.NextDate <= now))
                {
                    if (timer.NextDate < _startDate || timer.NextDate < now.AddMinutes(-1))
                    {
                        // 電源が入っていなかった時刻は実行せず、次回予定にする
                        timer.NextDate = Utils.SetNextDate(timer);
                        isChanged = true;
                        continue;
                    }
                    if (isChanged)
                    {
                        recordList.SaveXML();
                    }
                    JSKLog.Info($"自動再生開始 記録No:{recordHeader.RecordNo} {timer}");
                    GlobalData.IsAutoReplaying = true;
                    ShowFormMain();
                    GlobalData.FormMain.FormRecordList.ReplayStart(recordHeader, timer);
                    return;
                }
            }
            if (isChanged)
            {
                recordList.SaveXML();
            }
        }

        private void TimerAutoplay_Tick(object sender, EventArgs e)
        {
            try
            {
                CheckAutoplay();
            }
            catch (Exception ex)
            {
                GlobalData.IsAutoReplaying = false;
                JSKLog.Err("自動再生の確認に失敗", ex);
            }
        }

        private void MenuItemOpen_Click(object sender, EventArgs e)
        {
            try
            {
                ShowFormMain();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        private void MenuItemExit_Click(object sender, EventArgs e)
        {
            if (GlobalData.FormMain != null && !GlobalData.FormMain.IsDisposed)
            {
                GlobalData.FormMain.Close();
            }
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            NotifyIcon1.Visible = false;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.NotifyIcon1 = new NotifyIcon(this.components);
            this.ContextMenuStrip1 = new ContextMenuStrip(this.components);
            this.MenuItemOpen = new ToolStripMenuItem();
            this.MenuItemExit = new ToolStripMenuItem();
            this.TimerAutoplay = new Timer(this.components);
            // 
            // MenuItemOpen
            // 
            this.MenuItemOpen.Name = "MenuItemOpen";
            this.MenuItemOpen.Text = "Open".GetLocalString();
            this.MenuItemOpen.Click += new EventHandler(this.MenuItemOpen_Click);
            // 
            // MenuItemExit
            // 
            this.MenuItemExit.Name = "MenuItemExit";
            this.MenuItemExit.Text = "Exit".GetLocalString();
            this.MenuItemExit.Click += new EventHandler(this.MenuItemExit_Click);
            // 
            // ContextMenuStrip1
            // 
            this.ContextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.MenuItemOpen, this.MenuItemExit });
            this.ContextMenuStrip1.Name = "ContextMenuStrip1";
            this.ContextMenuStrip1.Renderer = new CustomMenuRenderer();
            // 
            // NotifyIcon1
            // 
            this.NotifyIcon1.ContextMenuStrip = this.ContextMenuStrip1;
            this.NotifyIcon1.Icon = SystemIcons.Application;
            this.NotifyIcon1.Text = Constants.EXE_NAME;
            this.NotifyIcon1.Visible = true;
            this.NotifyIcon1.DoubleClick += new EventHandler(this.MenuItemOpen_Click);
            // 
            // TimerAutoplay
            // 
            this.TimerAutoplay.Interval = 10000;
            this.TimerAutoplay.Tick += new EventHandler(this.TimerAutoplay_Tick);
            // 
            // FormTaskTray
            // 
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormTaskTray";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.Text = Constants.EXE_NAME;
        }
    }
}
