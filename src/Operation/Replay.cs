using BrarovexSoftwareCore;
using EasyReplayWindows.Operation.DataClass;
using EasyReplayWindows.Special;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using static BrarovexSoftwareCore.NativeMethods;

namespace EasyReplayWindows.Operation
{
    /// <summary>
    /// 再生中の操作の通知内容
    /// </summary>
    public class ExecutingEventArgs : EventArgs
    {
        public int No;

        public ImageData PlayedImage;
    }

    /// <summary>
    /// 記録内容の再生
    /// </summary>
    public class Replay
    {
        public delegate void OnExecutingHandler(object sender, ExecutingEventArgs e);

        /// <summary>
        /// 各操作の実行前に発生する
        /// </summary>
        public event OnExecutingHandler OnExecuting;

        /// <summary>
        /// MouseEventArg.MouseType の順に対応する SendInput のフラグ
        /// </summary>
        private static readonly uint[] MOUSE_FLAGS = { MOUSEEVENTF_LEFTDOWN, MOUSEEVENTF_LEFTUP, MOUSEEVENTF_RIGHTDOWN, MOUSEEVENTF_RIGHTUP,
            MOUSEEVENTF_MIDDLEDOWN, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_XDOWN, MOUSEEVENTF_XUP,
            MOUSEEVENTF_XDOWN, MOUSEEVENTF_XUP, MOUSEEVENTF_WHEEL, MOUSEEVENTF_WHEEL };

        /// <summary>
        /// 再生を別スレッドで開始し、再生した記録内容を返す
        /// </summary>
        public Task<RecordDetail> Start(RecordDetail recordDetail)
        {
            GlobalData.PlayedDataClear();
            return Task.Run(() =>
            {
                Play(recordDetail.Operations);
                return recordDetail;
            });
        }

        private static bool IsStopped => GlobalData.IsForceStopPlay || GlobalData.IsPlayedError;

        private void Play(List<OperationData> operations)
        {
            // ループ終了の位置ごとの残り繰り返し回数
            var loopRemains = new Dictionary<int, int>();
            for (int i = 0; i < operations.Count && !IsStopped; i++)
            {
                OperationData operation = operations[i];
                OperationBase main = operation.MainOperation;
                IntPtr hWnd = IntPtr.Zero;
                if (main is Mouse mouse && mouse.MouseOperations.Count > 0)
                {
                    OperationTarget target = mouse.MouseOperations[0].OperationInfo;
                    hWnd = FindTargetWindow(target);
                    if (hWnd == IntPtr.Zero)
                    {
                        return;
                    }
                    main.PlayedImage = Utils.GetImageData(hWnd, target);
                }
                else if (main is Keyboard)
                {
                    main.PlayedImage = Utils.GetActiveWindowImage();
                }

                OnExecuting?.Invoke(this, new ExecutingEventArgs { No = operation.No, PlayedImage = main.PlayedImage });
                JSKLog.Info($"再生 No:{operation.No} {main.GetOperationName()}");

                switch (main)
                {
                    case Sleep sleep:
                        Wait(sleep.SleepTime);
                        break;
                    case WaitUntilFileExists waitFile:
                        WaitFile(waitFile);
                        break;
                    case FileDelete fileDelete:
                        File.Delete(fileDelete.Path);
                        break;
                    case LoopEnd loopEnd:
                        int startIndex = operations.FindIndex(x => x.No == loopEnd.LoopStartNo);
                        if (startIndex < 0 || !(operations[startIndex].MainOperation is LoopStart loopStart))
                        {
                            break;
                        }
                        if (!loopRemains.ContainsKey(i))
                        {
                            loopRemains[i] = loopStart.LoopCount - 1;
                        }
                        if (loopRemains[i] > 0)
                        {
                            loopRemains[i]--;
                            i = startIndex;
                        }
                        else
                        {
                            loopRemains.Remove(i);
                        }
                        break;
                    case Mouse mouseOperation:
                        PlayMouse(mouseOperation, hWnd);
                        break;
                    case Keyboard keyboard:
                        PlayKeyboard(keyboard);
                        break;
                }
            }
        }

        /// <summary>
        /// 停止されるまで指定ミリ秒待つ
        /// </summary>
        private static void Wait(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!GlobalData.IsForceStopPlay && DateTime.Now < end)
            {
                Thread.Sleep(Math.Max(1, Math.Min(50, (int)(end - DateTime.Now).TotalMilliseconds)));
            }
        }

        private static void WaitFile(WaitUntilFileExists waitFile)
        {
            DateTime end = DateTime.Now.AddMilliseconds(waitFile.TimeOut);
            while (!File.Exists(waitFile.Path))
            {
                if (GlobalData.IsForceStopPlay)
                {
                    return;
                }
                if (DateTime.Now >= end)
                {
                    GlobalData.PlayedErrorMessage = "The file was not found: XXX".GetLocalString().Replace("XXX", waitFile.Path);
                    GlobalData.IsPlayedError = true;
                    return;
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// 記録したウィンドウを探して前面に出す。見つからなければ再生エラー
        /// </summary>
        private static IntPtr FindTargetWindow(OperationTarget target)
        {
            IntPtr hWnd = FindWindow(target.ClassName, target.Title);
            if (hWnd == IntPtr.Zero)
            {
                GlobalData.PlayedErrorMessage = "The window was not found: XXX".GetLocalString().Replace("XXX", $"{target.Title} ({target.ClassName})");
                GlobalData.IsPlayedError = true;
                return IntPtr.Zero;
            }
            SetForegroundWindow(hWnd);
            return hWnd;
        }

        /// <summary>
        /// 同じ操作内の直前の入力（lastTime）からの、記録時の間隔を空ける
        /// </summary>
        private static void WaitInterval(uint time, ref uint? lastTime)
        {
            if (lastTime.HasValue)
            {
                Wait((int)(time - lastTime.Value));
            }
            lastTime = time;
        }

        private void PlayMouse(Mouse mouse, IntPtr hWnd)
        {
            IntPtr currentTarget = hWnd;
            OperationTarget currentInfo = mouse.MouseOperations.Count > 0 ? mouse.MouseOperations[0].OperationInfo : null;
            uint? lastTime = null;
            foreach (MouseEventArg e in mouse.MouseOperations)
            {
                WaitInterval(e.Time, ref lastTime);
                if (IsStopped)
                {
                    return;
                }
                if (e.OperationInfo.ClassName != currentInfo.ClassName || e.OperationInfo.Title != currentInfo.Title)
                {
                    currentInfo = e.OperationInfo;
                    currentTarget = FindTargetWindow(currentInfo);
                    if (currentTarget == IntPtr.Zero)
                    {
                        return;
                    }
                }

                POINT point = new POINT { X = e.OperationInfo.ClickClientX, Y = e.OperationInfo.ClickClientY };
                ClientToScreen(currentTarget, ref point);
                SetCursorPos(point.X, point.Y);

                int type = (int)e.MouseOperationType;
                uint mouseData = 0;
                switch (e.MouseOperationType)
                {
                    case MouseEventArg.MouseType.X1_DOWN:
                    case MouseEventArg.MouseType.X1_UP:
                        mouseData = XBUTTON1;
                        break;
                    case MouseEventArg.MouseType.X2_DOWN:
                    case MouseEventArg.MouseType.X2_UP:
                        mouseData = XBUTTON2;
                        break;
                    case MouseEventArg.MouseType.WHEEL_DOWN:
                        mouseData = unchecked((uint)-WHEEL_DELTA);
                        break;
                    case MouseEventArg.MouseType.WHEEL_UP:
                        mouseData = WHEEL_DELTA;
                        break;
                }
                INPUT input = new INPUT { type = INPUT_MOUSE };
                input.U.mi = new MOUSEINPUT { dwFlags = MOUSE_FLAGS[type], mouseData = mouseData };
                SendInput(1, new[] { input }, Marshal.SizeOf(typeof(INPUT)));

                if (type % 2 == 0 && type < (int)MouseEventArg.MouseType.WHEEL_DOWN)
                {
                    ShellExperienceHostSpecial.WaitShellExperienceHostClick(e.OperationInfo.ExePath);
                }
            }
        }

        private void PlayKeyboard(Keyboard keyboard)
        {
            uint? lastTime = null;
            foreach (KeyEventArg e in keyboard.KeyOperations)
            {
                WaitInterval(e.Time, ref lastTime);
                if (IsStopped)
                {
                    return;
                }
                INPUT input = new INPUT { type = INPUT_KEYBOARD };
                input.U.ki = new KEYBDINPUT { wVk = (ushort)e.KeyCode, dwFlags = e.Down ? 0 : KEYEVENTF_KEYUP };
                SendInput(1, new[] { input }, Marshal.SizeOf(typeof(INPUT)));
            }
        }
    }
}
