using System;
using System.IO;
using System.Net.Sockets;

namespace LogicNP.CryptoLogger
{
	/// <summary>
	/// The TcpLogTarget's connection as a write-only Stream: Connect opens a TcpClient to the
	/// target's HostName and Port, Write sends the bytes, Close drops the connection.
	/// </summary>
	internal class TcpConnection : Stream
	{
		private TcpLogTarget logTarget;
		internal TcpClient Client;
		private NetworkStream networkStream;

		internal TcpConnection(TcpLogTarget target)
		{
			logTarget = target;
		}

		internal bool Connect()
		{
			Close();
			TcpClient client = new TcpClient();
			client.Connect(logTarget.logger.ResolvePlaceHolders(logTarget.HostName), Convert.ToInt32(logTarget.Port));
			Client = client;
			networkStream = client.GetStream();
			return true;
		}

		public override void Close()
		{
			if(Client != null)
			{
				Client.Close();
				Client = null;
				networkStream = null;
			}
		}

		public override bool CanRead
		{
			get { return false; }
		}

		public override bool CanSeek
		{
			get { return false; }
		}

		public override bool CanWrite
		{
			get { return true; }
		}

		public override void Flush()
		{
		}

		public override long Length
		{
			get { return 0; }
		}

		public override long Position
		{
			get { return 0; }
			set { }
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return 0;
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return 0;
		}

		public override void SetLength(long value)
		{
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			networkStream.Write(buffer, offset, count);
		}
	}
}
