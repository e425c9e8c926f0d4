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
using System.Security;
using System.Text;
using System.Threading;

namespace LocalS3
{
	public sealed class LocalS3Server : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly string root;
		private readonly Thread thread;

		/// <summary>Serves the folder at the URL (e.g. http://127.0.0.1:9000/); call Start to begin.</summary>
		public LocalS3Server(string folder, string url)
		{
			root = Path.GetFullPath(folder);
			Url = url.EndsWith("/") ? url : url + "/";
			listener.Prefixes.Add(Url);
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
			listener.Close();
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					lock (Requests)
						Requests.Add(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery);
					Answer(context.Request, context.Response);
				}
				catch (Exception e)
				{
					Error(context.Response, 500, "InternalError", e.Message);
				}
				finally
				{
					context.Response.Close();
				}
			}
		}

		private void Answer(HttpListenerRequest request, HttpListenerResponse response)
		{
			string path = request.Url.AbsolutePath.TrimStart('/');
			int slash = path.IndexOf('/');
			string bucket = Uri.UnescapeDataString(slash < 0 ? path : path.Substring(0, slash));
			string key = slash < 0 ? string.Empty : Uri.UnescapeDataString(path.Substring(slash + 1));
			string bucketFolder = Path.Combine(root, bucket);
			if (request.HttpMethod != "GET" && request.HttpMethod != "HEAD")
				Error(response, 501, "NotImplemented", "A header you provided implies functionality that is not implemented.");
			else if (bucket.Length == 0 || !Directory.Exists(bucketFolder))
				Error(response, 404, "NoSuchBucket", "The specified bucket does not exist.");
			else if (key.Length == 0)
				List(request, response, bucket, bucketFolder);
			else
				Get(request, response, bucketFolder, key);
		}

		private static void Get(HttpListenerRequest request, HttpListenerResponse response, string bucketFolder, string key)
		{
			string file = Path.GetFullPath(Path.Combine(bucketFolder, key.Replace('/', Path.DirectorySeparatorChar)));
			if (!file.StartsWith(bucketFolder + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !File.Exists(file))
			{
				Error(response, 404, "NoSuchKey", "The specified key does not exist.");
				return;
			}
			byte[] data = File.ReadAllBytes(file);
			response.ContentType = "application/octet-stream";
			response.ContentLength64 = data.Length;
			response.AddHeader("ETag", ETag(data));
			response.AddHeader("Last-Modified", File.GetLastWriteTimeUtc(file).ToString("R", CultureInfo.InvariantCulture));
			if (request.HttpMethod == "GET")
				response.OutputStream.Write(data, 0, data.Length);
		}

		private static void List(HttpListenerRequest request, HttpListenerResponse response, string bucket, string bucketFolder)
		{
			string prefix = request.QueryString["prefix"] ?? string.Empty;
			string marker = request.QueryString["marker"] ?? string.Empty;
			string delimiter = request.QueryString["delimiter"] ?? string.Empty;
			bool urlEncoded = request.QueryString["encoding-type"] == "url";
			int maxKeys = request.QueryString["max-keys"] == null ? 1000 : int.Parse(request.QueryString["max-keys"], CultureInfo.InvariantCulture);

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

		private static void Error(HttpListenerResponse response, int status, string code, string message)
		{
			Send(response, status, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Error><Code>" + code + "</Code><Message>"
				+ SecurityElement.Escape(message) + "</Message><RequestId>0</RequestId></Error>");
		}

		private static void Send(HttpListenerResponse response, int status, string xml)
		{
			byte[] body = Encoding.UTF8.GetBytes(xml);
			response.StatusCode = status;
			response.ContentType = "application/xml";
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body, 0, body.Length);
		}
	}
}
