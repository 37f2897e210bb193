/*
 * Looks up realm entries in the RealmList XML file beside the application. Each public method
 * registers the sc namespace prefix, then runs an XPath template through the inherited Evaluate.
 * It returns the first matching element, or for getCount the number of matches.
 */
using System;
using System.Reflection;
using System.Xml;
using System.IO;
using Common;

namespace AuthenticationAgent
{
	/// <summary>
	/// Realm.xmlを扱うクラスです。
	/// RealmListの取得及びそこからデータを取り出すために使用します。
	/// </summary>
	public class RealmManager : XMLDataAgent
	{
		private const string dataPath = "/../App_Data/RealmList.xml";

		///Xpath式定数
		private const string RealmCountXpathExp = "//sc:Object" ;
		/// <summary>
		/// getObject fills {0} with the name and {1} with the identifier, so an sc:Object must
		/// match both attributes.
		/// </summary>
		private const string SpecifiedRealmXpathExp = "//sc:Object[@name='{0}' and @identifier='{1}']";
		private const string ObjectInformationXpathExp = "sc:ObjectInformation[@name='{0}']";
		/// <summary>
		/// Both list templates select a child whose parent also holds an sc:ObjectInformation with
		/// the given name, so the name picks the object that owns the list.
		/// </summary>
		private const string ObjectListXpathExp = "sc:ObjectList[../sc:ObjectInformation/@name='{0}']";
		private const string AttributeListXpathExp = "sc:AttributeList[../sc:ObjectInformation/@name='{0}']";

		/// <summary>
		/// The path is relative to the assembly's directory: with the assembly in dir, the file is
		/// dir/../App_Data/RealmList.xml, the App_Data folder one level up.
		/// </summary>
		public RealmManager() : base(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath) + dataPath)
		{
		}
		
		/// <summary>
		/// リストから対象の数を取得します。
		/// </summary>
		public int getCount()
		{
			setupNamespaces();
			return ((object[]) Evaluate(RealmCountXpathExp)).Length ;

		}

		/// <summary>
		/// オブジェクトのInformation情報を取得します。
		/// </summary>
		public XmlElement getObjectInformation(string name)
		{
			setupNamespaces();
			object[] rosult = Evaluate (string.Format(ObjectInformationXpathExp,name));
			// Only the first match is returned; if Evaluate yields no nodes, indexing [0] fails
			// rather than returning null.
			return (XmlElement)rosult[0];
		}
		
		/// <summary>
		///  オブジェクトのObjectList情報を取得します。
		/// </summary>
		public XmlElement getObjectList(string name)
		{
			setupNamespaces();
			object[] rosult = Evaluate (string.Format(ObjectListXpathExp,name));
			return (XmlElement)rosult[0];
		}

		public XmlElement getAttributeList(string name)
		{
			setupNamespaces();
			object[] rosult = Evaluate (string.Format(AttributeListXpathExp,name));
			return (XmlElement)rosult[0];
			
		}

		/// <summary>
		/// 対象のリアルムの情報を得ます
		/// </summary>
		public XmlElement getObject(string name,string identifier)
		{
			setupNamespaces() ;
			object[] rosult = Evaluate (string.Format(SpecifiedRealmXpathExp,name,identifier)) ;
			return (XmlElement) rosult[0] ;
		}

		/// <summary>
		/// 名前空間を設定します。
		/// このクラスでは、scというプレフィックスでRealmの名前空間が必要となります。
		/// </summary>
		private void setupNamespaces()
		{
			XmlNamespaceManager nsmgr = NamespaceManager;
			nsmgr.AddNamespace("sc", "http://www.talvitec.co.jp/2003/12/ssm/management/statusConfig");
			NamespaceManager = nsmgr;			
		}
	}//end of class
}
