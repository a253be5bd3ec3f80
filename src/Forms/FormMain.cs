using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EasyReplayWindows.Forms
{
    /// <summary>
    /// メイン画面（記録一覧を最初に表示し、子画面を同じウィンドウ内に重ねて表示する）
    /// </summary>
    public class FormMain : FormBase
    {
        private Panel PanelChild;
        private Label LabelWarning;

        /// <summary>
        /// 表示中の子画面（最後が最前面）
        /// </summary>
        private readonly Stack<FormChildBase> _childForms = new Stack<FormChildBase>();

        /// <summary>
        /// 記録一覧画面
        /// </summary>
        public FormRecordList FormRecordList { get; private set; }

        /// <summary>
        /// 最前面の子画面
        /// </summary>
        public FormChildBase ActiveChildForm => _childForms.Count > 0 ? _childForms.Peek() : null;

        public FormMain()
        {
            InitializeComponent();
            GlobalData.FormMain = this;
            GlobalData.OnLicenseActiveChanged += GlobalData_OnLicenseActiveChanged;
            FormRecordList = new FormRecordList();
            ShowChildForm(FormRecordList);
        }

        /// <summary>
        /// 子画面を表示する。閉じたら下の画面を再表示する
        /// </summary>
        public void ShowChildForm(FormChildBase form)
        {
            ActiveChildForm?.Hide();
            form.FormMain = this;
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            form.FormClosed += ChildForm_FormClosed;
            _childForms.Push(form);
            PanelChild.Controls.Add(form);
            form.Show();
            form.BringToFront();
        }

        private void ChildForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            var form = (FormChildBase)sender;
            if (ActiveChildForm != form)
            {
                return;
            }
            _childForms.Pop();
            PanelChild.Controls.Remove(form);
            if (ActiveChildForm != null)
            {
                ActiveChildForm.Show();
                ActiveChildForm.RefreshDisplay();
            }
        }

        public override void RefreshDisplay()
        {
            ActiveChildForm?.RefreshDisplay();
        }

        /// <summary>
        /// 警告表示
        /// </summary>
        public void ShowWarningMessage(bool show)
        {
            LabelWarning.Text = "Autoplay is in progress. Please do not touch the mouse or keyboard.".GetLocalString();
            LabelWarning.Visible = show;
        }

        /// <summary>
        /// コントロールボックスの表示
        /// </summary>
        public void ShowControlBox(bool show)
        {
            ControlBox = show;
        }

        private void GlobalData_OnLicenseActiveChanged(object sender, EventArgs e)
        {
            if (!IsDisposed)
            {
                RefreshDisplay();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            GlobalData.OnLicenseActiveChanged -= GlobalData_OnLicenseActiveChanged;
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.PanelChild = new Panel();
            this.LabelWarning = new Label();
            this.SuspendLayout();
            // 
            // PanelChild
            // 
            this.PanelChild.Dock = DockStyle.Fill;
            this.PanelChild.Name = "PanelChild";
            // 
            // LabelWarning
            // 
            this.LabelWarning.BackColor = Color.Red;
            this.LabelWarning.ForeColor = Color.White;
            this.LabelWarning.Dock = DockStyle.Top;
            this.LabelWarning.Height = 30;
            this.LabelWarning.Name = "LabelWarning";
            this.LabelWarning.TextAlign = ContentAlignment.MiddleCenter;
            this.LabelWarning.Visible = false;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1435, 620);
            this.Controls.Add(this.PanelChild);
            this.Controls.Add(this.LabelWarning);
            this.Icon = SystemIcons.Application;
            this.Name = "FormMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Constants.EXE_NAME + " " + Utils.GetVersion();
            this.ResumeLayout(false);
        }
    }
}
