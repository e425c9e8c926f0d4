// Runs the S3 stand-in (LocalS3Server) from the command line: LocalS3.exe FOLDER [URL]; the URL defaults
// to http://127.0.0.1:9000/. Each subfolder of FOLDER is a bucket. Enter stops it.
using System;

namespace LocalS3
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: LocalS3.exe FOLDER [URL]   (each subfolder of FOLDER is a bucket)");
				return 2;
			}
			using (LocalS3Server server = new LocalS3Server(args[0], args.Length > 1 ? args[1] : "http://127.0.0.1:9000/"))
			{
				server.Start();
				Console.WriteLine("Serving " + args[0] + " at " + server.Url + " (Enter stops)");
				Console.ReadLine();
			}
			return 0;
		}
	}
}
