// Stand-in for the game's online leaderboard (submitbge.php): a tiny HTTP server on loopback. For each POST
// it prints the form's fields on one line and answers 200. Its address is its argument, by default where
// the game's setting SCORE_URL points by default.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web;

public static class ScoreServer
{
	public static void Main(string[] args)
	{
		Listen(args.FirstOrDefault() ?? "http://127.0.0.1:8642/scores/submitbge.php", Console.Out);
		Console.WriteLine("listening; Ctrl+C stops");
		Task.Delay(-1).Wait();
	}

	public static HttpListener Listen(string url, TextWriter output)
	{
		var listener = new HttpListener();
		listener.Prefixes.Add(new Uri(url).GetLeftPart(UriPartial.Authority) + "/");
		listener.Start();
		Task.Run(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context = listener.GetContext();
				if (context.Request.HttpMethod == "POST")
				{
					var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
					output.WriteLine(string.Join(" ", form.AllKeys.Select(key => key + "=" + form[key])));
					output.Flush();
				}
				context.Response.Close();
			}
		});
		return listener;
	}
}
