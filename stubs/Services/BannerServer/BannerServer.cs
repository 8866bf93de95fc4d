// Stand-in for the banner ad server that QuariToBannerDownloader posts to: an HTTP server on 127.0.0.1 holding a few
// banners; it logs each request it answers.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;

public static class BannerServer
{
    /// <summary>The server's public name, used in its image URLs (the host maps it to the loopback address).</summary>
    public const string Host = "banner.adserver.example";

    class Banner
    {
        public string id;
        public float bid;
        public string link;
        public byte[] image;
    }

    static readonly Banner[] banners =
    {
        new Banner { id = "b1", bid = 0.4f, link = "https://apps.example/farm", image = Png(60, 140, 220) },
        new Banner { id = "b2", bid = 1.2f, link = "https://apps.example/racing", image = Png(220, 80, 60) },
    };

    static HttpListener listener;

    /// <summary>Starts on a free port and returns the address "127.0.0.1:port".</summary>
    public static string Start()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var l = new HttpListener();
        l.Prefixes.Add("http://127.0.0.1:" + port + "/");
        l.Start();
        listener = l;
        Task.Run(() => Serve(l));
        return "127.0.0.1:" + port;
    }

    public static void Stop()
    {
        listener?.Close();
        listener = null;
    }

    static async Task Serve(HttpListener l)
    {
        while (l.IsListening)
        {
            HttpListenerContext c;
            try { c = await l.GetContextAsync(); }
            catch (Exception) { return; }
            try { Answer(c); }
            catch (Exception) { c.Response.Abort(); }
        }
    }

    static void Answer(HttpListenerContext c)
    {
        string path = c.Request.Url.AbsolutePath;
        Console.WriteLine("BannerServer: " + c.Request.HttpMethod + " " + path);
        byte[] body = null;
        if (c.Request.HttpMethod == "POST" && path == "/")
        {
            Banner best = banners.MaxBy(b => b.bid);
            body = JsonSerializer.SerializeToUtf8Bytes(new { bid = best.bid, url = "http://" + Host + "/img/" + best.id + ".png", link = best.link });
            c.Response.ContentType = "application/json";
        }
        else if (c.Request.HttpMethod == "GET")
        {
            Banner b = Array.Find(banners, x => path == "/img/" + x.id + ".png");
            body = b?.image;
            c.Response.ContentType = "image/png";
        }
        if (body == null) c.Response.StatusCode = 404;
        else c.Response.OutputStream.Write(body, 0, body.Length);
        c.Response.Close();
    }

    /// <summary>A 128x64 banner image in the given colour, darker towards the bottom, with a white frame.</summary>
    static byte[] Png(int r, int g, int b)
    {
        const int w = 128, h = 64;
        var px = new byte[w * h * 3];
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                int i = (y * w + x) * 3;
                bool frame = x < 2 || y < 2 || x >= w - 2 || y >= h - 2;
                float shade = 1f - 0.5f * y / h;
                px[i] = frame ? (byte)255 : (byte)(r * shade);
                px[i + 1] = frame ? (byte)255 : (byte)(g * shade);
                px[i + 2] = frame ? (byte)255 : (byte)(b * shade);
            }
        using var ms = new MemoryStream();
        new StbImageWriteSharp.ImageWriter().WritePng(px, w, h, StbImageWriteSharp.ColorComponents.RedGreenBlue, ms);
        return ms.ToArray();
    }
}
