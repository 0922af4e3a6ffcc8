// Stand-in for the game engine's WWW: a real HTTP GET with no canned answer. It goes through the
// standard http_proxy setting, so a run or a test points it at a server on this machine.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        readonly Task request;

        public WWW(string url)
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
            if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
            request = Get(new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) }, url);
        }

        /// <summary>Null when the request was answered with success, else what went wrong.</summary>
        public string error { get; private set; }

        async Task Get(HttpClient client, string url)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            finally
            {
                client.Dispose();
            }
        }

        /// <summary>Blocks until the request ends; the coroutine that yielded it resumes after.</summary>
        internal void Wait() { request.Wait(); }
    }
}
