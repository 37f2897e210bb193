namespace TalviTec.AIP.Lib.JFCreator.Properties {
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
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        ///   一般的な CLASS を使用する必要がありません。
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager のインスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TalviTec.AIP.Lib.JFCreator.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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
        ///   InvalidApplicationNameLength に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidApplicationNameLength {
            get {
                return ResourceManager.GetString("InvalidApplicationNameLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   InvalidAuthenticate に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidAuthenticate {
            get {
                return ResourceManager.GetString("InvalidAuthenticate", resourceCulture);
            }
        }

        /// <summary>
        ///   InvalidCommentLength に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidCommentLength {
            get {
                return ResourceManager.GetString("InvalidCommentLength", resourceCulture);
            }
        }

        /// <summary>
        ///   InvalidHighCompressionColorMode に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidHighCompressionColorMode {
            get {
                return ResourceManager.GetString("InvalidHighCompressionColorMode", resourceCulture);
            }
        }

        /// <summary>
        ///   InvalidHighCompressionOrOCRMagnification に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidHighCompressionOrOCRMagnification {
            get {
                return ResourceManager.GetString("InvalidHighCompressionOrOCRMagnification", resourceCulture);
            }
        }

        /// <summary>
        ///   InvalidHighCompressionResolution に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidHighCompressionResolution {
            get {
                return ResourceManager.GetString("InvalidHighCompressionResolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   InvalidJobFlowName に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidJobFlowName {
            get {
                return ResourceManager.GetString("InvalidJobFlowName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   InvalidJobFlowNameLength に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidJobFlowNameLength {
            get {
                return ResourceManager.GetString("InvalidJobFlowNameLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   InvalidOCRImageMode に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidOCRImageMode {
            get {
                return ResourceManager.GetString("InvalidOCRImageMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   InvalidOCRResolution に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidOCRResolution {
            get {
                return ResourceManager.GetString("InvalidOCRResolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   InvalidOperatorNameLength に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidOperatorNameLength {
            get {
                return ResourceManager.GetString("InvalidOperatorNameLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   InvalidOutPutDocumentSize に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidOutPutDocumentSize {
            get {
                return ResourceManager.GetString("InvalidOutPutDocumentSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   InvalidPasswordLength に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidPasswordLength {
            get {
                return ResourceManager.GetString("InvalidPasswordLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   InvalidScannerColorMode に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidScannerColorMode {
            get {
                return ResourceManager.GetString("InvalidScannerColorMode", resourceCulture);
            }
        }

        /// <summary>
        ///   InvalidSubjectLength に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InvalidSubjectLength {
            get {
                return ResourceManager.GetString("InvalidSubjectLength", resourceCulture);
            }
        }

        /// <summary>
        ///   Scan_FileTransfer_Invoke_3.0.11 のジョブフロースクリプトを検索します。
        /// </summary>
        internal static string ScanFileTransferInvoke3_0_11 {
            get {
                return ResourceManager.GetString("ScanFileTransferInvoke3_0_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scan_FileTransfer_Invoke_3.0.2, 3.0.3 のジョブフロースクリプトを検索します。
        /// </summary>
        internal static string ScanFileTransferInvoke3_0_2_3_0_3 {
            get {
                return ResourceManager.GetString("ScanFileTransferInvoke3_0_2_3_0_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scan_FileTransfer_Invoke_3.0.4, 3.0.6 のジョブフロースクリプトを検索します。
        /// </summary>
        internal static string ScanFileTransferInvoke3_0_4_3_0_6 {
            get {
                return ResourceManager.GetString("ScanFileTransferInvoke3_0_4_3_0_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scan_FileTransfer_Invoke_3.0.7, 3.0.9 のジョブフロースクリプトを検索します。
        /// </summary>
        internal static string ScanFileTransferInvoke3_0_7_3_0_9 {
            get {
                return ResourceManager.GetString("ScanFileTransferInvoke3_0_7_3_0_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scan_InvokeSwA_3.0.11 のジョブフロースクリプトを検索します。
        /// </summary>
        internal static string ScanInvokeSwA3_0_11 {
            get {
                return ResourceManager.GetString("ScanInvokeSwA3_0_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scan_InvokeSwA_3.0.2, 3.0.3 のジョブフロースクリプトを検索します。
        /// </summary>
        internal static string ScanInvokeSwA3_0_2_3_0_3 {
            get {
                return ResourceManager.GetString("ScanInvokeSwA3_0_2_3_0_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scan_InvokeSwA_3.0.4, 3.0.6 のジョブフロースクリプトを検索します。
        /// </summary>
        internal static string ScanInvokeSwA3_0_4_3_0_6 {
            get {
                return ResourceManager.GetString("ScanInvokeSwA3_0_4_3_0_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scan_InvokeSwA_3.0.7, 3.0.9 のジョブフロースクリプトを検索します。
        /// </summary>
        internal static string ScanInvokeSwA3_0_7_3_0_9 {
            get {
                return ResourceManager.GetString("ScanInvokeSwA3_0_7_3_0_9", resourceCulture);
            }
        }

        /// <summary>
        ///   UnsupportedSJFI に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnsupportedSJFI {
            get {
                return ResourceManager.GetString("UnsupportedSJFI", resourceCulture);
            }
        }

        /// <summary>
        ///   UnsupportFileFormat に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnsupportFileFormat {
            get {
                return ResourceManager.GetString("UnsupportFileFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   UnsupportInputDocumentSizeNotSpecified に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnsupportInputDocumentSizeNotSpecified {
            get {
                return ResourceManager.GetString("UnsupportInputDocumentSizeNotSpecified", resourceCulture);
            }
        }

        /// <summary>
        ///   UnsupportMagnificationRange に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnsupportMagnificationRange {
            get {
                return ResourceManager.GetString("UnsupportMagnificationRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   UnsupportOutputDocumentSizeAuto に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnsupportOutputDocumentSizeAuto {
            get {
                return ResourceManager.GetString("UnsupportOutputDocumentSizeAuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   UnsupportOutputDocumentSizeMixed に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnsupportOutputDocumentSizeMixed {
            get {
                return ResourceManager.GetString("UnsupportOutputDocumentSizeMixed", resourceCulture);
            }
        }
    }
}
