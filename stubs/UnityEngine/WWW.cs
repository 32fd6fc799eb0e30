// Engine stand-in: Unity's WWW, real HTTP sent to the host that the GAME_SERVER setting names.
using System;
using System.Collections;
using System.Net.Http;

namespace UnityEngine
{
    public class WWW : IEnumerator, IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        public static string Server
        {
            get { return (Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:8080").TrimEnd('/'); }
        }

        public string url { get; }
        public string text { get; private set; } = "";
        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }
        /// <summary>
        /// Always true because the constructor waits for the whole reply; Unity's WWW downloads in
        /// the background.
        /// </summary>
        public bool isDone { get { return true; } }

        /// <summary>Keeps the path and query of the URL and asks the configured server for it.</summary>
        public WWW(string url)
        {
            this.url = url;
            try
            {
                var uri = new Uri(url);
                // The URL's own host is dropped here: only its path and query go to Server.
                using var response = client.GetAsync(Server + uri.PathAndQuery).Result;
                bytes = response.Content.ReadAsByteArrayAsync().Result;
                text = System.Text.Encoding.UTF8.GetString(bytes);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
                Debug.Log("www error: " + error);
            }
        }

        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }

        public Texture2D texture
        {
            get { var t = new Texture2D(8, 8) { name = url.Substring(url.LastIndexOf('/') + 1) }; t.LoadImage(bytes); return t; }
        }
        public void LoadImageIntoTexture(Texture2D texture)
        {
            texture.name = url.Substring(url.LastIndexOf('/') + 1);
            texture.LoadImage(bytes);
        }
        public void Dispose() { }

        object IEnumerator.Current { get { return null; } }
        bool IEnumerator.MoveNext() { return !isDone; }
        void IEnumerator.Reset() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}
