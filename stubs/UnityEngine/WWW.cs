// Stand-in for the engine's WWW: an HTTP GET in the background with HttpClient. A coroutine that
// yields it resumes on the first frame after it is done (the frame waits for it, up to 15 s).
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task request;
        byte[] data = new byte[0];

        public WWW(string url)
        {
            request = Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage response = await client.GetAsync(url);
                    data = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                catch (Exception e) { error = e.Message; }
            });
        }

        public bool isDone { get { return request.IsCompleted; } }
        public string error { get; private set; }
        public byte[] bytes { get { return data; } }
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public Texture2D texture { get { return Texture2D.FromBytes(data); } }

        internal void WaitReal() { request.Wait(TimeSpan.FromSeconds(15)); }
    }
}
