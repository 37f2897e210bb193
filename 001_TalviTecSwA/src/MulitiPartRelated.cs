/*
 * Parses a multipart/related message body. The Content-Type value given to SetContentType is split
 * into parameters to get the boundary, the required type and the optional start, and then the
 * stream given to SetStream is read byte by byte. The preamble before the first delimiter is kept
 * in m_mainStream. Each part's headers are read, and its body is decoded (base64 or passed
 * through) until a closing delimiter. The chosen root part is written to RootStream, and every
 * other part becomes a temp file registered as an Attachment in SwaContext.Attachments. Both
 * setters must be called before Initialize, and SwaContext.SetAttachments must have stored a
 * collection for the request.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Specialized;

namespace TalviTec.SwA
{
	/// <summary>
	/// MulitiPartRelatedはContent-Type: multipart/related形式のパーサです。
	/// MulitiPartRelatedの使用シーケンスは次のようになります。
	/// <br/>
	/// <pre>
	/// 1. SetStreamメソッドで形式の抽出元をContent-Typeヘッダを含むストリームをセットします。
	/// 2. SetContentTypeメソッドでContent-Typeヘッダの値をセットします。
	/// 3. Initializeメソッドを呼び出します。
	/// 4. 3.が成功すると、RootStreamに抽出した実体(rootPart)が保存されています
	///    添付ファイル(アタッチメント)はAttachmentCollectionクラスに登録されます
	/// </pre>
	/// <br/>
	/// MulitiPartRelatedはするのは次のような処理です。
	/// <br/>
	/// <pre>
	/// 1. Content-Typeヘッダ部を読み込む。
	///    boundary属性で示される添付ファイルの境界文字列とtype属性で示される実体のMIMEを取得する。
	/// 2. 実体の抽出を行い、ストリームとして返す。
	/// 3. 添付ファイルを抽出しAttachemntCollectionに登録する。
	///    添付ファイル自体には、Content-Typeヘッダで示されるMIMEの情報が含まれる。
	/// </pre>
	/// 
	/// なお、Web ServiceからSwAのWeb Serviceを呼び出した場合はすでにContent-Typeヘッダ部
	/// の解析がされており、"text/xml; charset = &quot;us-ascii&quot;"といった形の
	/// Content-Typeヘッダのみ受け取るので、この値で呼び出すこと。
	/// </summary>
	public class MulitiPartRelated
	{
		/// <summary>
		/// ストリームを設定します。
		/// </summary>
		/// <param name="stream">Content-Typeヘッダを含むストリーム</param>
		public void SetStream(Stream stream)
		{
			this.m_stream = stream;
		}

		/// <summary>
		/// Content-Typeヘッダをセットします。
		/// </summary>
		/// <param name="contentType">Content-Typeヘッダ</param>
		public void SetContentType(string contentType)
		{
			this.m_contentType = contentType;
		}

		/// <summary>
		/// 解析処理をします。
		/// </summary>
		/// <returns>解析処理に成功すれば0、失敗すれば-1を返します。</returns>
		public int Initialize()
		{
			// parseContentType returns -1 when boundary or type is missing or empty; body parsing
			// needs both, so it is skipped then.
			int rc = this.parseContentType();
			if( rc < 0 )
			{
				return -1;
			}
			// Returns parseBody's 0 or -1; on failure, parts already written to RootStream and
			// attachments already registered stay where they are.
			return this.parseBody();
		}

		/// <summary>
		/// 実体が格納されているストリームを返します。
		/// </summary>
		public Stream RootStream
		{
			// When set before Initialize, the root part is written into the given stream instead
			// of a new MemoryStream, and that stream is rewound to 0 once the root part is read.
			get { return this.m_rootStream; }
			set { this.m_rootStream = value; }
		}

		/// <summary>
		/// 最初の境界までに読み込んだ前置き部分のストリーム
		/// </summary>
		private Stream m_mainStream;

		/// <summary>
		/// 解析前のメッセージのストリーム
		/// </summary>
		private Stream m_stream;

		/// <summary>
		/// 抽出した実体のストリーム
		/// </summary>
		private Stream m_rootStream;

		/// <summary>
		/// Content-Type:ヘッダ部
		/// </summary>
		private string m_contentType;

		/// <summary>
		/// multipart/relatedのboundary属性の値
		/// </summary>
		private string m_boundary;

		/// <summary>
		/// multipart/relatedのtype属性の値
		/// </summary>
		private string m_type;

		/// <summary>
		/// multipart/relatedのstart属性の値
		/// </summary>
		private string m_start;

		/// <summary>
		/// start属性がないときに実体を読み込んだかどうか
		/// </summary>
		private bool m_rootRead;

		/// <summary>
		/// 実体に含まれるバイナリデータをデコードする機能を提供する。
		/// </summary>
		private interface IDecoder
		{
			/// <summary>
			/// デコーダを初期化します。
			/// </summary>
			int Initialize();

			/// <summary>
			/// データをデコードします。
			/// </summary>
			/// <param name="stream">デコードしたデータを格納するストリーム</param>
			/// <param name="b">デコードするデータ</param>
			int WriteByte(Stream stream, byte b);

			/// <summary>
			/// 未処理のデータをデコードします。
			/// </summary>
			/// <param name="stream">デコードしたデータを格納するストリーム</param>
			int Flush(Stream stream);

			/// <summary>
			/// デコーダを終了します。
			/// </summary>
			int Close();
		}

		/// <summary>
		/// 実体MIME中のバイナリデータをそのまま出力します。
		/// </summary>
		private class BinaryDecoder : IDecoder
		{

			/// <summary>
			/// デコーダを初期化します。
			/// </summary>
			public int Initialize()
			{
				return 0;
			}

			/// <summary>
			/// データをデコードします。
			/// </summary>
			/// <param name="stream">デコードしたデータを格納するストリーム</param>
			public int WriteByte(Stream stream, byte b)
			{
				// Bytes pass straight through, so Flush has nothing held back to write.
				stream.WriteByte(b);
				return 0;
			}

			/// <summary>
			/// 未処理のデータをデコードします。
			/// </summary>
			/// <param name="stream">デコードしたデータを格納するストリーム</param>
			public int Flush(Stream stream)
			{
				return 0;
			}

			/// <summary>
			/// デコーダを終了します。
			/// </summary>
			public int Close()
			{
				return 0;
			}
		}

		/// <summary>
		/// base64エンコードされたバイナリデータをデコードします。
		/// </summary>
		private class Base64Decoder : IDecoder
		{

			/// <summary>
			/// Clears the pending characters; readPartBody calls this at the start of each part
			/// body.
			/// </summary>
			public int Initialize()
			{
				this.m_base64 = "";
				return 0;
			}

			public int WriteByte(System.IO.Stream stream, byte b)
			{
				// Any other byte, such as the CR and LF of line breaks inside the encoded text, is
				// dropped without error.
				if( isBase64Char(b))
				{
					// 受け取ったビットがアルファベット,数字,+,/,=のいずれかの場合、m_base64文字列に文字を追加する
					this.m_base64 += (char)b;
					// 72 is a multiple of 4, so each full chunk is whole base64 groups and decodes
					// on its own to 54 bytes, which keeps the pending string short.
					if( this.m_base64.Length >= m_maxBase64Length )
					{
						int rc = writeBase64(stream, this.m_base64);
						if( rc < 0 )
						{
							return -1;
						}
						this.m_base64 = "";
					}
				}
				return 0;
			}

			public int Flush(System.IO.Stream stream)
			{
				int rc = writeBase64(stream, this.m_base64);
				if( rc < 0 )
				{
					return -1;
				}
				this.m_base64 = "";
				return 0;
			}

			public int Close()
			{
				return 0;
			}

			/// <summary>
			/// 任意のByteがbase64デコードの対象文字かどうかを判定します。
			/// </summary>
			/// <returns>対象文字であれば<c>true</c>を返します。</returns>
			static bool isBase64Char( int c )
			{
				// Letters and digits as classified by Char.IsLetterOrDigit, plus '+', '/' and the
				// '=' padding, count as base64 text.
				return Char.IsLetterOrDigit((char)c) || c == '+' || c == '/' || c == '=';
			}

			/// <summary>
			/// base64エンコードされた文字列のデータをデコードしてストリームに格納します。
			/// </summary>
			/// <param name="stream">デコード後のデータを格納するストリーム</param>
			/// <param name="base64">デコードするデータ</param>
			/// <returns>成功すれば0、失敗すれば-1を返します。</returns>
			static int writeBase64(System.IO.Stream stream, string base64)
			{
				// Convert.FromBase64String needs whole 4-character groups, so a leftover that is
				// not a multiple of 4 makes the part fail here; e.g. 5 pending characters at Flush
				// give -1.
				if( (base64.Length & 3) != 0 )
				{
					return -1;
				}
				// Nothing pending, as after a Flush that follows a full 72-character chunk, writes
				// nothing.
				if( base64.Length == 0 )
				{
					return 0;
				}
				byte[] buffer = Convert.FromBase64String(base64);
				stream.Write(buffer, 0, buffer.Length);
				return 0;
			}

			private const int m_maxBase64Length = 72;
			private string m_base64;
		}

		/// <summary>
		/// 実体の読み込み状態。
		/// </summary>
		private enum ReadBodyState
		{
			Content,
			Boundary
		}

		/// <summary>
		/// 実体を読み込みます。
		/// </summary>
		/// <param name="writeStream">読み込んだ実体を書き込むストリーム</param>
		/// <param name="decoder">読み込んだ実体をデコードするデコーダ</param>
		/// <returns>成功すれば0、失敗すれば-1を返します。</returns>
		private int readPartBody( Stream writeStream, IDecoder decoder )
		{
			// Scans the input for m_boundary, which parseContentType prefixed with CRLF and "--",
			// so the line break before a delimiter is never written to the part. The matched
			// delimiter is consumed but not written, and the stream is left just after it, where
			// the caller reads "--" or CRLF.
			ReadBodyState state = ReadBodyState.Content;

			// cmpIndex counts how many leading characters of m_boundary have matched so far; it
			// only matters in the Boundary state.
			int cmpIndex = 0;

			bool end = false;

			int rc = decoder.Initialize();
			if( rc < 0 )
			{
				return -1;
			}
			while( !end )
			{
				// Reaching the end of the stream before a whole delimiter is an error, so a part
				// with no following delimiter fails with -1.
				int c = this.m_stream.ReadByte();
				if( c == -1 )
				{
					return -1;
				}

				// Content:body部の読み込み
				// m_boundary[0]と等しい文字を見つけるまで、単純に出力する
				// m_boundary全部と等しい文字列が見つかれば、読み込みを終える
				// m_boundaryと照合中に一致しない文字が見つかると、
				// 境界になり得ない部分の文字列をそのまま出力していく

				switch( state )
				{
					case ReadBodyState.Content:
						// A possible delimiter start is held back, not written, until it is
						// confirmed or ruled out.
						if( c == m_boundary[0] )
						{
							state = ReadBodyState.Boundary;
							cmpIndex = 1;
						}
						else
						{
							rc = decoder.WriteByte(writeStream, (byte)c);
							if( rc < 0 )
							{
								return -1;
							}
						}
						break;
					case ReadBodyState.Boundary:
						if( c == this.m_boundary[cmpIndex])
						{
							cmpIndex++;
							// Once every character has matched, the loop ends and none of the
							// delimiter bytes reach the decoder.
							if( cmpIndex == this.m_boundary.Length )
							{
								// Boundaryと__一致した__テキストの解析終了
								end = true;
							}
						}
						else
						{
							// boundary文が2重に記述されている時など、
							// 一致しない文字列をすべて出力する。
							string addLead = null;
							// adjustBoundary puts into addLead the held-back bytes that can no
							// longer begin a delimiter, and returns the match length of a shorter
							// delimiter prefix that may still be in progress.
							cmpIndex = this.adjustBoundary(ref addLead, cmpIndex, c);
							for( int i=0; i<addLead.Length; i++ )
							{
								rc = decoder.WriteByte(writeStream, (byte)addLead[i]);
								if( rc < 0 )
								{
									return -1;
								}
							}
							// Zero means no suffix of the held-back bytes starts a delimiter, so
							// plain copying resumes; the mismatching byte was already part of
							// addLead.
							if( cmpIndex == 0 )
							{
								state = ReadBodyState.Content;
							}
						}
					break;
				}
			}
			// The decoder's held-back data is written only after the delimiter is found; for
			// base64 this decodes the last partial chunk.
			rc = decoder.Flush(writeStream);
			if( rc < 0 )
			{
				return -1;
			}
			rc = decoder.Close();
			if( rc < 0 )
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// boundary文字列と出力予定の文字列を比較し
		/// boundary文字列内の検索文字列とマッチするものがあるかを検索します。
		/// </summary>
		/// <param name="lead">出力する文字列</param>
		/// <param name="boundaryIndex">contentの文字と比較するboundaryのインデックス番号</param>
		/// <param name="c">マッチしなかった文字</param>
		/// <returns>続けて比較するboundaryのインデックス番号。マッチするものがなければ0を返します。</returns>
		private int adjustBoundary( ref string lead, int boundaryIndex, int c )
		{
			// boundaryと一致していた文字
			lead = m_boundary.Substring(0,boundaryIndex);
			// boundary文からはみ出る文字を挿入
			lead += (char)c;
			// boundaryの先頭と一致する位置を後ろから探す
			int t = 0;
			// Example with m_boundary "\r\n--X": after "\r" matched (boundaryIndex 1) a second
			// '\r' arrives, so lead is "\r\r". The search from index 1 finds '\r' at t=1, and that
			// one-character suffix equals the prefix "\r", so lead becomes "\r" to be written and
			// 1 is returned to keep matching.
			int trail;
			string cmp1, cmp2;
			do
			{
				// The search starts at t+1, so position 0, where the failed match began, is never
				// retried. Positions are tried left to right, so the longest matching suffix is
				// taken.
				t = lead.IndexOf(m_boundary[0], t+1) ;
				if (t >= 0)
				{
					trail = lead.Length - t;
					cmp1 = lead.Substring(t,trail);
					cmp2 = m_boundary.Substring(0,trail);
					// A suffix equal to the same-length prefix of m_boundary may still grow into a
					// full delimiter, so only the bytes before it are released.
					if (cmp1 == cmp2)
					{
						lead = lead.Substring(0,t);
						return trail;
					}
				}
			}
			while (t >= 0);
			// No suffix can start a delimiter, so the whole lead is released and matching restarts
			// from scratch.
			return 0;
		}

		/// <summary>
		/// 添付ファイル(アタッチメント)のヘッダ部の読み込み状態。
		/// </summary>
		private enum ReadHeaderState
		{
			Head,
			Name,
			Delim,
			Value,
			End,
			IsLWS,
			LWS
		};

		/// <summary>
		/// 実体の部分を読み込みます。
		/// </summary>
		/// <param name="headers">添付ファイルに付与されるContent-Type,Content-ID,Content-Transferなどの情報ヘッダ</param>
		/// <param name="writeStream">添付ファイルの実データの入るストリーム</param>
		/// <returns>続きのパートがあれば0、最後のパートであれば1、解析不可能な形式であれば-1を返します。</returns>
		private int readPartBody( NameValueCollection headers, Stream writeStream )
		{
			// Only the exact, case-sensitive value "base64" selects base64 decoding; any other
			// value, or no header, passes bytes through unchanged.
			String encoding = headers.Get("Content-Transfer-Encoding");

			IDecoder decoder = null;
			if( encoding == "base64" )
			{
				decoder = new Base64Decoder();
			}
			else
			{
				decoder = new BinaryDecoder();
			}

			int rc = this.readPartBody(writeStream, decoder);
			if( rc < 0 )
			{
				return -1;
			}

			// After the delimiter comes either "--" for the closing delimiter, giving 1, or CRLF
			// before another part, giving 0. Anything else, including spaces before the line
			// break, fails with -1.
			int c = this.m_stream.ReadByte();
			rc = 0;
			if( c == '-' )
			{
				c = this.m_stream.ReadByte();
				if( c != '-' )
				{
					return -1;
				}
				// After the closing "--" the stream may end at once or must continue with CRLF;
				// any later bytes are left unread.
				c = this.m_stream.ReadByte();
				rc = 1;
				// 最後の境界の後の改行は省略できる
				if( c == -1 )
				{
					return rc;
				}
			}
			if( c != '\r' )
			{
				return -1;
			}
			c = this.m_stream.ReadByte();
			if( c != '\n' )
			{
				return -1;
			}
			return rc;
		}

		/// <summary>
		/// 実体部分を読み込みます。
		/// </summary>
		/// <param name="headers">添付ファイルに付与されるContent-Type,Content-ID,Content-Transferなどの情報ヘッダ</param>
		/// <returns>続きのパートがあれば0、最後のパートであれば1、失敗すれば-1を返します。</returns>
		private int readRootPartBody(NameValueCollection headers)
		{
			// RootStream may already be set by the caller, as WebServiceExtension does with its
			// chained stream; the root part is then written from that stream's current position.
			if( this.m_rootStream == null )
			{
				// 実体のstreamがなければ作る
				this.m_rootStream = new MemoryStream();
			}

			// 実体を読み込む
			int rc = this.readPartBody(headers, this.m_rootStream);
			if( rc < 0 )
			{
				return -1;
			}

			// 実体のストリームを先頭にシーク
			this.m_rootStream.Seek(0, SeekOrigin.Begin);
			// The stream has just been rewound so a reader of RootStream starts at the root part's
			// first byte; rc still tells the caller whether this was the last part.
			return rc;
		}

		/// <summary>
		/// 添付ファイル用のストリームを作成して読み込みます。
		/// </summary>
		/// <param name="headers">添付ファイルに付与されるContent-Type,Content-ID,Content-Transferなどの情報ヘッダ</param>
		/// <returns>続きのパートがあれば0、最後のパートであれば1、解析不可能な形式であれば-1を返します。</returns>
		private int readAttachmentPartBody(NameValueCollection headers)
		{
			// Each attachment gets its own temp file; it stays owned by this method until it is
			// registered, and after that by whoever deletes the paths in SwaContext.Attachments.
			string path = Path.GetTempFileName();
			int rc;
			try
			{
				FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
				try
				{
					// 添付ファイルの実データを解析し、添付ファイルのストリームに書く
					// return 値
					// 1 : 解析終了
					// 0 : 続きのパートが存在している
					// -1: サーバー処理の失敗
					rc = this.readPartBody(headers, fileStream);
				}
				finally
				{
					// 添付ファイル抽出で作成した一時ファイルのストリームを閉じる
					fileStream.Close();
				}
			}
			catch
			{
				// On an exception the temp file is removed before rethrowing, so a failed part
				// leaves no file behind.
				File.Delete(path);
				throw;
			}

			// A parse error likewise removes the file and registers nothing.
			if( rc < 0 )
			{
				File.Delete(path);
				return -1;
			}

			// 添付ファイル情報の格納
			// MimeType,ファイルのパス,添付ファイルのID情報(なければnull)
			string contentType = headers.Get("Content-Type");
			string contentId = headers.Get("Content-ID");
			Attachment attachment = new Attachment(contentType, path, contentId);
			// Needs a collection already stored by SwaContext.SetAttachments in the current
			// HttpContext. Content-Type and Content-ID are stored as given, and either is null
			// when the part had no such header.
			SwaContext.Attachments.Add(attachment);
			return rc;
		}

		/// <summary>
		/// パートの実データを読み込み、実体または添付ファイルとして格納する。
		/// </summary>
		/// <param name="headers">添付ファイルに付与されるContent-Type,Content-ID,Content-Transferなどの情報ヘッダ</param>
		/// <returns>続きのパートがあれば0、最後のパートであれば1、失敗すれば-1を返します。</returns>
		private int readPartBody(NameValueCollection headers)
		{
			// ヘッダ解析時のnameのパラメータ取得
			// ex : Content-Type, Content-Id, Content-Transfer-Encoding など
			// Content-Typeのないパートはtext/plainとする
			string contentType = headers.Get("Content-Type") ?? "text/plain";

			// 解析対象のヘッダ情報が実体の型と一致している
			if( contentType.IndexOf(this.m_type) == 0 )
			{
				// Only a part whose Content-Type begins with the type parameter can be the root.
				// With type "text/xml", "text/xml; charset=utf-8" qualifies, but "application/xml"
				// goes to the attachments.
				if( this.m_start != null && this.m_start.Length > 0 )
				{
					string contentId = headers.Get("Content-ID");
					// Content-ID is compared with start as an exact string, so any angle brackets
					// must be written the same way in both.
					if( contentId == this.m_start )
					{
						// 実体を<root-part>に読み込み
						return this.readRootPartBody(headers);
					}
				}
				else if( !this.m_rootRead )
				{
					// start属性がなければ、最初のパートが実体
					this.m_rootRead = true;
					// Without start, m_rootRead lets only the first part of the root type become
					// the root; later parts of that type become attachments.
					return this.readRootPartBody(headers);
				}
			}
			// 添付ファイルの情報を抽出
			return readAttachmentPartBody(headers);
		}

		/// <summary>
		/// 受け取った添付ファイル情報(ヘッダ)を解析する。
		/// </summary>
		/// <param name="headers">添付ファイルに付与されるContent-Type,Content-ID,Content-Transferなどの情報ヘッダ</param>
		/// <returns>成功すれば0、失敗すれば-1を返します。</returns>
		private int readPartHeaders(NameValueCollection headers)
		{
			// Reads header lines up to the empty line that ends them, adding each trimmed name and
			// its value to headers. readMain leaves the CRLF after the first delimiter unread, so
			// it lands at the start of the first name, where Trim removes it.
			ReadHeaderState state = ReadHeaderState.Name;

			string name  = "";
			string value = "";
			bool end = false;
			int r;
			while( !end )
			{
				r = this.m_stream.ReadByte();
				if( r == -1 )
				{
					return -1;
				}

				switch( state )
				{
					case ReadHeaderState.Name:
						// The first colon ends the name; later colons on the line belong to the
						// value.
						if( r == ':' )
						{
							state = ReadHeaderState.Delim;
						}
						else
						{
							name += (char)r;
						}
						break;
					case ReadHeaderState.Delim:
						// Spaces and tabs after the colon are skipped; the first other byte starts
						// the value.
						if( r != ' ' && r != '\t' )
						{
							state = ReadHeaderState.Value;
							value = new string((char)r, 1);
						}
						break;
					case ReadHeaderState.Value:
						if( r == '\r' )
						{
							state = ReadHeaderState.End;
						}
						else
						{
							value += (char)r;
						}
						break;
					case ReadHeaderState.End:
						// A CR must be followed by LF, otherwise the headers are malformed and -1
						// is returned.
						if( r != '\n' )
						{
							return -1;
						}
						state = ReadHeaderState.IsLWS;
						break;
					case ReadHeaderState.IsLWS:
						// A line starting with space or tab continues the previous value, so a
						// header is added only once the next line is known not to be a
						// continuation.
						if( r == ' ' || r == '\t' )
						{
							state = ReadHeaderState.LWS;
						}
						else
						{
							// A CR right after a line end marks the empty line that ends the
							// headers; its LF is checked after the loop. Duplicate names are kept
							// by NameValueCollection.Add, and Get then returns their values joined
							// with commas.
							headers.Add(name.Trim(), value);
							if( r == '\r' )
							{
								end = true;
							}
							else
							{
								state = ReadHeaderState.Name;
								// The byte just read already belongs to the next header's name.
								name = new string((char)r, 1);
							}
						}
						break;
					case ReadHeaderState.LWS:
						if( r != ' ' && r != '\t' )
						{
							// 継続行の最初の文字は値の一部として読む
							state = ReadHeaderState.Value;
							// The folding whitespace is dropped, so a value "a" continued by a
							// line " b" becomes "ab".
							goto case ReadHeaderState.Value;
						}
						break;
				}
			}
			r = this.m_stream.ReadByte();
			if( r != '\n' )
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// 最初の境界までの前置き部分を読み込む。
		/// </summary>
		/// <returns>成功すれば0、失敗すれば-1を返します。</returns>
		private int readMain()
		{
			// The preamble is read without decoding and kept in m_mainStream. Because m_boundary
			// begins with CRLF, the first delimiter line must be preceded by a line break to be
			// found.
			MemoryStream stream = new MemoryStream();
			int rc = this.readPartBody(stream, new BinaryDecoder());
			if( rc < 0 )
			{
				return -1;
			}
			this.m_mainStream = stream;
			return 0;
		}

		/// <summary>
		/// 実体部以外のフィールド内容のnameを取得する処理。
		/// </summary>
		/// <param name="fieldContents">ヘッダ部の情報を格納するname,value属性</param>
		/// <param name="startIndex">フィールド内容のnameを求めたいエリアの開始位置</param>
		/// <param name="length">フィールド内容のnameを求めたいエリアの長さ</param>
		private void addFieldValueName(NameValueCollection fieldContents, int startIndex, int length)
		{
			// フィールド内容のnameを"一"作成する
			string name = m_contentType.Substring(startIndex, length);
			// A parameter without '=', such as the media type itself, is stored with an empty
			// value, e.g. "multipart/related" with "".
			fieldContents.Add(name, "");
		}

		/// <summary>
		/// 実体部以外のフィールド内容のnameとvalueをセットにして作成する。
		/// </summary>
		/// <param name="fieldContents">ヘッダ部の情報を格納するname,value属性</param>
		/// <param name="name">フィールド内容のnameを格納している変数</param>
		/// <param name="startIndex">フィールド内容のvalueを求めたいエリアの開始位置</param>
		/// <param name="length">フィールド内容のvalueを求めたいエリアの長さ</param>
		private void addFieldValueNameValue(NameValueCollection fieldContents, string name, int startIndex, int length)
		{
			// フィールド内容のvalueを作成する
			string val = m_contentType.Substring(startIndex, length );
			// A value starting with a quote loses its first and last characters, so "\"text/xml\""
			// becomes "text/xml"; unquoted values and any spaces around them are kept as they are.
			if( val.Length >= 2 && val[0] == '"' )
			{
				val = val.Substring(1, val.Length-2);
			}
			fieldContents.Add(name, val);
		}

		/// <summary>
		/// Content-Typeヘッダ値の読み込み状態。
		/// </summary>
		private enum ReadHeaderValueState
		{
			Head,
			Name,
			Value,
			QuoteValue
		};

		/// <summary>
		/// Content-Typeヘッダを解析し、フィールドの内容を取得する。
		/// </summary>
		/// <param name="fieldContents">ヘッダ部の情報を格納するname,value属性</param>
		/// <returns>成功すれば0、失敗すれば-1を返します。</returns>
		private int getContentTypeFieldContents(NameValueCollection fieldContents)
		{

			// Splits m_contentType at semicolons into names or name=value pairs, with j marking
			// where the current name or value starts. For multipart/related; type="text/xml";
			// boundary=b1 it adds "multipart/related" with an empty value, then type=text/xml,
			// then boundary=b1 after the loop ends.
			ReadHeaderValueState state = ReadHeaderValueState.Head;

			// m_contentTypeの解析対象のnameを入れるための変数
			string name = "";

			// フィールドのnameを求める時のスタートする位置を格納するための変数
			int j = 0;

			// m_contentTypeの文字列を1文字ずつ
			for( int i = 0; i < m_contentType.Length; i++ )
			{
				// 解析対象文字列を1文字取得
				char c = m_contentType[i];
				switch( state )
				{
					case ReadHeaderValueState.Head :
						// 解析対象の文字列から取得した対象がスペースの場合、なにもしない
						if( c == ' ' || c == '\t' )
						{
							continue;
						}

						// スペース以外の文字が見つかったら以下の
						// 処理に移る
						// 取得した文字列がスペース以外の場合でHeaderの状態の場合、NAME状態に移る			
						state = ReadHeaderValueState.Name;

						// j:スタート位置を入れるための変数
						// i：終了位置
						// NAMEの1文字を見つけた時点のスタートはヘッダ内容の
						// スペースではない最初に見つけた文字でもあり、終了位置のスタートでもある
						j = i;
						break;
					case ReadHeaderValueState.Name :
						// Names are not trimmed, so a space before '=' stays part of the name and
						// a later Get with the bare name does not find it.
						if( c == ';' )
						{
							// フィールドの内容のnameをつくる(value属性は解析されていない
							this.addFieldValueName(fieldContents, j, i-j);

							// 解析する状態をHeader状態に移す
							state = ReadHeaderValueState.Head;
						}
						else if( c == '=' ) 
						{
							// '='まで解析してきたものがname属性
							// 解析対象以外の部分(";")は切り取ったものをname属性として採用する
							name = m_contentType.Substring(j, i-j);

							// 解析対象のマークを移す
							j = i+1;

							// 解析する状態をValue状態に移す
							state = ReadHeaderValueState.Value;
						}
						break;
					case ReadHeaderValueState.Value :
						// A quote counts only as the first character of a value; inside quotes a
						// ';' does not end the parameter.
						if( c == ';' )
						{
							// name=value;の形式の最後の
							// ';'まで解析してきたらでてくる
							// フィールドの内容を作成する
							this.addFieldValueNameValue(fieldContents, name, j, i-j);
							// フィールドのヘッダ状態に移す
							state = ReadHeaderValueState.Head;
						}
						else if( i == j && c == '"' )
						{
							// i=jはm_contentTypeの解析対象位置を一つ移したことであり、
							// jと等しくなるということは、
							// m_contentType[i-1] = '=' である。
							// "=\"はフィールドの内容が文、つまり文字列である
							// =<NAME>
							// または
							// ="<NAME>"
							// の場合である。
							// "が見つかったら解析状態をquotVALUE状態に移す
							state = ReadHeaderValueState.QuoteValue;
						}
						break;
					case ReadHeaderValueState.QuoteValue :
						// QUOTE(")状態ではダブルクォーテーションで囲われた値を読んでいる
						// 囲われた中の";"はパラメータの区切り文字として扱わず、
						// 文字列をそのまま受け取る
						if( c == '"' )
						{
							// 閉じる"が見つかったらValue状態に戻す
							state = ReadHeaderValueState.Value;
						}
						break;
				}
			}

			// A string ending in ';' or spaces leaves the state at Head, and an unclosed quote
			// leaves it at QuoteValue; both return -1 without adding anything more.
			switch( state )
			{
				// 解析途中の状態でついた状態に合わせて、こちらで必要な情報を補う

				// Desc:Name状態で解析状態が終わっている場合
				// 終了状態にあるフィールドの内容の量を変数にまとめる
				case ReadHeaderValueState.Name :
					this.addFieldValueName(fieldContents, j, m_contentType.Length-j);
					break;

				// Desc:Value状態で終了している状態なら、
				// name,valueセットの値を"ここで"格納してループ終了
				case ReadHeaderValueState.Value :
					this.addFieldValueNameValue(fieldContents, name, j, m_contentType.Length-j); 
					break;
				default :
					return -1;
			}
			return 0;
		}

		/// <summary>
		/// 解析する。
		/// </summary>
		/// <returns>成功すれば0、失敗すれば-1を返します。</returns>
		private int parseBody()
		{

			// 最初の境界までを読み込み、mainStreamに格納する
			int rc = this.readMain();
			// The preamble must end with a delimiter; without one the whole stream is consumed and
			// -1 is returned.
			if( rc < 0 )
			{
				return -1;
			}

			// Each part is headers then body; readPartBody returns 0 while more parts follow and 1
			// after the closing delimiter, which ends the loop.
			do
			{
				// AttachmentCollectionのインスタンスのための作業変数
				NameValueCollection headers = new NameValueCollection();

				// パートのヘッダを読み込む
				rc = this.readPartHeaders(headers);
				if( rc < 0 )
				{
					return -1;
				}

				// 続きのパートがあればrc = 0、最後のパートであればrc = 1が入っている
				rc = this.readPartBody(headers);
				if( rc < 0 )
				{
					return -1;
				}
			} while( rc <= 0 );
			return 0;
		}

		/// <summary>
		/// Content-Type:ヘッダを解析する。
		/// </summary>
		/// <returns>成功すれば0、失敗すれば-1を返します。</returns>
		private int parseContentType()
		{

			// フィールドの内容を格納するnameValueCollection
			NameValueCollection fieldContents = new NameValueCollection();

			// フィールドの内容を取得
			getContentTypeFieldContents(fieldContents);

			// 添付ファイルの境界線のテキスト
			this.m_boundary = fieldContents.Get("boundary");
			// boundary and type are required. start is optional, and when it is absent or empty
			// the first part of the root type becomes the root.
			if( m_boundary == null || m_boundary.Length == 0 )
			{
				return -1;
			}
			// The prefix makes the delimiter include its leading CRLF and "--": boundary "b1" is
			// searched for as "\r\n--b1", so the CRLF before it is not part of the preceding body.
			this.m_boundary = "\r\n--" + this.m_boundary;

			// 添付ファイルのファイル種
			m_type = fieldContents.Get("type");
			if( this.m_type == null || this.m_type.Length == 0 )
			{
				return -1;
			}

			// 添付ファイルのスタート位置
			m_start = fieldContents.Get("start");

			return 0;
		}
	}
}
