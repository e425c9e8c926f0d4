/*
 * Opens an RSS document from a URL or path, reads the channel's title, link, language and
 * description, and collects each item's title, link and publication date. Callers set URL, call
 * GetInformation, then read the other properties; before the first call they return null. Any
 * failure while loading or parsing surfaces as a plain Exception carrying the original message.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace RssReader
{
    public class RssFeedReader
    {
        XmlTextReader rssReader;
        XmlDocument rssDoc;
        XmlNode nodeRss;
        XmlNode nodeChannel;
        XmlNode nodeItem;

        string _Title;
        string _Link;
        string _Language;
        string _Description;
        string _url;

        List<Rss> _RssItemList;
        /// <summary>
        /// Reused for every item; because Rss is a struct, each Add stores a copy, so later items
        /// do not overwrite earlier ones.
        /// </summary>
        Rss ObjRss;

        public string URL
        {
            get { return _url; }
            set { _url = value; }
        }

        public string Title
        {
            get { return _Title; }
        }

        public string Link
        {
            get { return _Link; }
        }

        public string Language
        {
            get { return _Language; }
        }

        public string Description
        {
            get { return _Description; }
        }

        public List<Rss> RssItemList
        {
            get { return _RssItemList; }
        }

        public List<string> RssLinkList = new List<string>();

        public void GetInformation()
        {
            try
            {
                // A new list on each call, so calling again replaces earlier results instead of
                // appending to them.
                _RssItemList = new List<Rss>();
                ObjRss = new Rss();
                _RssItemList.Clear();

                // Load the RSS feed
                rssReader = new XmlTextReader(_url);
                // Stops the reader from fetching external DTDs or entities that the feed refers
                // to.
                rssReader.XmlResolver = null;
                rssDoc = new XmlDocument();
                rssDoc.Load(rssReader);

                // Parse RSS
                nodeRss = null;
                nodeChannel = null;
                for (int i = 0; i < rssDoc.ChildNodes.Count; i++)
                {
                    // If several top-level elements are named "rss", the last one wins. If there
                    // are none, nodeRss stays null.
                    if (rssDoc.ChildNodes[i].Name == "rss")
                        nodeRss = rssDoc.ChildNodes[i];
                }

                // If no rss element was found, nodeRss is null here, and the resulting exception
                // goes to the catch below.
                for (int j = 0; j < nodeRss.ChildNodes.Count; j++)
                {
                    // The last channel element wins; with none, nodeChannel stays null and the
                    // header reads below throw.
                    if (nodeRss.ChildNodes[j].Name == "channel")
                        nodeChannel = nodeRss.ChildNodes[j];
                }

                // Title, link and description are required: a missing one makes the indexer return
                // null and the access throws. Only language falls back, giving "Language: ".
                _Title = "Title: " + nodeChannel["title"].InnerText;
                _Language = "Language: " + (nodeChannel["language"] == null ? string.Empty : nodeChannel["language"].InnerText);
                _Link = "Link: " + nodeChannel["link"].InnerText;
                _Description = "Description: " + nodeChannel["description"].InnerText;

                for (int b = 0; b < nodeChannel.ChildNodes.Count; b++)
                {
                    if (nodeChannel.ChildNodes[b].Name == "item")
                    {
                        nodeItem = nodeChannel.ChildNodes[b];

                        // The indexer returns null when a child element is absent, so a missing
                        // title, link or pubDate is stored as an empty string.
                        ObjRss.title = nodeItem["title"] == null ? string.Empty : nodeItem["title"].InnerText;
                        ObjRss.link = nodeItem["link"] == null ? string.Empty : nodeItem["link"].InnerText;
                        ObjRss.date = nodeItem["pubDate"] == null ? string.Empty : nodeItem["pubDate"].InnerText;

                        RssItemList.Add(ObjRss);
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is carried over, not the original exception type or stack
                // trace.
                throw new Exception(e.Message);
            }
        }
    }

    public struct Rss
    {
        public string title;
        public string link;
        public string date;
    }
}
