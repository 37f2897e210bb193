/*
 * Reads contact folders and contacts from an Exchange server through its SOAP client and flattens
 * each contact into one entry per email or fax address. The constructor builds the service URL and
 * configures a single ExchangeServiceBinding that every request shares: credentials, the requested
 * server version header, and a process-wide certificate check. Public calls first resolve a folder
 * with GetFolder and FindFolder requests, either from a distinguished root, by a recursive name
 * search, or by walking subfolders whose folder class is IPF.Contact. FindItem then lists that
 * folder's items, and the item overload of GetContacts converts each contact. Any response whose
 * class is not Success becomes an exception carrying the server's trimmed message text.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Description;
using System.Xml.Serialization;
using System.ComponentModel;

using ExchangeWS.ExchangeWebService;

namespace ExchangeWS
{
    /// <summary>
    /// Inside namespace ExchangeWS this enum takes precedence over the imported
    /// ExchangeWebService.FolderType class, so a bare FolderType in EWS means this enum and not the
    /// schema type.
    /// </summary>
    enum FolderType
    {
        Public = 1,
        Contact = 2,
    }

    /// <summary>
    /// The member names become the AddressType text of each EWSContact through ToString, so
    /// renaming a member changes the output strings "email" and "fax".
    /// </summary>
    enum AddressType
    {
       email=1,
       fax=2,
    }
    /// <summary>
    /// Each instance holds one account's settings and one configured binding; every public method
    /// sends its own requests through that binding and keeps no results between calls.
    /// </summary>
    public class EWS
    {
        /// <summary>
        /// Static, so it is created once and reused by every instance; assigning it to
        /// ServicePointManager affects all HTTPS connections in the process, not only this binding.
        /// </summary>
        private static System.Net.Security.RemoteCertificateValidationCallback remoteCertificateValidationCallback;
        private string _Url = string.Empty;
        private string _Domain = string.Empty;
        private string _UserName = string.Empty;
        private string _Password = string.Empty;

        /// <summary>
        /// Created with the instance and configured once by BindExchangeWS; every GetFolder,
        /// FindFolder and FindItem request goes through it.
        /// </summary>
        private ExchangeServiceBinding binding = new ExchangeServiceBinding();
        /// <summary>
        /// Sent on every request as the RequestServerVersion SOAP header, because each binding
        /// method is marked with that header.
        /// </summary>
        private ExchangeVersionType _Version = ExchangeVersionType.Exchange2007_SP1;
        /// <summary>
        /// Written only by GetFolders when an exception ends its loop early.
        /// </summary>
        private string _ErrorInfo = string.Empty;


        /// <summary>
        /// The binding is fully configured before the constructor returns, so the public methods
        /// need no separate setup call.
        /// </summary>
        public EWS(string url, string domain, string username, string password)
        { 
            // Appends the service path and adds a slash only when one is missing: a base "X" and a
            // base "X/" both become "X/EWS/Exchange.asmx".
            _Url = string.Format("{0}{1}EWS/Exchange.asmx", url, url.EndsWith("/") ? "" : "/" );
            _Domain = domain;
            _UserName = username;
            _Password = password;

            BindExchangeWS();
        }

        #region binding

        private void BindExchangeWS()
        {
            binding.RequestServerVersionValue = new ExchangeWebService.RequestServerVersion();
            binding.RequestServerVersionValue.Version = _Version;

            binding.Url = _Url;
            // The domain is passed separately to NetworkCredential, so the user name should not
            // include it.
            binding.Credentials = new NetworkCredential(this._UserName, this._Password, this._Domain);

            // The delegate is built only on the first construction; later instances reassign the
            // same delegate to the global hook.
            if (remoteCertificateValidationCallback == null)
            {
                remoteCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(EWS.OnRemoteCertificateValidationCallback);
            }
            ServicePointManager.ServerCertificateValidationCallback = remoteCertificateValidationCallback;

        }


        #endregion

        #region methods

        /// <summary>
        /// connection test.
        /// </summary>
        public string TestConnection()
        {
            // An empty string means success; any failure returns the exception's message instead
            // of throwing.
            string result = string.Empty;
            try
            {
                // Fetching the contacts root is the cheapest request that exercises the URL,
                // credentials and certificate check together; the folder itself is discarded.
                GetFolder(FolderType.Contact);
            }
            catch (Exception e)
            {
                result = e.Message;
            }

            return result;
        }


        /// <summary>
        /// get all public contacts.
        /// </summary>
        /// <param name="showEmail">[true]return email contacts.</param>
        public List<EWSContact> GetPublicContacts(string folderName, bool showEmail)
        {
            List<EWSContact> contacts = new List<EWSContact>();
            // Searches the public folder tree recursively for a contact-class folder with exactly
            // this display name.
            EWSFolder folder = FindFolder(FolderType.Public, folderName);

            // When no folder matches, FindFolder returns an EWSFolder whose FolderID was never
            // assigned; a null or empty id is treated as not found and an empty list is returned.
            if (string.IsNullOrEmpty(folder.FolderID) == false)
            {
                contacts = GetContacts(folder.FolderID, showEmail);
            }
            return contacts;
        }

        /// <summary>
        /// get all user contact folders.
        /// </summary>
        public List<EWSFolder> GetUserCFolder()
        {
            // Returns the contacts root itself, followed by every nested folder of class
            // IPF.Contact, in depth-first order.
            return FindFolders(FolderType.Contact);
        }

        /// <summary>
        /// get contacts from specified folder.
        /// </summary>
        /// <param name="showEmail">[true]return email contacts.</param>
        public List<EWSContact> GetFolderContacts(string folderID, bool showEmail)
        {
            return GetContacts(folderID, showEmail);
        }

        /// <summary>
        /// Lists the items directly inside one folder and converts them; a failed response throws,
        /// and an empty folder yields an empty list.
        /// </summary>
        private List<EWSContact> GetContacts(string folderID,bool withEmail)
        {
            List<EWSContact> results = new List<EWSContact>();
            try
            {
                FolderIdType[] ids = new FolderIdType[1];
                ids[0] = new FolderIdType();
                // The id is the server's opaque folder id, as produced in EWSFolder.FolderID.
                ids[0].Id = folderID;

                FindItemType findItem = new FindItemType()
                {
                    ParentFolderIds = ids,
                    ItemShape = new ItemResponseShapeType()
                    {
                        BaseShape = DefaultShapeNamesType.AllProperties,
                    },
                    Traversal = ItemQueryTraversalType.Shallow,
                    SortOrder = new FieldOrderType[] 
                    {
                        new FieldOrderType()
                        {
                            // Items arrive sorted by contact display name ascending, so the output
                            // keeps that order, with each contact's email entries before its fax
                            // entries.
                            Item = new PathToUnindexedFieldType(){
                              FieldURI = UnindexedFieldURIType.contactsDisplayName,
                            },
                            Order = SortDirectionType.Ascending,
                        } 
                    },
                };

                FindItemResponseType rsp = binding.FindItem(findItem);
                // Only one folder id is sent, so only the first response message is read.
                FindItemResponseMessageType rspMessage = rsp.ResponseMessages.Items[0] as FindItemResponseMessageType;
                if (rspMessage.ResponseClass == ResponseClassType.Success)
                {
                    // The TotalItemsInView check comes before the cast, so an empty view is never
                    // read as an item array.
                    if (rspMessage.RootFolder.TotalItemsInView > 0)
                    {
                        results = GetContacts((rspMessage.RootFolder.Item as ArrayOfRealItemsType).Items, withEmail);
                    }
                }
                else
                {
                    throw new Exception(rspMessage.MessageText.Trim());
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return results;
        }

        /// <summary>
        /// Expands each contact into several entries. A contact with emails E1 and E2, a
        /// BusinessFax F and a MobilePhone M, with withEmail true, yields E1, E2 and F, each with
        /// NotifyAddress E1; with withEmail false it yields only F. M never produces an entry.
        /// </summary>
        private List<EWSContact> GetContacts(ItemType[] items, bool withEmail)
        {
            List<EWSContact> results = new List<EWSContact>();

            foreach (ItemType item in items)
            {
                // Items that are not contacts, such as distribution lists returned as plain items,
                // are skipped.
                if (item is ContactItemType)
                {
                    ContactItemType contact = item as ContactItemType;

                    string disaplyName = string.Empty;
                    string companyName = string.Empty;
                    string mainEmail=string.Empty;

                    // Missing names become empty strings, so every entry for this contact carries
                    // non-null, trimmed text.
                    if (string.IsNullOrEmpty(contact.DisplayName) == false)
                    { disaplyName = contact.DisplayName.Trim(); }

                    if (string.IsNullOrEmpty(contact.CompanyName) == false)
                    { companyName = contact.CompanyName.Trim(); }

     
                    if (contact.EmailAddresses != null && contact.EmailAddresses.Length > 0)
                    {
                        foreach (EmailAddressDictionaryEntryType email in contact.EmailAddresses)
                        {
                            string key = email.Key.ToString();
                            if (email.Value != null)
                            {
                                // The first non-null email, in the server's entry order, becomes
                                // the contact's main email and is used as NotifyAddress for every
                                // later entry.
                                if (string.IsNullOrEmpty(mainEmail))
                                {
                                    mainEmail = email.Value.Trim();
                                }

                                // With withEmail false the loop still runs, so that mainEmail is
                                // set for the fax entries below.
                                if (withEmail)
                                {
                                    EWSContact mailContact = new EWSContact();
                                    mailContact.DisplayName = disaplyName;
                                    mailContact.CompanyName = companyName;
                                    mailContact.AddressType = AddressType.email.ToString();
                                    mailContact.Address = email.Value.Trim();
                                    mailContact.NotifyAddress = mainEmail;

                                    results.Add(mailContact);
                                }
                            }
                        }
                    }

                    // Phone numbers are read after emails, so mainEmail is already final when fax
                    // entries copy it; a contact with no email gives fax entries an empty
                    // NotifyAddress.
                    if (contact.PhoneNumbers != null && contact.PhoneNumbers.Length > 0)
                    {
                        foreach (PhoneNumberDictionaryEntryType number in contact.PhoneNumbers)
                        {
                            string key = number.Key.ToString();
                            if (number.Value != null)
                            {
                                EWSContact phoneCon  = new EWSContact();
                                phoneCon.DisplayName = disaplyName;
                                phoneCon.CompanyName = companyName;

                                // The key name decides the type: BusinessFax, HomeFax and OtherFax
                                // contain "fax" and are kept; every other phone key is dropped.
                                if(key.ToLower().Contains("fax"))
                                {
                                    phoneCon.AddressType = AddressType.fax.ToString();
                                    phoneCon.Address = number.Value.Trim();
                                    phoneCon.NotifyAddress = mainEmail;
                                    results.Add(phoneCon);
                                }
                                
                                             
                            }
                        }
                    }
 
                }
            }

            return results;
        }


        /// <summary>
        /// Returns an EWSFolder for the first match or, when nothing matches, a new EWSFolder with
        /// no fields set.
        /// </summary>
        private EWSFolder FindFolder(FolderType folderType,string folderName)
        {
            EWSFolder folder = new EWSFolder();
            try
            {
                // Resolves the distinguished root to get a real FolderIdType, which the name
                // search then uses as its starting parent.
                BaseFolderType parentType = GetFolder(folderType);
                // Restricts every level of the search to folders of class IPF.Contact.
                IsEqualToType set = new IsEqualToType()
                {
                    Item = new PathToUnindexedFieldType()
                    {
                        FieldURI = UnindexedFieldURIType.folderFolderClass,
                    },
                    FieldURIOrConstant = new FieldURIOrConstantType()
                    {
                        Item = new ConstantValueType()
                        {
                            Value = "IPF.Contact"
                        }
                    }
                };

                BaseFolderType type = GetFolderByName(parentType.FolderId, set, folderName); ;
                
                if (type != null)
                {
                    folder = GetFolder(type);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return folder;
        }

        /// <summary>
        /// Issues a GetFolder request for the contacts root or the public folders root and returns
        /// the first folder in the first response message.
        /// </summary>
        private BaseFolderType GetFolder(FolderType folderType)
        {
            BaseFolderType result = null;

            GetFolderType folder = new GetFolderType()
            {
                FolderShape = new FolderResponseShapeType()
                {
                    BaseShape = DefaultShapeNamesType.AllProperties,
                },
            };

            DistinguishedFolderIdType contact = new DistinguishedFolderIdType();
            // Any other value leaves Id at its default, which is contacts, the first member of
            // DistinguishedFolderIdNameType.
            if (folderType == FolderType.Contact)
            {
                contact.Id = DistinguishedFolderIdNameType.contacts;
            }
            else if (folderType == FolderType.Public)
            {
                contact.Id = DistinguishedFolderIdNameType.publicfoldersroot;
            }

            folder.FolderIds = new BaseFolderIdType[] { contact };
            GetFolderResponseType rsp = binding.GetFolder(folder);
            FolderInfoResponseMessageType rspMessage = (FolderInfoResponseMessageType)rsp.ResponseMessages.Items[0];
            if (rspMessage.ResponseClass == ResponseClassType.Success)
            {
                result = ((FolderInfoResponseMessageType)rsp.ResponseMessages.Items[0]).Folders[0];
            }
            else
            {
                // A non-success response becomes an exception with the server's message, which
                // TestConnection reports as its result.
                throw new Exception(rspMessage.MessageText.Trim());
            }

            return result;
        }

        /// <summary>
        /// Depth-first search. It first asks for direct children matching both class and name; if
        /// there are none, it lists the contact-class children and recurses into each in turn. For
        /// example, if the name exists only under the second child C2, the C1 subtree is searched
        /// fully and returns null before C2 is tried.
        /// </summary>
        private BaseFolderType GetFolderByName(FolderIdType parent, SearchExpressionType set, string folderName)
        {
            BaseFolderType result = null;

            try
            {
                IsEqualToType subSet = new IsEqualToType()
                {
                    FieldURIOrConstant = new FieldURIOrConstantType()
                    {
                        Item = new ConstantValueType()
                        {
                            Value = folderName
                        },
                    },
                    Item = new PathToUnindexedFieldType()
                    {
                        FieldURI = UnindexedFieldURIType.folderDisplayName,
                    },
                };

                // Combines the class filter with the name filter, so a non-contact folder with the
                // same name never matches.
                AndType and = new AndType()
                {
                    Items = new SearchExpressionType[]
                    {
                        set,subSet
                    }
                };

                BaseFolderType[] subFolders = GetBaseFolderTypes(parent, and);
                if (subFolders != null)
                {
                    // When several siblings share the name, the first one the server returns is
                    // taken.
                    result = subFolders[0] as BaseFolderType;
                }
                else
                {
                    // Descends only through contact-class folders, so a match below a folder of
                    // another class is never found.
                    subFolders = GetBaseFolderTypes(parent, set);
                    if (subFolders != null)
                    {
                        for (int i = 0; i < subFolders.Length; i++)
                        {
                            result = GetFolderByName(subFolders[i].FolderId, set, folderName);
                            if (result != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Returns the parent's direct children that match the restriction, or null when there are
        /// none, so callers test for null instead of an empty array.
        /// </summary>
        private BaseFolderType[] GetBaseFolderTypes(BaseFolderIdType parent, SearchExpressionType set)
        {
            BaseFolderType[] result = null;
            try
            {

                FindFolderType findFolder = GetFindFolderType(parent, set, FolderQueryTraversalType.Shallow);
                FindFolderResponseType rsp = binding.FindFolder(findFolder);
                FindFolderResponseMessageType rspMessage = rsp.ResponseMessages.Items[0] as FindFolderResponseMessageType;

                if (rspMessage.ResponseClass == ResponseClassType.Success)
                {
                    // A zero-length result is converted to null here.
                    if (rspMessage.RootFolder.Folders.Length > 0)
                    {
                        result = rspMessage.RootFolder.Folders;
                    }
                }
                else
                {
                    throw new Exception(rspMessage.MessageText.Trim());
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Builds a FindFolder request for one parent with all properties; the traversal is passed
        /// in, and only Shallow exists in this schema.
        /// </summary>
        private FindFolderType GetFindFolderType(BaseFolderIdType parent, SearchExpressionType set, FolderQueryTraversalType traversal)
        {
            FindFolderType folderType = new FindFolderType()
            {
                FolderShape = new FolderResponseShapeType()
                {
                    BaseShape = DefaultShapeNamesType.AllProperties,
                },

                ParentFolderIds = new BaseFolderIdType[] { parent },
                Traversal = traversal,
            };

            // A null expression sends the request with no restriction, so every child folder is
            // returned.
            if (set != null)
            {
                folderType.Restriction = new RestrictionType()
                {
                    Item = set,
                };
            }

            return folderType;
        }


        /// <summary>
        /// Collects contact-class folders under a distinguished root; for Contact the root itself
        /// is added first.
        /// </summary>
        private List<EWSFolder> FindFolders(FolderType folderType)
        {
            List<EWSFolder> folders = new List<EWSFolder>();
            try
            {
                PathToUnindexedFieldType field = new PathToUnindexedFieldType()
                {
                    FieldURI = UnindexedFieldURIType.folderFolderClass,
                };

                IsEqualToType set = new IsEqualToType()
                {
                    Item = field,
                    FieldURIOrConstant = new FieldURIOrConstantType()
                    {
                        Item = new ConstantValueType()
                        {
                            Value = "IPF.Contact",
                        }
                    }
                };

                DistinguishedFolderIdType distinFolder = new DistinguishedFolderIdType();

                switch (folderType)
                {
                    case FolderType.Contact:
                        distinFolder.Id = DistinguishedFolderIdNameType.contacts;
                        // The root is fetched as a folder so that its own id, name and parent id
                        // appear in the list ahead of its subfolders.
                        BaseFolderType bft = GetFolder(folderType);  
                        if (bft != null)
                        {
                            folders.Add(GetFolder(bft));
                        }
                        break;
                    case FolderType.Public:
                        // For Public the root itself is not added; only the contact-class folders
                        // beneath it are listed.
                        distinFolder.Id = DistinguishedFolderIdNameType.publicfoldersroot;
                        break;
                }

                // A DistinguishedFolderIdType can serve directly as the FindFolder parent, so no
                // GetFolder round trip is needed here.
                BaseFolderType[] subFolders= GetBaseFolderTypes(distinFolder, set);
                if(subFolders != null)
                {
                    folders.AddRange(GetFolders(subFolders, set));
                }
     
            }
            catch (Exception e)
            {
                throw e;
            }

            return folders;
        }

        /// <summary>
        /// Flattens a list of folders together with each one's descendants in pre-order. Unlike
        /// GetChildFolders, it catches failures, so a server error returns the folders gathered so
        /// far.
        /// </summary>
        private List<EWSFolder> GetFolders(BaseFolderType[] folders, SearchExpressionType set)
        {
            List<EWSFolder> results = new List<EWSFolder>();
            try
            {
                for (int i = 0; i < folders.Length; i++)
                {
                    BaseFolderType temp = folders[i];
                    if (temp != null)
                    {
                        results.Add(GetFolder(temp));

                        // ChildFolderCount skips a request for leaf folders. The count includes
                        // children of any class, so a folder whose only children are non-contact
                        // folders still triggers one request that returns null.
                        if (temp.ChildFolderCount > 0)
                        {
                            List<EWSFolder> tList = GetChildFolders(temp.FolderId, set);
                            if (tList.Count > 0)
                            {
                                results.AddRange(tList);
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // The exception is not rethrown; only its message is kept, and the partial list is
                // returned.
                _ErrorInfo = e.Message;
            }

            return results;
        }

        /// <summary>
        /// Copies the id, parent id and display name into the program's own folder object; the id
        /// strings are the server's opaque identifiers.
        /// </summary>
        private EWSFolder GetFolder(BaseFolderType folder)
        {
            EWSFolder newFolder = new EWSFolder();
            newFolder.DisplayName = folder.DisplayName;
            newFolder.FolderID = folder.FolderId.Id.ToString();
            newFolder.ParentFolderID = folder.ParentFolderId.Id.ToString();

            return newFolder;
        }

        /// <summary>
        /// Recursive pre-order walk. Each folder is followed immediately by all of its
        /// contact-class descendants, and any failure propagates to the caller.
        /// </summary>
        private List<EWSFolder> GetChildFolders(BaseFolderIdType parent, SearchExpressionType set)
        {
            List<EWSFolder> results = new List<EWSFolder>();
            try
            {
                BaseFolderType[] subFolders = GetBaseFolderTypes(parent, set);
                if (subFolders != null)
                {
                    foreach (BaseFolderType temp in subFolders)
                    {
                        if (temp != null)
                        {
                            results.Add(GetFolder(temp));

                            // Recurses only when the server reports children, which limits the
                            // requests to one per non-leaf folder.
                            if (temp.ChildFolderCount > 0)
                            {
                                List<EWSFolder> tList = GetChildFolders(temp.FolderId, set);
                                if (tList.Count > 0)
                                {
                                    results.AddRange(tList);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return results;
        } 


        /// <summary>
        /// Validation hook installed process-wide by BindExchangeWS.
        /// </summary>
        private static bool OnRemoteCertificateValidationCallback(
            Object obj,
            System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors errors)
        {
            // A certificate is accepted only when the runtime reports no policy errors; a name
            // mismatch, an untrusted chain or a missing certificate rejects the connection.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        #endregion


    }


}
