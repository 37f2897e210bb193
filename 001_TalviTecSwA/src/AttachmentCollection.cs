using System.Collections;

namespace TalviTec.SwA
{
	/// <summary>
	///	添付ファイルのコレクションを表します。
	/// </summary>
	public class AttachmentCollection
	{
		/// <summary>
		///	インスタンスを初期化します。
		/// </summary>
		public AttachmentCollection()
		{
			this.m_list = new ArrayList();
		}

		/// <summary>
		///	添付ファイルを追加します。
		/// </summary>
		/// <param name="attachment">追加する添付ファイル</param>
		public void Add(Attachment attachment)
		{
			this.m_list.Add(attachment);
		}

		/// <summary>
		///	格納された添付ファイルの数を取得します。
		/// </summary>
		public int Count
		{
			get
			{
				return this.m_list.Count;
			}
		}

		/// <summary>
		///	格納された添付ファイルを取得します。
		/// </summary>
		public Attachment this[int index]
		{
			get
			{
				// The cast always succeeds because Add only accepts Attachment. An index outside
				// 0..Count-1 throws from ArrayList.
				return (Attachment)this.m_list[index];
			}
		}

		private ArrayList m_list;
	}
}
