namespace Common
{
	/// <summary>
	/// Element, attribute and namespace names here must match the device's management XML exactly,
	/// since queries compare them as plain strings.
	/// </summary>
	public class Constants
	{
		// Definition No.3-8 (Authentication agent realm collection object type name)
		public const string AUTHENTICATION_AGENT_REALM_COLLECTION_OBJECT_NAME = 
			"urn:talvitec:names:ssm:1.0:management:AuthenticationAgentRealmCollection";
		// Definition No.3-11 (Attribute indicating a total quantity attribute name)
		public const string COUNT = "Count";	
		// Definition No.3-12 (Attribute indicating the total number type name)
		public const string COUNT_TYPE = "nonNegativeInteger";	
		// Definition No.3-46 (Local name of object information element)
		public const string OBJECT_INFORMATION_LOCAL_NAME = "ObjectInformation";	
		// Definition No.3-47 (Local name of object element)
		public const string OBJECT_LOCAL_NAME = "Object";	
		// Definition No.3-48 (Local name of object list element)
		public const string OBJECT_LIST_LOCAL_NAME = "ObjectList";	
		// Definition No.3-49 (Local name of attribute information element)
		public const string ATTRIBUTE_INFORMATION_LOCAL_NAME = "AttributeInformation";	
		// Definition No.3-50 (Local name of attribute element)
		public const string ATTRIBUTE_LOCAL_NAME = "Attribute";	
		// Definition No.3-51 (Local name of attribute list element)
		public const string ATTRIBUTE_LIST_LOCAL_NAME = "AttributeList";	
		// Definition No.3-52 (Name attribute name)
		public const string NAME_ATTR_NAME = "name";	
		// Definition No.3-53 (Type attribute name)
		public const string TYPE_ATTR_NAME = "type";	
		// Definition No.3-54 (Identifier attribute name)
		public const string IDENTIFIER_ATTR_NAME = "identifier";	

		//Name space common to Multi Function Peripheral supplier for system administration-related software statuscConfigObject
		public const string STATUS_CONFIG_NAMESPACE	=	"http://www.talvitec.co.jp/2003/12/ssm/management/statusConfig";
		//Prefix common to Multi Function Peripheral supplier for system administration-related software statuscConfigObject
		public const string STATUS_CONFIG_PREFIX	=	"sc";
		
		//Multi Function Peripheral supplier for system administration-related software common name space to userInformationObject
		public const string USER_INFORMATION_NAMESPACE	=	"http://www.talvitec.co.jp/2003/12/ssm/management/user/information";
		//Prefix common to Multi Function Peripheral supplier for system administration-related software userInformationObject
		public const string USER_INFORMATION_PREFIX	=	"usi";

		//Multi Function Peripheral supplier for system administration-related software common name space to userInformation2Object
		public const string USER_INFORMATION2_NAMESPACE	=	"http://www.talvitec.co.jp/2005/4/ssm/management/user/information";
		//Prefix common to Multi Function Peripheral supplier for system administration-related software userInformation2Object
		public const string USER_INFORMATION2_PREFIX	=	"usi2";
	
	}
}
