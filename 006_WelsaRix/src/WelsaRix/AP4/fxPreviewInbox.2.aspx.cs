using System;
using System.Data.SqlClient;
using GARTEVIO.AP4.Print;

namespace WelsaRix.AP4
{
    public partial class fxPreviewInbox : System.Web.UI.Page
    {
        /// <summary>
        /// Raised when a file cannot be printed.
        /// </summary>
        public class PrintFileException : ApplicationException
        {
            /// <summary>
            /// Caught by DoPrint(type, path), which logs it and returns false.
            /// </summary>
            public PrintFileException(string message) : base(message)
            {
            }
        }
    }
}
