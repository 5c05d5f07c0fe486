// Stand-in for SQL Server, which can't run on these machines: a small TDS server (TDS 7.4, TLS inside
// PRELOGIN, one SQL login) that serves the databases WelsaLor and master and hands the SQL on to SQLite.
// Only what the library's calls need. Usage: SqlServer <port> <data folder> <login> <password>
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace SqlServer
{
    public class Program
    {
        public static readonly string[] Databases = { "WelsaLor", "master" };

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string folder = Directory.CreateDirectory(args[1]).FullName;
            var certificate = LoadCertificate(folder);
            string database = Batch.CreateDatabase(folder);
            // Listens on the loopback address only, unlike SQL Server, which can accept
            // connections from other hosts.
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, data in {1}", port, folder);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new Session(client, certificate, database, args[2], args[3]).Run()) { IsBackground = true }.Start();
            }
        }

        // Self-signed, made once and kept in the data folder with its public PEM (for cert-sync).
        private static X509Certificate2 LoadCertificate(string folder)
        {
            string pfx = Path.Combine(folder, "server.pfx");
            if (!File.Exists(pfx))
            {
                using var key = RSA.Create(2048);
                var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var names = new SubjectAlternativeNameBuilder();
                names.AddIpAddress(IPAddress.Loopback);
                names.AddDnsName("localhost");
                request.CertificateExtensions.Add(names.Build());
                using var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5));
                File.WriteAllBytes(pfx, certificate.Export(X509ContentType.Pfx));
                File.WriteAllText(Path.Combine(folder, "server.pem"), certificate.ExportCertificatePem());
            }
            return X509CertificateLoader.LoadPkcs12FromFile(pfx, null);
        }
    }

    /// <summary>
    /// One client connection: PRELOGIN, the TLS handshake, LOGIN7, then requests until the client goes.
    /// </summary>
    public class Session
    {
        private readonly TcpClient client;
        private readonly X509Certificate2 certificate;
        private readonly string database, login, password;
        private Stream stream;
        private int packetSize = 4096;

        public Session(TcpClient client, X509Certificate2 certificate, string database, string login, string password)
        {
            this.client = client;
            this.certificate = certificate;
            this.database = database;
            this.login = login;
            this.password = password;
        }

        public void Run()
        {
            try
            {
                using (client)
                {
                    stream = client.GetStream();
                    ReadMessage();  // PRELOGIN: whatever the client asks, encryption is on and MARS off
                    // SQL Server would instead base these answers on its own settings and on the
                    // options the client sent.
                    Send(0x04, new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF,
                        15, 0, 0x07, 0xD0, 0, 0, 1, 0, 0 });
                    var wrapper = new PreloginStream(stream, this);
                    var tls = new SslStream(wrapper);
                    tls.AuthenticateAsServer(certificate);
                    wrapper.Handshaking = false;
                    stream = tls;
                    using var batch = Login(ReadMessage().Data);
                    if (batch == null)
                        return;
                    for (var request = ReadMessage(); request.Data != null; request = ReadMessage())
                        Send(0x04, batch.Run(request.Type, request.Data));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Connection closed: " + e.Message);
            }
        }

        private Batch Login(byte[] data)
        {
            string Field(int at) => Encoding.Unicode.GetString(data, BitConverter.ToUInt16(data, at), BitConverter.ToUInt16(data, at + 2) * 2);
            var secret = new byte[BitConverter.ToUInt16(data, 46) * 2];
            for (int i = 0; i < secret.Length; i++)
            {
                int b = data[BitConverter.ToUInt16(data, 44) + i] ^ 0xA5;
                secret[i] = (byte)((b << 4 | b >> 4) & 0xFF);
            }
            string user = Field(40), name = Field(68);
            // An empty database name means master here, whereas SQL Server opens the login's
            // default database.
            name = name.Length == 0 ? "master" : Program.Databases.FirstOrDefault(d => d.Equals(name, StringComparison.OrdinalIgnoreCase)) ?? name;
            var tokens = new Tokens();
            // Only the one login given on the command line is accepted. SQL Server checks against
            // its own logins and also supports Windows authentication, which fails here as a wrong
            // login.
            if (user != login || Encoding.Unicode.GetString(secret) != password)
                tokens.Error(18456, 14, string.Format("Login failed for user '{0}'.", user));
            else if (!Program.Databases.Contains(name))
                tokens.Error(4060, 11, string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", name));
            else
            {
                // The client's packet size is taken as sent, with no range check. SQL Server keeps
                // the packet size between 512 and 32767 bytes.
                int size = BitConverter.ToInt32(data, 8);
                tokens.EnvChange(1, Tokens.BVarChar(name), Tokens.BVarChar("master"));
                tokens.EnvChange(7, new byte[] { 5, 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[] { 0 });
                tokens.EnvChange(4, Tokens.BVarChar(size.ToString()), Tokens.BVarChar(packetSize.ToString()));
                tokens.LoginAck();
                tokens.Done(0, 0, 0);
                Send(0x04, tokens.ToArray());
                packetSize = size;
                return new Batch(database);
            }
            tokens.Done(0x02, 0, 0);
            Send(0x04, tokens.ToArray());
            return null;
        }

        /// <summary>
        /// Reads one message (its packets up to the one marked end-of-message); Data is null at the end of the stream.
        /// </summary>
        private (byte Type, byte[] Data) ReadMessage()
        {
            var data = new MemoryStream();
            var header = new byte[8];
            do
            {
                if (stream.ReadAtLeast(header, 8, false) < 8)
                    return (0, null);
                var payload = new byte[(header[2] << 8 | header[3]) - 8];
                stream.ReadExactly(payload);
                data.Write(payload);
            } while ((header[1] & 0x01) == 0);
            return (header[0], data.ToArray());
        }

        /// <summary>
        /// Writes one message as packets of the agreed size.
        /// </summary>
        public void Send(byte type, byte[] data) => Send(stream, type, data, 0, data.Length);

        public void Send(Stream to, byte type, byte[] data, int offset, int count)
        {
            byte id = 1;
            do
            {
                int n = Math.Min(packetSize - 8, count);
                var packet = new byte[n + 8];
                packet[0] = type;
                packet[1] = (byte)(n == count ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[6] = id++;
                Array.Copy(data, offset, packet, 8, n);
                to.Write(packet);
                offset += n;
                count -= n;
            } while (count > 0);
            to.Flush();
        }
    }

    /// <summary>
    /// Carries the TLS handshake inside PRELOGIN packets both ways, then passes TLS records through as they are.
    /// </summary>
    public class PreloginStream : Stream
    {
        private readonly Stream inner;
        private readonly Session session;
        private byte[] packet = Array.Empty<byte>();
        private int position;
        public bool Handshaking = true;

        public PreloginStream(Stream inner, Session session)
        {
            this.inner = inner;
            this.session = session;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!Handshaking)
                return inner.Read(buffer, offset, count);
            if (position == packet.Length)
            {
                var header = new byte[8];
                inner.ReadExactly(header);
                packet = new byte[(header[2] << 8 | header[3]) - 8];
                inner.ReadExactly(packet);
                position = 0;
            }
            int n = Math.Min(count, packet.Length - position);
            Array.Copy(packet, position, buffer, offset, n);
            position += n;
            return n;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (Handshaking)
                session.Send(inner, 0x12, buffer, offset, count);
            else
                inner.Write(buffer, offset, count);
        }

        public override void Flush() => inner.Flush();
        public override bool CanRead => true;
        public override bool CanWrite => true;
        public override bool CanSeek => false;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }
}
