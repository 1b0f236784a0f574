// Stand-in for the static map server: it renders no map. GET /maps/api/staticmap?...&size=WxH answers
// a blank PNG of W x H (also when asked through it as a proxy, with the absolute URL), and 400 when
// size is missing or not two positive numbers. Start it with --urls http://127.0.0.1:PORT.
using BigGustave;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StaticMaps
{
	public static class Program
	{
		public static void Main(string[] args) { Build(args).Run(); }

		public static WebApplication Build(string[] args)
		{
			WebApplication app = WebApplication.Create(args);
			app.MapGet("/maps/api/staticmap", (string size) =>
			{
				string[] parts = (size ?? "").Split('x');
				int width, height;
				if (parts.Length != 2 || !int.TryParse(parts[0], out width) || !int.TryParse(parts[1], out height) || width <= 0 || height <= 0)
					return Results.BadRequest("size must be WIDTHxHEIGHT");
				return Results.Bytes(PngBuilder.Create(width, height, false).Save(), "image/png");
			});
			return app;
		}
	}
}
