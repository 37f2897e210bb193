using System;
using System.Collections.Generic;
using System.Xml;
using System.Management;
using System.Web.Services.Protocols;
using UserInformationStub;

namespace UserInformation
{
	// <summary>
	//  XML データエージェントのクラスです
	// </summary>
	public class UserInformationXMLDataAgent : Common.XMLDataAgent
	{		
		// <summary>
		//  コンストラクタです
		// </summary>
		// <param name="element">インスタンス</param>
		public UserInformationXMLDataAgent(XmlElement element) : base(element)
		{
			// 処理なし
		}

		// <summary>
		//  評価を行います
		// </summary>
		// <param name="xpathExp">XPATH文字列</param>
		// <returns>オブジェクト</returns>
		public object[] Evaluate(String xpathExp)
		{
			base.NamespaceManager = setupNamespace(base.NamespaceManager);
			return base.Evaluate(xpathExp);
		}

		// <summary>
		//  Namespaceの設定を行います
		// </summary>
		// <param name="manager">XmlNamespaceManager</param>
		// <returns>XmlNamespaceManager型</returns>
		private XmlNamespaceManager setupNamespace(XmlNamespaceManager manager) 
		{
			XmlNamespaceManager rmanager = manager;
			rmanager.AddNamespace("usi", "http://www.talvitec.co.jp/2003/12/ssm/management/user/information");
			rmanager.AddNamespace("usi2",
				"http://www.talvitec.co.jp/2005/4/ssm/management/user/information");
			return rmanager;
		}

		// <summary>
		//  XML文書から単一のノードを取得(文字列)する
		// </summary>
		// <param name="xpathExp">XPATH文字列</param>
		// <returns>文字列</returns>
		protected String getSingleNodeValue(String xpathExp) 
		{
			String nodeValue = null;
			Object[] listObject = Evaluate(xpathExp);
			if (!(listObject == null || listObject.Length < 1))
			{
				XmlElement element = (XmlElement) listObject[0];
				element = (XmlElement) listObject[0];
				nodeValue = element.InnerText;
			}
			return nodeValue;
		}

		// <summary>
		//  XML文書から単一のノードを取得(XMLElement)する
		// </summary>
		// <param name="xpathExp">XPATH文字列</param>
		// <returns>XmlElement型</returns>
		protected XmlElement getSingleNode(String xpathExp) 
		{
			XmlElement element = null;
			Object[] listObject = Evaluate(xpathExp);
			if (!(listObject == null || listObject.Length < 1))
			{
				element = (XmlElement) listObject[0];
			}
			return element;
		}
	}

	public class Counter : UserInformationXMLDataAgent
	{

		private const String nameXpathExp = "usi2:Name";
		private const String descriptionXpathExp = "usi2:Description";
		private const String currentXpathExp = "usi2:Current";
		private const String limitXpathExp = "usi2:Limit";
		private const String serviceXpathExp = "usi2:Service";
		private const String type = "type";
		private const String colormode = "colormode";
		private const String identifier = "identifier";

		private XmlElement counterElement;
		private UserInformationStub.Counter typeCounter = null;

		public Counter(XmlElement element) : base(element)
		{
			counterElement = element;
		}

		public UserInformationStub.Counter TypedCounter 
		{
			get
			{
				typeCounter = new UserInformationStub.Counter();
				typeCounter.identifier = counterElement.GetAttribute(identifier);
				typeCounter.Name = getName();
				typeCounter.Description = getDescription();
				typeCounter.Current = getCurrent();
				typeCounter.Limit = getLimit();
				typeCounter.Service = getService();
				return typeCounter;
			}
		}

		private UserInformationStub.Service getService()
		{
			XmlElement serviceElement = getSingleNode(serviceXpathExp);
			
			UserInformationStub.Service service = new UserInformationStub.Service();
			service.type = getServiceTypeEnum(serviceElement.GetAttribute(type));
			
			// 必須項目未結果対策
			service.typeSpecified = true;
			service.colormode = getColorModeType(serviceElement.GetAttribute(colormode));
			
			// 必須項目未結果対策
			service.colormodeSpecified = true;
			return service;
		}

		private UserInformationStub.ColorModeTypeEnum getColorModeType(String colorModeType)
		{
			UserInformationStub.ColorModeTypeEnum colormode = UserInformationStub.ColorModeTypeEnum.color;
			if(UserInformationStub.ColorModeTypeEnum.color.ToString().Equals(colorModeType))
			{
				colormode = UserInformationStub.ColorModeTypeEnum.color;
			} 
			else if(UserInformationStub.ColorModeTypeEnum.monochrome.ToString().Equals(colorModeType))
			{
				colormode = UserInformationStub.ColorModeTypeEnum.monochrome;
			}
			else
			{
				throw new UserInformationException("Invalid value is set to the color mode.");
			}
			return colormode;
		}

		private UserInformationStub.ServiceTypeEnum getServiceTypeEnum(String serviceType)
		{
			UserInformationStub.ServiceTypeEnum serviceTypeEnum = UserInformationStub.ServiceTypeEnum.copy;
			if(UserInformationStub.ServiceTypeEnum.copy.ToString().Equals(serviceType))
			{
				serviceTypeEnum = UserInformationStub.ServiceTypeEnum.copy;
			} 
			else if(UserInformationStub.ServiceTypeEnum.fax.ToString().Equals(serviceType))
			{
				serviceTypeEnum = UserInformationStub.ServiceTypeEnum.fax;
			}
			else if(UserInformationStub.ServiceTypeEnum.ifax.ToString().Equals(serviceType)) 
			{
				serviceTypeEnum = UserInformationStub.ServiceTypeEnum.ifax;
			}
			else if(UserInformationStub.ServiceTypeEnum.print.ToString().Equals(serviceType)) 
			{
				serviceTypeEnum = UserInformationStub.ServiceTypeEnum.print;
			}
			else if(UserInformationStub.ServiceTypeEnum.scan.ToString().Equals(serviceType))
			{
				serviceTypeEnum = UserInformationStub.ServiceTypeEnum.scan;
			}
			else
			{
				throw new UserInformationException("Invalid value is set to the service type.");
			}

			return serviceTypeEnum;
        }

		private String getName()
		{
			return getSingleNodeValue(nameXpathExp);
		}

		private String getDescription()
		{
			return getSingleNodeValue(descriptionXpathExp);
		}

		private String getCurrent()
		{
			return getSingleNodeValue(currentXpathExp);
		}

		private String getLimit()
		{
			return getSingleNodeValue(limitXpathExp);
		}
	}

	public class UserInformationException : System.Exception
	{
		/// <param name="e">Exception</param>
		public UserInformationException(System.Exception e) : base(e.Message, e)
		{
			// 処理なし
		}

		/// <param name="message">エラーメッセージ</param>
		public UserInformationException(String message) : base(message)
		{
			// 処理なし
		}
	}

	public class GetUserInformation
	{
		// ***************
		// インスタンス変数
		// ***************
		private UserInformationStub.GetUserInformation typeGetUserInformation;
		private String[] userIds = null;

		/// <param name="typeGetUserInformation">typeGetUserInfo</param>
		public GetUserInformation(UserInformationStub.GetUserInformation typeGetUserInformation)
		{
			this.typeGetUserInformation = typeGetUserInformation;
		}

		/// <returns>String</returns>
		public String[] UserIds
		{
			get
			{
				if (userIds == null) 
				{
					// Items holds user IDs and Scope elements; only the IDs are taken.
					List<String> ids = new List<String>();
					for (int i = 0; i < typeGetUserInformation.Items.Length; i++) 
					{
						if (typeGetUserInformation.Items[i] is String)
						{
							ids.Add((String) typeGetUserInformation.Items[i]);
						}
					}
					userIds = ids.ToArray();
				}
				return userIds;
			}
		}
	}

	public class UserInformationManager
	{
		// ***************
		// インスタンス変数
		// ***************
		AuthenticationAgent.UserInfoManager userInforManager;

		public UserInformationManager()
		{
			userInforManager = new AuthenticationAgent.UserInfoManager();
		}

		/// <param name="getUserInformation">getUserInformation</param>
		public UserInformation[] getUserInformation(GetUserInformation getUserInformation)
		{
			List<UserInformation> userInformationList = new List<UserInformation>();
			try
			{
				foreach (string id in getUserInformation.UserIds)
				{
					userInformationList.Add(
						new UserInformation(userInforManager.getUserInformation(id)));
				}
			}
			catch (AuthenticationAgent.UserNotFoundException e)
			{
				throw new UserNotFoundException(e);
			}

			return userInformationList.ToArray();
		}
	}

	public class UserInformation : UserInformationXMLDataAgent
	{
		// ********************
		// ユーザ情報XpathExp
		// ********************
		private const String userIdXpathExp = 
				"usi:UserID";
		private const String authorizedRightXpathExp = 
				"usi2:AuthorizedRight";
		private const String userNameForPoolServiceXpathExp = 
				"usi:UserNameForPoolService";
		private const String mailAddressXpathExp = 
				"usi:MailAddress";

		// ************************
		// インスタンスフィールド
		// ************************
		private XmlElement userInformationElement = null;
		private UserInformationStub.UserInformation userInformation = null;

		public UserInformation(XmlElement userInformationElement) : base(userInformationElement)
		{
			this.userInformationElement = userInformationElement;
		}

		public UserInformationStub.UserInformation TypedUserInformation
		{
			get
			{
				userInformation = new UserInformationStub.UserInformation();
				
				// 値の取得
				userInformation.Item = getSingleNodeValue(userIdXpathExp);
				
				XmlElement authorizedRightElement = getSingleNode(authorizedRightXpathExp);
				if(authorizedRightElement != null)
				{
					AuthorizedRight rightForUser = new AuthorizedRight(authorizedRightElement);
					userInformation.AuthorizedRight = rightForUser.TypedAuthorizedRight;
				}
				
				userInformation.UserNameForPoolService = getSingleNodeValue(userNameForPoolServiceXpathExp);

				userInformation.MailAddress = getSingleNodeValue(mailAddressXpathExp);
				
				return userInformation;
			}
		}
	}
}

namespace UserInformationStub 
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2003/12/ssm/management/user/information")]
	[System.SerializableAttribute()]
	public class GetUserInformation 
	{
		
		// ***************
		// インスタンス変数
		// ***************
		private object[] itemsField;
		
		private SpecialUserIDEnum[] specialUserIDField;
		
		private string contextField;
			
		private GetUserInformationRespond respondField;
		
		[System.Xml.Serialization.XmlElementAttribute("Scope", typeof(Scope))]
		[System.Xml.Serialization.XmlElementAttribute("UserID", typeof(string))]
		public object[] Items {
			get {
				return this.itemsField;
			}
			set {
				this.itemsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("SpecialUserID")]
		public SpecialUserIDEnum[] SpecialUserID {
			get {
				return this.specialUserIDField;
			}
			set {
				this.specialUserIDField = value;
			}
		}
		
		public string Context {
			get {
				return this.contextField;
			}
			set {
				this.contextField = value;
			}
		}
	
		public GetUserInformationRespond Respond {
			get {
				return this.respondField;
			}
			set {
				this.respondField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2003/12/ssm/management")]
	[System.SerializableAttribute()]
	public class Scope 
	{
		
		private string fromField;
		
		private string toField;
		
		private string countField;
			
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string from {
			get {
				return this.fromField;
			}
			set {
				this.fromField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string to {
			get {
				return this.toField;
			}
			set {
				this.toField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
		public string count {
			get {
				return this.countField;
			}
			set {
				this.countField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2005/4/ssm/management/user/information")]
	[System.SerializableAttribute()]
	public class Counter 
	{
		private string nameField;
		
		private string descriptionField;
		
		private string currentField;
		
		private string limitField;
		
		private Service serviceField;
		
		private string identifierField;

		public string Name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}

		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}

		public string Current {
			get {
				return this.currentField;
			}
			set {
				this.currentField = value;
			}
		}
			
		public string Limit {
			get {
				return this.limitField;
			}
			set {
				this.limitField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("Service")]
		public Service Service {
			get {
				return this.serviceField;
			}
			set {
				this.serviceField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string identifier {
			get {
				return this.identifierField;
			}
			set {
				this.identifierField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2005/4/ssm/management/user/information")]
	[System.SerializableAttribute()]
	public class Service 
	{
		
		private System.Xml.XmlElement[] anyField;
		
		private ServiceTypeEnum typeField;
		
		private bool typeFieldSpecified;
		
		private ColorModeTypeEnum colormodeField;
		
		private bool colormodeFieldSpecified;
		
		private decimal unitField;
		
		public Service() {
			this.unitField = new decimal(1);
		}

		[System.Xml.Serialization.XmlAnyElementAttribute()]
		public System.Xml.XmlElement[] Any {
			get {
				return this.anyField;
			}
			set {
				this.anyField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ServiceTypeEnum type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool typeSpecified {
			get {
				return this.typeFieldSpecified;
			}
			set {
				this.typeFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ColorModeTypeEnum colormode {
			get {
				return this.colormodeField;
			}
			set {
				this.colormodeField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool colormodeSpecified {
			get {
				return this.colormodeFieldSpecified;
			}
			set {
				this.colormodeFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(typeof(decimal), "1")]
		public decimal unit {
			get {
				return this.unitField;
			}
			set {
				this.unitField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2005/4/ssm/management/user/information")]
	public enum ServiceTypeEnum {
		
		copy,
		
		print,
		
		fax,
		
		ifax,
		
		scan,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2005/4/ssm/management/user/information")]
	public enum ColorModeTypeEnum {
		
		color,
		
		monochrome,
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2005/4/ssm/management/user/information")]
	[System.SerializableAttribute()]
	public class UnitType 
	{

		private System.Xml.XmlElement[] anyField;
		
		private string typeField;
		
		private bool typeFieldSpecified;

		[System.Xml.Serialization.XmlAnyElementAttribute()]
		public System.Xml.XmlElement[] Any {
			get {
				return this.anyField;
			}
			set {
				this.anyField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool typeSpecified {
			get {
				return this.typeFieldSpecified;
			}
			set {
				this.typeFieldSpecified = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2005/4/ssm/management/user/information")]
	[System.SerializableAttribute()]
	public class AuthorizedRight 
	{
		
		private UnitType unitTypeField;
		
		private Counter[] counterField;
		
		public UnitType UnitType {
			get {
				return this.unitTypeField;
			}
			set {
				this.unitTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("Counter")]
		public Counter[] Counter {
			get {
				return this.counterField;
			}
			set {
				this.counterField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2003/12/ssm/management/user/information")]
	[System.SerializableAttribute()]
	public class UserInformation 
	{
		
		private object itemField;
		
		private AuthorizedRight authorizedRightField;
		
		private string userNameForPoolServiceField;
		
		private string mailAddressField;
		
		[System.Xml.Serialization.XmlElementAttribute("UserID", typeof(string))]
		[System.Xml.Serialization.XmlElementAttribute("SpecialUserID", typeof(SpecialUserIDEnum))]
		public object Item {
			get {
				return this.itemField;
			}
			set {
				this.itemField = value;
			}
		}

		public AuthorizedRight AuthorizedRight {
			get {
				return this.authorizedRightField;
			}
			set {
				this.authorizedRightField = value;
			}
		}
		
		public string UserNameForPoolService {
			get {
				return this.userNameForPoolServiceField;
			}
			set {
				this.userNameForPoolServiceField = value;
			}
		}
		
		public string MailAddress {
			get {
				return this.mailAddressField;
			}
			set {
				this.mailAddressField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2003/12/ssm/management/user/information")]
	[System.SerializableAttribute()]
	public class GetUserInformationResponse 
	{
		private UserInformation[] userInformationField;
		
		private string contextField;
		
		[System.Xml.Serialization.XmlElementAttribute("UserInformation")]
		public UserInformation[] UserInformation {
			get {
				return this.userInformationField;
			}
			set {
				this.userInformationField = value;
			}
		}
		
		public string Context {
			get {
				return this.contextField;
			}
			set {
				this.contextField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2003/12/ssm/management/user/information")]
	[System.SerializableAttribute()]
	public class GetUserInformationRespond 
	{
		
		private object authorizedRightField;
		
		private object userNameForPoolServiceField;
		
		private object mailAddressField;
		
		public object AuthorizedRight {
			get {
				return this.authorizedRightField;
			}
			set {
				this.authorizedRightField = value;
			}
		}

		public object UserNameForPoolService {
			get {
				return this.userNameForPoolServiceField;
			}
			set {
				this.userNameForPoolServiceField = value;
			}
		}
		
		public object MailAddress {
			get {
				return this.mailAddressField;
			}
			set {
				this.mailAddressField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2003/12/ssm/management/user/information")]
	public enum SpecialUserIDEnum {
		
		noAccountUser,
		
		reportList,
		
		relayBroadcast,
			
		[System.Xml.Serialization.XmlEnumAttribute("e-mailToFAX")]
		emailToFAX,
		
		faxAutoReceive,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Web.Services.WebServiceBindingAttribute(Name="UserInformationServiceSOAPBinding", Namespace="http://www.talvitec.co.jp/2003/12/ssm/management/user/information")]
	public interface IUserInformationServiceSOAPBinding {
		
		// <param name="GetUserInformation">GetUserInformation</param>
		// <returns>GetUserInformationResponse</returns>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.talvitec.co.jp/2003/12/ssm/management/user/information#GetUserInformation" +
			"", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("GetUserInformationResponse", Namespace="http://www.talvitec.co.jp/2003/12/ssm/management/user/information")]
		[System.Web.Services.WebMethodAttribute()]
		GetUserInformationResponse GetUserInfomation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.talvitec.co.jp/2003/12/ssm/management/user/information")] GetUserInformation GetUserInformation);
	}
}

namespace UserInformation
{
	public class UserNotFoundException : UserInformationException
	{

		private Exception e;

		/// <param name="e">Exception</param>
		public UserNotFoundException(Exception e) : base(e)
		{
			this.e = e;
		}

		/// <returns>SoapException</returns>
		public SoapException UserNotFoundSoapException
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				XmlElement detail = doc.CreateElement("env", "detail", "http://www.w3.org/2003/05/soap-envelope");
				XmlElement subCode = doc.CreateElement("env", "SubCode", "http://www.w3.org/2003/05/soap-envelope");
				XmlElement value = doc.CreateElement("env", "Value", "http://www.w3.org/2003/05/soap-envelope");
				value.InnerText = @"flt:UnauthorizedUser";
				XmlElement role = doc.CreateElement("env", "Role", "http://www.w3.org/2003/05/soap-envelope");
				role.InnerText = @"http://www.w3.org/2003/05/soap-envelope/role/ultimateReceiver";
				XmlElement unautorizedReason = doc.CreateElement("flt", "UnauthorizedReason", 
					"http://www.talvitec.co.jp/2003/12/ssm/management/fault");
				unautorizedReason.InnerText = @"UserUnknown";
				subCode.AppendChild(value);
				detail.AppendChild(subCode);
				detail.AppendChild(role);
				detail.AppendChild(unautorizedReason);
				SoapFaultSubCode soapf = new SoapFaultSubCode(
					new XmlQualifiedName("UnauthorizedUser", 
					"http://www.talvitec.co.jp/2003/12/ssm/management/fault"));
				
				return new SoapException(e.Message, 
					System.Web.Services.Protocols.SoapException.ClientFaultCode, 
					"http://" + getIpAddress() + 
					"/AuthenticationAgentService/ssm/Management/UserInformation.asmx",
					"http://www.w3.org/2003/05/soap-envelope/role/ultimateReceiver", detail, soapf, e);
			}
		}

		/// <returns>String</returns>
		private String getIpAddress()
		{
			string ipAddress = "";
			ManagementScope scopet = new ManagementScope(@"root\cimv2");
			scopet.Connect();
			ObjectQuery queryt = new ObjectQuery("Select IPAddress from Win32_NetworkAdapterConfiguration where IPEnabled=TRUE");
			using (ManagementObjectSearcher searcht = new ManagementObjectSearcher(scopet, queryt))
			using (ManagementObjectCollection mocollect = searcht.Get())
			{
				foreach (ManagementObject mo in mocollect)
				{
					using (mo)
					{
						ipAddress = ((string[])mo.Properties["IPAddress"].Value)[0];
					}
					break;
				}
			}
			return ipAddress;
		}
	}

	public class AuthorizedRight : UserInformationXMLDataAgent
	{
		// ********************
		// ユーザ情報XpathExp
		// ********************
		private const string userTypeXpathExp = 
				"usi2:UnitType";
		private const string counterXpathExp = 
				"usi2:Counter";
		private const String type = "type";
		
		// ****************
		// インスタンス変数
		// ****************
		private XmlElement authorizedRightElement;
		private UserInformationStub.AuthorizedRight typeAuthorizedRight = null;

		public AuthorizedRight(XmlElement authorizedRightElement) : base(authorizedRightElement)
		{
			this.authorizedRightElement = authorizedRightElement;
		}

		public UserInformationStub.AuthorizedRight TypedAuthorizedRight 
		{
			get
			{
				typeAuthorizedRight = new UserInformationStub.AuthorizedRight();

				XmlElement unitTypeElement = getSingleNode(userTypeXpathExp);

				UserInformationStub.UnitType uniType = new UserInformationStub.UnitType();
				uniType.type = unitTypeElement.GetAttribute(type);
				
				// 必須項目未結果対策
				uniType.typeSpecified = true;

				typeAuthorizedRight.UnitType = uniType;
				
				Object[] nodes = Evaluate(counterXpathExp);
				UserInformationStub.Counter[] counters = new UserInformationStub.Counter[nodes.Length];
				for(int i = 0; i < nodes.Length; i++) 
				{
					counters[i] = new Counter((XmlElement) nodes[i]).TypedCounter;
				}

				typeAuthorizedRight.Counter = counters;
				
				return typeAuthorizedRight;
			}
		}
	}
}
