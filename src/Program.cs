/*
 * Fetches one page of search results, resuming from the max_id saved in a "cursor" file. It saves
 * the raw response to a timestamped text file and stores the next page's max_id for the following
 * run.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;
using OAuthTwitterWrapper;

namespace TwitConsole
{
    class Program
    {
        static void Main(string[] args)
        {
            // With no cursor file, max_id is appended empty.
            var cursor = (File.Exists("cursor") ? File.ReadAllText("cursor") : "")
                                .Replace("\r\n","");
            var w = new OAuthTwitterWrapper.OAuthTwitterWrapper();
            w.SearchSettings.SearchFormat
                = $"{w.SearchSettings.SearchFormat}&max_id={cursor}";
            var res = w.GetSearch();
            File.WriteAllText("cursor", GetMeta(res));
            File.WriteAllText(DateTime.Now.ToString("yyyyMMddHHmm") + ".txt", res);
        }
        static string GetMeta(string tweets)
        {
            // Returns "" when the response has no next_results link.
            var max = Regex.Match(tweets, "\"next_results\":\"\\?max_id=([0-9]*)");
            if (!max.Success)
            {
                return "";
            }
            return max.Groups[1].Value;
        }
    }
}
