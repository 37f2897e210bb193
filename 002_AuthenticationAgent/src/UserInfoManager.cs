/*
 * Finds a user's record in the UserInformationList XML file beside the application. It scans every
 * UserID element for one whose text equals the given ID and returns its parent UserInformation
 * element. It throws UserNotFoundException when nothing matches.
 */
using System;
using System.Reflection;
using System.Xml;
using System.IO;
using Common;

namespace AuthenticationAgent
{
	/// <summary>
	/// Summary description for UserInfoManager.
	/// </summary>
	public class UserInfoManager : XMLDataAgent
	{
		private const string dataPath = "/../App_Data/UserInformationList.xml";

		///Xpath式定数
		private const string searchUserXpathExp = "//usi:UserInformation/usi:UserID" ;

		public UserInfoManager () : base(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath) + dataPath)
		{
		}

		public XmlElement getUserInformation (string userId)
		{
			XmlElement userInfoXmlElement=null;
			setupNamespaces();
			object[] rosult = Evaluate (searchUserXpathExp);
			if ( rosult == null || rosult.Length <= 0 )
			{
				throw new UserNotFoundException(userId) ;
			}

			for ( int i= 0 ; i < rosult.Length ; ++i)
			{
				XmlNode userIdNode = (XmlNode) rosult[i];
				XmlElement userIdXmlElement = (XmlElement)userIdNode;
				// This is an exact, case-sensitive comparison of the whole untrimmed text; if an
				// ID appears twice, the first match wins.
				if ( userIdXmlElement.InnerText.Equals(userId))
				{
					userInfoXmlElement = (XmlElement)userIdXmlElement.ParentNode ;
					break ;
				}
			}
			// Still null here when the list has IDs but none of them equals userId.
			if ( userInfoXmlElement == null)
			{
				throw new UserNotFoundException(userId);
			}
			return userInfoXmlElement;
		}
		
		private void setupNamespaces ()
		{
			XmlNamespaceManager nsmgr = NamespaceManager;
			nsmgr.AddNamespace("usi", "http://www.talvitec.co.jp/2003/12/ssm/management/user/information");
			NamespaceManager = nsmgr;			
		}
	}
}
