// Stand-in for the Twitter posting service, which no program here can reach: each post is kept,
// one a line, in a local file.
using System.IO;

namespace TwitterService
{
    public class TwitterClient
    {
        readonly string file;

        public TwitterClient(string file)
        {
            this.file = file;
        }

        public void Post(string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.AppendAllText(file, text.Replace('\n', ' ') + "\n");
        }
    }
}
