/*
 * Hooks SOAP message processing for methods marked with WebServiceExtensionAttribute so that a
 * multipart/related request is reduced to its XML root part before deserialization. ChainStream
 * keeps the original stream and hands the runtime a MemoryStream. In BeforeDeserialize, a
 * multipart request is parsed by MulitiPartRelated straight into that MemoryStream, its
 * attachments go into a new AttachmentCollection in the current HttpContext, and the content type
 * is rewritten to UTF-8 XML; other requests are copied unchanged. BeforeSerialize deletes the
 * attachment temp files, and AfterSerialize copies the response out to the original stream.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Services.Protocols;

namespace TalviTec.SwA
{
	/// <summary>
	///	Web Serviceの拡張属性を記述するのに使用します。
	/// </summary>
	[ AttributeUsage( AttributeTargets.Method ) ]
	public class WebServiceExtensionAttribute : SoapExtensionAttribute
	{
		public override System.Type ExtensionType
		{
			// Tells the runtime to create WebServiceExtension for a method carrying this
			// attribute.
			get { return typeof (WebServiceExtension); }
		}

		private int priority;
		/// <summary>
		/// Returns the value set on the attribute, 0 when none was set.
		/// </summary>
		public override int Priority
		{
			get { return this.priority; }
			set { this.priority = value; }
		}

	}

	/// <summary>
	///	SwA形式を扱えるWeb Serviceの拡張を定義します。
	/// </summary>
	public class WebServiceExtension : SoapExtension 
	{
		/// <summary>
		/// 添付ファイル付きのリクエストであるかどうかを判定します。
		/// </summary>
		/// <param name="contentType">HttpヘッダのContent-Type</param>
		/// <returns>添付ファイル付きであれば<c>true</c>を返します。</returns>
		private bool isSwa(string contentType)
		{
			if( contentType != null )
			{
				// A case-insensitive substring test, so "multipart/related; type=..." is
				// recognised.
				string[] prefixs = new string[] { "Multipart/Related" };
				foreach( string prefix in prefixs )
				{
					// 添付ファイルのためcontentTypeにprefixが含まれている
					if( contentType.IndexOf(prefix, StringComparison.OrdinalIgnoreCase) >= 0 )
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 添付ファイル付きのリクエストであるかどうかを判定します。
		/// </summary>
		/// <returns>添付ファイル付きであれば<c>true</c>を返します</returns>
		private bool isSwa()
		{
			// Reads the header from the current HttpContext request, unlike ProcessMessage, which
			// passes message.ContentType.
			System.Collections.Specialized.NameValueCollection headers = 
				HttpContext.Current.Request.Headers;
			string contentType = headers.Get("Content-Type");
			return this.isSwa(contentType);
		}

		/// <summary>
		/// 添付ファイルを削除します。
		/// </summary>
		private void deleteFiles()
		{
			// Attachments is null for requests that were not multipart, since only
			// BeforeDeserialize stores a collection.
			AttachmentCollection attachments = SwaContext.Attachments;
			if( attachments == null )
			{
				return;
			}
			for( int i=0; i<attachments.Count; i++ )
			{
				Attachment a = attachments[i];
				// Only the temp files are removed; the Attachment objects stay in the collection
				// with paths that no longer exist.
				System.IO.File.Delete(a.Path);
			}
		}

		/// <summary>
		///	SOAP拡張のインスタンスを返します。
		/// </summary>
		/// <param name="methodInfo">呼ばれるWeb Serviceのメソッド</param>
		/// <param name="attribute">Web Serviceメソッドに関連付てられたSOAP拡張属性</param>
		/// <returns>Web Serviceの初期化オブジェクト</returns>
		public override object  GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
		{
			// Returns this instance; Initialize ignores it, and the streams live in fields set by
			// ChainStream.
			return this;
		}

		/// <summary>
		///	SOAP拡張のインスタンスを返します。
		/// </summary>
		/// <param name="type">Web Serviceのクラス</param>
		/// <returns>Web Serviceの初期化オブジェクト</returns>
		public override object GetInitializer(Type type)
		{
			return this;
		}

		/// <summary>
		///	Web Serviceの初期化オブジェクトを使用する初期化処理を行います。
		///	SOAPメッセージ単位で呼ばれます。
		/// </summary>
		public override void Initialize(object initializer)
		{
		}

		/// <summary>
		///	SOAP拡張がSoapMessageをチェインさせます。
		/// </summary>
		/// <param name="stream">SOAP要求/応答の完了後にサーバメモリ内で閉じられる元のストリーム。</param>
		/// <returns>SOAP拡張によって使用される新しいストリーム。</returns>
		public override Stream ChainStream( Stream stream )
		{
			// The runtime reads the request from and writes the response to the returned stream,
			// so each stage below moves data between these two.
			this.oldStream = stream;
			this.newStream = new MemoryStream();
			return this.newStream;
		}

		/// <summary>
		///	SOAP拡張がSOAPメッセージを処理できるようにします。
		/// </summary>
		/// <param name="message">SOAP要求または応答</param>
		public override void ProcessMessage(SoapMessage message)
		{
			switch (message.Stage)
			{
				case SoapMessageStage.BeforeSerialize:
					// BeforeSerialize runs after the web method has returned, so attachment files
					// stay available while the method runs.
					this.deleteFiles();
					break;
				case SoapMessageStage.AfterSerialize:
					// The serializer has just written the response into newStream; rewinding first
					// sends all of it to the original stream.
					this.newStream.Position = 0;
					Copy( this.newStream, this.oldStream );
					this.newStream.Position = 0;
					break;
				case SoapMessageStage.BeforeDeserialize:
					this.newStream.Position = 0;
					if( this.isSwa(message.ContentType) )
					{
						// A fresh collection is stored first because MulitiPartRelated registers
						// attachments in it while parsing.
						SwaContext.SetAttachments(new AttachmentCollection());
						MulitiPartRelated multiPartRelated = new MulitiPartRelated();
						multiPartRelated.SetStream(this.oldStream);
						// The root part is written into newStream, the same stream the runtime
						// deserializes from.
						multiPartRelated.RootStream = this.newStream;
						multiPartRelated.SetContentType(message.ContentType);
						multiPartRelated.Initialize();
						// The runtime then reads the root part as UTF-8 XML, whatever charset its
						// own headers gave.
						message.ContentType = "text/xml; charset=\"utf-8\"";
					}
					else
					{
						Copy( this.oldStream, this.newStream );
						// Only the exact value "text/xml" gains the charset parameter; any other
						// content type is left as sent.
						if( message.ContentType == "text/xml" )
						{
							message.ContentType = "text/xml; charset=\"utf-8\"";
						}
					}
					// Rewound so deserialization starts at the first byte.
					this.newStream.Position = 0;
					break;
				case SoapMessageStage.AfterDeserialize:
					break;
				default:
					// Any stage outside these four raises an exception.
					throw new Exception("invalid stage");
			}
		}

		/// <summary>
		/// ストリームのデータを、他のストリームにコピーします。
		/// </summary>
		/// <param name="from">データをコピーするストリーム</param>
		/// <param name="to">データのコピー先となるストリーム</param>
		private void Copy(Stream from, Stream to)
		{
			byte[] buffer = new byte[4096];
			int bytesRead;
			// Copies 4096 bytes at a time until Read returns 0, then flushes the target.
			while ((bytesRead = from.Read(buffer, 0, buffer.Length)) > 0)
			{
				to.Write(buffer, 0, bytesRead);
			}
			to.Flush();
		}

		/// <summary>SOAP拡張に渡された元のストリーム</summary>
		private Stream oldStream;

		/// <summary>SOAP拡張が使用する新しいストリーム</summary>
		private Stream newStream;
	}
}
