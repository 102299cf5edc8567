/*
 * Keeps user settings in one shared instance whose defaults come from the field initializers. Load
 * replaces that instance with one read from Settings.xml beside the executable when the file
 * exists, and Save writes the current instance back with XmlSerializer. Every public read/write
 * property becomes an XML element; the static Instance property is excluded.
 */
using System;

namespace Soroban
{
    using System.Windows.Forms;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// 設定値
    /// </summary>
    [Serializable]
    public class Settings
    {
        /// <summary>
        /// インスタンス
        /// </summary>
        [NonSerialized]
        static private Settings instance;
        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        [XmlIgnore]
        static public Settings Instance
        {
            get
            {
                // Created on first use, so callers get the defaults when Load has not run or found
                // no file.
                if (Settings.instance == null)
                {
                    Settings.instance = new Settings();
                }
                return Settings.instance;
            }
            set
            {
                // Load assigns the deserialized object here, replacing every earlier value at
                // once.
                Settings.instance = value;
            }
        }

        /// <summary>
        /// 算盤の桁数
        /// </summary>
        public int NumRod
        {
            set { numRod = value; }
            get { return numRod; }
        }
        /// <summary>
        /// 単位の点の初期位置
        /// </summary>
        public int UnitPointBase
        {
            set { unitPointBase = value; }
            get { return unitPointBase; }
        }
        /// <summary>
        /// カウンターの種類を、次のいずれかで設定します。
        /// 0 - かばたん
        /// 1 - ツゲ
        /// 2 - 紫檀
        /// 3 - 黒檀
        /// 4 - 真珠
        /// </summary>
        public int CounterImageIndex
        {
            // Any number is stored; ImageProperties.CounterImage gives the image for 0 to anything
            // outside 0 to 4.
            set { counterImageIndex = value; }
            get { return counterImageIndex; }
        }
        /// <summary>
        /// アニメーションの間隔（単位：ms）
        /// </summary>
        public int AnimationInterval
        {
            set { animationInterval = value; }
            get { return animationInterval; }
        }
        /// <summary>
        /// 現カルチャ
        /// </summary>
        public string Culture
        {
            // Defaults to the current UI culture's name at the moment the instance is constructed.
            set { culture = value; }
            get { return culture; }
        }
        /// <summary>
        /// 単位の点を常時表示する
        /// </summary>
        public bool UnitPointAlwaysVisible
        {
            set { unitPointAlwaysVisible = value; }
            get { return unitPointAlwaysVisible; }
        }
        /// <summary>
        /// 常に前面に表示
        /// </summary>
        public bool TopMost
        {
            set { topMost = value; }
            get { return topMost; }
        }

        /// <summary>
        /// 設定ファイルを読み込む
        /// </summary>
        public static void Load()
        {
            string filePath = Application.StartupPath + "\\" + "Settings.xml";

            //Settings.xmlが存在すれば読み込み
            if (File.Exists(filePath))
            {
                // XmlSerializer builds the object with its parameterless constructor, so elements
                // missing from the file keep their initializer values. Read or parse exceptions
                // propagate to the caller.
                using (FileStream r = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer x = new XmlSerializer(typeof(Settings));
                    Settings.Instance = (Settings)x.Deserialize(r);
                }
            }
        }

        /// <summary>
        /// 設定ファイルに保存する
        /// </summary>
        public static void Save()
        {
            string filePath = Application.StartupPath + "\\" + "Settings.xml";
            // FileMode.Create makes the file or truncates an existing one before writing.
            using (FileStream w = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                XmlSerializer x = new XmlSerializer(typeof(Settings));
                x.Serialize(w, Settings.Instance);
            }
        }

        /// <summary>
        /// 算盤の桁数
        /// </summary>
        private int numRod = 23;

        /// <summary>
        /// 単位の点の初期位置
        /// </summary>
        private int unitPointBase = 12;

        /// <summary>
        /// カウンターの種類
        /// </summary>
        private int counterImageIndex = 0;

        /// <summary>
        /// アニメーションの間隔（単位：ms）
        /// </summary>
        private int animationInterval = 100;

        /// <summary>
        /// 文化
        /// </summary>
        private string culture = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();

        /// <summary>
        /// 単位の点を常時表示する
        /// </summary>
        private bool unitPointAlwaysVisible = false;

        /// <summary>
        /// 常に前面に表示する
        /// </summary>
        private bool topMost = false;

        /// <summary>
        /// 平方根計算方法の選択インデックス
        /// </summary>
        private int squareRootMethodIndex = 1;

        /// <summary>
        /// 平方根計算方法の選択インデックスを取得，設定する
        /// </summary>
        public int SquareRootMethodIndex
        {
            get { return squareRootMethodIndex; }
            set { squareRootMethodIndex = value; }
        }
    }
}
