/*
 * Loads the settings and sets the thread's UI culture from them before building Main. Messages has
 * no Culture set, so every resource lookup follows that culture.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Soroban
{
    /// <summary>
    /// アプリケーションのエントリポイント
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 設定を読み込み、表示言語を設定して、メイン画面を開く
        /// </summary>
        [STAThread]
        static void Main()
        {
            Settings.Load();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Instance.Culture);
            Application.Run(new Main());
        }
    }
}
