// Stand-in for the cloud server's sign-in service: POST /login with a known login and its password
// answers 200 and a new random token, anything else 401. Usage: CloudServer.exe <URL prefix> <login:password>...
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

public static class Program
{
    public static void Main(String[] in_args)
    {
        Dictionary<String, String> accounts = new Dictionary<String, String>();
        for (int i = 1; i < in_args.Length; i++)
        {
            String[] account = in_args[i].Split(new char[] { ':' }, 2);
            accounts[account[0]] = account[1];
        }
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(in_args[0]);
        listener.Start();
        Console.WriteLine("Listening on " + in_args[0]);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            Dictionary<String, String> fields = new Dictionary<String, String>();
            using (StreamReader reader = new StreamReader(context.Request.InputStream))
            {
                foreach (String pair in reader.ReadToEnd().Split('&'))
                {
                    String[] field = pair.Split(new char[] { '=' }, 2);
                    if (field.Length == 2)
                    {
                        fields[Uri.UnescapeDataString(field[0].Replace('+', ' '))] = Uri.UnescapeDataString(field[1].Replace('+', ' '));
                    }
                }
            }
            String login, password, known;
            bool ok = context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/login"
                && fields.TryGetValue("login", out login) && fields.TryGetValue("password", out password)
                && accounts.TryGetValue(login, out known) && known == password;
            context.Response.StatusCode = ok ? 200 : 401;
            byte[] body = Encoding.UTF8.GetBytes(ok ? Guid.NewGuid().ToString("N") : "Wrong login or password");
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
