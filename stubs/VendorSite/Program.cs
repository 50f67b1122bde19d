// Stand-in for the vendors' web server (http://www.contoso.com), which no machine here reaches.
// Started as: VendorSite FOLDER PORT. It listens on 127.0.0.1 and is reached as an HTTP proxy:
// each GET is answered with the file at the request's path under FOLDER (index.html for /), or 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace VendorSite
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
            listener.Start();
            Console.WriteLine("Serving {0} on http://127.0.0.1:{1}", args[0], args[1]);
            Serve(listener, args[0]);
        }

        /// <summary>
        /// Answers the listener's requests one at a time, until the listener is stopped.
        /// </summary>
        public static void Serve(TcpListener listener, string folder)
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        Answer(client.GetStream(), folder);
                    }
                }
            }
            catch (SocketException)
            {
            }
        }

        private static void Answer(NetworkStream stream, string folder)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string[] requestLine = reader.ReadLine().Split(' ');
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
            }

            string path = new Uri(new Uri("http://www.contoso.com"), requestLine[1]).AbsolutePath.TrimStart('/');
            string file = Path.Combine(folder, path == "" ? "index.html" : path);
            byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not found");
            string status = File.Exists(file) ? "200 OK" : "404 Not Found";
            string head = string.Format("HTTP/1.1 {0}\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", status, body.Length);
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(body);
        }
    }
}
