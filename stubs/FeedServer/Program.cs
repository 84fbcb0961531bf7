// Stand-in for the video, blog and tweet feed servers of part 008: an HTTP proxy on 127.0.0.1
// that answers "GET http://HOST/PATH?QUERY" with the file FOLDER/HOST/PATH, or 404 where there is
// none, until its standard input ends. The feeds are the input of a run; it holds none of its own.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FeedServer
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: FeedServer FOLDER PORT");
                return 2;
            }
            string folder = Path.GetFullPath(args[0]);
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
            listener.Start();
            Console.WriteLine("Serving " + folder + " as a proxy at http://127.0.0.1:" + args[1] + "/");
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Answer(client, folder));
                }
            }) { IsBackground = true }.Start();
            while (Console.In.ReadLine() != null) { }
            listener.Stop();
            return 0;
        }

        static void Answer(TcpClient client, string folder)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                Uri uri;
                byte[] body = null;
                if (request.Length == 3 && request[0] == "GET" && Uri.TryCreate(request[1], UriKind.Absolute, out uri))
                {
                    string file = Path.Combine(folder, uri.Host + uri.AbsolutePath);
                    if (File.Exists(file))
                        body = File.ReadAllBytes(file);
                }
                Console.WriteLine((body == null ? "404 " : "200 ") + (request.Length > 1 ? request[1] : ""));
                string head = (body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") +
                    "\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + (body == null ? 0 : body.Length) +
                    "\r\nConnection: close\r\n\r\n";
                byte[] headBytes = Encoding.ASCII.GetBytes(head);
                stream.Write(headBytes, 0, headBytes.Length);
                if (body != null)
                    stream.Write(body, 0, body.Length);
            }
        }
    }
}
