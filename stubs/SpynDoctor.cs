// Stand-in for the SpynDoctor online high-score service of Xbox LIVE indie games, which shared
// score tables between consoles. There is no network here: the table stays on this machine and
// is saved with the game's files.
using System.Collections.Generic;
using System.IO;

namespace SpynDoctor
{
    public class TopScoreEntry
    {
        public readonly string Gamertag;
        public readonly int Score;

        public TopScoreEntry(string gamertag, int score)
        {
            Gamertag = gamertag;
            Score = score;
        }
    }

    /// <summary>Would send new entries to other consoles; with no network it sends nothing.</summary>
    public class ScoreSyncManager { }

    /// <summary>
    /// Score tables by leaderboard, best first, one entry a gamertag (its best score).
    /// </summary>
    public class ScoreTables
    {
        public const int MAX_ENTRIES = 100;

        Dictionary<int, List<TopScoreEntry>> tables = new Dictionary<int, List<TopScoreEntry>>();

        public List<TopScoreEntry> GetEntries(int leaderboardId)
        {
            List<TopScoreEntry> table;
            if (!tables.TryGetValue(leaderboardId, out table))
                tables[leaderboardId] = table = new List<TopScoreEntry>();
            return table;
        }

        public void addEntry(int leaderboardId, TopScoreEntry entry, ScoreSyncManager syncManager)
        {
            List<TopScoreEntry> table = GetEntries(leaderboardId);
            int old = table.FindIndex(e => e.Gamertag == entry.Gamertag);
            if (old >= 0)
            {
                if (table[old].Score >= entry.Score)
                    return;
                table.RemoveAt(old);
            }
            int place = table.FindIndex(e => e.Score < entry.Score);
            table.Insert(place < 0 ? table.Count : place, entry);
            if (table.Count > MAX_ENTRIES)
                table.RemoveAt(MAX_ENTRIES);
        }

        public void Save(BinaryWriter writer)
        {
            writer.Write(tables.Count);
            foreach (KeyValuePair<int, List<TopScoreEntry>> table in tables)
            {
                writer.Write(table.Key);
                writer.Write(table.Value.Count);
                foreach (TopScoreEntry entry in table.Value)
                {
                    writer.Write(entry.Gamertag);
                    writer.Write(entry.Score);
                }
            }
        }

        public void Load(BinaryReader reader)
        {
            tables.Clear();
            for (int t = reader.ReadInt32(); t > 0; t--)
            {
                List<TopScoreEntry> table = GetEntries(reader.ReadInt32());
                for (int n = reader.ReadInt32(); n > 0; n--)
                    table.Add(new TopScoreEntry(reader.ReadString(), reader.ReadInt32()));
            }
        }
    }
}
