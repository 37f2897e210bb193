using TalviTec.SwA;

namespace TalviTec.SwA
{
	/// <summary>
	///	多重MIMEのコンテキスト。
	/// </summary>
	public class SwaContext
	{
		/// <summary>
		///	Web Serviceのメソッド処理でAttachmentCollectionを格納するキー。
		/// </summary>
		private const string KEY = "TalviTec.SwA.Attachments";

		/// <summary>
		///	HttpContext中にAttachmentCollectionを格納します。
		/// </summary>
		/// <param name="attachments">多重MIME処理で抽出したAttachmentCollectionのインスタンス</param>
		public static void SetAttachments(AttachmentCollection attachments)
		{
			// Items.Add throws if the key is already present, so call this at most once per
			// request.
			System.Web.HttpContext.Current.Items.Add(KEY, attachments);
		}

		/// <summary>
		///	多重MIMEから抽出したAttachmentCollectionのインスタンスを返します。
		/// </summary>
		public static AttachmentCollection Attachments
		{
			get
			{
				// This is null when SetAttachments has not run for the current request.
				return (AttachmentCollection)System.Web.HttpContext.Current.Items[KEY];
			}
		}
	}
}
