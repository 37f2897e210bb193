using System.Xml;

/// <summary>
/// Data agent of qualified name.
/// </summary>
namespace Common
{
	/// <summary>
	/// Data agent of qualified name.
	/// </summary>
	public class XMLDataAgent
	{
		//--- Private field ------------------------------
		/// <summary>
		/// XmlElement value processed.
		/// </summary>
		private XmlElement dataElement = null;
		/// <summary>
		/// XmlNamespaceManager value.
		/// </summary>
		private XmlNamespaceManager namaspaceManager = null;
		
		//--- Constructorr -------------------------------
                
		/// <summary>
		/// Character string of reading file path(Include file name) is set by argument.
		/// </summary>
		/// <param name="xmlFilePath">Reading XML file path</param>
		protected XMLDataAgent(string xmlFilePath)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// Clearing the resolver stops the load from fetching any external DTD or entity, so
			// parsing never reaches outside the given file.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(xmlFilePath);

			dataElement = xmlDoc.DocumentElement;
			// The manager shares the document's name table, so prefixes must still be added
			// through NamespaceManager before any query that uses them.
			namaspaceManager= new XmlNamespaceManager(xmlDoc.NameTable);
		}

		/// <summary>
		/// XmlElement is set by argument.
		/// </summary>
		/// <param name="element">XmlElement value</param>
		protected XMLDataAgent(XmlElement element)
		{
			dataElement = element;
			// The element must belong to a document; OwnerDocument supplies the name table, and
			// queries run relative to this element, not the document root.
			namaspaceManager = new XmlNamespaceManager(element.OwnerDocument.NameTable);
		}

		//--- Operation for protected -------------------
		
		/// <summary>
		/// Referenceand set XmlNamespaceManager value. 
		/// </summary>
		protected XmlNamespaceManager NamespaceManager
		{
			get{return this.namaspaceManager;}
			set{this.namaspaceManager = value;}
		}
		
		/// <summary>
		/// The XML document which is applied with character string of the qualified name is searched.
		/// </summary>
		/// <param name="xpathExp">XPath expression</param>
		/// <returns>Searched result list</returns>
		protected object[] Evaluate(string xpathExp)
		{
			object[] rtObj = null;
			// Every prefix in xpathExp must already be registered in the manager, or SelectNodes
			// throws an XPathException.
			XmlNodeList xmlList = dataElement.SelectNodes(xpathExp, namaspaceManager);

			// An expression with no match gives an empty array, not null.
			if(xmlList != null)
			{
				rtObj = new object[xmlList.Count];
				for(int i=0 ; i<xmlList.Count ; i++)
				{
					// Nodes are copied into the array one by one, so later changes to the document
					// do not alter this result.
					rtObj[i] = xmlList[i];
				}
			}
		
			return rtObj;
		}

	}
}
