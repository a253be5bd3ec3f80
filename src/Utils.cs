using EasyReplayWindows.Forms;
using EasyReplayWindows.Operation.DataClass;
using EasyReplayWindows.Setting;
using BrarovexSoftwareCore;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;
using static BrarovexSoftwareCore.JSKLog;

namespace EasyReplayWindows
{
    public class Utils
    {
        /// <summary>
        /// 文字列を連結する時の区切り文字
        /// </summary>
        public const char SEPARATE_TOSTRING = ',';

        /// <summary>
        /// ライセンス有効判定
        /// </summary>
        /// <param name="licenseType"></param>
        /// <param name="expiredDate"></param>
        /// <returns></returns>
        public static bool CheckLicenseActive(out LICENSE_TYPE licenseType, out DateTime expiredDate)
        {
            // Stays MinValue when the licence type matches neither case.
            expiredDate = DateTime.MinValue;

            var setting = ApplicationSetting.ReadXML();

            // 設定からライセンスタイプを判定
            licenseType = GetLicenseType(setting);

            bool active = false;

            switch (licenseType)
            {
                case LICENSE_TYPE.TRIAL:
                    // トライアル版ライセンスチェック
                    active = CheckLicenseTrial(setting, out expiredDate);
                    break;
                case LICENSE_TYPE.SUBSCRIPTION:
                    // サブスクリプション版ライセンスチェック
                    active = CheckLicenseSubscription(setting, out expiredDate);
                    break;
            }

            // Setting this raises OnLicenseActiveChanged whenever the result differs from the
            // stored flag.
            GlobalData.IsLicenseActive = active;

            return active;
        }

        /// <summary>
        /// ライセンスタイプ取得
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public static LICENSE_TYPE GetLicenseType(ApplicationSetting setting)
        {
            // サブスクリプションライセンス
            if (setting.LICENSE_KEY != "")
            {
                // Any non-empty key counts as a subscription, even before the server has checked
                // it.
                return LICENSE_TYPE.SUBSCRIPTION;
            }

            // トライアルライセンス
            return LICENSE_TYPE.TRIAL;
        }

        /// <summary>
        /// トライアル版のライセンスチェック
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="expiredDate"></param>
        /// <returns></returns>
        public static bool CheckLicenseTrial(ApplicationSetting setting, out DateTime expiredDate)
        {
            expiredDate = DateTime.MinValue;

            // レジストリ側の初回起動日取得
            DateTime regFirstStartupDate = GetRegistryFirstStartupDate();

            // 設定ファイル側の初回起動日取得
            DateTime setFirstStartupDate = setting.FirstStartupDate;

            // 両方の初回起動日が一致しなければ無効
            if (regFirstStartupDate != setFirstStartupDate)
            {
                // A date present in only one store, or changed in one of them, fails the check
                // because the two must match.
                return false;
            }

            // 初回起動日が未登録ならば今日の日付を設定する
            if (regFirstStartupDate == DateTime.MinValue)
            {
                // This runs only when both stores are empty, which is the first run.
                SetFirstStartupDate(ref setting);

                // 再取得
                regFirstStartupDate = GetRegistryFirstStartupDate();
            }

            // 期限情報設定
            expiredDate = regFirstStartupDate.Date.AddDays(30);

            // 期限切れ判定
            TimeSpan ts = DateTime.Now.Date - regFirstStartupDate.Date;
            // The limit is inclusive: with a first start on the 1st, the trial is still valid on
            // day 31 and ends on day 32.
            if (ts.TotalDays > 30)
            {
                // 期限切れならば無効
                return false;
            }

            return true;
        }

        /// <summary>
        /// サブスクリプションのライセンスチェック
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="expiredDate"></param>
        /// <returns></returns>
        public static bool CheckLicenseSubscription(ApplicationSetting setting, out DateTime expiredDate)
        {
            expiredDate = DateTime.MinValue;

            var values = new Dictionary<string, string>
            {
                    { "LICENSE_KEY", setting.LICENSE_KEY },
                    { "MAIL_ADDRESS", setting.MAIL_ADDRESS },
            };

            using (var httpClient = new HttpClient())
            {
                // This blocks on .Result; a network failure throws out of this method instead of
                // returning false.
                var response = httpClient.PostAsync("https://license.example/environment/license_check.php", new FormUrlEncodedContent(values)).Result;

                HttpStatusCode statusCode = response.StatusCode;
                string result = response.Content.ReadAsStringAsync().Result;

                // ログ
                JSKLog.Info("サブスクリプション ライセンスチェック結果 " +
                    $"ステータスコード: {(int)statusCode} ({statusCode}) 本文: {result} メールアドレス:{setting.MAIL_ADDRESS}");

                if (statusCode == HttpStatusCode.OK)
                {
                    // The response body must be a parseable date, which is the expiry date; any
                    // other body counts as inactive.
                    if (DateTime.TryParse(result, out expiredDate))
                    {
                        // The licence is still valid on the expiry day itself because the check is
                        // a strict greater-than.
                        if (DateTime.Now.Date > expiredDate)
                        {
                            // 期限切れなら無効
                            return false;
                        }
                        return true;
                    }
                    return false;
                }

                return false;
            }
        }

        /// <summary>
        /// 初回起動日を暗号化
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public static DateTime SetFirstStartupDate(ref ApplicationSetting setting)
        {
            DateTime nowDate = DateTime.Now.Date;

            JSKLog.Info("初回起動日登録:" + nowDate.ToString());

            // 設定側に書き込む
            setting.FirstStartupDate = nowDate;
            // The settings file is written before the registry so both stores hold the same date.
            setting.SaveXML();

            // レジストリ側に初回起動日を暗号化して書き込む
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Constants.REGISTRY_PATH_ROOT))
            {
                string enc = EncryptDate(nowDate, GetRegistryEncryptKey());
                key?.SetValue(Constants.REGISTRY_NAME_FIRST_STARTUP_DATE, enc);
            }

            return nowDate;
        }

        /// <summary>
        /// レジストリの日付暗号化キー取得
        /// </summary>
        /// <returns></returns>
        public static string GetRegistryEncryptKey()
        {
            // The key includes the host name, so a stored date only decrypts on the same machine
            // name.
            return Dns.GetHostName() + "_Registry";
        }

        /// <summary>
        /// アプリケーション設定ファイルの日付暗号化キー取得
        /// </summary>
        /// <returns></returns>
        public static string GetApplicaionSettingEncryptKey()
        {
            return Dns.GetHostName() + "_ApplicationSetting";
        }

        /// <summary>
        /// 日付暗号化
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string EncryptDate(DateTime date, string encryptKey)
        {
            // The key is appended after a comma, so the date is read back as the text before the
            // first comma.
            return JSKEncrypt.EncryptString(date.ToString("yyyy/MM/dd") + "," + encryptKey);
        }

        /// <summary>
        /// 暗号化された日付を複合化
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime DecryptDate(string encryptValue, string encryptKey)
        {
            DateTime dt = DateTime.MinValue;

            try
            {
                DateTime result;
                // Unreadable or tampered values come back as MinValue, which the trial check
                // treats as not yet registered.
                if (DateTime.TryParse(JSKEncrypt.DecryptString(encryptValue).Replace(encryptKey, "").Split(SEPARATE_TOSTRING)[0], out result))
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                JSKLog.Err("DecryptDate失敗",ex);
            }

            return dt;
        }

        /// <summary>
        /// RegistryからFirstStartupDateを取得
        /// </summary>
        /// <returns></returns>
        public static DateTime GetRegistryFirstStartupDate()
        {
            // レジストリキー
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Constants.REGISTRY_PATH_ROOT))
            {
                if (key != null)
                {
                    object value = key.GetValue(Constants.REGISTRY_NAME_FIRST_STARTUP_DATE);

                    if (value != null)
                    {
                        // 日付を複合化
                        return DecryptDate(value.ToString(), GetRegistryEncryptKey());
                    }
                }
            }

            // A missing key or value means no first start has been recorded.
            return DateTime.MinValue;
        }

        /// <summary>
        /// 自動再生の次回予定を設定する
        /// </summary>
        /// <param name="timers"></param>
        /// <returns></returns>
        public static List<AutoReplayDetail> SetNextDateAll(List<AutoReplayDetail> timers)
        {
            foreach (AutoReplayDetail t in timers)
            {
                t.NextDate = SetNextDate(t);
            }

            return timers;
        }

        /// <summary>
        /// 自動再生の時間・曜日から次回再生予定を設定する
        /// </summary>
        /// <param name="timer"></param>
        /// <param name="enabled"></param>
        public static DateTime SetNextDate(AutoReplayDetail timer)
        {
            // 前日の日付
            var today = DateTime.Now.AddDays(-1);

            // ループ内で1日ずつ進めるため、今日を含むよう前日の日付で初期化
            DateTime nextDate = new DateTime(today.Year, today.Month, today.Day, timer.Hour, timer.Minute, 0);

            // 7回目までに該当日付（現在時刻よりも未来）が見つかればクリア
            for (int i = 0; i <= 7; i++)
            {
                // 次の日付
                nextDate = nextDate.AddDays(1);

                // 過去の日付はスキップ
                if (nextDate < DateTime.Now)
                {
                    // A time already past today is skipped in favour of a later day.
                    continue;
                }

                DayOfWeek format = nextDate.DayOfWeek;

                // nextDateの日付は実行対象かチェック
                if (timer.Sun && format == DayOfWeek.Sunday ||
                    timer.Mon && format == DayOfWeek.Monday ||
                    timer.Tue && format == DayOfWeek.Tuesday ||
                    timer.Wed && format == DayOfWeek.Wednesday ||
                    timer.Thu && format == DayOfWeek.Thursday ||
                    timer.Fri && format == DayOfWeek.Friday ||
                    timer.Sat && format == DayOfWeek.Saturday)
                {
                    return nextDate;
                }
            }

            // ここまで来たら特定出来ない
            throw new Exception($"次回日時が決められない。nowDate:{today},TimerDetail:{timer}");
        }

        /// <summary>
        /// 警告表示
        /// </summary>
        /// <param name="show"></param>
        public static void ShowWarningMessage(bool show)
        {
            if (GlobalData.FormMain == null)
            {
                return;
            }

            if (GlobalData.FormMain.IsDisposed)
            {
                return;
            }

            GlobalData.FormMain.ShowWarningMessage(show);
        }

        /// <summary>
        /// 自動実行の設定が存在するか
        /// </summary>
        /// <returns></returns>
        public static bool IsAutoplaySet()
        {
            var recordList = RecordList.ReadXML();

            // The result is true when at least one record has a timer.
            return recordList.RecordHeaders.Where(x => x.Timers.Count > 0).Any();
        }

        /// <summary>
        /// 環境情報を送信する
        /// </summary>
        /// <returns></returns>
        public static void SendEnvironmentData(string exceptionMessage = "")
        {
            try
            {
                var setting = ApplicationSetting.ReadXML();

                string licenseKey = setting.LICENSE_KEY;
                string mailAddress = setting.MAIL_ADDRESS;

                if (licenseKey == "")
                {
                    licenseKey = "TRIAL";
                }

                // 環境情報を送信
                JSKEnvironment.SendEnvironmentData(Assembly.GetExecutingAssembly(), "YOUR_ENVIRONMENT_API_KEY",
                    exceptionMessage, licenseKey, mailAddress);
            }
            catch(Exception ex)
            {
                JSKLog.Err("環境情報を保存中にエラー発生",ex);
            }
        }

        /// <summary>
        /// 配列内のコントロールを有効化する
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="enable"></param>
        public static void SetAllEnable(List<Control> controls, bool enable = true)
        {
            foreach(Control c in controls)
            {
                c.Enabled = enable;
            }
        }

        /// <summary>
        /// 子ユーザーコントロールの横幅を取得
        /// </summary>
        /// <param name="flowLayoutPanel"></param>
        /// <returns></returns>
        public static int GetChildUserControlWidth(FlowLayoutPanel flowLayoutPanel)
        {
            // The width leaves room for the panel's margins, the vertical scroll bar and a fixed
            // extra of 4 pixels.
            return flowLayoutPanel.Width - flowLayoutPanel.Margin.Left - flowLayoutPanel.Margin.Right - SystemInformation.VerticalScrollBarWidth - 4;
        }

        /// <summary>
        /// アクティブウィンドウの画像を取得
        /// </summary>
        /// <returns></returns>
        public static ImageData GetActiveWindowImage()
        {
            return GetImageData(NativeMethods.GetForegroundWindow());
        }

        /// <summary>
        /// 指定したハンドルが持つウィンドウの画像を取得
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        public static ImageData GetImageData(IntPtr hWnd, OperationTarget operationInfo = null)
        {
            // 画面画像
            Bitmap img = null;
            try
            {
                // アクティブウィンドウの位置取得
                NativeMethods.RECT rect = Win32APIWrapper.GetWindowPosition(hWnd);

                // hWnd作成の画像を取得
                img = Win32APIWrapper.CaptureActiveWindow(hWnd);

                if (img != null)
                {
                    if (operationInfo != null)
                    {
                        using (Graphics g = Graphics.FromImage(img))
                        {
                            // The window image is redrawn from the screen at the window's position so
                            // it matches what the user sees.
                            g.CopyFromScreen(new Point(rect.Left, rect.Top), new Point(0, 0), img.Size);

                            // クリック位置を赤色で囲い発見しやすい画像にする
                            using (Pen p = new Pen(Color.Red, 2))
                            {
                                // Draws a 20x20 box centred on the click point in client coordinates.
                                g.DrawRectangle(p, operationInfo.ClickClientX - 10, operationInfo.ClickClientY - 10, 20, 20);
                            }
                        }
                    }

                    return new ImageData(img);
                }
            }
            catch (Exception ex)
            {
                img?.Dispose();
                JSKLog.Err("ウィンドウ画像の取得に失敗", ex);
            }

            // Returns null when capture fails or any exception occurs.
            return null;
        }

        /// <summary>
        /// アプリケーションバージョン取得(Revision含み)
        /// </summary>
        /// <returns></returns>
        public static string GetVersionFull()
        {
            return GetVersion(true);
        }

        /// <summary>
        /// アプリケーションバージョン取得
        /// </summary>
        /// <returns></returns>
        public static string GetVersion(bool revision = false)
        {
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;

            // The result has the form Major.Minor.Build, for example 1.2.3, and gets ".Revision"
            // appended when requested.
            string rtn = string.Format("{0}.{1}.{2}", ver.Major, ver.Minor, ver.Build);

            if (revision)
            {
                rtn += string.Format(".{0}", ver.Revision);
            }
            return rtn;
        }

        /// <summary>
        /// プロパティの変数名、設定値を表示形式で取得する
        /// </summary>
        /// <returns></returns>
        public static string ToString(object data)
        {
            // ひもづく変数を全て表示
            string text = "";
            Type type = data.GetType();
            IEnumerable<MemberInfo> items = type.GetFields().Cast<MemberInfo>().Concat(type.GetProperties().Cast<MemberInfo>()).ToList();
            foreach (MemberInfo item in items)
            {
                text += item.Name;
                text += ":";

                object value = null;
                Type vartype = null;

                // プロパティにより値取得方法と値の型が異なるため、switch文で分岐してそれぞれvalueとvartypeを取得する。
                switch (item)
                {
                    case FieldInfo field:
                        value = field.GetValue(data);
                        vartype = field.FieldType;
                        break;
                    case PropertyInfo property:
                        value = property.GetValue(data, Array.Empty<object>());
                        vartype = property.PropertyType;
                        break;
                }

                // 変数がIntPtrならば16進数で表示する
                if (vartype == typeof(IntPtr))
                {
                    text += ((IntPtr)value).ConvertIntPtrToHexString();
                }
                // 変数がListならば{}表記化して表示する(nullのListは普通の変数と同じく空文字)
                else if (value != null && vartype.IsGenericType && vartype.GetGenericTypeDefinition() == typeof(List<>))
                {
                    // 要素数を取得してループを開始する
                    int count = (int)vartype.GetProperty("Count").GetValue(value, null);
                    string v = "";
                    for (int i = 0; i < count; i++)
                    {
                        string t = "";

                        // A null list element would throw here, since GetType is called on it.
                        object o = vartype.GetProperty("Item").GetValue(value, new object[] { i });

                        if (o.GetType() == typeof(IntPtr))
                        {
                            t = ((IntPtr)o).ConvertIntPtrToHexString();
                        }
                        else
                        {
                            t = o.ToString();
                        }

                        v += "{" + t + "},";
                    }
                    text += "{" + v.TrimEnd(',') + "}";
                }
                else
                {
                    // 普通の変数型なら連結するだけでOK
                    if (value == null) value = "";
                    text += value.ToString();
                }

                text += SEPARATE_TOSTRING;
            }
            return text.TrimEnd(SEPARATE_TOSTRING);
        }

        /// <summary>
        /// スクリプトから取得したintの定数値から定数の名前を取得する
        /// </summary>
        /// <param name="value"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string ConvertIntToConstName(int value, Type t)
        {
            // Matches public int fields of the given type, which are read as static constants,
            // against the value and takes the first.
            FieldInfo field = t.GetFields().Where(x => x.FieldType == typeof(int) && (int)x.GetValue(null) == value).
                    FirstOrDefault();

            if (field == null)
            {
                return $"対象の定数無し({value})";
            }

            return $"{field.Name}({value})";
        }
    }
}
