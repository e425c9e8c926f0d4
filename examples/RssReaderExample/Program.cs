using System;
using RssReader;

namespace RssReaderExample
{
    // Reads the feed named on the command line (a URL or a file path) and prints it.
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: RssReaderExample.exe <feed url or file>");
                return 2;
            }
            var reader = new RssFeedReader { URL = args[0] };
            reader.GetInformation();
            Console.WriteLine(reader.Title);
            Console.WriteLine(reader.Link);
            Console.WriteLine(reader.Language);
            Console.WriteLine(reader.Description);
            foreach (Rss item in reader.RssItemList)
                Console.WriteLine("- {0} | {1} | {2}", item.title, item.link, item.date);
            return 0;
        }
    }
}
