using System;
using System.Runtime.InteropServices;

namespace GARTEVIO.AP4.Print
{
	/// <summary>
	/// Win32Lib クラスはWin32DLLとのインターフェースを行います。
	/// </summary>
	public class Win32Lib
	{
		/// <summary>
		/// 実行中プロセス終了コード.
		/// </summary>
		public const int STILL_ACTIVE = 0x00000103;

		/// <summary>
		/// トークン情報抽出.
		/// 使用リソースへの限定的な直接操作権限.
		/// </summary>
		public const int TOKEN_QUERY = 0x00000008;

		/// <summary>
		/// トークン情報複製.
		/// インパーソネート（なりすましてアクセス）可能な新規トークンを作成.
		/// </summary>
		public const int TOKEN_DUPLICATE = 0x00000002;

		/// <summary>
		/// プライマリ代入.
		/// 新規プロセスへのプライマリトークン代入.
		/// </summary>
		public const int TOKEN_ASSIGN_PRIMARY = 0x00000001;

		/// <summary>
		/// Win32API のエラーコードからエラーメッセージを取得します。
		/// </summary>
		/// <overloads>FormatMessage(int, ref IntPtr, int, int, ref string, int, IntPtr*)</overloads>
		/// <param name="dwFlags">エラーメッセージの取得方法が指定された整数値.</param>
		/// <param name="lpSource">参照解決するソースへのポインタ.</param>
		/// <param name="dwMessageId">エラーコード.</param>
		/// <param name="dwLanguageId">エラーメッセージの言語識別子.</param>
		/// <param name="lpBuffer">フォーマットされたメッセージバッファへのポインタ.</param>
		/// <param name="nSize">バッファの最小容量.</param>
		/// <param name="Arguments">挿入値.</param>
		/// <returns></returns>
		[DllImport("kernel32.DLL", CharSet = CharSet.Auto)]
		public static extern unsafe int FormatMessage(int dwFlags,
			ref IntPtr lpSource,
			int dwMessageId,
			int dwLanguageId,
			ref string lpBuffer,
			int nSize,
			IntPtr* Arguments);

		/// <summary>
		/// 引数に指定したハンドルを閉じます。
		/// </summary>
		/// <param name="handle">閉じるオブジェクトのハンドル.</param>
		/// <returns></returns>
		[DllImport("kernel32.DLL")]
		public static extern bool CloseHandle(IntPtr handle);

		/// <summary>
		/// 指定された処理の終了ステータスを取得します。
		/// </summary>
		/// <param name="hProcess">プロセスのハンドル.</param>
		/// <param name="lpExitCode">終了ステータスを受け取る32ビット変数へのポインタ.</param>
		/// <returns></returns>
		[DllImport("kernel32.DLL")]
		public static extern bool GetExitCodeProcess(
			IntPtr hProcess,
			out int lpExitCode);

		/// <summary>
		/// 既存のアクセス トークンを複製し、プライマリのアクセス トークンを取得 する。
		/// </summary>
		/// <param name="hExistingToken">Clientの認証用トークン.</param>
		/// <param name="dwDesiredAccess">アクセストークンに要求するアクセス権.</param>
		/// <param name="lpTokenAttributes">新しいトークンに関連付ける
		/// SECURITY_ATTRIBUTES 構造体へのポインタ.
		/// NULL の場合には、既定のセキュリティ記述子は使用せず、 
		/// 新しいトークン ハンドルは子プロセスへ継承できないものにする.</param>
		/// <param name="ImpersonationLevel">新しいトークンのロール.</param>
		/// <param name="TokenType">新しいトークンのタイプ.</param>
		/// <param name="phNewToken">プライマリのアクセス トークンへのポインタ.</param>
		/// <returns></returns>
		[DllImport("advapi32.DLL", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern bool DuplicateTokenEx(
			IntPtr hExistingToken,
			int dwDesiredAccess,
			ref SECURITY_ATTRIBUTES lpTokenAttributes,
			SECURITY_IMPERSONATION_LEVEL ImpersonationLevel,
			TOKEN_TYPE TokenType,
			ref IntPtr phNewToken);

		/// <summary>
		/// プロセス情報を指定して、指定したユーザのアカウントによって実行される プロセスを作成し、
		/// プロセスとメイン スレッドのハンドルとプロセスおよびスレッドの ID を返します。
		/// </summary>
		/// <param name="hToken">ユーザ トークンへのハンドル.</param>
		/// <param name="lpApplicationName">実行項目のフルパス.</param>
		/// <param name="lpCommandLine">実行項目＋パラメータ.</param>
		/// <param name="lpProcessAttributes">新しいプロセス オブジェクトを
		/// 継承しないようにする場合は NULL.</param>
		/// <param name="lpThreadAttributes">新しいスレッドを継承しない 
		/// ようにする場合は NULL.</param>
		/// <param name="bInheritHandles">新しいプロセスがハンドルを
		/// 継承するかどうか.</param>
		/// <param name="dwCreationFlags">プロセスの作成方法フラグ.</param>
		/// <param name="lpEnvironment">NULL の場合、新しいプロセスは呼び出し
		/// 側のプロセスの環境設定を使用し、NULL 以外の場合、
		/// この環境ブロック ポインタを使用する.</param>
		/// <param name="lpCurrentDirectory">NULLの場合、新しいプロセスは呼
		/// び出し側のプロセスのカレント ドライブ/ディレクトリを使用して起動される.</param>
		/// <param name="lpStartupInfo">開始時の情報.</param>
		/// <param name="lpProcessInformation">新規プロセスの情報.</param>
		/// <returns></returns>
		[DllImport("advapi32.DLL", SetLastError = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern bool CreateProcessAsUser(
			IntPtr hToken,
			IntPtr lpApplicationName,
			string lpCommandLine,
			IntPtr lpProcessAttributes,
			IntPtr lpThreadAttributes,
			bool bInheritHandles,
			int dwCreationFlags,
			IntPtr lpEnvironment,
			string lpCurrentDirectory,
			ref STARTUPINFO lpStartupInfo,
			out PROCESS_INFORMATION lpProcessInformation);

		/// <summary>
		/// CreateProcessAsUser()におけるpi構造体.
		/// </summary>
		public struct PROCESS_INFORMATION
		{
			/// <summary>
			/// プロセスを識別するハンドル.
			/// </summary>
			public IntPtr hProcess;

			/// <summary>
			/// 新規プロセスの主スレッドを識別するハンドル.
			/// </summary>
			public IntPtr hThread;

			/// <summary>
			/// プロセスID.
			/// </summary>
			public int dwProcessId;

			/// <summary>
			/// スレッドID.
			/// </summary>
			public int dwThreadId;
		}

		/// <summary>
		/// DuplicateTokenEx()におけるsa構造体.
		/// </summary>
		public struct SECURITY_ATTRIBUTES
		{
			/// <summary>
			/// この構造の長さをバイト単位で指定する変数の.
			/// </summary>
			public int nLength;

			/// <summary>
			/// オブジェクトのセキュリティ記述子へのポインタ
			/// </summary>
			public IntPtr lpSecurityDescriptor;

			/// <summary>
			/// TRUE の場合、返されたハンドルを継承する子プロセスは.
			/// </summary>
			[MarshalAs(UnmanagedType.Bool)]
			public bool bInheritHandle;
		}

		/// <summary>
		/// DuplicateTokenEx()における新しいトークンのロールを指定.
		/// </summary>
		public enum SECURITY_IMPERSONATION_LEVEL
		{
			/// <summary>
			/// ClientのContextはSystem Lavelの識別子に詳細はわからない
			/// .
			/// </summary>
			SecurityAnonymous = 0,

			/// <summary>
			/// サーバはAdministratorsグループのメンバとしてアクセスチェ
			/// ックを行う.
			/// </summary>
			SecurityIdentification = 1,

			/// <summary>
			/// サーバは、クライアントのセキュリティ コンテキスト内で動作.
			/// </summary>
			SecurityImpersonation = 2,

			/// <summary>
			/// サーバは換算ア権限を必要とする.
			/// </summary>
			SecurityDelegation = 3
		}

		/// <summary>
		/// プロセス開始時の情報.
		/// </summary>
		public struct STARTUPINFO
		{
			/// <summary>
			/// バイト単位の構造体のサイズ.
			/// </summary>
			public int cb;

			/// <summary>
			/// 予約.
			/// </summary>
			public string lpReserved;

			/// <summary>
			/// STARTUPINFO構造体に従った起動情報を参照できるデスクトップの名前.
			/// </summary>
			public string lpDesktop;

			/// <summary>
			/// NULLでない場合、新しいアプリケーションのタイトルとなる.
			/// </summary>
			public string lpTitle;

			/// <summary>
			/// lpDesktopの場合、ウィンドウが作成されたとき、アプリケー
			/// ション ウィンドウのX位置.
			/// </summary>
			public uint dwX;

			/// <summary>
			/// lpDesktopの場合、ウィンドウが作成されたとき、アプリケー
			/// ション ウィンドウのY位置.
			/// </summary>
			public uint dwY;

			/// <summary>
			/// lpDesktopの場合、ウィンドウが作成されたとき、アプリケー
			/// ション ウィンドウの横サイズ.
			/// </summary>
			public uint dwXSize;

			/// <summary>
			/// lpDesktopの場合、ウィンドウが作成されたとき、アプリケー
			/// ション ウィンドウの縦サイズ.
			/// </summary>
			public uint dwYSize;

			/// <summary>
			/// dwFlags に STARTF_USECOUNTCHARS がセットされている場合、
			/// ウィンドウのスクリーンバッファ (列) の幅.
			/// </summary>
			public uint dwXCountChars;

			/// <summary>
			/// dwFlags に STARTF_USECOUNTCHARS がセットされている場合、
			/// ウィンドウのスクリーンバッファ (行) の幅.
			/// </summary>
			public uint dwYCountChars;

			/// <summary>
			/// dwFlags に STARTF_USECOUNTCHARS がセットされている場合、
			/// スクリーンバッファの初期色.
			/// </summary>
			public uint dwFillAttribute;

			/// <summary>
			/// 指定時に使われるフラグを含む変数.
			/// 続くメンバーの構造と動作を決定する.
			///
			/// 値;構造体メンバーで識別される値
			/// STARTF_FORCEOFFFEEDBACK;
			///   lpTitleにdwXとdwYで指定される新しいアプリケーション
			///   ウィンドウの位置が設定される.
			/// STARTF_FORCEONFEEDBACK;
			///   lpTitleにdwXとdwYで指定される新しいアプリケーション
			///   のウィンドウの位置が設定される.
			/// STARTF_RUNFULLSCREEN;
			///   NT/x86のみ.
			///   x86コンピュータで動作している場合は、フルスクリーンで
			///   コンソールウィンドウを開始されるようにする.
			/// STARTF_USECOUNTCHARS;
			///   lpTitleがdwXCountCharsとdwYCountCharsによって指定さ
			///   れた値であるスクリーンバッファのような
			///   こんそーるそうぃんどそを作成する.
			/// STARTF_USEFILLATTRIBUTE;
			///   コンソールプロセスのスクリーンバッファに使われるデフ
			///   ォルトの色をdwFillAttributeが指定する.
			/// STARTF_USEPOSITION;
			///   lpTitleにdwXとdwYで指定される新しいアプリケーション
			///   ウィンドウの位置が設定される.
			/// STARTF_USESHOWWINDOW;
			///   処理ウィンドウが表示される方法
			///   これは、いくつかのアプリケーションでは有効にはできない
			///   ,ウインドウがショーウインドウでコントロールするときの方法を変更するために、これを使用してください.
			/// STARTF_USESIZE;
			///   lpTitleにdwXCountCharsとdwYCountCharsで指定される新しいア
			///   プリケーションウィンドウの横と縦のサイズが設定される.
			/// </summary>
			public uint dwFlags;

			/// <summary>
			/// STARTF_USESHOWWINDOW が dwFlags で指定されている場合、この
			/// メンバは ShowWindow 関数の nCmdShow パラメータと定数に従っ
			/// て表示されます。
			/// </summary>
			public short wShowWindow;

			/// <summary>
			/// MSVCRTでは使用しない.
			/// </summary>
			public short cbReserved2;

			/// <summary>
			/// MSVCRTでは使用しない.
			/// </summary>
			public IntPtr lpReserved2;

			/// <summary>
			/// 標準入力のハンドル.
			/// </summary>
			public IntPtr hStdInput;

			/// <summary>
			/// 標準出力のハンドル.
			/// </summary>
			public IntPtr hStdOutput;

			/// <summary>
			/// 標準エラー出力のハンドル.
			/// </summary>
			public IntPtr hStdError;
		}

		/// <summary>
		/// 新しいトークンのタイプ.
		/// </summary>
		public enum TOKEN_TYPE
		{
			/// <summary>
			/// プライマリ トークン
			/// </summary>
			TokenPrimary = 1,

			/// <summary>
			/// Impersonation Token (impersonation)
			/// </summary>
			TokenImpersonation = 2
		}

	}
}
