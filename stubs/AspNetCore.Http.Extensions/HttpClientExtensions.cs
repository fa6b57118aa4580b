// Stand-in for the third-party package AspNetCore.Http.Extensions, which no registry here serves.
// Only the three methods the library calls, each handing on to System.Net.Http.Json.
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace AspNetCore.Http.Extensions
{
    public static class HttpClientExtensions
    {
        public static Task<HttpResponseMessage> PostAsJsonAsync<T>(this HttpClient client, string requestUri, T value)
            => HttpClientJsonExtensions.PostAsJsonAsync(client, requestUri, value);

        public static Task<HttpResponseMessage> PutAsJsonAsync<T>(this HttpClient client, string requestUri, T value)
            => HttpClientJsonExtensions.PutAsJsonAsync(client, requestUri, value);

        public static Task<T> ReadAsJsonAsync<T>(this HttpContent content)
            => HttpContentJsonExtensions.ReadFromJsonAsync<T>(content);
    }
}
