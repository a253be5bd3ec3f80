/*
 * Edits one recorded sequence of operations. The left panel lists every operation block type that
 * can be added, the right panel holds the recording's blocks, and the buttons record, play, save,
 * delete or leave. Blocks move from left to right by drag and drop carrying the block type's full
 * name, and within the right panel by a mouse-down/move/up drag that swaps two blocks while a
 * floating image follows the cursor. Panel order drives numbering: SetRecordDetailNo labels blocks
 * from 1 and UserControlToRecordDetail numbers saved operations the same way, which lets replay
 * progress events find their block. When built with an autoplay entry, the form starts playback
 * from a timer after it is shown, skips dialogs, stores run dates and closes itself.
 */
using EasyReplayWindows.Forms.UserControls;
using EasyReplayWindows.Operation;
using EasyReplayWindows.Operation.DataClass;
using EasyReplayWindows.Properties;
using BrarovexSoftwareCore;
using BrarovexSoftwareCore.GUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using static BrarovexSoftwareCore.NativeMethods;

namespace EasyReplayWindows.Forms
{
    /// <summary>
    /// 記録・編集画面
    /// </summary>
    public partial class FormRecordEdit : FormChildBase
    {
        #region メンバー定義
        /// <summary>
        /// 記録ヘッダー情報
        /// </summary>
        private RecordHeader _recordHeader;
        /// <summary>
        /// 記録詳細情報
        /// </summary>
        private RecordDetail _recordDetail;
        /// <summary>
        /// 自動実行設定情報
        /// </summary>
        private AutoReplayDetail _autoReplayTimer;
        /// <summary>
        /// 設定を変更したかを示す値
        /// </summary>
        private bool _isDataChanged;
        /// <summary>
        /// ドラッグ中イメージ表示用画面
        /// </summary>
        private FormDraggingImage _formRecordUserControlDraggingImage;
        /// <summary>
        /// ドラッグ中の操作内容
        /// </summary>
        private UserControlOperationBase _draggingRecordUserControl;
        /// <summary>
        /// マウスを押した位置
        /// </summary>
        private Point? _mouseDownRecordUserControlPoint;
        /// <summary>
        /// ドラッグ中のスクロール移動量
        /// </summary>
        private int _scrollRecordUserControlMoveDiff;
        /// <summary>
        /// 記録
        /// </summary>
        private Record _record;
        /// <summary>
        /// 記録中に無効にするコントロール
        /// </summary>
        private List<Control> _disableRecordingControls;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// A recordHeader whose RecordNo is -1 is treated as new by RefreshDisplay and
        /// ButtonPlay_Click. A non-null autoReplayTimer switches the form into autoplay: Load shows
        /// the warning, Shown starts TimerStartAutoReplay, and ButtonPlay_Click then skips its
        /// dialogs and closes the form when done.
        /// </summary>
        public FormRecordEdit(RecordHeader recordHeader, AutoReplayDetail autoReplayTimer = null)
        {
            InitializeComponent();
            _recordHeader = recordHeader;
            _autoReplayTimer = autoReplayTimer;
        }
        #endregion

        #region イベント
        private void FormRecordEdit_Load(object sender, EventArgs e)
        {
            FlowLayoutPanelAdditionsPossibleList.EnableDoubleBuffering();
            FlowLayoutPanelRecordList.EnableDoubleBuffering();

            // RefreshDisplay runs before the TextChanged handler below is attached, so filling in
            // the stored name while loading does not set _isDataChanged.
            RefreshDisplay();

            //記録中に無効にするコントロールを設定
            _disableRecordingControls = new List<Control>()
            {
                ButtonPlay,
                ButtonAutoplaySettings,
                ButtonGoBack,
                ButtonSave,
                ButtonDelete
            };
            // Any later edit of the name, including clearing it, marks the form as changed so that
            // ButtonGoBack_Click asks before leaving.
            TextBoxRecordName.TextChanged += new EventHandler((senderTextChanged, eTextChanged) =>
            {
                _isDataChanged = true;
            });
            if (_autoReplayTimer != null)
            {
                //警告表示
                Utils.ShowWarningMessage(true);
            }
        }

        private void FormRecordEdit_Shown(object sender, EventArgs e)
        {
            // Enabling the timer here, after the form's first display, means its Tick fires once
            // the screen is on view; the Tick handler disables it again so playback is triggered
            // only once.
            if (_autoReplayTimer != null)
            {
                //自動実行の場合
                TimerStartAutoReplay.Enabled = true;
            }
        }

        #region 再表示
        /// <summary>
        /// Relabels the controls with localized text, rebuilds both panels and loads the
        /// recording's detail. The stored file is read only for an existing recording whose
        /// in-memory detail is missing or empty, so a detail just returned by EndRecording survives
        /// the refresh; a new recording gets an empty RecordDetail.
        /// </summary>
        public override void RefreshDisplay()
        {
            this.SuspendLayout();
            LabelRecordName.Text = "Recording name".GetLocalString();
            ButtonRecording.Text = "Start recording".GetLocalString();
            ButtonPlay.Text = "Play".GetLocalString();
            ButtonAutoplaySettings.Text = "Autoplay settings".GetLocalString();
            LabelAddableOperations.Text = "Addable operations (drag and drop to the right)".GetLocalString();
            LabelRecordedContents.Text = "Recorded contents".GetLocalString();
            ButtonDelete.Text = "Delete".GetLocalString();
            ButtonSave.Text = "Save".GetLocalString();
            ButtonGoBack.Text = "Go back".GetLocalString();
            LabelAutoplayWarning.Text = "Autoplay will not occur when this screen is open.".GetLocalString();
            ShowLabelAutoplayWarning();

            ShowAdditionsPossibleList();
            if (_recordHeader.RecordNo != -1)
            {
                //新規でない場合、名称を表示
                TextBoxRecordName.Text = _recordHeader.RecordName;
                // An empty in-memory list also triggers the file read, so for an existing
                // recording a recording stopped with no captured steps shows the stored steps
                // again.
                if (_recordDetail == null || _recordDetail.Operations.Count <= 0)
                {
                    _recordDetail = RecordDetail.ReadXML(_recordHeader.RecordNo);
                }
            }
            if (_recordDetail == null)
            {
                _recordDetail = new RecordDetail();
            }
            ShowRecordedList(_recordDetail);

            ResumeLayout();
        }
        #endregion

        #region ラベル「自動再生は行われません」の表示
        /// <summary>
        /// ラベル「自動再生は行われません」の表示
        /// </summary>
        private void ShowLabelAutoplayWarning()
        {
            // The label is shown when Utils.IsAutoplaySet reports autoplay anywhere or when this
            // recording has at least one timer; the null check guards the header before Timers is
            // read.
            if (Utils.IsAutoplaySet() || (_recordHeader != null && _recordHeader.Timers.Count > 0))
            {
                //全体としてタイマーが設定されている場合、表示
                LabelAutoplayWarning.Visible = true;
            }
            else
            {
                LabelAutoplayWarning.Visible = false;
            }
        }
        #endregion

        #region ヘルパーメソッド

        /// <summary>
        /// 操作として定義されているUserControlの型一覧を返す
        /// </summary>
        /// <returns></returns>
        private List<Type> GetUserControlOperations()
        {
            // Scans the assembly that defines UserControlOperationBase and keeps concrete classes
            // deriving from it; the IsAbstract and IsSubclassOf tests exclude abstract
            // intermediates and the base type itself.
            return Assembly.GetAssembly(typeof(UserControlOperationBase))
                                .GetTypes()
                                .Where(t => t.IsClass && !t.IsAbstract && t.IsSubclassOf(typeof(UserControlOperationBase))).ToList();
        }

        private UserControlOperationBase CreateOperationBase(Type operationType)
        {
            // Needs a public parameterless constructor on operationType, since
            // Activator.CreateInstance throws otherwise, and the cast throws for a type that is
            // not an operation block.
            return (UserControlOperationBase)Activator.CreateInstance(operationType);
        }

        /// <summary>
        /// この処理が呼び出された元のコントロールを継承しているユーザーコントロールを取得
        /// </summary>
        /// <param name="sender">元のコントロール</param>
        /// <returns></returns>
        private UserControlOperationBase GetParentUserControlOperation(object sender)
        {
            // Walks up the Parent chain from the control that raised the event until it reaches
            // the enclosing operation block, so a click on any label or panel inside a block
            // resolves to the block itself; a sender that is already a block is returned as is.
            object targetControl = sender;

            for (; ; )
            {
                UserControlOperationBase parentControl = targetControl as UserControlOperationBase;
                if (parentControl != null)
                {
                    return parentControl;
                }

                targetControl = ((Control)targetControl).Parent;
            }
        }

        /// <summary>
        /// 渡されたコントロールがマウスカーソルの位置を含んでいるかを確認
        /// </summary>
        /// <param name="control">確認するコントロール</param>
        /// <param name="previousControl">1つ前のコントロール</param>
        /// <returns>含んでいる時はtrue</returns>
        private bool ContainsMouseCursor(Control control, Control previousControl)
        {
            // A missing or disposed control is treated as not containing the cursor instead of
            // being queried.
            if (control == null || control.IsDisposed)
            {
                return false;
            }
            // Cursor.Position is in screen coordinates; PointToClient converts it to the control's
            // client area before the rectangle test.
            Point p = control.PointToClient(Cursor.Position);
            if (control.ClientRectangle.Contains(p))
            {
                return true;
            }
            // A second test shifts the cursor down by the control's top margin, so a cursor in the
            // gap just above a block also counts as over it. Example: with Margin.Top 8 and the
            // cursor 5 pixels above the block's top edge, the shifted point lies 3 pixels inside
            // and the method returns true.
            p = control.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y + control.Margin.Top));
            if (control.ClientRectangle.Contains(p))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 左側の追加可能な操作内容を表示
        /// </summary>
        private void ShowAdditionsPossibleList()
        {
            #region 一覧表示の作成

            // UserControlOperationBaseを継承した、UserControl一覧を取得
            // 追加可能なものだけに絞る
            List<UserControlOperationBase> allUserControls = new List<UserControlOperationBase>();
            // One instance per block type is created to read IsManualAdditionOK, and the instances
            // that pass are the ones placed in the panel.
            List<Type> userControlOperations = GetUserControlOperations();
            foreach (Type operationType in userControlOperations)
            {
                //追加可能か
                UserControlOperationBase operation = CreateOperationBase(operationType);
                if (operation.IsManualAdditionOK)
                {
                    allUserControls.Add(operation);
                }
            }

            // 一覧に追加
            FlowLayoutPanelAdditionsPossibleList.SuspendLayout();
            // 前回表示したコントロールは破棄する
            List<Control> oldControls = FlowLayoutPanelAdditionsPossibleList.Controls.Cast<Control>().ToList();
            // Controls.Clear only detaches the children, so the old blocks are disposed afterward
            // from a copy of the list taken before the collection was emptied.
            FlowLayoutPanelAdditionsPossibleList.Controls.Clear();
            oldControls.ForEach(x => x.Dispose());
            // Each palette block gets the panel's child width from Utils and its own MinHeight,
            // and the blocks are added in ManualAdditionOrderNo order, which fixes their order on
            // screen.
            int newWidth = Utils.GetChildUserControlWidth(FlowLayoutPanelAdditionsPossibleList);
            foreach (UserControlOperationBase userControl
                            in allUserControls.OrderBy(x => x.ManualAdditionOrderNo))
            {
                //幅を調整
                userControl.Size = new Size(newWidth, userControl.MinHeight);
                userControl.ForAdditionsPossibleList();

                //イベント
                List<Control> allControls = new List<Control>(userControl.GetAllControls());
                allControls.Add(userControl);
                // MouseDown is hooked on the block and on every control inside it because a click
                // lands on whichever child is under the cursor; the handler climbs back to the
                // block with GetParentUserControlOperation.
                foreach (var control in allControls)
                {
                    control.MouseDown += new MouseEventHandler(AdditionsPossibleUserControl_MouseDown);
                }

                //一覧に追加
                FlowLayoutPanelAdditionsPossibleList.Controls.Add(userControl);
            }

            FlowLayoutPanelAdditionsPossibleList.ResumeLayout();
            #endregion
        }

        /// <summary>
        /// 記録済み一覧を表示
        /// </summary>
        /// <param name="recordDetail">記録済み情報</param>
        private void ShowRecordedList(RecordDetail recordDetail)
        {
            // Old blocks are detached and disposed before new ones are built, and SuspendLayout
            // holds layout until ResumeLayout at the end so the panel is not re-laid out for each
            // added block.
            FlowLayoutPanelRecordList.SuspendLayout();
            // 前回表示したコントロールは破棄する
            List<Control> oldControls = FlowLayoutPanelRecordList.Controls.Cast<Control>().ToList();
            FlowLayoutPanelRecordList.Controls.Clear();
            oldControls.ForEach(x => x.Dispose());
            if (recordDetail != null)
            {
                //記録内容が指定されている場合のみ

                #region 各コントロール作成
                List<Type> userControlOperations = GetUserControlOperations();
                // Maps each block's OperationData runtime type to the block type, found by
                // creating one instance per block type and reading the type of its OperationData.
                // Dictionary.Add throws if two block types report the same data type.
                Dictionary<Type, Type> userControlTypeData = new Dictionary<Type, Type>();
                foreach (Type userControlType in userControlOperations)
                {
                    if (userControlType == typeof(UserControlOperationBase))
                    {
                        continue;
                    }
                    UserControlOperationBase userControl = (UserControlOperationBase)Activator.CreateInstance(userControlType);
                    userControlTypeData.Add(userControl.OperationData.GetType(), userControlType);
                }
                #endregion

                #region 記録内容作成
                foreach (OperationData operation in recordDetail.Operations)
                {
                    #region 保存して見つかったが記録内容から得られた操作
                    // Looks up the block type for the saved operation's exact runtime type; when
                    // nothing matches, FirstOrDefault yields a default KeyValuePair whose Key is
                    // null, which the check below relies on.
                    KeyValuePair<Type, Type> idx = userControlTypeData.Where(x => x.Key == operation.MainOperation.GetType())
                                                                      .FirstOrDefault();
                    if (idx.Key == null)
                    {
                        //取得できない場合は対象外
                        continue;
                    }
                    // CreateRecordUserControl attaches the drag and close handlers, so blocks
                    // loaded from a file behave like blocks dropped from the palette.
                    UserControlOperationBase userControl = CreateRecordUserControl(idx.Value);
                    userControl.EnableDoubleBuffering();

                    //データ反映
                    userControl.OperationData = operation.MainOperation;
                    // The recorded window image and the last played image, when present, are
                    // copied into the block's two picture boxes before ShowData fills the other
                    // fields.
                    if (userControl.OperationData != null)
                    {
                        //記録時の画像がある場合
                        OperationBase recordedOperation = userControl.OperationData;
                        if (recordedOperation.ImageData != null)
                        {
                            userControl.PictureBoxImageRecord.Image = recordedOperation.ImageData.WindowImage;
                        }
                        if (recordedOperation.PlayedImage != null)
                        {
                            userControl.PictureBoxPlayedImage.Image = recordedOperation.PlayedImage.WindowImage;
                        }
                    }

                    // ShowData is called before the change handler is subscribed below, so filling
                    // the block from saved data does not set _isDataChanged through that handler.
                    userControl.ShowData();
                    userControl.SetChangedEvent();
                    userControl.OnValueChanged += new UserControlOperationBase.ValueChangedHandler((sender, e) =>
                    {
                        BrarovexSoftwareCore.ExtensionMethods.ConsoleWriteLine("値変更イベント受信。" + ((Control)sender).Name);
                        _isDataChanged = true;
                    });

                    FlowLayoutPanelRecordList.Controls.Add(userControl);
                    #endregion
                }
                #endregion
            }
            // Numbering, loop indentation and the Play/Save state are refreshed once after all
            // blocks are in; an empty panel leaves Play and Save disabled.
            SetRecordDetailNo();
            ChangePlayAndSaveEnable();
            FlowLayoutPanelRecordList.ResumeLayout();
        }

        /// <summary>
        /// 記録画面上の操作内容情報を作成
        /// </summary>
        /// <param name="operationType">作成する操作情報の型</param>
        /// <returns></returns>
        private UserControlOperationBase CreateRecordUserControl(Type operationType)
        {
            #region コントロール作成
            // Unlike palette blocks, recorded blocks keep their designed Height and only take the
            // panel's child width.
            UserControlOperationBase userControl = CreateOperationBase(operationType);
            //幅を調整
            int newWidth = Utils.GetChildUserControlWidth(FlowLayoutPanelRecordList);
            userControl.Size = new Size(newWidth, userControl.Height);

            //イベント
            List<Control> userControlChildControl = new List<Control>(userControl.GetAllControls());
            // The block itself is added to the list so that pressing on its own background also
            // starts a drag.
            userControlChildControl.Add(userControl);
            foreach (Control childControl in userControlChildControl)
            {
                // The close label and the editable inputs, including the parts inside a number box,
                // keep their own mouse behaviour. If drag handlers were attached to them, clicking
                // into a text box or number box would start a drag.
                if (childControl != userControl.LabelClose
                    && childControl.GetType() != typeof(TextBox)
                    && childControl.GetType() != typeof(NumericUpDown)
                    && !(childControl.Parent is NumericUpDown)
                    && childControl.GetType() != typeof(PictureBox))
                {
                    childControl.MouseDown += new MouseEventHandler(RecordUserControl_MouseDown);
                    childControl.MouseMove += new MouseEventHandler(RecordUserControl_MouseMove);
                    childControl.MouseUp += new MouseEventHandler(RecordUserControl_MouseUp);
                }
            }
            // Closing a block removes and disposes it through RecordUserControl_OnCloseClick.
            userControl.OnCloseClick += new UserControlOperationBase.OnCloseClickHandler(RecordUserControl_OnCloseClick);
            #endregion
            return userControl;
        }

        /// <summary>
        /// Converts the list shown on screen into a RecordDetail. Returns null after showing a
        /// message when any block fails CheckData or the loop markers are unbalanced.
        /// </summary>
        private RecordDetail UserControlToRecordDetail()
        {
            #region 記録ファイル作成
            // The detail holds exactly the blocks on screen, numbered from 1.
            RecordDetail recordDetail = new RecordDetail()
            {
                RecordNo = _recordHeader.RecordNo
            };
            #endregion

            // These LoopStart and LoopEnd instances supply the exact runtime types to compare
            // against and the localized names used in the error messages.
            LoopStart loopStart = new LoopStart();
            LoopEnd loopEnd = new LoopEnd();
            string start = loopStart.GetOperationName().GetLocalString();
            string end = loopEnd.GetOperationName().GetLocalString();
            // isLoop tracks whether a LoopStart is still open; isLoopChanged records that at least
            // one loop exists, so the linking pass below runs only when needed.
            bool isLoopChanged = false;
            bool isLoop = false;
            // Blocks are read in panel order, so the order on screen becomes the order of the
            // saved operations.
            foreach (UserControlOperationBase userControl in FlowLayoutPanelRecordList.Controls)
            {
                //エラーチェック
                if (!userControl.CheckData())
                {
                    //エラー
                    return null;
                }
                // No is one more than the count already added, giving 1, 2, 3 and so on in panel
                // order; this matches the labels SetRecordDetailNo writes, which
                // Replay_OnExecuting compares with the executing No.
                OperationData userControlData = new OperationData()
                {
                    No = recordDetail.Operations.Count + 1,
                    MainOperation = userControl.SaveData()
                };

                // Loops cannot nest. Example: Start, End, Start, End passes; Start, Start, End
                // fails at the second Start; End, Start fails at the End, since no loop is open
                // yet.
                if (userControlData.MainOperation.GetType() == loopStart.GetType())
                {
                    if (isLoop)
                    {
                        //多重ループエラー
                        BrarovexSoftwareCore.ExtensionMethods.MsgBoxErr("XXX cannot be specified within XXX".GetLocalString().Replace("XXX", start));
                        return null;
                    }
                    //ループあり場合
                    isLoopChanged = true;
                    isLoop = true;
                }
                else if (userControlData.MainOperation.GetType() == loopEnd.GetType())
                {
                    if (!isLoop)
                    {
                        //ループなしのにループ終了エラー
                        BrarovexSoftwareCore.ExtensionMethods.MsgBoxErr("Please specify YYY after XXX".GetLocalString().Replace("XXX", start).Replace("YYY", end));
                        return null;
                    }
                    isLoop = false;
                }
                recordDetail.Operations.Add(userControlData);
            }
            if (isLoop)
            {
                //ループ終了なしのエラー
                BrarovexSoftwareCore.ExtensionMethods.MsgBoxErr("Please specify XXX".GetLocalString().Replace("XXX", end));
                return null;
            }

            // A second pass links each LoopEnd to the No of the nearest preceding LoopStart.
            if (isLoopChanged)
            {
                //ループ情報付与
                int startNo = 0;
                // Because loops do not nest, the last LoopStart seen is the target of each
                // LoopEnd. Example: Start, A, End, Start, B, End numbered 1 to 6 gives the first
                // LoopEnd LoopStartNo 1 and the second LoopStartNo 4.
                for (int i = 0; i < recordDetail.Operations.Count; i++)
                {
                    Type type = recordDetail.Operations[i].MainOperation.GetType();
                    if (type == loopStart.GetType())
                    {
                        //開始時の場合、NoPを確保
                        startNo = recordDetail.Operations[i].No;
                    }
                    else if (type == loopEnd.GetType())
                    {
                        //ループ終了時の場合、ループ先の情報を設定
                        ((LoopEnd)(recordDetail.Operations[i].MainOperation)).LoopStartNo = startNo;
                    }
                }
            }
            return recordDetail;
        }

        /// <summary>
        /// 操作記録一覧画面に表示されている操作の各開始Noを設定する
        /// </summary>
        private void SetRecordDetailNo()
        {
            int newWidth = Utils.GetChildUserControlWidth(FlowLayoutPanelRecordList);
            // Blocks between a LoopStart and its LoopEnd are indented, while the two markers keep
            // the normal margin because the flag is cleared before a LoopEnd is laid out and set
            // only after a LoopStart. Example with CustomMargin 8 and child width W: a normal
            // block has left margin 8 and width W, an inner block left margin 16 and width W - 8,
            // so both end at W + 8.
            bool isLoopMode = false;
            int no = 1;
            foreach (UserControlOperationBase userControl in FlowLayoutPanelRecordList.Controls)
            {
                //開始Noを設定
                userControl.LabelNo.Text = string.Format("{0}", no);
                no++;

                if (userControl.GetType() == typeof(UserControlOperationLoopEnd))
                {
                    isLoopMode = false;
                }

                if (isLoopMode)
                {
                    userControl.Margin = new Padding(16, FlowLayoutPanelRecordList.CustomMargin, 0, 0);
                    userControl.Width = newWidth - 16 + FlowLayoutPanelRecordList.CustomMargin;
                }
                else
                {
                    userControl.Margin = new Padding(FlowLayoutPanelRecordList.CustomMargin, FlowLayoutPanelRecordList.CustomMargin, 0, 0);
                    userControl.Width = newWidth;
                }
                if (userControl.GetType() == typeof(UserControlOperationLoopStart))
                {
                    //ループ開始なら以降の幅を調整
                    isLoopMode = true;
                }
            }
        }

        private void ChangeUserControlEnabled(bool enabled)
        {
            // The main form's ShowControlBox receives the same flag as the blocks, so it changes
            // together with them at the start and end of playback.
            GlobalData.FormMain.ShowControlBox(enabled);

            foreach (UserControlOperationBase userControl in FlowLayoutPanelRecordList.Controls)
            {
                userControl.ChangeEnabled(enabled);
            }
        }
        #endregion

        #region 記録一覧に追加された操作を表示するイベント
        private void RecordUserControl_OnCloseClick(object sender, EventArgs e)
        {
            try
            {
                // The block is removed from the panel before it is disposed; removing fires
                // ControlRemoved, which updates Play and Save, and the remaining blocks are then
                // renumbered.
                FlowLayoutPanelRecordList.Controls.Remove((UserControlOperationBase)sender);
                ((UserControlOperationBase)sender).Dispose();
                _isDataChanged = true;
                SetRecordDetailNo();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        private void AdditionsPossibleUserControl_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Palette drags are ignored while a manual replay runs, and only the left button
                // starts one.
                if (GlobalData.IsManualReplaying)
                {
                    //再生中は何もしない
                    return;
                }
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                UserControlOperationBase userControl = GetParentUserControlOperation(sender);
                // The drag carries only the block type's full name as a string;
                // FlowLayoutPanelRecordList_DragDrop resolves it back to a type and builds a fresh
                // block, so the palette block itself never moves. DoDragDrop returns only when the
                // drag ends.
                userControl.DoDragDrop(userControl.GetType().FullName, DragDropEffects.Copy);
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        private void FlowLayoutPanelRecordList_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Only string payloads get the Copy effect here.
                if (!e.Data.GetDataPresent(typeof(string)))
                {
                    return;
                }
                e.Effect = DragDropEffects.Copy;
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        private void FlowLayoutPanelRecordList_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (!e.Data.GetDataPresent(typeof(string)))
                {
                    return;
                }

                // Type.GetType returns null for a name it cannot resolve, and such a drop is
                // ignored.
                Type type = Type.GetType((string)e.Data.GetData(typeof(string)));
                if (type == null)
                {
                    return;
                }

                UserControlOperationBase userControl = CreateRecordUserControl(type);
                userControl.ShowData();
                // The new block is appended first and then moved to the index of the block under
                // the cursor, which pushes that block and the ones after it down by one; if no
                // block is under the cursor it stays at the end.
                FlowLayoutPanelRecordList.Controls.Add(userControl);

                Control previousControl = null;
                foreach (Control orgUserControl in FlowLayoutPanelRecordList.Controls)
                {
                    if (ContainsMouseCursor(orgUserControl, previousControl))
                    {
                        int orgIndex = FlowLayoutPanelRecordList.Controls.GetChildIndex(orgUserControl);
                        //変更先のindexを、操作内容がある場所にする
                        FlowLayoutPanelRecordList.Controls.SetChildIndex(userControl, orgIndex);
                        break;
                    }
                    previousControl = orgUserControl;
                }
                // Renumbering after the insert keeps labels and loop indentation in step with the
                // new order.
                _isDataChanged = true;
                SetRecordDetailNo();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }
        #endregion

        #region 記録一覧に表示されている操作を移動させるイベント
        private void RecordUserControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (GlobalData.IsManualReplaying)
            {
                //再生中は何もしない
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The drag begins on mouse-down: the block is drawn into a bitmap that a separate
            // FormDraggingImage window shows beside the cursor. That window is reused across drags
            // unless it has been disposed, and MinimumSize makes it at least the block's size.
            _draggingRecordUserControl = GetParentUserControlOperation(sender);
            Bitmap editingImage = new Bitmap(_draggingRecordUserControl.Width, _draggingRecordUserControl.Height);
            _draggingRecordUserControl.DrawToBitmap(editingImage, new Rectangle(0, 0, _draggingRecordUserControl.Width, _draggingRecordUserControl.Height));
            if (_formRecordUserControlDraggingImage == null || _formRecordUserControlDraggingImage.IsDisposed)
            {
                _formRecordUserControlDraggingImage = new FormDraggingImage();
            }
            _formRecordUserControlDraggingImage.MinimumSize = _draggingRecordUserControl.Size;
            _formRecordUserControlDraggingImage.SetImage(editingImage);
            // e.Location is relative to the control that was pressed, which may be a child of the
            // block; MouseMove compares later e.Y values against it for auto-scrolling.
            _mouseDownRecordUserControlPoint = e.Location;
            // The scroll difference counts pixels scrolled during this drag and starts from zero
            // for each new drag.
            _scrollRecordUserControlMoveDiff = 0;

            _formRecordUserControlDraggingImage.MomentTopMost();
            _formRecordUserControlDraggingImage.Show();
        }

        private void RecordUserControl_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove also fires when no drag is running; the image window is null until a drag
            // starts and is set back to null by MouseUp.
            if (_formRecordUserControlDraggingImage == null)
            {
                return;
            }
            // The image window follows the screen cursor one pixel to its right, with negative
            // coordinates clamped to 0.
            POINT p = Win32APIWrapper.GetMousePosition();
            int newX = p.X + 1, newY = p.Y;
            if (newX <= 0)
            {
                newX = 0;
            }
            if (newY <= 0)
            {
                newY = 0;
            }

            _formRecordUserControlDraggingImage.Location = new Point(newX, newY);


            _formRecordUserControlDraggingImage.MomentTopMost();
            _formRecordUserControlDraggingImage.Show();

            // Auto-scroll uses currentY, the event's Y added to the block's Y in the panel, as the
            // pointer's height in the panel, and scrollY, the upward drag distance since
            // mouse-down plus the pixels already scrolled.
            if (FlowLayoutPanelRecordList.VerticalScroll.Visible)
            {
                //タテスクロールバーの可視状態がtrueの場合のみ動く
                UserControlOperationBase userControl = GetParentUserControlOperation(sender);
                int currentY = e.Y + userControl.Location.Y;
                int scrollY = (_mouseDownRecordUserControlPoint.Value.Y - e.Y) + _scrollRecordUserControlMoveDiff;

                // Scrolling down needs the pointer within 50 pixels of the panel's bottom and a
                // net downward drag of more than 20; scrolling up needs it within 30 pixels of the
                // top and a net upward drag of more than 20. Example: pressed at y 10, now at y
                // 40, nothing scrolled gives scrollY -30, so the panel scrolls 15 and the
                // difference becomes 15; scrollY is then -15, and the next step waits until the
                // pointer reaches y 46.
                if (currentY >= FlowLayoutPanelRecordList.Height - 50 && scrollY < -20)
                {
                    //下に移動になる
                    FlowLayoutPanelRecordList.AutoScrollPosition = new Point(-FlowLayoutPanelRecordList.AutoScrollPosition.X, -FlowLayoutPanelRecordList.AutoScrollPosition.Y + 15);
                    // The AutoScrollPosition assignment negates the current values because the
                    // property reads back negative offsets but is set with positive ones; adding
                    // the 15 pixels to the difference keeps scrollY measured against the content
                    // rather than the panel.
                    _scrollRecordUserControlMoveDiff += 15;
                    FlowLayoutPanelRecordList.Refresh();
                }
                else if (currentY < 30 && scrollY > 20)
                {
                    //上に移動になる
                    FlowLayoutPanelRecordList.AutoScrollPosition = new Point(-FlowLayoutPanelRecordList.AutoScrollPosition.X, -FlowLayoutPanelRecordList.AutoScrollPosition.Y - 15);
                    _scrollRecordUserControlMoveDiff -= 15;
                    FlowLayoutPanelRecordList.Refresh();
                }
            }
        }

        private void RecordUserControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (_draggingRecordUserControl == null)
            {
                //ドラッグ中のコントロールなしの場合、
                //下の記録操作一覧の部分を操作した時に発生
                return;
            }
            // The block under the cursor is found in panel order, and dropping onto the dragged
            // block itself changes nothing. Otherwise the two blocks swap places. Example: A B C D
            // E with B dropped onto E gives A C D E B after the first SetChildIndex and A E C D B
            // after the second.
            Control previousControl = null;
            foreach (Control orgUserControl in FlowLayoutPanelRecordList.Controls)
            {
                if (ContainsMouseCursor(orgUserControl, previousControl))
                {
                    if (orgUserControl == _draggingRecordUserControl)
                    {
                        break;
                    }

                    int orgIndex = FlowLayoutPanelRecordList.Controls.GetChildIndex(_draggingRecordUserControl);
                    int currentIndex = FlowLayoutPanelRecordList.Controls.GetChildIndex(orgUserControl);
                    BrarovexSoftwareCore.ExtensionMethods.ConsoleWriteLine("★=========");
                    BrarovexSoftwareCore.ExtensionMethods.ConsoleWriteLine($"移動元：{orgIndex}、移動先：{currentIndex}");
                    _isDataChanged = true;
                    //変更先のindexを、操作内容がある場所にする
                    FlowLayoutPanelRecordList.Controls.SetChildIndex(_draggingRecordUserControl, currentIndex);
                    FlowLayoutPanelRecordList.Controls.SetChildIndex(orgUserControl, orgIndex);
                    _draggingRecordUserControl = null;
                    break;
                }
                previousControl = orgUserControl;
            }
            // The image window is closed and disposed whether or not a swap happened, and the
            // field is cleared so MouseMove stops moving it.
            if (_formRecordUserControlDraggingImage != null && !_formRecordUserControlDraggingImage.IsDisposed)
            {
                _formRecordUserControlDraggingImage.Close();
                _formRecordUserControlDraggingImage.Dispose();
                _formRecordUserControlDraggingImage = null;
            }
            SetRecordDetailNo();
        }
        #endregion

        #region 記録開始
        private void ButtonRecording_Click(object sender, EventArgs e)
        {
            //記録開始

            Button button = sender as Button;
            bool isRecordingExit = false;   //記録が無事に開始できて終了したかのフラグ
            try
            {
                //表示上は、実装されているコントロールを無効にする
                //記録一覧は、無効にすると記録できないので操作禁止のまま
                Utils.SetAllEnable(_disableRecordingControls, false);

                // A null _record means no recording is running, so this click starts one;
                // otherwise it stops the running one.
                if (_record == null)
                {
                    #region 記録開始
                    // Blocks already on screen are validated and converted first, and that detail
                    // is handed to StartRecording; a failing block cancels the start and finally
                    // enables the controls again.
                    if (FlowLayoutPanelRecordList.Controls.Count > 0)
                    {
                        RecordDetail recordDetail = UserControlToRecordDetail();
                        if (recordDetail == null)
                        {
                            return;
                        }
                        _recordDetail = recordDetail;
                    }
                    else
                    {
                        _recordDetail = new RecordDetail();
                    }

                    //記録内容は記録する時にクリアされる
                    if ("Do you want to start recording?".GetLocalString().MsgBoxQuestion(this) != DialogResult.OK)
                    {
                        return;
                    }
                    _record = new Record();
                    _record.StartRecording(this.Handle, _recordDetail);
                    button.Text = "Stop recording".GetLocalString();
                    // Setting isRecordingExit keeps the buttons disabled after this click returns,
                    // for as long as the recording runs; the stopping click leaves it false so
                    // finally enables them again.
                    isRecordingExit = true;
                    #endregion
                }
                else
                {
                    // EndRecording's detail replaces _recordDetail, and RefreshDisplay rebuilds
                    // the right panel from it instead of rereading the file, unless it is empty
                    // for an existing recording.
                    _recordDetail = _record.EndRecording();
                    _record = null;
                    RefreshDisplay();
                    button.Text = "Start recording".GetLocalString();
                }
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
            finally
            {
                if (!isRecordingExit)
                {
                    //記録が無事に開始できず終了した場合のみ、入力画面を有効にする
                    Utils.SetAllEnable(_disableRecordingControls, true);
                }
            }
        }
        #endregion

        #region 再生開始
        private async void ButtonPlay_Click(object sender, EventArgs e)
        {
            // A click during a manual replay only sets IsForceStopPlay; the earlier call of this
            // method reads that flag after the replay returns to choose the interrupted message.
            if (GlobalData.IsManualReplaying)
            {
                //再生中の場合
                GlobalData.IsForceStopPlay = true;
                return;
            }

            Button button = sender as Button;

            List<Control> disableButtons = new List<Control>()
            {
                TextBoxRecordName,
                ButtonRecording,
                ButtonAutoplaySettings,
                ButtonGoBack,
                ButtonSave,
                ButtonDelete
            };
            // Every early return below still runs finally, which restores the buttons and, for
            // autoplay, records the run dates and closes the form.
            try
            {
                //再生前に以下のボタンを無効にする
                //再生中は「再生中止」を押したいので、このボタンは操作禁止のまま
                Utils.SetAllEnable(disableButtons, false);

                //再生前確認
                if (_autoReplayTimer == null && "Playback will start. Are you sure?".GetLocalString().MsgBoxQuestion(this) != DialogResult.OK)
                {
                    return;
                }

                // A block that fails its check shows its message and nothing is played.
                RecordDetail playRecordDetail = UserControlToRecordDetail();
                if (playRecordDetail == null)
                {
                    return;
                }

                // IsManualReplaying is set only after validation passes and is cleared in finally;
                // while it is true, drags are ignored and another Play click becomes a stop
                // request.
                GlobalData.IsManualReplaying = true;
                ChangeUserControlEnabled(false);

                button.Text = "Stop playback".GetLocalString();

                Thread.Sleep(1000);     //誰かがクリックした時に備え、1000ms待つ

                Replay replay = new Replay();
                replay.OnExecuting += new Replay.OnExecutingHandler(Replay_OnExecuting);
                // Replay_OnExecuting highlights each block as it runs; the detail Start returns is
                // saved below for an existing recording.
                RecordDetail recordDetail = await replay.Start(playRecordDetail);

                // For a new recording neither file is written. For an existing one, First expects
                // the header in the record list and throws otherwise, which the catch reports.
                if (_recordHeader.RecordNo != -1)
                {
                    //新規ではない場合に最終実行日を保存
                    RecordList recordHeaderListFile = RecordList.ReadXML();
                    var recordHeader = recordHeaderListFile.RecordHeaders.Where(x => x.RecordNo == _recordHeader.RecordNo).First();
                    // LastExecuteDate is set on both the file's header and the in-memory header,
                    // so a later Save copies the same date.
                    recordHeader.LastExecuteDate = _recordHeader.LastExecuteDate = DateTime.Now;
                    recordHeaderListFile.SaveXML();

                    recordDetail.SaveXML();
                }

                //再生状態を解除
                foreach (UserControlOperationBase userControl in FlowLayoutPanelRecordList.Controls)
                {
                    // Each block returns to LightBlue, the idle color Replay_OnExecuting gives
                    // blocks that are not running.
                    userControl.BackColor = Color.LightBlue;
                }
                // Result dialogs appear only for manual play. In the error message, the XXX
                // placeholder of the localized text is replaced by a line break and
                // GlobalData.PlayedErrorMessage.
                if (_autoReplayTimer == null)
                {
                    //再生終了メッセージ
                    if (GlobalData.IsForceStopPlay)
                    {
                        //強制的に停止させた場合
                        "Playback has been interrupted".GetLocalString().MsgBoxWarn(this);
                    }
                    else if (GlobalData.IsPlayedError)
                    {
                        //エラーで停止した場合
                        "Playback was interrupted (An error occurred during playback.)".GetLocalString().Replace("XXX", "\r\n" + GlobalData.PlayedErrorMessage).MsgBoxWarn(this);
                    }
                    else
                    {
                        "Playback completed".GetLocalString().MsgBoxInfo(this);
                    }
                }
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
            finally
            {
                try
                {
                    // For autoplay, the timer entry is located by record number and timer No in a
                    // freshly read list, its LastDate set to now, NextDate recomputed from it and
                    // the list saved; First throws if either is missing, which the inner catch
                    // reports.
                    if (_autoReplayTimer != null)
                    {
                        //自動実行の場合、自動実行情報をセット
                        RecordList recordListFile = RecordList.ReadXML();
                        var recordHeader = recordListFile.RecordHeaders.Where(x => x.RecordNo == _recordHeader.RecordNo).First();
                        AutoReplayDetail autoReplayDetail = recordHeader.Timers.Where(x => x.No == _autoReplayTimer.No).First();

                        autoReplayDetail.LastDate = DateTime.Now;
                        autoReplayDetail.NextDate = Utils.SetNextDate(autoReplayDetail);
                        recordListFile.SaveXML();

                        GlobalData.IsAutoReplaying = false;

                        //警告非表示
                        Utils.ShowWarningMessage(false);

                        //自動再生の場合、閉じる
                        this.Close();
                    }
                }
                catch (Exception e2)
                {
                    // Errors in the autoplay finish are reported here so that the state restored
                    // below is still restored.
                    JSKMsg.Err("自動実行時の終了処理時にエラー発生", e2);
                }

                // These steps run after manual and automatic plays alike and after errors,
                // restoring the playing flag, the blocks, the buttons and the Play caption.
                GlobalData.IsManualReplaying = false;

                //表示を有効に戻す
                ChangeUserControlEnabled(true);

                //再生前に無効にしていたボタンを有効に戻す
                Utils.SetAllEnable(disableButtons, true);

                //ボタンの書き換え
                button.Text = "Play".GetLocalString();
            }
        }

        private void Replay_OnExecuting(object sender, ExecutingEventArgs e)
        {
            // Invoke would fail on a disposed form, so progress events arriving after the form is
            // gone are dropped.
            if (IsDisposed)
            {
                return;
            }
            // Invoke runs the update on the form's thread and waits for it. The block whose label
            // number equals e.No turns LightPink, shows the played image if any and is scrolled
            // into view; all others turn LightBlue.
            Invoke(new Action(() =>
            {
                foreach (UserControlOperationBase userControl in FlowLayoutPanelRecordList.Controls)
                {
                    if (int.Parse(userControl.LabelNo.Text) == e.No)
                    {
                        userControl.BackColor = Color.LightPink;
                        if (e.PlayedImage != null)
                        {
                            //再生時の画像がある場合
                            userControl.PictureBoxPlayedImage.Image = e.PlayedImage.WindowImage;
                        }

                        //スクロールバーを該当位置に移動
                        FlowLayoutPanelRecordList.ScrollControlIntoView(userControl);
                    }
                    else
                    {
                        userControl.BackColor = Color.LightBlue;
                    }
                }
            }));
        }
        #endregion

        #region 保存間連イベント
        /// <summary>
        /// The name must be non-empty and unique among other recordings. The detail is saved after
        /// the number is given, before the header list, and a new recording gets a number one
        /// higher than the largest existing one, or 1 when the list is empty.
        /// </summary>
        private void ButtonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty name stops the save with a message that names the field by its
                // localized label.
                string newRecordName = TextBoxRecordName.Text;
                if (newRecordName == "")
                {
                    "Please enter XXX".GetLocalString().Replace("XXX", LabelRecordName.Text).MsgBoxErr(this);
                    return;
                }

                RecordList recordHeaderListFile = RecordList.ReadXML();
                // The recording's own number is excluded from the duplicate test, so saving again
                // under the same name is allowed.
                if (recordHeaderListFile.RecordHeaders.Where(x => x.RecordName == newRecordName && x.RecordNo != _recordHeader.RecordNo).Any())
                {
                    "XXX is already registered. Please choose a different name".GetLocalString().Replace("XXX", LabelRecordName.Text).MsgBoxErr(this);
                    return;
                }


                #region 記録ファイルの保存
                // Conversion runs after the name checks and before any file is written, so a
                // failing block leaves both files unchanged.
                RecordDetail recordDetail = UserControlToRecordDetail();
                if (recordDetail == null)
                {
                    //保存エラー
                    return;
                }

                #endregion

                #region 自動再生のチェック
                // Next run dates of all timers are recomputed before the timer list is copied into
                // the header list.
                _recordHeader.Timers = Utils.SetNextDateAll(_recordHeader.Timers);
                #endregion

                #region 記録ヘッダーファイル更新
                // A header not found in the list, as for a new recording, gets a new number.
                // Example: existing numbers 1, 3 and 7 give 8.
                RecordHeader orgRecordHeader = recordHeaderListFile.RecordHeaders.Where(x => x.RecordNo == _recordHeader.RecordNo).FirstOrDefault();
                if (orgRecordHeader == null)
                {
                    //新規の場合
                    if (recordHeaderListFile.RecordHeaders.Count > 0)
                    {
                        _recordHeader.RecordNo = recordHeaderListFile.RecordHeaders.Max(x => x.RecordNo) + 1;
                    }
                    else
                    {
                        _recordHeader.RecordNo = 1;
                    }
                    // A new header object is added carrying the same number, name, last execution
                    // date and timer list; _recordHeader itself is not placed in the list.
                    recordHeaderListFile.RecordHeaders.Add(new RecordHeader
                    {
                        RecordNo = _recordHeader.RecordNo,
                        RecordName = TextBoxRecordName.Text,
                        LastExecuteDate = _recordHeader.LastExecuteDate,
                        Timers = _recordHeader.Timers
                    });
                }
                else
                {
                    orgRecordHeader.RecordName = TextBoxRecordName.Text;
                    orgRecordHeader.LastExecuteDate = _recordHeader.LastExecuteDate;
                    orgRecordHeader.Timers = _recordHeader.Timers;
                }
                #endregion
                // The detail is saved under the recording's number, given above for a new one.
                recordDetail.RecordNo = _recordHeader.RecordNo;
                recordDetail.SaveXML();
                recordHeaderListFile.SaveXML();

                // The form closes only after both files have been written; any exception leaves it
                // open with the error shown.
                this.Close();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            //削除前確認
            if ("Delete. Are you sure?".GetLocalString().MsgBoxQuestion(this) != DialogResult.OK)
            {
                return;
            }

            // The header is removed if present and the list is saved either way, and the detail
            // file for the number is deleted even when no header was found.
            RecordList recordListFile = RecordList.ReadXML();
            RecordHeader recordHeader = recordListFile.RecordHeaders.Where(x => x.RecordNo == _recordHeader.RecordNo).FirstOrDefault();
            if (recordHeader != null)
            {
                recordListFile.RecordHeaders.Remove(recordHeader);
            }
            recordListFile.SaveXML();
            RecordDetail.DeleteFile(_recordHeader.RecordNo);
            this.Close();
        }

        private void ButtonGoBack_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when _isDataChanged is set, which name edits, block value
            // changes, drops, swaps, removals and accepted autoplay settings do.
            if (_isDataChanged && "The contents have been changed. Do you want to return without saving?".GetLocalString().MsgBoxQuestion(this) != DialogResult.OK)
            {
                return;
            }
            this.Close();
        }
        #endregion

        #region 自動実行設定押下時
        private void ButtonAutoplaySettings_Click(object sender, EventArgs e)
        {
            try
            {
                #region 自動実行設定
                // The dialog receives the current timer list; only an OK result replaces it and
                // marks the form changed, and the warning label is refreshed either way because
                // the timers decide its visibility.
                FormAutoplaySetting formAutoplaySetting = new FormAutoplaySetting(_recordHeader.Timers);
                if (formAutoplaySetting.ShowDialog() == DialogResult.OK)
                {
                    _recordHeader.Timers = formAutoplaySetting.AutoReplayDetails;
                    _isDataChanged = true;
                }
                #endregion
                ShowLabelAutoplayWarning();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }
        #endregion

        #region 自動実行開始タイマー押下時
        private void TimerStartAutoReplay_Tick(object sender, EventArgs e)
        {
            try
            {
                // Disabling first makes the timer fire only once; PerformClick runs
                // ButtonPlay_Click, which takes the autoplay path because _autoReplayTimer is set.
                TimerStartAutoReplay.Enabled = false;
                ButtonPlay.PerformClick();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }
        #endregion

        #region 操作一覧追加／削除押下時
        private void FlowLayoutPanelRecordList_ControlAdded(object sender, ControlEventArgs e)
        {
            try
            {
                // Adding and removing blocks both lead to ChangePlayAndSaveEnable, so Play and
                // Save follow the panel's block count.
                ChangePlayAndSaveEnable();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        private void FlowLayoutPanelRecordList_ControlRemoved(object sender, ControlEventArgs e)
        {
            try
            {
                ChangePlayAndSaveEnable();
            }
            catch (Exception ex)
            {
                sender.MsgBoxErrClick(this, ex);
            }
        }

        /// <summary>
        /// 記録表示一覧に追加や削除がされた場合に再生と保存ボタンの可視化を設定
        /// </summary>
        private void ChangePlayAndSaveEnable()
        {
            // Play and Save are enabled only while the right panel holds at least one block; an
            // empty panel disables both.
            bool enabled = FlowLayoutPanelRecordList.Controls.Count != 0;
            ButtonPlay.Enabled = enabled;
            ButtonSave.Enabled = enabled;
        }
        #endregion

        #endregion


        #region Windows フォーム デザイナーで生成されたコード

        protected override void Dispose(bool disposing)
        {
            // The component container owns TimerStartAutoReplay, so disposing it here also
            // disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コード

        private IContainer components;
        private UserControls.FlowLayoutPanelEx FlowLayoutPanelAdditionsPossibleList;
        /// <summary>
        /// The record panel accepts drops and grows with the form's height; its CustomMargin of 8
        /// is the spacing SetRecordDetailNo uses for margins and loop indentation.
        /// </summary>
        private UserControls.FlowLayoutPanelEx FlowLayoutPanelRecordList;
        private Label LabelAddableOperations;
        private Label LabelRecordedContents;
        private Button ButtonSave;
        private Label LabelRecordName;
        private TextBox TextBoxRecordName;
        private Button ButtonRecording;
        private Button ButtonDelete;
        private Button ButtonPlay;
        private Button ButtonGoBack;
        private Button ButtonAutoplaySettings;
        /// <summary>
        /// Created in the component container with no Interval set, so once enabled it ticks after
        /// the Windows Forms default of 100 ms.
        /// </summary>
        private System.Windows.Forms.Timer TimerStartAutoReplay;
        private Label LabelAutoplayWarning;

        /// <summary>
        /// Captions set here for the labels and buttons are overwritten with localized text by
        /// RefreshDisplay; the form's title is not. Load and Shown, which start the autoplay
        /// sequence, are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FlowLayoutPanelAdditionsPossibleList = new EasyReplayWindows.Forms.UserControls.FlowLayoutPanelEx();
            this.FlowLayoutPanelRecordList = new EasyReplayWindows.Forms.UserControls.FlowLayoutPanelEx();
            this.LabelAddableOperations = new System.Windows.Forms.Label();
            this.LabelRecordedContents = new System.Windows.Forms.Label();
            this.ButtonSave = new System.Windows.Forms.Button();
            this.LabelRecordName = new System.Windows.Forms.Label();
            this.TextBoxRecordName = new System.Windows.Forms.TextBox();
            this.ButtonRecording = new System.Windows.Forms.Button();
            this.ButtonDelete = new System.Windows.Forms.Button();
            this.ButtonPlay = new System.Windows.Forms.Button();
            this.ButtonGoBack = new System.Windows.Forms.Button();
            this.ButtonAutoplaySettings = new System.Windows.Forms.Button();
            this.TimerStartAutoReplay = new System.Windows.Forms.Timer(this.components);
            this.LabelAutoplayWarning = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // FlowLayoutPanelAdditionsPossibleList
            // 
            this.FlowLayoutPanelAdditionsPossibleList.AllowDrop = true;
            this.FlowLayoutPanelAdditionsPossibleList.AutoScroll = true;
            this.FlowLayoutPanelAdditionsPossibleList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FlowLayoutPanelAdditionsPossibleList.CustomMargin = 8;
            this.FlowLayoutPanelAdditionsPossibleList.Location = new System.Drawing.Point(12, 68);
            this.FlowLayoutPanelAdditionsPossibleList.Name = "FlowLayoutPanelAdditionsPossibleList";
            this.FlowLayoutPanelAdditionsPossibleList.Size = new System.Drawing.Size(317, 464);
            this.FlowLayoutPanelAdditionsPossibleList.TabIndex = 6;
            // 
            // FlowLayoutPanelRecordList
            // 
            this.FlowLayoutPanelRecordList.AllowDrop = true;
            this.FlowLayoutPanelRecordList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FlowLayoutPanelRecordList.AutoScroll = true;
            this.FlowLayoutPanelRecordList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FlowLayoutPanelRecordList.CustomMargin = 8;
            this.FlowLayoutPanelRecordList.Location = new System.Drawing.Point(350, 68);
            this.FlowLayoutPanelRecordList.Name = "FlowLayoutPanelRecordList";
            this.FlowLayoutPanelRecordList.Size = new System.Drawing.Size(1073, 540);
            this.FlowLayoutPanelRecordList.TabIndex = 8;
            this.FlowLayoutPanelRecordList.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.FlowLayoutPanelRecordList_ControlAdded);
            this.FlowLayoutPanelRecordList.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.FlowLayoutPanelRecordList_ControlRemoved);
            this.FlowLayoutPanelRecordList.DragDrop += new System.Windows.Forms.DragEventHandler(this.FlowLayoutPanelRecordList_DragDrop);
            this.FlowLayoutPanelRecordList.DragEnter += new System.Windows.Forms.DragEventHandler(this.FlowLayoutPanelRecordList_DragEnter);
            // 
            // LabelAddableOperations
            // 
            this.LabelAddableOperations.AutoSize = true;
            this.LabelAddableOperations.Location = new System.Drawing.Point(12, 48);
            this.LabelAddableOperations.Name = "LabelAddableOperations";
            this.LabelAddableOperations.Size = new System.Drawing.Size(317, 17);
            this.LabelAddableOperations.TabIndex = 5;
            this.LabelAddableOperations.Text = "追加可能な操作内容（右側にドラッグ＆ドロップして追加）";
            // 
            // LabelRecordedContents
            // 
            this.LabelRecordedContents.AutoSize = true;
            this.LabelRecordedContents.Location = new System.Drawing.Point(347, 48);
            this.LabelRecordedContents.Name = "LabelRecordedContents";
            this.LabelRecordedContents.Size = new System.Drawing.Size(60, 17);
            this.LabelRecordedContents.TabIndex = 7;
            this.LabelRecordedContents.Text = "記録内容";
            // 
            // ButtonSave
            // 
            this.ButtonSave.Location = new System.Drawing.Point(117, 538);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new System.Drawing.Size(99, 41);
            this.ButtonSave.TabIndex = 10;
            this.ButtonSave.Text = "💾保存";
            this.ButtonSave.UseVisualStyleBackColor = true;
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // LabelRecordName
            // 
            this.LabelRecordName.AutoSize = true;
            this.LabelRecordName.Location = new System.Drawing.Point(9, 9);
            this.LabelRecordName.Name = "LabelRecordName";
            this.LabelRecordName.Size = new System.Drawing.Size(47, 17);
            this.LabelRecordName.TabIndex = 0;
            this.LabelRecordName.Text = "記録名";
            // 
            // TextBoxRecordName
            // 
            this.TextBoxRecordName.Location = new System.Drawing.Point(131, 6);
            this.TextBoxRecordName.MaxLength = 100;
            this.TextBoxRecordName.Name = "TextBoxRecordName";
            this.TextBoxRecordName.Size = new System.Drawing.Size(446, 25);
            this.TextBoxRecordName.TabIndex = 1;
            // 
            // ButtonRecording
            // 
            this.ButtonRecording.Location = new System.Drawing.Point(669, 4);
            this.ButtonRecording.Name = "ButtonRecording";
            this.ButtonRecording.Size = new System.Drawing.Size(150, 27);
            this.ButtonRecording.TabIndex = 2;
            this.ButtonRecording.Text = "●記録開始 /  終了";
            this.ButtonRecording.UseVisualStyleBackColor = true;
            this.ButtonRecording.Click += new System.EventHandler(this.ButtonRecording_Click);
            // 
            // ButtonDelete
            // 
            this.ButtonDelete.Location = new System.Drawing.Point(222, 538);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(103, 41);
            this.ButtonDelete.TabIndex = 11;
            this.ButtonDelete.Text = "🚮削除";
            this.ButtonDelete.UseVisualStyleBackColor = true;
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // ButtonPlay
            // 
            this.ButtonPlay.Location = new System.Drawing.Point(862, 4);
            this.ButtonPlay.Name = "ButtonPlay";
            this.ButtonPlay.Size = new System.Drawing.Size(157, 27);
            this.ButtonPlay.TabIndex = 3;
            this.ButtonPlay.Text = "■Stop playback";
            this.ButtonPlay.UseVisualStyleBackColor = true;
            this.ButtonPlay.Click += new System.EventHandler(this.ButtonPlay_Click);
            // 
            // ButtonGoBack
            // 
            this.ButtonGoBack.Location = new System.Drawing.Point(12, 538);
            this.ButtonGoBack.Name = "ButtonGoBack";
            this.ButtonGoBack.Size = new System.Drawing.Size(99, 41);
            this.ButtonGoBack.TabIndex = 9;
            this.ButtonGoBack.Text = "👈戻る";
            this.ButtonGoBack.UseVisualStyleBackColor = true;
            this.ButtonGoBack.Click += new System.EventHandler(this.ButtonGoBack_Click);
            // 
            // ButtonAutoplaySettings
            // 
            this.ButtonAutoplaySettings.Location = new System.Drawing.Point(1068, 4);
            this.ButtonAutoplaySettings.Name = "ButtonAutoplaySettings";
            this.ButtonAutoplaySettings.Size = new System.Drawing.Size(152, 27);
            this.ButtonAutoplaySettings.TabIndex = 4;
            this.ButtonAutoplaySettings.Text = "⏰自動再生設定";
            this.ButtonAutoplaySettings.UseVisualStyleBackColor = true;
            this.ButtonAutoplaySettings.Click += new System.EventHandler(this.ButtonAutoplaySettings_Click);
            // 
            // TimerStartAutoReplay
            // 
            this.TimerStartAutoReplay.Tick += new System.EventHandler(this.TimerStartAutoReplay_Tick);
            // 
            // LabelAutoplayWarning
            // 
            this.LabelAutoplayWarning.AutoSize = true;
            this.LabelAutoplayWarning.Location = new System.Drawing.Point(13, 596);
            this.LabelAutoplayWarning.Name = "LabelAutoplayWarning";
            this.LabelAutoplayWarning.Size = new System.Drawing.Size(301, 17);
            this.LabelAutoplayWarning.TabIndex = 12;
            this.LabelAutoplayWarning.Text = "※この画面を開いているときは、自動再生が行われません";
            // 
            // FormRecordEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1435, 620);
            this.Controls.Add(this.LabelAutoplayWarning);
            this.Controls.Add(this.ButtonAutoplaySettings);
            this.Controls.Add(this.ButtonGoBack);
            this.Controls.Add(this.ButtonPlay);
            this.Controls.Add(this.ButtonDelete);
            this.Controls.Add(this.ButtonRecording);
            this.Controls.Add(this.TextBoxRecordName);
            this.Controls.Add(this.LabelRecordName);
            this.Controls.Add(this.ButtonSave);
            this.Controls.Add(this.LabelRecordedContents);
            this.Controls.Add(this.LabelAddableOperations);
            this.Controls.Add(this.FlowLayoutPanelRecordList);
            this.Controls.Add(this.FlowLayoutPanelAdditionsPossibleList);
            this.Name = "FormRecordEdit";
            this.Text = "操作記録編集";
            this.Load += new System.EventHandler(this.FormRecordEdit_Load);
            this.Shown += new System.EventHandler(this.FormRecordEdit_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

    }
}
