/// <summary>
/// Summary description for CoverPage
/// </summary>
public class CoverPage
{
    /// <summary>
    /// String fields start empty rather than null, so the properties return null only if null is
    /// assigned to them.
    /// </summary>
    private string cpID = string.Empty;
    private string cpName = string.Empty;
    private string cpPath = string.Empty;
    /// <summary>
    /// New cover pages are marked for merging by default until IsMergeDoc is set to false.
    /// </summary>
    private bool ismerge = true;

    public CoverPage()
    {

    }

    public string CoverPageID
    {
        get { return cpID; }
        set { cpID = value; }
    }

    public string CoverPageName
    {
        get { return cpName; }
        set { cpName = value; }
    }

    public string CoverPagePath
    {
        get { return cpPath; }
        set { cpPath = value; }
    }

    public bool IsMergeDoc
    {
        get { return ismerge; }
        set { ismerge = value; }
    }
}
