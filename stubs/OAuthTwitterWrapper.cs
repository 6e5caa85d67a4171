// Stand-in for the OAuthTwitterWrapper package and Twitter's search.
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Web;

namespace OAuthTwitterWrapper
{
    public class SearchSettings
    {
        public string SearchFormat { get; set; } = ConfigurationManager.AppSettings["searchFormat"];
    }

    public class OAuthTwitterWrapper
    {
        public SearchSettings SearchSettings { get; } = new();

        // Before '?': a file of "id text" lines, newest first.
        public string GetSearch()
        {
            var parts = SearchSettings.SearchFormat.Split('?', 2);
            var query = HttpUtility.ParseQueryString(parts[1]);
            var bounded = long.TryParse(query["max_id"], out var maxId);
            var statuses = File.ReadLines(parts[0])
                .Select(line => line.Split(' ', 2))
                .Select(pair => new { id = long.Parse(pair[0]), text = pair[1] })
                .Where(tweet => tweet.text.Contains(query["q"]) && (!bounded || tweet.id <= maxId))
                .ToList();
            // The next_results value here holds only max_id, and statuses holds every match,
            // whereas Twitter's search pages its results by count and repeats q in next_results.
            return JsonSerializer.Serialize(new
            {
                statuses,
                search_metadata = new { next_results = statuses.Count > 0 ? $"?max_id={statuses[^1].id - 1}" : null }
            });
        }
    }
}
