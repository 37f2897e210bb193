/// <summary>
/// Carries one recipient's name, company, fax, email and notification email, plus a raw flag and an
/// address ID, as plain settable properties. The two filled constructors set every field in one
/// call, differing only in whether the address ID is given, and the empty constructor keeps the
/// field defaults.
/// </summary>
public class InboxMsg
{
	/// <summary>
	/// Stays 0 unless set through the property or the seven-argument constructor.
	/// </summary>
	private long addressID;
	public long AddressID
	{
		get { return addressID; }
		set { addressID = value; }
	}

	public string RecipientName
	{
		get { return this.recipientName; }
		set { this.recipientName = value; }
	}

	public string RecipientCompany
	{
		get { return this.recipientCompany; }
		set { this.recipientCompany = value; }
	}

	public string RecipientFax
	{
		get { return this.recipientFax; }
		set { this.recipientFax = value; }
	}

	public string RecipientEmail
	{
		get { return this.recipientEmail; }
		set { this.recipientEmail = value; }
	}

	public string RecipientNotifyEmail
	{
		get { return this.recipientNotifyEmail; }
		set { this.recipientNotifyEmail = value; }
	}

	private bool isRaw = false;

	public bool IsRaw
	{
		get { return isRaw; }
		set { isRaw = value; }
	}
	
	/// <summary>
	/// Strings start empty, but the constructors store their arguments as given, so a null argument
	/// replaces the empty default.
	/// </summary>
	private string recipientName=string.Empty;
	private string recipientCompany=string.Empty;
	private string recipientFax=string.Empty;
	private string recipientEmail=string.Empty;
	private string recipientNotifyEmail=string.Empty;

	public InboxMsg(string name, string company, string fax, string email,string notifyemail, bool israw)
	{
		this.isRaw = israw;
		this.recipientCompany = company;
		this.recipientEmail = email;
		this.recipientFax = fax;
		this.recipientNotifyEmail = notifyemail;
		this.recipientName = name;
	}

	public InboxMsg(string name, string company, string fax, string email, string notifyemail, bool israw,long addressID)
	{
		this.isRaw = israw;
		this.recipientCompany = company;
		this.recipientEmail = email;
		this.recipientFax = fax;
		this.recipientNotifyEmail = notifyemail;
		this.recipientName = name;
		this.AddressID = addressID;
	}

	public InboxMsg()
	{
	}
}
