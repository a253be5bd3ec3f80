/*
 * Lists every saved recording from RecordList.ReadXML in a grid sorted by name. It opens
 * FormRecordEdit through FormMain.ShowChildForm when a row is clicked, when a new recording is
 * started, or when ReplayStart is called with an autoplay timer. The hidden first column carries
 * each RecordNo, so a click can look the record up again. RefreshDisplay also applies the
 * localized texts. When the license is inactive it disables the grid and the button and shows the
 * label that opens license registration.
 */
using EasyReplayWindows.Forms.UserControls;
using EasyReplayWindows.Language;
using EasyReplayWindows.Operation.DataClass;
using BrarovexSoftwareCore;
using System;
using System.Linq;
using System.Windows.Forms;

namespace EasyReplayWindows.Forms
{
    public partial class FormRecordList : FormChildBase
    {
        public FormRecordList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォーム起動時（Load時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormRecordList_Load(object sender, EventArgs e)
        {
            try
            {
                DataGridViewList.EnableDoubleBuffering();

                // Selection colors are set equal to the normal colors, so a clicked row shows no
                // highlight.
                DataGridViewList.DefaultCellStyle.SelectionBackColor = DataGridViewList.DefaultCellStyle.BackColor;
                DataGridViewList.DefaultCellStyle.SelectionForeColor = DataGridViewList.DefaultCellStyle.ForeColor;
                // Without this the header style set in the designer is overridden by the system
                // visual style.
                DataGridViewList.EnableHeadersVisualStyles = false;

                RefreshDisplay();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        public override void RefreshDisplay()
        {
            // The file is read anew on every refresh, so the grid shows what is currently saved.
            var recordList = RecordList.ReadXML();

            // 一覧表示
            DataGridViewList.SuspendLayout();
            // Rows are cleared first so that repeated refreshes do not duplicate entries.
            DataGridViewList.Rows.Clear();
            foreach (var x in recordList.RecordHeaders.OrderBy(x => x.RecordName))
            {
                string lastPlayedDate = "";
                // DateTime.MinValue marks a record that was never played, and it is shown as an
                // empty cell.
                if (x.LastExecuteDate != DateTime.MinValue)
                {
                    // A date format such as yyyy/MM/dd and a time format HH:mm combine into the
                    // pattern "yyyy/MM/dd HH:mm".
                    string format = LocalStringManager.GetDateFormat() + " " + LocalStringManager.GetTimeFormat();
                    lastPlayedDate = x.LastExecuteDate.ToString(format);
                }
                // Column 0 is ColumnNo, which the designer hides; CellClick parses the RecordNo
                // back from it.
                DataGridViewList.Rows.Add(new string[] { x.RecordNo.ToString(), x.RecordName, lastPlayedDate });
            }
            DataGridViewList.ResumeLayout();
            DataGridViewList.ClearSelection();

            ButtonRecordingStart.Text = "Start a new recording".GetLocalString();
            ColumnRecordingName.HeaderText = "Recording name".GetLocalString();
            ColumnLastPlayedDate.HeaderText = "Last played date".GetLocalString();

            // ライセンスの状態
            ButtonRecordingStart.Enabled = GlobalData.IsLicenseActive;
            DataGridViewList.Enabled = GlobalData.IsLicenseActive;
            LabelLicenseInvalid.Visible = !GlobalData.IsLicenseActive;
        }

        /// <summary>
        /// 一覧クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridViewList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row index -1 is the column header row.
                if (e.RowIndex == -1) return;

                int no = int.Parse(DataGridViewList[0, e.RowIndex].Value.ToString());
                ((DataGridView)sender).ClearSelection();

                // The list is read again rather than cached. A number no longer in the file gets a
                // header carrying only that number.
                var recordList = RecordList.ReadXML();
                var recordHeader = recordList.RecordHeaders.Where(x => x.RecordNo == no).FirstOrDefault();
                if (recordHeader == null)
                {
                    recordHeader = new RecordHeader
                    {
                        RecordNo = no,
                    };
                }

                ShowFormRecordEdit(recordHeader);
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        /// <summary>
        /// 再生開始
        /// </summary>
        /// <param name="recordHeader"></param>
        /// <param name="autoReplayTimer"></param>
        public void ReplayStart(RecordHeader recordHeader, AutoReplayDetail autoReplayTimer)
        {
            // Takes the same path as a row click, but also passes the timer on to FormRecordEdit;
            // ordinary opens pass null.
            ShowFormRecordEdit(recordHeader, autoReplayTimer);
        }

        /// <summary>
        /// 記録開始ボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonRecordingStart_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty header is passed for a new recording.
                ShowFormRecordEdit(new RecordHeader());
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        /// <summary>
        /// 記録編集画面を表示する
        /// </summary>
        private void ShowFormRecordEdit(RecordHeader recordHeader, AutoReplayDetail autoReplayTimer = null)
        {
            var form = new FormRecordEdit(recordHeader, autoReplayTimer);
            FormMain.ShowChildForm(form);
        }

        private void LabelLicenseInvalid_Click(object sender, EventArgs e)
        {
            try
            {
                var form = new FormLicenseRegist();
                // Opens modally, so this form is blocked until registration closes.
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }
    }
}
