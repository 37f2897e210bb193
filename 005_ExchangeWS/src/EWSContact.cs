using System;

namespace ExchangeWS
{
    /// <summary>
    /// One address row of a contact: its e-mail or fax address, with the contact's first e-mail as
    /// the notify address. AddressID identifies the row; it is new for every row, so it is unique
    /// within any list of rows.
    /// </summary>
    public class EWSContact
    {
        #region properties
        public string AddressID
        {
            get
            {
                return _AddressID;
            }
            set
            {
                _AddressID = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        public string CompanyName
        {
            get
            {
                return _CompanyName;
            }
            set
            {
                _CompanyName = value;
            }
        }

        public string AddressType
        {
            get
            {
                return _AddressType;
            }
            set
            {
                _AddressType = value;
            }
        }

        public string Address
        {
            get
            {
                return _Address;
            }
            set
            {
                _Address = value;
            }
        }

        public string NotifyAddress
        {
            get
            {
                return _NotifyAddress;
            }
            set
            {
                _NotifyAddress = value;
            }
        }
        #endregion properties

        #region fields
        private string _AddressID = Guid.NewGuid().ToString();
        private string _DisplayName = string.Empty;
        private string _CompanyName = string.Empty;
        private string _AddressType = string.Empty;
        private string _Address = string.Empty;
        private string _NotifyAddress = string.Empty;
        #endregion fields
    }
}
