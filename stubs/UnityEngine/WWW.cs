// Stand-in for the Unity engine: WWW, a real HTTP GET with .NET's HttpClient, which takes its proxy
// from HTTP_PROXY (or HttpClient.DefaultProxy). The texture is decoded from PNG with BigGustave.
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BigGustave;

namespace UnityEngine
{
	public class WWW
	{
		readonly Task<HttpResponseMessage> request;

		public WWW(string url) { request = new HttpClient().GetAsync(url); }

		public bool isDone { get { return request.IsCompleted; } }
		public byte[] bytes { get { return request.Result.Content.ReadAsByteArrayAsync().Result; } }

		public Texture2D texture
		{
			get
			{
				Png png = Png.Open(bytes);
				return new Texture2D(png.Width, png.Height);
			}
		}

		/// <summary>Form encoding: a space becomes +.</summary>
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}
