// Stand-in for Exchange Web Services (<ExchangeAddress>/EWS/Exchange.asmx): answers GetFolder,
// FindFolder and FindItem for contacts from stubs/exchange-contacts.json.
using System.Text.Json;
using System.Xml.Linq;

static class Exchange
{
    static readonly XNamespace S = "http://schemas.xmlsoap.org/soap/envelope/";
    static readonly XNamespace M = "http://schemas.microsoft.com/exchange/services/2006/messages";
    static readonly XNamespace T = "http://schemas.microsoft.com/exchange/services/2006/types";

    record Folder(string id, string parent, string name, string @class);
    record Contact(string folder, string name, string company, string[] emails, Dictionary<string, string> phones);
    record Book(Folder[] folders, Contact[] contacts);

    static Book book;

    public static void Map(WebApplication app, string contactsFile)
    {
        book = JsonSerializer.Deserialize<Book>(File.ReadAllText(contactsFile));
        app.MapPost("/EWS/Exchange.asmx", async (HttpRequest request) =>
        {
            XElement operation = (await XDocument.LoadAsync(request.Body, LoadOptions.None, default)).Root.Element(S + "Body").Elements().First();
            XElement answer = operation.Name.LocalName switch
            {
                "GetFolder" => GetFolder(operation),
                "FindFolder" => FindFolder(operation),
                "FindItem" => FindItem(operation),
                _ => null,
            };
            if (answer == null)
                return Results.BadRequest("unsupported operation " + operation.Name.LocalName);
            XDocument envelope = new XDocument(new XElement(S + "Envelope",
                new XAttribute(XNamespace.Xmlns + "s", S), new XAttribute(XNamespace.Xmlns + "m", M), new XAttribute(XNamespace.Xmlns + "t", T),
                new XElement(S + "Body", answer)));
            return Results.Text(envelope.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8");
        });
    }

    static IEnumerable<string> FolderIds(XElement ids) =>
        ids.Elements().Select(e => (string)e.Attribute("Id"));

    static XElement Response(string name, XElement message) =>
        new XElement(M + name + "Response", new XElement(M + "ResponseMessages", message));

    static XElement Message(string name, params object[] content) =>
        new XElement(M + name + "ResponseMessage", new XAttribute("ResponseClass", "Success"),
            new XElement(M + "ResponseCode", "NoError"), content);

    static XElement Error(string name, string text) =>
        Response(name, new XElement(M + name + "ResponseMessage", new XAttribute("ResponseClass", "Error"),
            new XElement(M + "MessageText", text), new XElement(M + "ResponseCode", "ErrorFolderNotFound")));

    static XElement FolderXml(Folder f) =>
        new XElement(T + (f.@class == "IPF.Contact" ? "ContactsFolder" : "Folder"),
            new XElement(T + "FolderId", new XAttribute("Id", f.id)),
            new XElement(T + "ParentFolderId", new XAttribute("Id", f.parent)),
            new XElement(T + "FolderClass", f.@class),
            new XElement(T + "DisplayName", f.name),
            new XElement(T + "ChildFolderCount", book.folders.Count(c => c.parent == f.id)));

    static XElement GetFolder(XElement request)
    {
        List<Folder> found = new();
        foreach (string id in FolderIds(request.Element(M + "FolderIds")))
        {
            Folder f = book.folders.FirstOrDefault(x => x.id == id);
            if (f == null)
                return Error("GetFolder", "The specified folder could not be found in the store.");
            found.Add(f);
        }
        return Response("GetFolder", Message("GetFolder", new XElement(M + "Folders", found.Select(FolderXml))));
    }

    // The restrictions the client sends: IsEqualTo on folder:FolderClass or folder:DisplayName, and And.
    static bool Matches(XElement expression, Folder f)
    {
        switch (expression.Name.LocalName)
        {
            case "And":
                return expression.Elements().All(e => Matches(e, f));
            case "IsEqualTo":
                string field = (string)expression.Element(T + "FieldURI").Attribute("FieldURI");
                string value = (string)expression.Element(T + "FieldURIOrConstant").Element(T + "Constant").Attribute("Value");
                return (field == "folder:FolderClass" ? f.@class : field == "folder:DisplayName" ? f.name : null) == value;
            default:
                // Other restrictions throw here, although EWS also accepts ones such as Or, Not,
                // Contains and IsGreaterThan.
                throw new NotSupportedException(expression.Name.LocalName);
        }
    }

    static XElement FindFolder(XElement request)
    {
        string parent = FolderIds(request.Element(M + "ParentFolderIds")).First();
        if (!book.folders.Any(f => f.id == parent))
            return Error("FindFolder", "The specified folder could not be found in the store.");
        XElement restriction = request.Element(M + "Restriction")?.Elements().First();
        // Only direct children are returned here whatever the request's Traversal, unlike EWS,
        // where Deep traversal searches all subfolders.
        Folder[] children = book.folders.Where(f => f.parent == parent && (restriction == null || Matches(restriction, f))).ToArray();
        return Response("FindFolder", Message("FindFolder", new XElement(M + "RootFolder",
            new XAttribute("TotalItemsInView", children.Length), new XAttribute("IncludesLastItemInRange", "true"),
            new XElement(T + "Folders", children.Select(FolderXml)))));
    }

    static XElement FindItem(XElement request)
    {
        string folder = FolderIds(request.Element(M + "ParentFolderIds")).First();
        if (!book.folders.Any(f => f.id == folder))
            return Error("FindItem", "The specified folder could not be found in the store.");
        // The client asks for the contacts in ascending order of their display name.
        List<Contact> list = book.contacts.Where(c => c.folder == folder).OrderBy(c => c.name, StringComparer.OrdinalIgnoreCase).ToList();
        return Response("FindItem", Message("FindItem", new XElement(M + "RootFolder",
            new XAttribute("TotalItemsInView", list.Count), new XAttribute("IncludesLastItemInRange", "true"),
            new XElement(T + "Items", list.Select(c => new XElement(T + "Contact",
                new XElement(T + "DisplayName", c.name),
                new XElement(T + "CompanyName", c.company),
                new XElement(T + "EmailAddresses", c.emails.Select((e, i) => new XElement(T + "Entry", new XAttribute("Key", "EmailAddress" + (i + 1)), e))),
                new XElement(T + "PhoneNumbers", c.phones.Select(p => new XElement(T + "Entry", new XAttribute("Key", p.Key), p.Value)))))))));
    }
}
