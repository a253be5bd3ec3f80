using BrarovexSoftwareCore;
using EasyReplayWindows.Operation.DataClass;
using EasyReplayWindows.Special;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using static BrarovexSoftwareCore.NativeMethods;

namespace EasyReplayWindows.Operation
{
    /// <summary>
    /// マウス・キーボード操作の記録（低レベルフック）
    /// </summary>
    public class Record
    {
        private RecordDetail _recordDetail;

        /// <summary>
        /// 記録画面のトップレベルウィンドウ（ここへの操作は記録しない）
        /// </summary>
        private IntPtr _recordWindow;

        /// <summary>
        /// 記録開始時の操作数（それまでの操作には追加しない）
        /// </summary>
        private int _startCount;

        // フックのデリゲートはフック中に回収されないよう保持する
        private HookProc _mouseHookProc;
        private HookProc _keyboardHookProc;
        private IntPtr _mouseHook;
        private IntPtr _keyboardHook;

        /// <summary>
        /// 記録開始（記録内容の後ろに追加していく）
        /// </summary>
        public void StartRecording(IntPtr hWnd, RecordDetail recordDetail)
        {
            _recordDetail = recordDetail;
            _startCount = recordDetail.Operations.Count;
            _recordWindow = GetAncestor(hWnd, GA_ROOT);
            _mouseHookProc = MouseHookProc;
            _keyboardHookProc = KeyboardHookProc;
            _mouseHook = SetWindowsHookEx(WH_MOUSE_LL, _mouseHookProc, IntPtr.Zero, 0);
            _keyboardHook = SetWindowsHookEx(WH_KEYBOARD_LL, _keyboardHookProc, IntPtr.Zero, 0);
            JSKLog.Info("記録開始");
        }

        /// <summary>
        /// 記録終了
        /// </summary>
        public RecordDetail EndRecording()
        {
            UnhookWindowsHookEx(_mouseHook);
            UnhookWindowsHookEx(_keyboardHook);
            JSKLog.Info("記録終了 操作数:" + _recordDetail.Operations.Count);
            return _recordDetail;
        }

        private IntPtr MouseHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            try
            {
                if (nCode >= 0)
                {
                    AddMouse(wParam.ToInt32(), (MSLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(MSLLHOOKSTRUCT)));
                }
            }
            catch (Exception ex)
            {
                JSKLog.Err("マウス操作の記録に失敗", ex);
            }
            return CallNextHookEx(_mouseHook, nCode, wParam, lParam);
        }

        private IntPtr KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            try
            {
                if (nCode >= 0)
                {
                    var data = (KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(KBDLLHOOKSTRUCT));
                    int message = wParam.ToInt32();
                    var keyboard = GetLastOperation<Keyboard>() ?? AddOperation(new Keyboard { ImageData = Utils.GetActiveWindowImage() });
                    keyboard.KeyOperations.Add(new KeyEventArg
                    {
                        KeyCode = (int)data.vkCode,
                        Down = message == WM_KEYDOWN || message == WM_SYSKEYDOWN,
                        Time = data.time
                    });
                }
            }
            catch (Exception ex)
            {
                JSKLog.Err("キーボード操作の記録に失敗", ex);
            }
            return CallNextHookEx(_keyboardHook, nCode, wParam, lParam);
        }

        private void AddMouse(int message, MSLLHOOKSTRUCT data)
        {
            MouseEventArg.MouseType type;
            int xButton = (int)(data.mouseData >> 16);
            switch (message)
            {
                case WM_LBUTTONDOWN: type = MouseEventArg.MouseType.LEFT_DOWN; break;
                case WM_LBUTTONUP: type = MouseEventArg.MouseType.LEFT_UP; break;
                case WM_RBUTTONDOWN: type = MouseEventArg.MouseType.RIGHT_DOWN; break;
                case WM_RBUTTONUP: type = MouseEventArg.MouseType.RIGHT_UP; break;
                case WM_MBUTTONDOWN: type = MouseEventArg.MouseType.MIDDLE_DOWN; break;
                case WM_MBUTTONUP: type = MouseEventArg.MouseType.MIDDLE_UP; break;
                case WM_XBUTTONDOWN: type = xButton == XBUTTON1 ? MouseEventArg.MouseType.X1_DOWN : MouseEventArg.MouseType.X2_DOWN; break;
                case WM_XBUTTONUP: type = xButton == XBUTTON1 ? MouseEventArg.MouseType.X1_UP : MouseEventArg.MouseType.X2_UP; break;
                case WM_MOUSEWHEEL: type = (short)xButton < 0 ? MouseEventArg.MouseType.WHEEL_DOWN : MouseEventArg.MouseType.WHEEL_UP; break;
                default: return;    // 移動は記録しない
            }

            IntPtr control = WindowFromPoint(data.pt);
            IntPtr root = GetAncestor(control, GA_ROOT);
            if (root == _recordWindow)
            {
                // 記録画面自身への操作は記録しない
                return;
            }

            string exePath = GetWindowString(control, (h, sb) => GetWindowModuleFileName(h, sb, (uint)sb.Capacity));
            string className = GetWindowString(control, (h, sb) => GetClassName(h, sb, sb.Capacity));
            string parentClassName = GetWindowString(GetAncestor(control, GA_PARENT), (h, sb) => GetClassName(h, sb, sb.Capacity));
            // エクスプローラのデスクトップ・タスクバー・スタートはコントロール自身が対象
            IntPtr target = ExplorerSpecial.IsExplorer(exePath) && ExplorerSpecial.IsNotParentHWndControls(className, parentClassName) ? control : root;

            POINT client = data.pt;
            ScreenToClient(target, ref client);
            var operationTarget = new OperationTarget
            {
                hWnd = target,
                hWndParent = GetAncestor(target, GA_PARENT),
                ExePath = exePath,
                ClassName = GetWindowString(target, (h, sb) => GetClassName(h, sb, sb.Capacity)),
                Title = GetWindowString(target, (h, sb) => GetWindowText(h, sb, sb.Capacity)),
                Enabled = true,
                Visible = true,
                ClickClientX = client.X,
                ClickClientY = client.Y
            };

            var mouse = GetLastOperation<Mouse>() ?? AddOperation(new Mouse { ImageData = Utils.GetImageData(target, operationTarget) });
            mouse.MouseOperations.Add(new MouseEventArg
            {
                MouseOperationType = type,
                X = data.pt.X,
                Y = data.pt.Y,
                Time = data.time,
                OperationInfo = operationTarget
            });
        }

        private static string GetWindowString(IntPtr hWnd, Action<IntPtr, StringBuilder> get)
        {
            var sb = new StringBuilder(1024);
            get(hWnd, sb);
            return sb.ToString();
        }

        /// <summary>
        /// 今回の記録で追加した最後の操作が同じ種類ならそれを返す
        /// </summary>
        private T GetLastOperation<T>() where T : OperationBase
        {
            return _recordDetail.Operations.Skip(_startCount).LastOrDefault()?.MainOperation as T;
        }

        private T AddOperation<T>(T operation) where T : OperationBase
        {
            _recordDetail.Operations.Add(new OperationData
            {
                No = _recordDetail.Operations.Count + 1,
                MainOperation = operation
            });
            return operation;
        }
    }
}
