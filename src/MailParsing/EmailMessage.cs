/*
 * Parses an email stored in a file into header fields and body text. Either constructor reads the
 * whole stream into lines and joins folded header lines. It then hands the header block, meaning
 * everything before the first empty line, to ApplyHeaders, which routes well-known headers into
 * fields and the rest into a dictionary. When the Content-Type names multipart, the lines after
 * the header block are cut at each line containing the boundary string, and each piece goes
 * through ParsePart, which fills the plain or HTML body. Otherwise the two constructors differ:
 * one keeps the body lines, the other leaves the body text empty.
 */
using System;
using System.Collections.Generic;

namespace MailParsing
{
    internal class EmailMessage
    {
        private string messageId;
        private string[] receivedHeaders;
        private string inReplyTo;
        private string cc;
        private string from;
        private string to;
        private string sender;
        private DateTime date;
        private string subject;
        private string contentType;
        private string contentEncoding;
        private string contentDisposition;
        private string contentId;
        private DateTime receivedDate;
        private string bodyText;
        private string htmlBody;
        /// <summary>
        /// Holds only the headers that ApplyHeaders does not map to a field, keyed with their
        /// original spelling; each ApplyHeaders call rebuilds it.
        /// </summary>
        private Dictionary<string, string> headers;

        public string GetMessageId() { return messageId; }

        public void SetMessageId(string value) { messageId = value; }

        public string[] GetReceivedHeaders() { return receivedHeaders; }

        public void SetReceivedHeaders(string[] value) { receivedHeaders = value; }

        public string GetInReplyTo() { return inReplyTo; }

        public void SetInReplyTo(string value) { inReplyTo = value; }

        public string GetCc() { return cc; }

        public void SetCc(string value) { cc = value; }

        public string From
        {
            get { return from; }
            set { from = value; }
        }

        public string To
        {
            get { return to; }
            set { to = value; }
        }

        public string GetSender() { return sender; }

        public void SetSender(string value) { sender = value; }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string GetContentType() { return contentType; }

        public void SetContentType(string value) { contentType = value; }

        public string GetContentEncoding() { return contentEncoding; }

        public void SetContentEncoding(string value) { contentEncoding = value; }

        public string GetContentDisposition() { return contentDisposition; }

        public void SetContentDisposition(string value) { contentDisposition = value; }

        public string GetContentId() { return contentId; }

        public void SetContentId(string value) { contentId = value; }

        public DateTime GetReceivedDate() { return receivedDate; }

        public void SetReceivedDate(DateTime value) { receivedDate = value; }

        public string GetBodyText() { return bodyText; }

        public void SetBodyText(string value) { bodyText = value; }

        public string GetHtmlBody() { return htmlBody; }

        public void SetHtmlBody(string value) { htmlBody = value; }

        public Dictionary<string, string> GetHeaders() { return headers; }

        public EmailMessage(System.IO.FileStream stream)
        {
            // MinValue stands for no usable date header, since ApplyHeaders overwrites it only
            // when parsing succeeds.
            date = DateTime.MinValue;
            receivedDate = DateTime.MinValue;
            ParseHeaders(stream);
        }

        /// <summary>
        /// Works like the single-argument constructor, except that a non-multipart body is kept in
        /// the body text.
        /// </summary>
        public EmailMessage(System.IO.FileStream stream, string name)
        {
            date = DateTime.MinValue;
            receivedDate = DateTime.MinValue;
            ParseWithBody(stream, name);
        }

        private void ParseWithBody(System.IO.FileStream stream, string name)
        {
            System.IO.StreamReader reader = new System.IO.StreamReader(stream);
            string line;
            List<string> lines = new List<string>();
            while ((line = reader.ReadLine()) != null) { lines.Add(line); }
            List<string> parts = new List<string>();
            int headerEnd = -1;
            string[] allLines = lines.ToArray();
            // Each header line, together with its folded continuation lines, becomes one entry in
            // parts; the loop ends at the first empty line, whose index separates the headers from
            // the body.
            for (int i = 0; i < allLines.Length; i++)
            {
                if (allLines[i] == string.Empty) { headerEnd = i; break; }
                string header = allLines[i];
                // Advances i past any continuation lines so that the loop's i++ lands on the next
                // header.
                UnfoldHeaderLine(allLines, ref i, ref header);
                parts.Add(header);
            }
            ApplyHeaders(parts.ToArray());
            // With no empty line the whole text counts as headers, so the body fields stay null.
            if (headerEnd == -1) { return; }
            if (GetContentType() != null && GetContentType().ToLower().Contains("multipart"))
            {
                int boundaryIndex = GetContentType().ToLower().IndexOf("boundary");
                if (boundaryIndex == -1) { return; }
                // Skips the eight letters of "boundary" and trims the equals sign, quotes and
                // blanks, so boundary="abc" yields abc.
                string boundary = GetContentType().Substring(boundaryIndex + 8).Trim('=', '\"', ' ', '\t');
                parts = new List<string>();
                for (int i = headerEnd + 1; i < allLines.Length; i++)
                {
                    // Every boundary line, the closing one included, flushes the lines gathered
                    // since the previous boundary to ParsePart; lines after the last boundary line
                    // are never parsed.
                    if (allLines[i].Contains(boundary))
                    {
                        if (parts.Count > 0) { ParsePart(parts); parts = new List<string>(); }
                    }
                    else { parts.Add(allLines[i]); }
                }
            }
            else
            {
                SetBodyText(string.Empty);
                // Every body line, the last included, is followed by a newline, unlike ParsePart,
                // which joins without a trailing one.
                for (int i = headerEnd + 1; i < allLines.Length; i++) { SetBodyText(GetBodyText() + allLines[i] + "\n"); }
            }
        }

        private void ParseHeaders(System.IO.FileStream stream)
        {
            System.IO.StreamReader reader = new System.IO.StreamReader(stream);
            string line;
            List<string> lines = new List<string>();
            while ((line = reader.ReadLine()) != null) { lines.Add(line); }
            List<string> parts = new List<string>();
            int headerEnd = -1;
            string[] allLines = lines.ToArray();
            for (int i = 0; i < allLines.Length; i++)
            {
                if (allLines[i] == string.Empty) { headerEnd = i; break; }
                string header = allLines[i];
                UnfoldHeaderLine(allLines, ref i, ref header);
                parts.Add(header);
            }
            ApplyHeaders(parts.ToArray());
            if (headerEnd == -1) { return; }
            // Unlike ParseWithBody, a single-part body is discarded here and the body text is set
            // empty, while multipart parts are still parsed into body text or HTML.
            if (GetContentType() != null && GetContentType().ToLower().Contains("multipart"))
            {
                int boundaryIndex = GetContentType().ToLower().IndexOf("boundary");
                if (boundaryIndex == -1) { return; }
                string boundary = GetContentType().Substring(boundaryIndex + 8).Trim('=', '\"', ' ', '\t');
                parts = new List<string>();
                for (int i = headerEnd + 1; i < allLines.Length; i++)
                {
                    if (allLines[i].Contains(boundary))
                    {
                        if (parts.Count > 0) { ParsePart(parts); parts = new List<string>(); }
                    }
                    else { parts.Add(allLines[i]); }
                }
            }
            else { SetBodyText(string.Empty); }
        }

        /// <summary>
        /// Reads one part's own headers and body. A Content-Type line containing plain marks the
        /// part as text, one containing html lets it through, and any other type drops the whole
        /// part. A part with no Content-Type line is stored as HTML. Each stored part replaces
        /// whatever an earlier part of the same kind set.
        /// </summary>
        private void ParsePart(List<string> partLines)
        {
            bool isPlain = false;
            bool inBody = false;
            List<string> body = new List<string>();
            foreach (string line in partLines)
            {
                if (line.ToLower().StartsWith("content-type"))
                {
                    if (line.ToLower().Contains("plain")) { isPlain = true; continue; }
                    if (line.ToLower().Contains("html")) { continue; }
                    return;
                }
                // The first empty line ends the part's headers, and every later line, empty ones
                // included, belongs to the body.
                if (line == string.Empty && !inBody) { inBody = true; }
                else if (inBody) { body.Add(line); }
            }
            string[] bodyLines = body.ToArray();
            if (isPlain) { SetBodyText(string.Join("\n", bodyLines)); }
            else { SetHtmlBody(string.Join("\n", bodyLines)); }
        }

        /// <summary>
        /// Continuation lines start with whitespace; each one is trimmed and joined with a single
        /// space, recursing for any further ones. For "Subject: Hello" followed by "  world",
        /// header becomes "Subject: Hello world" and index points at the second line.
        /// </summary>
        private void UnfoldHeaderLine(string[] lines, ref int index, ref string header)
        {
            if (index + 1 < lines.Length && lines[index + 1] != string.Empty && Char.IsWhiteSpace(lines[index + 1], 0))
            {
                index = index + 1;
                header = header + " " + lines[index].Trim();
                UnfoldHeaderLine(lines, ref index, ref header);
            }
        }

        /// <summary>
        /// Later occurrences of single-valued headers overwrite earlier ones, while Received values
        /// collect in order. Names are matched case-insensitively, and lines that SplitHeader
        /// rejects are dropped.
        /// </summary>
        private void ApplyHeaders(string[] headerLines)
        {
            headers = new Dictionary<string, string>();
            List<string> received = new List<string>();
            foreach (string line in headerLines)
            {
                string[] pair = SplitHeader(line);
                if (pair != null)
                {
                    switch (pair[0].ToLower())
                    {
                        case "message-id": SetMessageId(pair[1]); break;
                        case "received": received.Add(pair[1]); break;
                        case "in-reply-to": SetInReplyTo(pair[1]); break;
                        case "cc": SetCc(pair[1]); break;
                        case "from": From = pair[1]; break;
                        case "to": To = pair[1]; break;
                        case "sender": SetSender(pair[1]); break;
                        case "date":
                            {
                                DateTime parsed;
                                // Parenthesised comments, such as a trailing zone name, are
                                // removed first and non-greedily; an unparsable value leaves Date
                                // unchanged.
                                if (DateTime.TryParse(System.Text.RegularExpressions.Regex.Replace(pair[1], @"\(.*?\)", ""), out parsed)) { Date = parsed; }
                                break;
                            }
                        case "subject": Subject = pair[1]; break;
                        case "content-type": SetContentType(pair[1]); break;
                        case "content-transfer-encoding": SetContentEncoding(pair[1]); break;
                        case "content-disposition": SetContentDisposition(pair[1]); break;
                        case "content-id": SetContentId(pair[1]); break;
                        case "x-originalarrivaltime":
                            {
                                int fileTimeIndex = pair[1].IndexOf("FILETIME");
                                // Inside the foreach, continue skips to the next header line and
                                // leaves the received date unset.
                                if (fileTimeIndex == -1) { continue; }
                                string arrival = pair[1].Substring(0, fileTimeIndex);
                                arrival = arrival.Replace("(UTC)", "");
                                // The text before FILETIME, minus the (UTC) marker, must parse as
                                // a date; otherwise DateTime.Parse throws and construction fails.
                                SetReceivedDate(DateTime.Parse(arrival));
                                break;
                            }
                        default:
                            // Only the first value of a repeated unknown header is kept. The
                            // dictionary's default comparer is case-sensitive, so differently
                            // cased names become separate keys.
                            if (!headers.ContainsKey(pair[0])) { headers.Add(pair[0], pair[1]); }
                            break;
                    }
                }
            }
            // This is an empty array, not null, when no Received header appeared.
            SetReceivedHeaders(received.ToArray());
        }

        private string[] SplitHeader(string line)
        {
            // Splits at the first colon only, so colons in the value, such as those in a time,
            // stay in it; both sides are trimmed.
            int colon = line.IndexOf(':');
            if (colon == -1) { return null; }
            string[] pair = new string[2];
            pair[0] = line.Substring(0, colon).Trim();
            pair[1] = line.Substring(colon + 1).Trim();
            return pair;
        }
    }
}
