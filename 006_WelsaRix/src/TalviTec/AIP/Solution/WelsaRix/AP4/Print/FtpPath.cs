namespace TalviTec.AIP.Solution.WelsaRix.AP4.Print
{
    /// <summary>
    /// DTO for Ftp Path
    /// </summary>
    public class FtpPath
    {
        /// <summary>        
        /// FtpUrl Path
        /// </summary>
        public string FtpUrl = "";
        /// <summary>        
        /// FtpPhysicalPath Path
        /// </summary>
        public string FtpPhysicalPath = "";

        /// <summary>        
        /// default Constructor
        /// </summary>
        public FtpPath() { }

        /// <summary>        
        /// Other Constructor
        /// </summary>
        public FtpPath(string ftpUrl, string ftpPhysicalPath)
        {
            // Both values are stored as given, with no check. The default constructor leaves both
            // as empty strings.
            FtpUrl = ftpUrl;
            FtpPhysicalPath = ftpPhysicalPath;
        }
    }
}
