using System;

namespace TalviTec.AIP.Solution.WelsaRix.AP4.Print
{
    /// <summary>
    /// An error during a web services call to WelsaRix.
    /// </summary>
    public class SwAException : ApplicationException
    {
        /// <summary>
        /// Create an SwAException.
        /// </summary>
        /// <param name="msg">The message of this exception.</param>
        public SwAException(string msg) : base(msg) {}

        /// <summary>
        /// Create an SwAException as a wrapper for another exception.
        /// </summary>
        /// <param name="msg">The message of this exception.</param>
        /// <param name="innerEx">The wrapped exception of this exception.</param>
        public SwAException(string msg, Exception innerEx) : base(msg, innerEx) {}
    }

}
