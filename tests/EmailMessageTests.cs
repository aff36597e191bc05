/*
 * Tests EmailMessage on mail text written to a temporary file and read through one of its two
 * constructors. Passing the path as well gives headers and bodies, and passing only the stream
 * gives headers with an empty body. A multipart sample checks addresses, dates, identifiers,
 * Received headers, content fields, both alternative bodies and other named headers.
 */
using MailParsing;
using System;
using System.IO;
using Xunit;

namespace EMLtoPSTConverter.Tests
{
    public class EmailMessageTests
    {
        /// <summary>
        /// The Subject is folded onto a line starting with two spaces, which parsing must join into
        /// one spaced value; 09:00 at -0500 is 14:00 UTC.
        /// </summary>
        const string PlainMessage = "From: ann@example.org\nDate: Tue, 08 Dec 2026 09:00:00 -0500 (EST)\nSubject: Folded\n  subject\n\nFirst line\nSecond line\n";

        /// <summary>
        /// The stream is closed and the file deleted before the message is used, so everything
        /// asserted must already be read in the constructor.
        /// </summary>
        static EmailMessage Parse(string text, bool withBody)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    // Choosing the constructor that also takes the path is what brings the body
                    // in.
                    return withBody ? new EmailMessage(stream, path) : new EmailMessage(stream);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void BodyConstructorReadsAMultipartMessage()
        {
            EmailMessage message = Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "multipart.eml")), true);
            Assert.Equal("Ann <ann@example.org>", message.From);
            Assert.Equal("Bob <bob@example.com>", message.To);
            Assert.Equal("Carol <carol@example.com>", message.GetCc());
            Assert.Equal("list@example.org", message.GetSender());
            Assert.Equal("Minutes", message.Subject);
            // Compared in UTC so the machine's local time zone does not matter.
            Assert.Equal(new DateTime(2026, 12, 7, 10, 15, 0, DateTimeKind.Utc), message.Date.ToUniversalTime());
            Assert.Equal("<m2@example.org>", message.GetMessageId());
            Assert.Equal("<m1@example.org>", message.GetInReplyTo());
            // Received headers come back in file order, topmost first.
            Assert.Equal(new[] { "from mail.example.org by mx.example.com; Mon, 07 Dec 2026 10:15:02 +0000", "from desk.example.org by mail.example.org; Mon, 07 Dec 2026 10:15:01 +0000" }, message.GetReceivedHeaders());
            // 123000 ticks are 12.3 ms past the whole second; DateTime equality compares ticks
            // only, not Kind.
            Assert.Equal(new DateTime(2026, 12, 7, 10, 15, 3).AddTicks(123000), message.GetReceivedDate());
            Assert.Equal("7bit", message.GetContentEncoding());
            Assert.Equal("<part1@example.org>", message.GetContentId());
            // The value is kept whole, with its parameters and quotes.
            Assert.Equal("multipart/alternative; boundary=\"b1\"", message.GetContentType());
            Assert.Equal("Plain minutes", message.GetBodyText());
            Assert.Equal("<p>Html minutes</p>", message.GetHtmlBody());
            // Headers with no getter of their own are reached by name through this dictionary.
            Assert.Equal("Desk Mail 2", message.GetHeaders()["X-Mailer"]);
            Assert.Equal("Minutes", message.GetHeaders()["Thread-Topic"]);
            Assert.Equal("<m1@example.org>", message.GetHeaders()["References"]);
            Assert.Equal("meeting notes", message.GetHeaders()["Content-Description"]);
        }

        [Fact]
        public void BodyConstructorKeepsAPlainBodyWhole()
        {
            EmailMessage message = Parse(PlainMessage, true);
            Assert.Equal("Folded subject", message.Subject);
            // A single-part body is kept verbatim, with its line breaks and trailing newline.
            Assert.Equal("First line\nSecond line\n", message.GetBodyText());
        }

        [Fact]
        public void HeadersConstructorLeavesThePlainBodyOut()
        {
            EmailMessage message = Parse(PlainMessage, false);
            Assert.Equal("ann@example.org", message.From);
            Assert.Equal("Folded subject", message.Subject);
            Assert.Equal(new DateTime(2026, 12, 8, 14, 0, 0, DateTimeKind.Utc), message.Date.ToUniversalTime());
            // Headers-only reading gives an empty string, not null.
            Assert.Equal("", message.GetBodyText());
            // A Date that cannot be parsed gives MinValue instead of throwing.
            Assert.Equal(DateTime.MinValue, Parse("Date: next Tuesday\n\nBody\n", false).Date);
        }
    }
}
