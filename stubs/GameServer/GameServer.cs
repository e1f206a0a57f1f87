// Stand-in for the game's server: it takes the JSON that the game POSTs on /global, /plays and
// /level, answers 200 and prints the path and the body; any other path answers 404.
using System;
using System.IO;
using System.Net;
using System.Threading;

public static class GameServer
{
    static readonly string[] paths = { "/global", "/plays", "/level" };

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "http://localhost:5080/");
        Thread.Sleep(Timeout.Infinite);
    }

    // Listens on prefix (ending in "/") and answers in the background until the listener stops.
    public static HttpListener Start(string prefix)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Console.WriteLine($"Game server listening on {prefix}");
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                try { Answer(listener.GetContext()); }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static void Answer(HttpListenerContext context)
    {
        string path = context.Request.Url.AbsolutePath;
        if (context.Request.HttpMethod == "POST" && Array.IndexOf(paths, path) >= 0)
        {
            using StreamReader body = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding);
            Console.WriteLine($"{path} {body.ReadToEnd()}");
            context.Response.StatusCode = 200;
        }
        else
        {
            context.Response.StatusCode = 404;
        }
        context.Response.Close();
    }
}
