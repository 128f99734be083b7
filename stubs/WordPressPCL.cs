// Stand-in for the WordPressPCL and UnmanagedExports packages: what Program calls, over WordPress's
// REST routes. DllExport only marks methods.
using System.Net.Http.Json;
using WordPressPCL.Models;

namespace RGiesecke.DllExport
{
    public class DllExportAttribute : Attribute
    {
    }
}

namespace WordPressPCL
{
    public enum AuthMethod
    {
        JWT
    }

    public class WordPressClient(string uri, string defaultPath)
    {
        HttpClient http = new();

        public AuthMethod AuthMethod { get; set; }

        public Posts Posts => new Posts(this, defaultPath);

        public async Task RequestJWToken(string username, string password)
        {
            var reply = await Send("jwt-auth/v1/token", new { username, password });
            var token = (await reply.Content.ReadFromJsonAsync<Dictionary<string, object>>())["token"];
            http.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
        }

        public async Task<bool> IsValidJWToken()
        {
            return (await http.PostAsync(uri + "/jwt-auth/v1/token/validate", null)).IsSuccessStatusCode;
        }

        internal async Task<HttpResponseMessage> Send(string path, object body)
        {
            return (await http.PostAsJsonAsync(uri + "/" + path, body)).EnsureSuccessStatusCode();
        }
    }

    public class Posts(WordPressClient client, string path)
    {
        /// <summary>
        /// Returns a plain Task and yields no created post, unlike WordPressPCL, whose Create
        /// returns Task&lt;Post&gt; holding the post the server sent back.
        /// </summary>
        public Task Create(Post post)
        {
            return client.Send(path + "posts", new { title = post.Title.Text, content = post.Content.Text });
        }
    }
}

namespace WordPressPCL.Models
{
    public class Post
    {
        public Title Title { get; set; }

        public Content Content { get; set; }
    }

    public record Title(string Text);

    public record Content(string Text);
}
