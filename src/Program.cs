using EasyReplayWindows.Forms;
using BrarovexSoftwareCore;
using System;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EasyReplayWindows
{
    internal static class Program
    {
        private const string NAMED_PIPE_NAME = "EasyReplayWindowsPipe";
        private const string NAMED_PIPE_MESSAGE_SHOW_MAIN_FORM = "ShowFormMain";

        private static CancellationTokenSource _cancellationTokenSource;

        [STAThread]
        public static void Main(string[] args)
        {

            // Mutex初期値
            bool createNew = false;
            Mutex mutex = null;

            try
            {
                // 他スクリプトで使用する。初回起動直後は環境変数でパスを設定できないので、静的メソッドを使って設定する
                Environment.SetEnvironmentVariable("SETTING_PATH_ROOT", Constants.SETTING_FILE_PATH_ROOT);

                // ログ設定ファイル読込
                log4net.Config.XmlConfigurator.Configure();

                JSKLog.Info("********** 起動 Ver:" + Utils.GetVersionFull());

                RemoveVersionFolder();

                // Mutex設定
                string mutexName = ((GuidAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(GuidAttribute))).Value;
                mutex = new Mutex(true, mutexName, out createNew);

                // Mutex未作成ならば起動済みのアプリ側へ通知を送る
                if (!createNew)
                {
                    JSKLog.Warn("Mutex済み");
                    PipeClient();
                    return;
                }

                JSKLog.Info("Mutex設定");

                bool isDebug = false;

#if DEBUG
                isDebug = true;
#endif

                JSKLog.Info("ビルド:" + (isDebug ? "Debug" : "Release"));
                JSKLog.Info($"ダブルクリック間隔:{SystemInformation.DoubleClickTime}ms");

                // 記録保存フォルダを確実に作っておく
                Directory.CreateDirectory(Constants.RECORD_FILE_PATH_ROOT);

                bool isStartup = false;
                if (args.Length > 0)
                {
                    if (args[0] == Constants.PARAMETER_STARTUP)
                    {
                        isStartup = true;
                    }
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                FormTaskTray form = new FormTaskTray(isStartup);

                // 名前付きパイプサーバを開始する処理をスレッドで実行する
                _cancellationTokenSource = new CancellationTokenSource();
                PipeServer(form, _cancellationTokenSource.Token);

                // FormClosing発動時に名前付きパイプサーバを閉じるイベントを追加
                form.FormClosing += FormTaskTray_FormClosing;

                // Formタスクトレイを起動
                Application.Run(form);
                return;
            }
            catch (Exception ex)
            {
                JSKLog.Err("Program.csにてエラー発生", ex);
                return;
            }
            finally
            {
                try
                {
                    // 新規にMutexを作成した場合はこのツールが終了する場合のみMutexを解放
                    if (mutex != null && createNew)
                    {
                        JSKLog.Info("Mutex解除");
                        mutex.ReleaseMutex();
                    }

                    if (createNew)
                    {
                        JSKLog.Info("全プログラム終了");
                    }
                    else
                    {
                        JSKLog.Warn("Mutex済みなので強制終了");
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 名前付きパイプサーバの処理
        /// </summary>
        /// <param name="formTaskTray"></param>
        /// <param name="cancellationToken"></param>
        private static void PipeServer(FormTaskTray formTaskTray, CancellationToken cancellationToken)
        {
            try
            {
                Task.Run(() =>
                {
                    while (!cancellationToken.IsCancellationRequested)
                    {
                        using (NamedPipeServerStream pipeServer = new NamedPipeServerStream(
                            pipeName: NAMED_PIPE_NAME,
                            direction: PipeDirection.InOut,
                            maxNumberOfServerInstances: 1,
                            transmissionMode: PipeTransmissionMode.Byte))
                        {
                            try
                            {
                                pipeServer.WaitForConnection();
                                using (StreamReader reader = new StreamReader(pipeServer))
                                {
                                    while (pipeServer.IsConnected && !cancellationToken.IsCancellationRequested)
                                    {
                                        string message = reader.ReadLine();
                                        if (message == NAMED_PIPE_MESSAGE_SHOW_MAIN_FORM)
                                        {
                                            // このアプリを起動したらメイン画面をアクティブにする
                                            formTaskTray.Invoke((MethodInvoker)(() => formTaskTray.ShowFormMain()));
                                        }
                                    }
                                }
                            }
                            catch (IOException)
                            {
                            }
                        }
                    }
                }, cancellationToken);
            }
            catch (Exception ex)
            {
                JSKMsg.Err("名前付きパイプサーバの処理に失敗", ex);
            }
        }

        /// <summary>
        /// FormTaskTrayの終了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void FormTaskTray_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                _cancellationTokenSource?.Cancel();
            }
            catch(Exception ex)
            {
                JSKMsg.Err("FormTaskTray_FormClosing失敗",ex);
            }
        }

        /// <summary>
        /// 起動済みアプリへの通知処理
        /// </summary>
        private static void PipeClient()
        {
            try
            {
                using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", NAMED_PIPE_NAME, PipeDirection.Out))
                {
                    pipeClient.Connect(timeout: 5000);
                    using (StreamWriter writer = new StreamWriter(pipeClient))
                    {
                        writer.AutoFlush = true;
                        writer.WriteLine(NAMED_PIPE_MESSAGE_SHOW_MAIN_FORM);
                    }
                }
            }
            catch (Exception ex)
            {
                JSKLog.Err("起動済みアプリ側へのメッセージ送信に失敗", ex);
            }
        }

        /// <summary>
        /// ユーザーフォルダ配下にあるバージョン付きフォルダを削除する
        /// </summary>
        private static void RemoveVersionFolder()
        {
            try
            {
                if (Directory.Exists(Application.UserAppDataPath))
                {
                    Directory.Delete(Application.UserAppDataPath, true);
                }
            }
            catch
            {
            }
        }
    }
}
