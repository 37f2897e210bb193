using System;

namespace TalviTec.SwA
{
	/// <summary>
	///	添付ファイルを表します。
	/// </summary>
	public class Attachment
	{
		/// <summary>
		///	インスタンスを初期化します。
		/// </summary>
		/// <param name="contentType">添付ファイルのContent-Type</param>
		/// <param name="path">添付ファイル本体の一時ファイル名</param>
		/// <param name="contentId">添付ファイルのContent-ID</param>
		public Attachment(string contentType, string path, string contentId)
		{
			this.m_contentType = contentType;
			// The path names a temporary file written by the parser. deleteFiles removes every
			// such file at BeforeSerialize, so read it before the web method returns.
			this.m_path = path;
			this.m_contentId = contentId;
		}

		/// <summary>
		///	添付ファイルの一時ファイル名を取得します。
		/// </summary>
		public string Path
		{
			get
			{
				return this.m_path;
			}
		}

		/// <summary>
		///	添付ファイルのContent-Typeを取得します。
		/// </summary>
		public string ContentType
		{
			get
			{
				return this.m_contentType;
			}
		}

		/// <summary>
		///	添付ファイルのContent-IDを取得します。
		/// </summary>
		public string ContentId
		{
			get
			{
				return this.m_contentId;
			}
		}

		private string m_contentType;
		private string m_path;
		private string m_contentId;
	}
}
