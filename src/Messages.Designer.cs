namespace Soroban {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager のインスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Soroban.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします
        ///   (すべてのリソース ルックアップを現在のスレッドに関連付けられているカルチャ) 
        ///   厳密に型指定されたこのリソース クラスを使用して
        ///   検索します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Addition and subtraction に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AdditionAndSubtraction {
            get {
                return ResourceManager.GetString("AdditionAndSubtraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Calculation mode に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CalculationMode {
            get {
                return ResourceManager.GetString("CalculationMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Division に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Division {
            get {
                return ResourceManager.GetString("Division", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The help file is not found. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpFileIsNotFound {
            get {
                return ResourceManager.GetString("HelpFileIsNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SorobanHelp.html に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string HelpFileName {
            get {
                return ResourceManager.GetString("HelpFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Input status に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InputStatus {
            get {
                return ResourceManager.GetString("InputStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Waiting for the dividend に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InputWaitingOfDividend {
            get {
                return ResourceManager.GetString("InputWaitingOfDividend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Waiting for the divisor に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InputWaitingOfDivisior {
            get {
                return ResourceManager.GetString("InputWaitingOfDivisior", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Waiting for the multiplicand に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InputWaitingOfMultiplicand {
            get {
                return ResourceManager.GetString("InputWaitingOfMultiplicand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Waiting for the multiplier に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InputWaitingOfMultiplier {
            get {
                return ResourceManager.GetString("InputWaitingOfMultiplier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Waiting for a number に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InputWaitingOfNumericalValue {
            get {
                return ResourceManager.GetString("InputWaitingOfNumericalValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Multiplication に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Multiplication {
            get {
                return ResourceManager.GetString("Multiplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The number overflows the rods. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Overflow {
            get {
                return ResourceManager.GetString("Overflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Please input the dividend. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PleaseInputTheDividend {
            get {
                return ResourceManager.GetString("PleaseInputTheDividend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Please input the divisor. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PleaseInputTheDivisor {
            get {
                return ResourceManager.GetString("PleaseInputTheDivisor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Please input the multiplicand. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PleaseInputTheMultiplicand {
            get {
                return ResourceManager.GetString("PleaseInputTheMultiplicand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Please input the multiplier. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PleaseInputTheMultiplier {
            get {
                return ResourceManager.GetString("PleaseInputTheMultiplier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Please input a number. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PleaseInputTheNumericalValue {
            get {
                return ResourceManager.GetString("PleaseInputTheNumericalValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Present value に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PresentValue {
            get {
                return ResourceManager.GetString("PresentValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Properties に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Property {
            get {
                return ResourceManager.GetString("Property", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The language is applied when the program is restarted. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RebootingApply {
            get {
                return ResourceManager.GetString("RebootingApply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Square root に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SquareRoot {
            get {
                return ResourceManager.GetString("SquareRoot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The subtrahend is too large. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SubtrahendIsTooLarge {
            get {
                return ResourceManager.GetString("SubtrahendIsTooLarge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Version information に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string VersionInformation {
            get {
                return ResourceManager.GetString("VersionInformation", resourceCulture);
            }
        }
    }
}
