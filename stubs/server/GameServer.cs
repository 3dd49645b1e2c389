// Stand-in for the game's servers: the news, packs and weapons downloads (127.0.0.1/news/...,
// 127.0.0.1/android/...) and the shared-level service (DeadHunter.ZHunterEditorURL). It listens on
// 127.0.0.1 and answers from a folder: a GET (or HEAD) of a path gives the file at that path under
// the folder, or 404; a POST of a form to <dir>/uploader_simple.php stores the form's "file" in
// <dir>/levels/ under its own file name (an existing one only with overwrite=yes, else 409) and
// answers the stored name. Tests start it with Start(root, port) and end it with Stop() or Dispose().
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public sealed class GameServer : IDisposable
{
	WebApplication m_app;
	string m_root;

	public void Start(string root, int port)
	{
		m_root = Path.TrimEndingDirectorySeparator(Path.GetFullPath(root));
		Directory.CreateDirectory(m_root);
		WebApplicationBuilder builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = new[] { "--hostBuilder:reloadConfigOnChange=false" }, ContentRootPath = m_root });
		builder.Logging.ClearProviders();
		builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
		m_app = builder.Build();
		m_app.Run(Answer);
		m_app.StartAsync().GetAwaiter().GetResult();
	}

	public void WaitForShutdown() { m_app.WaitForShutdown(); }

	public void Stop()
	{
		if (m_app == null) return;
		m_app.StopAsync().GetAwaiter().GetResult();
		m_app.DisposeAsync().AsTask().GetAwaiter().GetResult();
		m_app = null;
	}

	public void Dispose() { Stop(); }

	async Task Answer(HttpContext context)
	{
		HttpRequest request = context.Request;
		string path = Path.GetFullPath(Path.Combine(m_root, request.Path.Value.TrimStart('/')));
		if (!path.StartsWith(m_root + Path.DirectorySeparatorChar)) context.Response.StatusCode = 404;
		else if (HttpMethods.IsPost(request.Method) && Path.GetFileName(path) == "uploader_simple.php") await Upload(context, Path.Combine(Path.GetDirectoryName(path), "levels"));
		else if ((HttpMethods.IsGet(request.Method) || HttpMethods.IsHead(request.Method)) && File.Exists(path))
		{
			context.Response.ContentLength = new FileInfo(path).Length;
			await context.Response.SendFileAsync(path);
		}
		else context.Response.StatusCode = 404;
	}

	static async Task Upload(HttpContext context, string levels)
	{
		IFormFile file = context.Request.HasFormContentType ? (await context.Request.ReadFormAsync()).Files.GetFile("file") : null;
		string name = file != null ? Path.GetFileName(file.FileName) : "";
		if (name.Length == 0)
		{
			context.Response.StatusCode = 400;
			await context.Response.WriteAsync("no file");
			return;
		}
		string target = Path.Combine(levels, name);
		if (File.Exists(target) && context.Request.Form["overwrite"] != "yes")
		{
			context.Response.StatusCode = 409;
			await context.Response.WriteAsync(name + " exists");
			return;
		}
		Directory.CreateDirectory(levels);
		using (FileStream stream = File.Create(target)) await file.CopyToAsync(stream);
		await context.Response.WriteAsync(name);
	}
}
