/*
 * Fills the job template header of a job flow XML document in place, using a creator ID, a job
 * flow name, an application name and the device's capabilities. Write is the entry point. It
 * validates the names first, so a bad name throws InvalidParameterException before the document is
 * touched. It then removes the color scan resource on devices without color or grayscale scanning.
 * Next it stamps the local time, the device's SJFI version and a time-suffixed name. Last it
 * records the creator and the application. The SJFI version parsed in the constructor decides
 * where the creator ID is stored.
 */
using System;

using System.Xml;

using System.Text.RegularExpressions;

using TalviTec.AIP.Lib.DevCapDB;

namespace TalviTec.AIP.Lib.JFCreator
{
    class Header
    {
        #region Fields.

        private const string JOBTEMPLATE_XPATH = "//soapENV:Envelope/soapENV:Header/jt:JobTemplate";
        /// <summary>
        /// These limits are checked on the names as set, before WriteJFName appends its
        /// 14-character timestamp. A 50-character job flow name is therefore written as 64
        /// characters.
        /// </summary>
        private const int MAX_NAME_LENGTH = 50;
        private const int MAX_APPLICATION_NAME_LENGTH = 50;

        /// <summary>
        /// These are defaults. The constructor always replaces creatorID with its argument, while
        /// the job flow and application names keep these values unless their setters are called.
        /// </summary>
        private string creatorID = "0";
        private string jobFlowName = "ExtWebLibJobFlow";
        private string applicationName = "UserApplication";

        private readonly SJFI sjfi ;
        private readonly DeviceInfo deviceInfo;

        /// <summary>
        /// Version threshold: at or below 3.0.3 the creator ID goes into Description, and above it
        /// into the jt:identifier attribute of CreatedBy.
        /// </summary>
        private readonly SJFI SJFI_303 = new SJFI("3.0.3");

        #endregion

        #region Properties.

        internal string CreatorID
        {
            get { return creatorID; }
            set { creatorID = value; }
        }

        internal string JobFlowName
        {
            get { return jobFlowName; }
            set { jobFlowName = value; }
        }

        internal string ApplicationName
        {
            get { return applicationName; }
            set { applicationName = value; }
        }

        #endregion

        internal Header(string creatorID, DeviceInfo deviceInfo)
        {
            this.creatorID = creatorID;
            this.deviceInfo = deviceInfo;
            // Parses the device's SJFI string once. WriteJFScliptVersion writes this value, and
            // WriteCreaterID compares it with SJFI_303.
            this.sjfi = new SJFI(deviceInfo.SJFI);
        }

        internal void Write(XmlDocument document)
        {
            // Validation runs before any edit, so a rejected name leaves the document unchanged.
            // WriteCreaterID runs before WriteApplicationName. Setting CreatedBy's InnerText
            // afterwards replaces its text but keeps any jt:identifier value written earlier.
            validate();
            DeleteColorResource(document);
            WriteModificationDateTime(document);
            WriteJFScliptVersion(document);
            WriteJFName(document);
            WriteCreaterID(document);
            WriteApplicationName(document);
        }

        #region DeleteColorResource
        internal void DeleteColorResource(XmlDocument document)
        {
            // The Resource whose text is Acquire/Scanner/Color is removed only when the device
            // scans neither full color nor grayscale. If either mode is supported, the template
            // keeps it.
            if (!deviceInfo.IsSupportScanColorMode(DeviceColorMode.FullColor) &&
                !deviceInfo.IsSupportScanColorMode(DeviceColorMode.Grayscale))
            {

                const string COLOR_RESOURCE_XPATH = "//soapENV:Envelope/soapENV:Header/jt:JobTemplate/jt:ExecutionHints/jt:Resources/jt:Resource [.='Acquire/Scanner/Color']";
                XmlNode colorResource = JFScliptOperator.GetNode(document, COLOR_RESOURCE_XPATH);
                colorResource.ParentNode.RemoveChild(colorResource);
            }
        }
        #endregion


        #region ModificationDateTime

        internal void WriteModificationDateTime(XmlDocument document)
        {
            const string MODIFICATIONDATETIME_XPATH = "//soapENV:Envelope/soapENV:Header/jt:JobTemplate/jt:ModificationDateTime";
            XmlNode dateNode = JFScliptOperator.GetNode(document, MODIFICATIONDATETIME_XPATH);
            dateNode.InnerText = getModificationDateTime();
        }
        internal string getModificationDateTime()
        {
            string mdtPatternGmt = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss");
            // The local time is followed by its UTC offset. For example, an offset of minus five
            // hours produces a value ending in -05:00.
            TimeSpan offset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            char sign = offset < TimeSpan.Zero ? '-' : '+';
            // Duration drops the sign so it can be written separately. TimeSpan.ToString gives
            // hh:mm:ss, and cutting the last three characters leaves hh:mm.
            string utcOffset = offset.Duration().ToString();
            return mdtPatternGmt + sign + utcOffset.Substring(0, utcOffset.Length - 3);
        }
        #endregion

        #region JFScliptVersion

        internal void WriteJFScliptVersion(XmlDocument document)
        {
            string xpath = JOBTEMPLATE_XPATH;
            // Overwrites the existing jt:version attribute with the device's SJFI value, so the
            // template must already hold that attribute.
            XmlAttribute attribute = (XmlAttribute)JFScliptOperator.GetNode(document, xpath).Attributes.GetNamedItem("jt:version");
            attribute.Value = this.sjfi.Value;
        }

        #endregion

        #region JFName

        internal void WriteJFName(XmlDocument document)
        {
            const string JOBFLOW_XPATH = "//soapENV:Envelope/soapENV:Header/jt:JobTemplate//jt:Name";
            XmlNode jobFlowNode = JFScliptOperator.GetNode(document, JOBFLOW_XPATH);
            // Appends the current local time as yyyyMMddHHmmss. A name of Scan becomes Scan
            // followed by 14 digits, so names written in different seconds differ.
            jobFlowNode.InnerText = this.jobFlowName + DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        #endregion

        #region WriteCreaterID

        internal void WriteCreaterID(XmlDocument document)
        {
            if (sjfi <= SJFI_303)
            {
                writeCreaterIDToDescription(document);
            }
            else
            {
                writeCreaterIDToCreatedBy(document);
            }
        }

        private void writeCreaterIDToDescription(XmlDocument document)
        {
            const string PREFIX = "Creator ID: ";
            const string DESCRIPTION_XPATH = "//soapENV:Envelope/soapENV:Header/jt:JobTemplate/jt:Description";
            XmlNode descNode = JFScliptOperator.GetNode(document, DESCRIPTION_XPATH);
            // Prepends to the existing description. Creator 42 and a description of Daily give
            // "Creator ID: 42 Daily".
            descNode.InnerText = PREFIX + this.creatorID + " " + descNode.InnerText;
        }

        private void writeCreaterIDToCreatedBy(XmlDocument document)
        {
            // The predicate selects a CreatedBy element that already has jt:identifier, and only
            // that attribute's value is replaced.
            const string CREATEDBY_XPATH = "//soapENV:Envelope/soapENV:Header/jt:JobTemplate/jt:CreatedBy[@jt:identifier]";
            XmlNode node = JFScliptOperator.GetNode(document, CREATEDBY_XPATH);
            XmlAttribute createdByAttri = (XmlAttribute)node.Attributes.GetNamedItem("jt:identifier");
            createdByAttri.Value = creatorID;
        }


        #endregion

        #region WriteApplicationName

        internal void WriteApplicationName(XmlDocument document)
        {
            const string APPLICATIONNAME_XPATH = "//soapENV:Envelope/soapENV:Header/jt:JobTemplate/jt:CreatedBy";
            XmlNode createdByNode = JFScliptOperator.GetNode(document, APPLICATIONNAME_XPATH);
            // Assigning InnerText replaces the element's child content with the application name
            // and leaves its attributes alone.
            createdByNode.InnerText = this.applicationName;
        }

        #endregion

        #region Validate

        private void validate()
        {
            // Checks run in this order and the first failure throws. An empty or non-ASCII name
            // therefore reports InvalidJobFlowName even when it is also too long.
            if (!validateName())
            {
                throw new InvalidParameterException(ErrorCode.InvalidJobFlowName);
            }
            if (!validateNameLength())
            {
                throw new InvalidParameterException(ErrorCode.InvalidJobFlowNameLength);
            }
            if (!validateApplicationNameLength())
            {
                throw new InvalidParameterException(ErrorCode.InvalidApplicationNameLength);
            }
        }

        internal bool validateNameLength()
        {
            return jobFlowName.Length <= MAX_NAME_LENGTH;
        }

        internal bool validateApplicationNameLength()
        {
            return applicationName.Length <= MAX_APPLICATION_NAME_LENGTH;
        }

        internal bool validateName()
        {
            // Accepts one or more printable ASCII characters, from space through tilde. An empty
            // name, a tab or any non-ASCII character fails. A null name makes Regex.IsMatch throw
            // ArgumentNullException.
            return Regex.IsMatch(jobFlowName, @"^[ -~]+$");
        }

        #endregion
    }
}
