/*
 * Logs into a WordPress site through its REST API with JWT authentication and creates a fixed test
 * post, returning 1 on success and 0 otherwise. The same routine and a small adder are exported as
 * native entry points, and Main runs it once with demo values.
 */
using System;
using WordPressPCL;
using WordPressPCL.Models;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using RGiesecke.DllExport;

namespace WordPressTest
{
    class Program
    {
        static void Main(string[] args)
        {
            CreatePosttest("http://blogdemo.example", "demouser", "demopwd");
        }

        [DllExport]
        public static int CSharpADDsample(int a, int b)
        {
            return a + b;
        }

        [DllExport]
        public static int CreatePosttest([MarshalAs(UnmanagedType.LPWStr)]String URL, [MarshalAs(UnmanagedType.LPWStr)]String username, [MarshalAs(UnmanagedType.LPWStr)]String password)
        {
            int ret = 0;

            try
            {
                var client = new WordPressClient(URL + "/wp-json", "wp/v2/");
                client.AuthMethod = AuthMethod.JWT;
                // The token must arrive before validation and posting, so each async call blocks
                // here.
                client.RequestJWToken(username, password).Wait();

                var should_be_true = client.IsValidJWToken().GetAwaiter().GetResult();

                // With an invalid token nothing is posted and ret stays 0.
                if (should_be_true)
                {
                    // Create new post
                    var newpost = new Post
                    {
                        Title = new Title("New post test"),
                        Content = new Content("Content for new post.")
                    };

                    client.Posts.Create(newpost).Wait();

                    ret = 1;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error:" + ex.Message);
                ret = 0;
            }

            return ret;

        }

    }
}
