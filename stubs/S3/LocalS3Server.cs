// Stands in for the S3 buckets the add-in downloads from (the Amazon S3 REST API as the AWSSDK.S3 3.7
// client calls it with a ServiceURL and path-style addressing): a small HTTP server on this machine that
// serves a folder, each subfolder a bucket, each file under it an object whose key is its path below the
// bucket folder with '/' separators. It answers the two calls the add-in makes: ListObjects
// (GET /bucket?prefix=&marker=&max-keys=&delimiter=&encoding-type=) and GetObject (GET or HEAD
// /bucket/key), with S3's XML error answers (NoSuchBucket, NoSuchKey) for what isn't there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;

namespace LocalS3
{
	public sealed class LocalS3Server : IDisposable
	{
		private readonly TcpListener listener;
		private readonly string root;
		private readonly Thread thread;

		/// <summary>Serves the folder at the URL (http://HOST:PORT/, a local address); call Start to begin.</summary>
		public LocalS3Server(string folder, string url)
		{
			root = Path.GetFullPath(folder);
			Url = url.EndsWith("/") ? url : url + "/";
			Uri endpoint = new Uri(Url);
			listener = new TcpListener(IPAddress.Parse(endpoint.Host == "localhost" ? "127.0.0.1" : endpoint.Host), endpoint.Port);
			// The port is taken again at once after a run, though its last connections still linger.
			listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			thread = new Thread(Serve) { IsBackground = true, Name = "LocalS3" };
		}

		public string Url { get; private set; }

		/// <summary>The requests answered so far, as "METHOD path?query", in order.</summary>
		public List<string> Requests { get; } = new List<string>();

		public void Start()
		{
			listener.Start();
			thread.Start();
		}

		public void Dispose()
		{
			listener.Stop();
		}

		private void Serve()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				using (client)
				using (NetworkStream stream = client.GetStream())
				{
					try
					{
						Answer(Request.Read(stream), stream);
					}
					catch (Exception e)
					{
						try
						{
							Error(stream, 500, "InternalError", e.Message);
						}
						catch (IOException)
						{
						}
					}
				}
			}
		}

		/// <summary>An HTTP request: its method, path (still escaped) and query parameters (unescaped).</summary>
		private sealed class Request
		{
			public string Method, Path, Query;
			public readonly Dictionary<string, string> Parameters = new Dictionary<string, string>();

			public static Request Read(Stream stream)
			{
				List<string> lines = new List<string>();
				StringBuilder line = new StringBuilder();
				int b;
				while ((b = stream.ReadByte()) >= 0)
				{
					if (b == '\n')
					{
						if (line.Length == 0)
							break;
						lines.Add(line.ToString());
						line.Clear();
					}
					else if (b != '\r')
						line.Append((char)b);
				}
				string[] first = lines[0].Split(' ');
				Request request = new Request { Method = first[0] };
				int q = first[1].IndexOf('?');
				request.Path = q < 0 ? first[1] : first[1].Substring(0, q);
				request.Query = q < 0 ? string.Empty : first[1].Substring(q + 1);
				foreach (string pair in request.Query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int eq = pair.IndexOf('=');
					request.Parameters[Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
				}
				return request;
			}

			public string this[string name]
			{
				get { string v; return Parameters.TryGetValue(name, out v) ? v : null; }
			}
		}

		private void Answer(Request request, Stream response)
		{
			lock (Requests)
				Requests.Add(request.Method + " " + request.Path + (request.Query.Length > 0 ? "?" + request.Query : string.Empty));
			string path = request.Path.TrimStart('/');
			int slash = path.IndexOf('/');
			string bucket = Uri.UnescapeDataString(slash < 0 ? path : path.Substring(0, slash));
			string key = slash < 0 ? string.Empty : Uri.UnescapeDataString(path.Substring(slash + 1));
			string bucketFolder = Path.Combine(root, bucket);
			if (request.Method != "GET" && request.Method != "HEAD")
				Error(response, 501, "NotImplemented", "A header you provided implies functionality that is not implemented.");
			else if (bucket.Length == 0 || !Directory.Exists(bucketFolder))
				Error(response, 404, "NoSuchBucket", "The specified bucket does not exist.");
			else if (key.Length == 0)
				List(request, response, bucket, bucketFolder);
			else
				Get(request, response, bucketFolder, key);
		}

		private static void Get(Request request, Stream response, string bucketFolder, string key)
		{
			string file = Path.GetFullPath(Path.Combine(bucketFolder, key.Replace('/', Path.DirectorySeparatorChar)));
			if (!file.StartsWith(bucketFolder + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !File.Exists(file))
			{
				Error(response, 404, "NoSuchKey", "The specified key does not exist.");
				return;
			}
			byte[] data = File.ReadAllBytes(file);
			Send(response, 200, "application/octet-stream", data, request.Method == "GET",
				"ETag: " + ETag(data), "Last-Modified: " + File.GetLastWriteTimeUtc(file).ToString("R", CultureInfo.InvariantCulture));
		}

		private static void List(Request request, Stream response, string bucket, string bucketFolder)
		{
			string prefix = request["prefix"] ?? string.Empty;
			string marker = request["marker"] ?? string.Empty;
			string delimiter = request["delimiter"] ?? string.Empty;
			bool urlEncoded = request["encoding-type"] == "url";
			int maxKeys = request["max-keys"] == null ? 1000 : int.Parse(request["max-keys"], CultureInfo.InvariantCulture);

			List<string> keys = Directory.GetFiles(bucketFolder, "*", SearchOption.AllDirectories)
				.Select(f => f.Substring(bucketFolder.Length + 1).Replace(Path.DirectorySeparatorChar, '/'))
				.Where(k => k.StartsWith(prefix, StringComparison.Ordinal) && string.CompareOrdinal(k, marker) > 0)
				.OrderBy(k => k, StringComparer.Ordinal).ToList();
			List<string> contents = new List<string>();
			SortedSet<string> common = new SortedSet<string>(StringComparer.Ordinal);
			string last = null;
			bool truncated = false;
			foreach (string k in keys)
			{
				int cut = delimiter.Length == 0 ? -1 : k.IndexOf(delimiter, prefix.Length, StringComparison.Ordinal);
				string entry = cut < 0 ? k : k.Substring(0, cut + delimiter.Length);
				if (cut >= 0 && common.Contains(entry))
					continue;
				if (contents.Count + common.Count == maxKeys)
				{
					truncated = true;
					break;
				}
				if (cut < 0)
					contents.Add(k);
				else
					common.Add(entry);
				last = entry;
			}

			Func<string, string> enc = s => SecurityElement.Escape(urlEncoded ? Uri.EscapeDataString(s).Replace("%2F", "/") : s);
			StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
			xml.Append("<ListBucketResult xmlns=\"http://s3.amazonaws.com/doc/2006-03-01/\">");
			xml.Append("<Name>").Append(SecurityElement.Escape(bucket)).Append("</Name>");
			xml.Append("<Prefix>").Append(enc(prefix)).Append("</Prefix>");
			xml.Append("<Marker>").Append(enc(marker)).Append("</Marker>");
			xml.Append("<MaxKeys>").Append(maxKeys).Append("</MaxKeys>");
			if (delimiter.Length > 0)
				xml.Append("<Delimiter>").Append(enc(delimiter)).Append("</Delimiter>");
			if (urlEncoded)
				xml.Append("<EncodingType>url</EncodingType>");
			xml.Append("<IsTruncated>").Append(truncated ? "true" : "false").Append("</IsTruncated>");
			if (truncated && delimiter.Length > 0)
				xml.Append("<NextMarker>").Append(enc(last)).Append("</NextMarker>");
			foreach (string k in contents)
			{
				FileInfo file = new FileInfo(Path.Combine(bucketFolder, k.Replace('/', Path.DirectorySeparatorChar)));
				xml.Append("<Contents><Key>").Append(enc(k)).Append("</Key>");
				xml.Append("<LastModified>").Append(file.LastWriteTimeUtc.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture)).Append("</LastModified>");
				xml.Append("<ETag>").Append(SecurityElement.Escape(ETag(File.ReadAllBytes(file.FullName)))).Append("</ETag>");
				xml.Append("<Size>").Append(file.Length).Append("</Size><StorageClass>STANDARD</StorageClass></Contents>");
			}
			foreach (string p in common)
				xml.Append("<CommonPrefixes><Prefix>").Append(enc(p)).Append("</Prefix></CommonPrefixes>");
			xml.Append("</ListBucketResult>");
			Send(response, 200, xml.ToString());
		}

		private static string ETag(byte[] data)
		{
			using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
				return "\"" + string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2"))) + "\"";
		}

		private static void Error(Stream response, int status, string code, string message)
		{
			Send(response, status, "application/xml", Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Error><Code>" + code
				+ "</Code><Message>" + SecurityElement.Escape(message) + "</Message><RequestId>0</RequestId></Error>"), true);
		}

		private static void Send(Stream response, int status, string xml)
		{
			Send(response, status, "application/xml", Encoding.UTF8.GetBytes(xml), true);
		}

		/// <summary>Writes an answer (HTTP/1.1, one per connection) with its body, or with its headers alone.</summary>
		private static void Send(Stream response, int status, string type, byte[] body, bool withBody, params string[] headers)
		{
			StringBuilder head = new StringBuilder();
			head.Append("HTTP/1.1 ").Append(status).Append(status == 200 ? " OK" : status == 404 ? " Not Found" : status == 501 ? " Not Implemented" : " Internal Server Error").Append("\r\n");
			head.Append("Content-Type: ").Append(type).Append("\r\n");
			head.Append("Content-Length: ").Append(body.Length).Append("\r\n");
			head.Append("x-amz-request-id: 0\r\nConnection: close\r\n");
			foreach (string h in headers)
				head.Append(h).Append("\r\n");
			head.Append("\r\n");
			byte[] bytes = Encoding.ASCII.GetBytes(head.ToString());
			response.Write(bytes, 0, bytes.Length);
			if (withBody)
				response.Write(body, 0, body.Length);
			response.Flush();
		}
	}
}
