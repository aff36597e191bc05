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
        private Dictionary<string, string> headers;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetMessageId() { return messageId; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetMessageId(string value) { messageId = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string[] GetReceivedHeaders() { return receivedHeaders; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetReceivedHeaders(string[] value) { receivedHeaders = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetInReplyTo() { return inReplyTo; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetInReplyTo(string value) { inReplyTo = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetCc() { return cc; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetCc(string value) { cc = value; }

        public string From
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return from; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { from = value; }
        }

        public string To
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return to; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { to = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetSender() { return sender; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetSender(string value) { sender = value; }

        public DateTime Date
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return date; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { date = value; }
        }

        public string Subject
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return subject; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { subject = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetContentType() { return contentType; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetContentType(string value) { contentType = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetContentEncoding() { return contentEncoding; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetContentEncoding(string value) { contentEncoding = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetContentDisposition() { return contentDisposition; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetContentDisposition(string value) { contentDisposition = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetContentId() { return contentId; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetContentId(string value) { contentId = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DateTime GetReceivedDate() { return receivedDate; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetReceivedDate(DateTime value) { receivedDate = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetBodyText() { return bodyText; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetBodyText(string value) { bodyText = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetHtmlBody() { return htmlBody; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetHtmlBody(string value) { htmlBody = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dictionary<string, string> GetHeaders() { return headers; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EmailMessage(System.IO.FileStream stream)
        {
            date = DateTime.MinValue;
            receivedDate = DateTime.MinValue;
            ParseHeaders(stream);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EmailMessage(System.IO.FileStream stream, string name)
        {
            date = DateTime.MinValue;
            receivedDate = DateTime.MinValue;
            ParseWithBody(stream, name);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ParseWithBody(System.IO.FileStream stream, string name)
        {
            System.IO.StreamReader reader = new System.IO.StreamReader(stream);
            string line;
            List<string> lines = new List<string>();
            while ((line = reader.ReadLine()) != null) { lines.Add(line); }
            List<string> parts = new List<string>();
            int headerEnd = -1;
            string[] allLines = new string[lines.Count];
            lines.CopyTo(allLines);
            for (int i = 0; i < allLines.Length; i++)
            {
                if (allLines[i] == string.Empty) { headerEnd = i; break; }
                string header = allLines[i];
                UnfoldHeaderLine(allLines, ref i, ref header);
                parts.Add(header);
            }
            ApplyHeaders(parts.ToArray());
            if (headerEnd == -1) { return; }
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
            else
            {
                SetBodyText(string.Empty);
                for (int i = headerEnd + 1; i < allLines.Length; i++) { SetBodyText(GetBodyText() + allLines[i] + "\n"); }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ParseHeaders(System.IO.FileStream stream)
        {
            System.IO.StreamReader reader = new System.IO.StreamReader(stream);
            string line;
            List<string> lines = new List<string>();
            while ((line = reader.ReadLine()) != null) { lines.Add(line); }
            List<string> parts = new List<string>();
            int headerEnd = -1;
            string[] allLines = new string[lines.Count];
            lines.CopyTo(allLines);
            for (int i = 0; i < allLines.Length; i++)
            {
                if (allLines[i] == string.Empty) { headerEnd = i; break; }
                string header = allLines[i];
                UnfoldHeaderLine(allLines, ref i, ref header);
                parts.Add(header);
            }
            ApplyHeaders(parts.ToArray());
            if (headerEnd == -1) { return; }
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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
                if (line == string.Empty && !inBody) { inBody = true; }
                else if (inBody) { body.Add(line); }
            }
            string[] bodyLines = new string[body.Count];
            body.CopyTo(bodyLines);
            if (isPlain) { SetBodyText(string.Join("\n", bodyLines)); }
            else { SetHtmlBody(string.Join("\n", bodyLines)); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UnfoldHeaderLine(string[] lines, ref int index, ref string header)
        {
            if (index + 1 < lines.Length && lines[index + 1] != string.Empty && Char.IsWhiteSpace(lines[index + 1], 0))
            {
                index = index + 1;
                header = header + " " + lines[index].Trim();
                UnfoldHeaderLine(lines, ref index, ref header);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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
                                if (fileTimeIndex == -1) { continue; }
                                string arrival = pair[1].Substring(0, fileTimeIndex);
                                arrival = arrival.Replace("(UTC)", "");
                                SetReceivedDate(DateTime.Parse(arrival));
                                break;
                            }
                        default:
                            if (!headers.ContainsKey(pair[0])) { headers.Add(pair[0], pair[1]); }
                            break;
                    }
                }
            }
            SetReceivedHeaders(new string[received.Count]);
            received.CopyTo(GetReceivedHeaders());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string[] SplitHeader(string line)
        {
            int colon = line.IndexOf(':');
            if (colon == -1) { return null; }
            string[] pair = new string[2];
            pair[0] = line.Substring(0, colon).Trim();
            pair[1] = line.Substring(colon + 1).Trim();
            return pair;
        }
    }
}
