using System;

/// <summary>
/// Pairs a file name with its document type. Both are set only in the constructor and cannot change
/// afterwards.
/// </summary>
public class PrintTargetFile
{
    private string fileName;

    public string FileName
    {
        get { return fileName; }
    }

    private DocumentType type;

    public DocumentType Type
    {
        get { return type; }
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="fileName">file name</param>
    public PrintTargetFile(string fileName, DocumentType type)
    {
        this.fileName = fileName;
        this.type = type;
    }

    /// <summary>
    /// The types of acceptable files.
    /// </summary>
    public enum DocumentType
    {
        PDF,
        DocuWorks,
        TIF
    }
}
