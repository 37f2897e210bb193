/*
 * Builds a command line for the ContentsBridge executable, whose folder is read from the registry,
 * and runs it to print one file. The command line is made from the printer address, the file path,
 * the color, duplex and n-up settings and an optional job ticket. Print launches it with
 * CreateProcessAsUser under a primary token duplicated from the current Windows identity. It then
 * waits up to maxWaitTime and turns a positive exit code into a message. Setup failures reach the
 * caller as CBException; launch and exit-code failures are wrapped in an ApplicationException with
 * printErrorMessage.
 */
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Security.Permissions;
using System.Security.Principal;
using System.Runtime.InteropServices;

using GARTEVIO.AP4.Print;

/// <summary>
/// ファイル印刷のためのクラス
/// </summary>
public class PrintFile
{
	#region 定数定義
	/// <summary>既存プロセス終了待ち時間のデフォルト値[5秒]。</summary>
	private const int DefaultMaxWaitTime = 5000;

	#region エラーメッセージ
	/// <summary>
	/// Outer message for every failure after setup in Print; the detailed reason travels as the
	/// inner exception.
	/// </summary>
	private const string printErrorMessage = "The print process cannot be started."; //"印刷処理が起動できませんでした。";
	private const string notCBInstall = "ContentsBridge is not properly installed."; //"ＣＢ対応ではありません。";
	private const string cannotGetAppExitCode = "End of print cannot be confirmed."; //"印刷でのプロセス正常終了を確認出来ません。";
	#endregion エラーメッセージ

	#region 拡張エラーメッセージ
	// 拡張エラーメッセージ
	private const string CB_ERR = "An internal error occurred."; //"内部でエラーが発生しました。";
	/// <summary>
	/// These messages are picked by getErrorMessageFromExitCode from the child process's exit code
	/// (1 to 18, with gaps).
	/// </summary>
	private const string CB_ERR_NOTPRINTER = "Output direction does not exist."; //"出力方向が正しくありません。";
	private const string CB_ERR_NOTPRINTFILE = "The file to be printed is not found."; //"印刷するファイルが見つかりません。";
	private const string CB_ERR_PRINTFILE = "The file to be printed contains 0 byte."; //"ファイルの大きさが 0 となっています。";
	private const string CB_ERR_NOTOPENFILE = "The file to be printed cannot be opened."; //"印刷するファイルを開くことが出来ません。";
	private const string CB_ERR_NOTSAPPORT = "This file is unsupported."; //"未対応のファイルです。";
	private const string CB_ERR_NOTPRINT = "This file cannot be printed."; //"印刷出来ないファイルです。";
	private const string CB_ERR_STARTFAIL = "Starting of print process failed."; //"印刷開始処理で失敗しました。";
	private const string CB_ERR_SENDFAIL = "Sending of print data failed."; // "印刷データの送信で失敗しました。";
	private const string CB_ERR_EXITFAIL = "Ending of print process failed."; // "印刷終了処理で失敗しました。";
	private const string CB_ERR_ACCESSFAIL = "Connecting to the printer failed."; // "プリンタへの接続に失敗しました。";
	private const string CB_ERR_COMMAND = "Command line is invalid."; // "コマンドラインが正しくありません。";
	private const string CB_ERR_PRINTEROFF = "Printer is offline."; // "指定された出力先プリンタがオフラインです。";
	private const string CB_ERR_NOTSPOOL = "Printer cannot spool."; // "指定された出力先プリンタがスプールを使用できません。";
	/// <summary>
	/// Chosen when the exit code equals STILL_ACTIVE, which GetExitCodeProcess reports for a
	/// process that is still running once the wait has run out.
	/// </summary>
	private const string CB_ERR_STILL_ACTIVE = "Printing cannot finish within waiting time."; // "指定された時間以内に印刷が終了しませんでした。";
	#endregion 拡張エラーメッセージ

	#endregion 定数定義

	#region メンバ変数
	/// <summary>プリンタのアドレス。</summary>
	/// <remarks>プリントサーバ経由の場合はそのプリントサーバのアドレス。</remarks>
	private string printerAddress;

	/// <summary>カラーモード設定値。</summary>
	private string colorMode;

	/// <summary>両面設定値。</summary>
	private string duplex;

	/// <summary>面付け設定値。</summary>
	private string nup;

	/// <summary>プリンタに送信するファイルのパス。</summary>
	private string printFilePath;

	/// <summary>既存プロセス終了待ち時間。</summary>
	private int maxWaitTime;

	/// <summary>ジョブチケットファイルのパス。必要なら添付する。</summary>
	private string printjobTicket;

	#endregion メンバ変数

	#region プロパティ
	/// <summary>
	/// プリンタアドレス
	/// </summary>
	public string PrinterAddress
	{
		get
		{
			return this.printerAddress;
		}
		set
		{
			this.printerAddress = value;
		}
	}

	/// <summary>
	/// カラーモード
	/// </summary>
	public string ColorMode
	{
		get
		{
			return this.colorMode;
		}
		set
		{
			this.colorMode = value;
		}
	}

	/// <summary>
	/// 両面
	/// </summary>
	public string Duplex
	{
		get
		{
			return this.duplex;
		}
		set
		{
			this.duplex = value;
		}
	}

	/// <summary>
	/// 面付け
	/// </summary>
	public string Nup
	{
		get
		{
			return this.nup;
		}
		set
		{
			this.nup = value;
		}
	}

	/// <summary>
	/// プリンタに送信するファイルのパス
	/// </summary>
	public string PrintFilePath
	{
		get
		{
			return this.printFilePath;
		}
		set
		{
			this.printFilePath = value;
		}
	}

	/// <summary>	
	/// ジョブチケットファイルのパスを取得 または 設定 する。
	/// </summary>	
	/// <value>ジョブチケットファイルのパス。</value>	
	public string PrintJobTicket
	{
		get
		{
			return this.printjobTicket;
		}
		set
		{
			this.printjobTicket = value;
		}
	}

	/// <summary>
	/// 既存プロセス終了待ち時間を取得する。（秒）
	/// </summary>
	/// <value>既存プロセス終了待ち時間 (秒) 。</value>
	public int MaxWaitTime
	{
		get
		{
			// The field holds milliseconds: the getter truncates, so 5500 ms reads as 5, and
			// setting 3 stores 3000; values above 2147483 seconds do not fit the int field.
			return this.maxWaitTime / 1000;
		}
		set
		{
			this.maxWaitTime = value * 1000;
		}
	}

	/// <summary>
	/// File name joined to the registry install folder in GetCBInstalPath.
	/// </summary>
	private string contentsBridgeExe = "ContentsBridge.exe";

	#endregion プロパティ


	#region コンストラクタ
	/// <summary>
	/// PrintFileクラスのインスタンスを初期化します。
	/// </summary>
	public PrintFile()
	{

		// Empty strings rather than null, so the Length checks in GetCommandline work and an unset
		// option adds no switch; the wait starts at 5000 ms.
		printerAddress = string.Empty;
		colorMode = string.Empty;
		duplex = string.Empty;
		nup = string.Empty;
		printFilePath = string.Empty;
		printjobTicket = string.Empty;
		maxWaitTime = DefaultMaxWaitTime;

	}
	#endregion コンストラクタ

	#region 関数
	/// <summary>
	/// ContentsBridgeのパスを取得する。
	/// </summary>
	/// <param name="printAppPath">印刷処理アプリケーションパス。</param>
	/// <param name="cbExeFullPath">ContentsBridgeのフルパス。</param>
	private void GetCBInstalPath(ref string printAppPath, ref string cbExeFullPath)
	{

		string keyName = @"SOFTWARE\\TalviTec\\ContentsBridge\\InstallPath";
		string keyValue = "";

		try
		{
			// A missing key leaves regKey null and a missing value gives a null path; the
			// resulting exceptions all land in the catch below.
			Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyName);
			printAppPath = (string)regKey.GetValue(keyValue);
			regKey.Close();

			cbExeFullPath = Path.Combine(printAppPath, contentsBridgeExe);

			// The empty exception is caught just below and replaced, so every failure in this
			// method reaches the caller as notCBInstall.
			if (!File.Exists(cbExeFullPath))
				throw new ApplicationException();

		}
		catch (Exception)
		{
			throw new ApplicationException(notCBInstall);
		}
	}

	/// <summary>
	/// 印刷のコマンドラインを取得する。
	/// </summary>
	/// <param name="cbExeFullPath">CBのフルパス。</param>
	private string GetCommandline(string cbExeFullPath)
	{
		string commandline = "";

		// The exe path is quoted so an install folder with spaces stays one argument. Example: exe
		// C:\CB\ContentsBridge.exe, address P1, file a.pdf, LongEdge and BlackAndWhite give
		// "C:\CB\ContentsBridge.exe" /WTP1 "a.pdf" /J /B /DL /M.
		commandline = "\"" + cbExeFullPath + "\"";
		// A null PrinterAddress throws here; the address follows /WT with no space and no quotes.
		if (PrinterAddress.Length > 0)
			commandline = commandline + " /WT" + PrinterAddress;

		commandline = commandline + " \"" + PrintFilePath + "\"";
		commandline = commandline + " /J /B";

		// Each switch from GetPrintParameter carries its own leading space, so it is appended as
		// is.
		string pramater = GetPrintParameter();
		if (pramater.Length > 0)
			commandline = commandline + pramater;

		// The property and the field hold the same value. The ticket path follows /GD with no
		// space and is quoted, as the file path is, so a path with spaces stays one argument.
		if (PrintJobTicket != null && printjobTicket.Length > 0)
			commandline = commandline + " /GD\"" + printjobTicket + "\"";
		
		return commandline;
	}

	/// <summary>
	/// 印刷設定値（カラーモード，両面，面付設定）を設定する。
	/// </summary>
	private string GetPrintParameter()
	{
		string prnParamater;
		string parmetercolorMode = string.Empty;
		string parameterDuplex = string.Empty;
		string parameterNup = string.Empty;

		// Exact, case-sensitive matches; any other value, including empty, adds no switch, the
		// same as Auto, None or 1Up.
		if (string.Compare(ColorMode, "Auto") == 0)
		{
			parmetercolorMode = "";
		}
		else if (string.Compare(ColorMode, "BlackAndWhite") == 0)
		{
			parmetercolorMode = " /M";
		}

		if (string.Compare(Duplex, "None") == 0)
		{
			parameterDuplex = "";
		}
		else if (string.Compare(Duplex, "LongEdge") == 0)
		{
			parameterDuplex = " /DL";
		}
		else if (string.Compare(Duplex, "ShortEdge") == 0)
		{
			parameterDuplex = " /DS";
		}

		if (string.Compare(Nup, "1Up") == 0)
		{
			parameterNup = "";
		}
		else if (string.Compare(Nup, "2Up-Jun") == 0)
		{
			parameterNup = " /Z2";
		}
		else if (string.Compare(Nup, "4Up-JunYOKO") == 0)
		{
			parameterNup = " /Z4";
		}

		// Order is duplex, color, n-up: ShortEdge, BlackAndWhite and 2Up-Jun give " /DS /M /Z2".
		prnParamater = parameterDuplex + parmetercolorMode + parameterNup;
		return prnParamater;
	}


	/// <summary>
	/// プリンタに印刷データを送信する。
	/// </summary>
	public void Print()
	{

		string printAppPath = "";
		string cbExeFullPath = "";
		string commandline = "";

		//ContentsBridgeのパスを取得する。
		try
		{
			// Registry and command-line errors are rethrown as CBException with only their
			// message, before any token or process is created.
			GetCBInstalPath(ref printAppPath, ref cbExeFullPath);

			//印刷コマンドラインを作る。
			commandline = GetCommandline(cbExeFullPath);
		}
		catch (Exception ex)
		{
			throw new CBException(ex.Message);
		}


		// ログインユーザーのハンドル
		bool bSts = false;
		// Handles start at zero, so the finally block closes only what was actually obtained.
		IntPtr currentHandle = new System.IntPtr(0);
		IntPtr hToken = new System.IntPtr(0);
		Win32Lib.PROCESS_INFORMATION procInfo = new Win32Lib.PROCESS_INFORMATION();

		// 実行
		try
		{
			// ログインユーザーのハンドルを取得する
			currentHandle = WindowsIdentity.GetCurrent().Token;

			// ログインユーザーの情報をクローンする
			Win32Lib.SECURITY_ATTRIBUTES ea = new Win32Lib.SECURITY_ATTRIBUTES();
			ea.bInheritHandle = false;
			// Win32 requires nLength to hold the struct size in bytes.
			ea.nLength = Marshal.SizeOf(ea);
			ea.lpSecurityDescriptor = IntPtr.Zero;
			// CreateProcessAsUser needs a primary token, so the current token is duplicated with
			// query, duplicate and assign-primary access; hToken receives the new handle.
			bSts = Win32Lib.DuplicateTokenEx(currentHandle, Win32Lib.TOKEN_QUERY | Win32Lib.TOKEN_DUPLICATE | Win32Lib.TOKEN_ASSIGN_PRIMARY, ref ea,	Win32Lib.SECURITY_IMPERSONATION_LEVEL.SecurityIdentification, Win32Lib.TOKEN_TYPE.TokenPrimary, ref hToken);

			if (bSts == true) // 成功の場合
			{
				// プロセス起動
				Win32Lib.STARTUPINFO startup = new Win32Lib.STARTUPINFO();
				// cb must hold the struct size; dwFlags 0 means the position, size and show-window
				// fields are ignored.
				startup.cb = Marshal.SizeOf(startup);
				startup.dwFlags = 0;
				startup.lpDesktop = "";
				// With no application name, the executable is taken from the quoted first token of
				// the command line. The install folder is the working directory, no handles are
				// inherited, and the caller's environment is used.
				bSts = Win32Lib.CreateProcessAsUser(hToken, IntPtr.Zero, commandline, IntPtr.Zero, IntPtr.Zero, false, 0, IntPtr.Zero, printAppPath, ref startup, out procInfo);
			}

			// Reached when either Win32 call failed; GetLastWin32Error is meaningful because both
			// imports set SetLastError. If GetErrorMessage cannot find text, it throws, and that
			// also ends in the outer catch.
			if (bSts == false)
			{
				int ExitCode = Marshal.GetLastWin32Error();
				string responseStr = PrintFile.GetErrorMessage(ExitCode);
				throw new ApplicationException(responseStr);
			}

			// プロセスの戻り値
			int retValue = 0;

			try
			{
				// GetProcessById throws ArgumentException if the child has already exited, so that
				// case is ignored. The wait is bounded by maxWaitTime, and a child that outlasts
				// it is left running.
				Process p = Process.GetProcessById(procInfo.dwProcessId);
				p.WaitForExit(this.maxWaitTime);
				p.Close();
			}
			catch (ArgumentException)
			{
				// 情報が取得できない理由は一つしかないので、例外は無視する
			}
			finally
			{
				// Runs on both paths. Exit code 0 is success and a positive code is mapped to a
				// message; a still-running child reports STILL_ACTIVE and gets the timeout
				// message. Negative codes raise nothing.
				if (Win32Lib.GetExitCodeProcess(procInfo.hProcess, out retValue))
				{
					if (retValue > 0)
						throw new ApplicationException(getErrorMessageFromExitCode(retValue));
				}
				else
				{
					throw new ApplicationException(cannotGetAppExitCode);
				}
			}
		}
		catch (Exception ex)
		{
			// Every exception from the block above, including the ones thrown on purpose, is
			// wrapped here with printErrorMessage.
			throw new ApplicationException(printErrorMessage, ex);

		}
		finally
		{
			// Releases the duplicated token and the child's handles; hThread is closed only when
			// hProcess is set, since CreateProcessAsUser fills both together.
			if (hToken != IntPtr.Zero)
				Win32Lib.CloseHandle(hToken);
			if (procInfo.hProcess != IntPtr.Zero)
			{
				Win32Lib.CloseHandle(procInfo.hProcess);
				Win32Lib.CloseHandle(procInfo.hThread);
			}
		}
	}

	/// <summary>
	/// コマンドから戻ったステータスがコードの場合、それを元にエラーメッセージを取得する。
	/// </summary>
	/// <param name="exitCode">コマンドからのステータス。</param>
	/// <returns>変換されたエラーメッセージ。</returns>
	private string getErrorMessageFromExitCode(int exitCode)
	{
		string result = "";

		// Codes 11 and 14 to 16, and any code outside the table, give an empty message.
		switch (exitCode)
		{
			case 1: result = CB_ERR; break;
			case 2: result = CB_ERR_NOTPRINTER; break;
			case 3: result = CB_ERR_NOTPRINTFILE; break;
			case 4: result = CB_ERR_PRINTFILE; break;
			case 5: result = CB_ERR_NOTOPENFILE; break;
			case 6: result = CB_ERR_NOTSAPPORT; break;
			case 7: result = CB_ERR_NOTPRINT; break;
			case 8: result = CB_ERR_STARTFAIL; break;
			case 9: result = CB_ERR_SENDFAIL; break;
			case 10: result = CB_ERR_EXITFAIL; break;
			case 12: result = CB_ERR_ACCESSFAIL; break;
			case 13: result = CB_ERR_COMMAND; break;
			case 17: result = CB_ERR_PRINTEROFF; break;
			case 18: result = CB_ERR_NOTSPOOL; break;
			case Win32Lib.STILL_ACTIVE: result = CB_ERR_STILL_ACTIVE; break;
		}

		return result;
	}

	/// <summary>
	/// エラーコードのメッセージを取得
	/// FormatMessage使用期待
	/// </summary>
	/// <param name="errorCode">エラーコード</param>
	/// <returns>エラーメッセージ</returns>
	public static unsafe string GetErrorMessage(int errorCode)
	{
		// The system allocates the buffer itself and takes its text from the system message table,
		// leaving insert placeholders unexpanded; language id 0 lets the system choose.
		int FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100;
		int FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;

		int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;
		//文字列終端を含む、文字列の最大長を設定します。
		int MESSAGE_MAX_LENGTH = 255;
		// エラーメッセージを取得する文字列
		string stError = "";
		// nSize is then read as the minimum size to allocate, in characters.
		int dwFormatFlags = FORMAT_MESSAGE_ALLOCATE_BUFFER | FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_IGNORE_INSERTS;


		IntPtr pSource = IntPtr.Zero;
		IntPtr pArguments = IntPtr.Zero;

		// エラーメッセージの取得
		int msg = Win32Lib.FormatMessage(dwFormatFlags, ref pSource, errorCode,
			 0, ref stError, MESSAGE_MAX_LENGTH, &pArguments);

		//メッセージが取得できない場合は処理終了
		if (msg == 0)
		{
			// メッセージを取得できない場合
			throw new Exception("Failed to format message for error code " + errorCode + ". ");

		}

		// A zero return from FormatMessage, meaning failure, has already thrown above; callers in
		// Print see that exception wrapped by the outer catch.
		return stError;
	}


	#endregion メソッド
}

/// <summary>
/// 
/// ContentsBridge内部で発生したエラーの場合の例外
/// 
/// </summary>
public class CBException : ApplicationException
{
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	/// <param name="message">エラーメッセージ.</param>
	public CBException(string message)
		: base(message)
	{ }
}
