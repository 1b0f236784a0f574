// Stand-in for the Unity engine: WWW, a real HTTP GET with .NET's HttpClient, which takes its proxy
// from HTTP_PROXY (or HttpClient.DefaultProxy). The texture is decoded from PNG with BigGustave.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BigGustave;

namespace UnityEngine
{
	public class WWW
	{
		readonly Task<HttpResponseMessage> request;
		byte[] data;
		string failure;

		public WWW(string url) { request = new HttpClient().GetAsync(url); }

		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { Read(); return failure; } }
		public byte[] bytes { get { Read(); return data; } }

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

		void Read()
		{
			if (data != null) return;
			data = new byte[0];
			try
			{
				HttpResponseMessage response = request.Result;
				if (response.IsSuccessStatusCode) data = response.Content.ReadAsByteArrayAsync().Result;
				else failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (AggregateException e)
			{
				failure = e.InnerException.Message;
			}
		}
	}
}
