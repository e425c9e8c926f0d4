using System;
using System.IO;
using RssReader;
using Xunit;

namespace RssReader.Tests
{
    public class RssFeedReaderTests
    {
        private static string WriteFeed(string xml)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, xml);
            return path;
        }

        [Fact]
        public void GetInformation_ReadsChannelAndEveryItem()
        {
            string path = WriteFeed(
                "<rss><channel><title>T</title><link>L</link><language>en</language><description>D</description>" +
                "<item><title>a</title><link>la</link><pubDate>1</pubDate></item>" +
                "<item><title>b</title><link>lb</link><pubDate>2</pubDate></item></channel></rss>");
            var reader = new RssFeedReader { URL = path };

            reader.GetInformation();

            Assert.Equal("Title: T", reader.Title);
            Assert.Equal("Link: L", reader.Link);
            Assert.Equal("Language: en", reader.Language);
            Assert.Equal("Description: D", reader.Description);
            Assert.Equal(2, reader.RssItemList.Count);
            Assert.Equal("a", reader.RssItemList[0].title);
            Assert.Equal("lb", reader.RssItemList[1].link);
            Assert.Equal("2", reader.RssItemList[1].date);
        }

        [Fact]
        public void GetInformation_FeedWithoutOptionalLanguageOrPubDate_ReadsItems()
        {
            var reader = new RssFeedReader { URL = WriteFeed(
                "<rss><channel><title>T</title><link>L</link><description>D</description>" +
                "<item><title>a</title><link>la</link></item></channel></rss>") };

            reader.GetInformation();

            Assert.Equal("Language: ", reader.Language);
            Assert.Equal("a", Assert.Single(reader.RssItemList).title);
        }

        [Fact]
        public void GetInformation_MissingFileOrBrokenXml_ThrowsException()
        {
            var missing = new RssFeedReader { URL = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) };
            var broken = new RssFeedReader { URL = WriteFeed("<rss><channel>") };

            Assert.Equal(typeof(Exception), Assert.ThrowsAny<Exception>(() => missing.GetInformation()).GetType());
            Assert.Equal(typeof(Exception), Assert.ThrowsAny<Exception>(() => broken.GetInformation()).GetType());
        }
    }
}
