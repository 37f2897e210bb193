/*
 * Holds one folder's display name, its own identifier and its parent's identifier as get/set
 * string properties, with no validation or lookup.
 */
using System.Web;
using System.Xml.Serialization;

namespace ExchangeWS
{
    public class EWSFolder
    {
        #region properties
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

        public string ParentFolderID
        {
            get
            {
                return _ParentFolderID;
            }
            set
            {
                _ParentFolderID = value;
            }
        }

        public string FolderID
        {
            get
            {
                return _FolderID;
            }
            set
            {
                _FolderID = value;
            }
        }
        #endregion properties

        #region fields
        /// <summary>
        /// Each backing field starts as an empty string, so a getter returns "" rather than null
        /// until its setter is called, though the setters still accept null.
        /// </summary>
        private string _DisplayName = string.Empty;
        private string _ParentName = string.Empty;
        private string _ParentFolderID = string.Empty;
        private string _FolderID = string.Empty;	
        #endregion fields

    }
}
