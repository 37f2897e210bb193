/*
 * Runs the multipart/related parser over hand-built request bodies and checks how it splits them
 * into one root part and a list of attachments. Parse sets up the context the parser reads from,
 * feeds it the body and content type, then turns each stored attachment into a "type|text" string
 * and deletes its file. The tests cover folded part headers, a part with no Content-Type, choosing
 * the root when no start parameter is given, and a final boundary with no trailing line break.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using TalviTec.SwA;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Job 19: the multipart/related parser that the SwA extension runs on each request.</summary>
    public class SwATests
    {
        /// <summary>
        /// The root type is text/xml and the boundary is b1; there is no start parameter, so the
        /// root has to be picked by the part's position.
        /// </summary>
        private const string Related = "multipart/related; type=\"text/xml\"; boundary=\"b1\"";

        /// <summary>Parses a body as the extension does; the root part's text, and each attachment as its type and bytes.</summary>
        private static string Parse(string contentType, string body, out List<string> attachments)
        {
            // Gives the code under test a current HttpContext with an empty request and a response
            // that writes to TextWriter.Null.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            // A fresh collection for each call, so the count read below covers only this body.
            SwaContext.SetAttachments(new AttachmentCollection());
            MulitiPartRelated parser = new MulitiPartRelated();
            parser.SetStream(new MemoryStream(Encoding.ASCII.GetBytes(body)));
            parser.RootStream = new MemoryStream();
            parser.SetContentType(contentType);
            // Input stream, root stream and content type are all set before Initialize; a return
            // of 0 is taken as success.
            Assert.Equal(0, parser.Initialize());

            attachments = new List<string>();
            for (int i = 0; i < SwaContext.Attachments.Count; i++)
            {
                Attachment a = SwaContext.Attachments[i];
                // Each attachment's bytes are read from the file at its Path; a part with no
                // Content-Type gives an empty type, as in "|plain".
                attachments.Add(a.ContentType + "|" + File.ReadAllText(a.Path));
                File.Delete(a.Path);
            }
            return new StreamReader(parser.RootStream).ReadToEnd();
        }

        [Fact]
        public void PartHeadersAreReadWhenFoldedOrWithoutAContentType()
        {
            List<string> attachments;
            // The second part's Content-Type is folded onto an indented line, and the third part
            // has only a Content-ID.
            string root = Parse(Related,
                "\r\n--b1\r\nContent-Type: text/xml\r\n\r\n<Envelope/>" +
                "\r\n--b1\r\nContent-Type: image/tiff;\r\n  name=scan.tif\r\n\r\nII*" +
                "\r\n--b1\r\nContent-ID: <note>\r\n\r\nplain" +
                "\r\n--b1--\r\n", out attachments);

            Assert.Equal("<Envelope/>", root);
            // The folded header comes back joined with its leading spaces dropped, giving
            // "image/tiff;name=scan.tif".
            Assert.Equal(new[] { "image/tiff;name=scan.tif|II*", "|plain" }, attachments);
        }

        [Fact]
        public void WithoutAStartTheFirstPartIsTheRootAndTheClosingLineBreakIsOptional()
        {
            List<string> attachments;
            // Both parts are text/xml; the body ends at "--b1--" with no CRLF after it.
            string root = Parse(Related,
                "\r\n--b1\r\nContent-Type: text/xml\r\n\r\n<Envelope>first</Envelope>" +
                "\r\n--b1\r\nContent-Type: text/xml\r\n\r\n<Extra/>" +
                "\r\n--b1--", out attachments);

            Assert.Equal("<Envelope>first</Envelope>", root);
            // The second text/xml part is kept as an attachment rather than as a second root.
            Assert.Equal(new[] { "text/xml|<Extra/>" }, attachments);
        }
    }
}
