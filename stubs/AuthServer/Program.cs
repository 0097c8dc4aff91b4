// Stand-in for the authentication server: it answers the client's requests for the security
// string (a Turing image, a message, or the digits of a pinpad) and prints what it sends.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace AuthServer
{
    static class Program
    {
        private static readonly Random random = new Random();

        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8080/pinsafe/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Listening on " + prefix);
            string basePath = new Uri(prefix).AbsolutePath;
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                HttpListenerRequest request = context.Request;
                Console.WriteLine(request.HttpMethod + " " + request.Url);
                try
                {
                    Answer(context, request.Url.AbsolutePath.Substring(basePath.Length));
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private static void Answer(HttpListenerContext context, string path)
        {
            HttpListenerResponse response = context.Response;
            string user = context.Request.QueryString["username"];
            if (path == "")
            {
                Send(response, "text/plain", Encoding.UTF8.GetBytes("Authentication server stand-in"));
                return;
            }
            if (path != "SCImage" && path != "DCMessage" && path != "SCPinPad")
            {
                response.StatusCode = 404;
                return;
            }
            if (string.IsNullOrEmpty(user))
            {
                response.StatusCode = 400;
                return;
            }
            if (path == "SCImage")
            {
                string code = SecurityString();
                Console.WriteLine(user + ": " + code);
                Send(response, "image/png", Image(300, 60, code, 24));
            }
            else if (path == "DCMessage")
            {
                Console.WriteLine("message for " + user + ": " + SecurityString());
                Send(response, "image/png", Image(300, 60, "Message sent to " + user, 12));
            }
            else
            {
                // padno is "N:D": pad N, button D. Pad N holds the digits 0-9 in an order made from N.
                string[] padno = (context.Request.QueryString["padno"] ?? "").Split(':');
                int pad, button;
                if (padno.Length != 2 || !int.TryParse(padno[0], out pad) || !int.TryParse(padno[1], out button) ||
                    button < 0 || button > 9)
                {
                    response.StatusCode = 400;
                    return;
                }
                var order = new Random(pad);
                int[] digits = Enumerable.Range(0, 10).OrderBy(d => order.Next()).ToArray();
                if (button == 0)
                {
                    Console.WriteLine("pad " + pad + " for " + user + ": " + string.Join("", digits));
                }
                Send(response, "image/png", Image(40, 40, digits[button].ToString(), 20));
            }
        }

        private static string SecurityString()
        {
            lock (random)
            {
                return string.Concat(Enumerable.Range(0, 10).Select(_ => random.Next(10)));
            }
        }

        private static byte[] Image(int width, int height, string text, float size)
        {
            using (var bitmap = new Bitmap(width, height))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, size))
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.White);
                graphics.DrawString(text, font, Brushes.Black, 4, 4);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        private static void Send(HttpListenerResponse response, string type, byte[] body)
        {
            response.ContentType = type;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
