/*
 * Drives the web app over HTTP the way the device's browser does. Get and Post both end in Send,
 * which follows redirects by hand and leaves the final page's URL, headers and body in the public
 * fields. Post rebuilds the form from the current Html with regexes, so each call acts on whatever
 * page the previous call left behind. The query helpers read that same Html with regexes rather
 * than a parser, so they only see markup shaped the way their patterns expect. LoggedIn chains a
 * GET of the login page and a post of its form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace BackEnd.Tests
{
    /// <summary>
    /// The MFP's browser, as the tests use it: the device's User-Agent, redirects followed (they
    /// carry the session id), forms posted back with their fields and the pressed button.
    /// </summary>
    internal class Device
    {
        /// <summary>
        /// Base for the first relative Get only; once a page has loaded, relative urls resolve
        /// against Url instead.
        /// </summary>
        public const string Site = "http://127.0.0.1:8080/AP4/";
        /// <summary>
        /// Built in the PCode, JFI, IPAddr and DConf layout that DeviceDataManager parses in
        /// DeviceCapabilityTests.
        /// </summary>
        public const string UserAgent = "FX-EWB/5.0 (PCode:1006;JFI:3.0.11;IPAddr:127.0.0.1;DConf:33)";

        /// <summary>
        /// Send overwrites these on every hop, redirect responses included, so after a call they
        /// describe the final page.
        /// </summary>
        public Uri Url;
        public string Html;
        public WebHeaderCollection Headers;
        public string UserAgentString = UserAgent;

        public Device Get(string url)
        {
            return Send(Url == null ? new Uri(new Uri(Site), url) : new Uri(Url, url), null);
        }

        /// <summary>Posts the page's form with the pressed button (null for a link's postback); fields are name, value pairs.</summary>
        public Device Post(string button, params string[] fields)
        {
            // Keyed by name, so a repeated name keeps its last value and the overrides below
            // replace page values.
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, @"<input\b[^>]*>"))
            {
                string type = Attribute(input.Value, "type"), name = Attribute(input.Value, "name");
                // Submit inputs are skipped because only the pressed button is added later.
                // Checkboxes and radios are sent only when "checked" appears anywhere in the tag,
                // since this is a plain substring test.
                if (name == null || type == "submit" || ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked"))) continue;
                // A ticked checkbox without a value posts "on" and other valueless inputs post "".
                // In a radio group, the last ticked radio in page order wins.
                form[name] = WebUtility.HtmlDecode(Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (Match select in Regex.Matches(Html, @"<select\b[^>]*name=""([^""]+)""[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // The selected option is preferred; failing that, the first option with a value. A
                // select with no valued option is left out of the form.
                Match selected = Regex.Match(select.Groups[2].Value, @"<option[^>]*selected=""selected""[^>]*value=""([^""]*)""");
                if (!selected.Success) selected = Regex.Match(select.Groups[2].Value, @"<option[^>]*value=""([^""]*)""");
                if (selected.Success) form[select.Groups[1].Value] = WebUtility.HtmlDecode(selected.Groups[1].Value);
            }
            // The fields alternate name and value, so an odd count throws on fields[i + 1]. A null
            // value drops that field, which unticks a box the page had ticked.
            for (int i = 0; i < fields.Length; i += 2)
            {
                if (fields[i + 1] == null) form.Remove(fields[i]); else form[fields[i]] = fields[i + 1];
            }
            // A null button is a postback with no button, such as grid paging driven by the
            // __EVENTTARGET and __EVENTARGUMENT fields.
            if (button != null)
            {
                // The pattern needs type before name and value after it in the tag. When it
                // misses, the button's own name is posted as its value.
                Match submit = Regex.Match(Html, @"<input[^>]*type=""submit""[^>]*name=""" + Regex.Escape(button) + @"""[^>]*value=""([^""]*)""");
                form[button] = submit.Success ? WebUtility.HtmlDecode(submit.Groups[1].Value) : button;
            }
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> field in form)
            {
                // Both sides go through Uri.EscapeDataString, so a space becomes %20 and the "$"
                // in control names becomes %24.
                body.Append(body.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value));
            }
            // Only the first form tag counts; its action is HTML-decoded (&amp; to &) and resolved
            // against the current Url.
            string action = WebUtility.HtmlDecode(Attribute(Regex.Match(Html, @"<form\b[^>]*>").Value, "action"));
            return Send(new Uri(Url, action), body.ToString());
        }

        private Device Send(Uri url, string body)
        {
            // Ten requests at most: the first one plus nine redirects.
            for (int hops = 0; hops < 10; hops++)
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.UserAgent = UserAgentString;
                // Redirects are followed by hand so that each hop updates Url and keeps sending
                // UserAgentString.
                request.AllowAutoRedirect = false;
                request.Timeout = 120000;
                if (body != null)
                {
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
                }
                // Answer turns an error status into a response, so a 500 page is read into Html
                // and returned rather than thrown.
                using (HttpWebResponse response = Answer(request))
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    Url = url;
                    Headers = response.Headers;
                    Html = reader.ReadToEnd();
                    int status = (int)response.StatusCode;
                    // Only a 3xx status loops: a 302 continues and a 404 returns.
                    if (status < 300 || status >= 400) return this;
                    // A relative Location resolves against the URL just requested.
                    url = new Uri(url, response.Headers["Location"]);
                    // Every hop after a redirect is a GET, because the POST branch runs only while
                    // body is set.
                    body = null;
                }
            }
            throw new InvalidOperationException("Too many redirects from " + url);
        }

        /// <summary>The server's answer to a request, an error status included.</summary>
        internal static HttpWebResponse Answer(HttpWebRequest request)
        {
            // Only WebExceptions that carry a response are caught; a timeout or refused connection
            // still throws.
            try { return (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { return (HttpWebResponse)e.Response; }
        }

        /// <summary>The text of the element with this id, without its tags.</summary>
        public string Text(string id)
        {
            // The \1 requires a closing tag of the same name, and the match is lazy. So for <div
            // id="a"><div>x</div>y</div> the result is "x".
            Match m = Regex.Match(Html, @"<(\w+)[^>]*\bid=""" + Regex.Escape(id) + @"""[^>]*>(.*?)</\1>", RegexOptions.Singleline);
            return m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", "")).Trim() : null;
        }

        /// <summary>The value of the input with this id.</summary>
        public string Value(string id)
        {
            Match m = Regex.Match(Html, @"<input[^>]*\bid=""" + Regex.Escape(id) + @"""[^>]*>");
            // An input without a value attribute gives "", while a missing input gives null.
            return m.Success ? WebUtility.HtmlDecode(Attribute(m.Value, "value") ?? "") : null;
        }

        /// <summary>The options of the select with this name; the selected one starts with "*".</summary>
        public List<string> Options(string name)
        {
            List<string> options = new List<string>();
            // When there is no such select, the group is empty and an empty list comes back.
            Match select = Regex.Match(Html, @"<select\b[^>]*name=""" + Regex.Escape(name) + @"""[^>]*>(.*?)</select>", RegexOptions.Singleline);
            foreach (Match option in Regex.Matches(select.Groups[1].Value, @"<option([^>]*)>(.*?)</option>", RegexOptions.Singleline))
                options.Add((option.Groups[1].Value.Contains("selected") ? "*" : "") + WebUtility.HtmlDecode(option.Groups[2].Value));
            return options;
        }

        /// <summary>Whether the input with this name is checked.</summary>
        public bool Checked(string name)
        {
            // The pattern needs name before checked and an "=" after checked, so a bare checked
            // attribute does not count.
            return Regex.IsMatch(Html, @"<input[^>]*\bname=""" + Regex.Escape(name) + @"""[^>]*\bchecked=");
        }

        /// <summary>The names of the inputs whose name ends with this control id, in page order.</summary>
        public List<string> Names(string id)
        {
            List<string> names = new List<string>();
            foreach (Match m in Regex.Matches(Html, @"<input[^>]*\bname=""([^""]*\$" + Regex.Escape(id) + @")""")) names.Add(m.Groups[1].Value);
            return names;
        }

        /// <summary>The rows of the grid with this id: the text of each data row's cells.</summary>
        public List<string> Rows(string id)
        {
            List<string> rows = new List<string>();
            Match grid = Regex.Match(Html, @"<table[^>]*\bid=""" + Regex.Escape(id) + @"""[^>]*>(.*?)</table>", RegexOptions.Singleline);
            foreach (Match row in Regex.Matches(grid.Groups[1].Value, @"<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
            {
                if (row.Value.Contains("<th")) continue;
                List<string> cells = new List<string>();
                foreach (Match cell in Regex.Matches(row.Groups[1].Value, @"<td[^>]*>(.*?)</td>", RegexOptions.Singleline))
                    cells.Add(WebUtility.HtmlDecode(Regex.Replace(cell.Groups[1].Value, "<[^>]*>", "")).Trim());
                // Edge pipes are trimmed but inner empty cells stay: the cells "Ann", "", "+1 555
                // 9999" give "Ann||+1 555 9999".
                rows.Add(string.Join("|", cells).Trim('|'));
            }
            return rows;
        }

        private static string Attribute(string tag, string name)
        {
            // The name is not escaped, and only double-quoted values are found; the first match
            // wins.
            Match m = Regex.Match(tag, @"\b" + name + @"=""([^""]*)""");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>A device logged in as the given user, on the main menu.</summary>
        public static Device LoggedIn(string user = "jsmith", string password = "secret")
        {
            return new Device().Get("login.aspx").Post("btnSubmit", "txtUN", user, "txtPwd", password);
        }
    }
}
