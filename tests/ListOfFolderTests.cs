/*
 * Checks that ListOfFolder adds at the head, so index 0 is the newest folder, and returns null
 * past the end. Delete removes the head on each call until the list is empty, and then returns
 * false.
 */
using Xunit;

namespace EMLtoPSTConverter.Tests
{
    public class ListOfFolderTests
    {
        [Fact]
        public void DeleteRemovesTheHeadDownToEmpty()
        {
            ListOfFolder list = new ListOfFolder();
            WLM_FOLDERs inbox = new WLM_FOLDERs { first = "Inbox" };
            WLM_FOLDERs sent = new WLM_FOLDERs { first = "Sent" };
            list.Add(inbox);
            list.Add(sent);
            Assert.Equal(2, list.Count);
            Assert.Same(sent, list.Retrieve(0));
            Assert.Same(inbox, list.Retrieve(1));
            Assert.Null(list.Retrieve(2));

            Assert.True(list.Delete());
            Assert.Equal(1, list.Count);
            Assert.Same(inbox, list.Retrieve(0));
            Assert.True(list.Delete());
            Assert.Equal(0, list.Count);
            Assert.Null(list.Retrieve(0));
            Assert.False(list.Delete());
        }
    }
}
