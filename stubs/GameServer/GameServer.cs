/*
 * Stand-in for the game's test server: answers every POST on 127.0.0.1 with
 * {"status":1,"api":<path and query>,"params":{<the form fields>}}.
 * Start: dotnet run --project stubs/GameServer -- PORT
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;

public static class GameServer
{
    static void Main(string[] args)
    {
        Start(int.Parse(args[0]));
        Console.WriteLine("game server stand-in on http://127.0.0.1:" + args[0] + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() => Serve(listener)) { IsBackground = true }.Start();
        return listener;
    }

    static void Serve(HttpListener listener)
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (HttpListenerException)
            {
                return;
            }

            var response = context.Response;
            if (context.Request.HttpMethod != "POST")
            {
                response.StatusCode = 405;
                response.Close();
                continue;
            }

            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            var fields = new Dictionary<string, string>();
            foreach (var pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = pair.Split('=', 2);
                fields[Decode(kv[0])] = kv.Length > 1 ? Decode(kv[1]) : "";
            }

            var answer = new Dictionary<string, object>
            {
                ["status"] = 1,
                ["api"] = context.Request.Url.PathAndQuery,
                ["params"] = fields
            };
            var bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer,
                new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
            response.ContentType = "application/json; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }

    static string Decode(string text)
    {
        return Uri.UnescapeDataString(text.Replace('+', ' '));
    }
}
