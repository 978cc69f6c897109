/*
 * Caches leaderboard results per string key, together with the time of the last query. Each entry
 * holds a list of names, a list of scores, the local player's rank and two query-state flags. The
 * constructors create empty collections, so a fresh or deserialized cache never holds null lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoClasses
{
    [ProtoContract()]
    public class LeaderboardDataProto
    {
        [ProtoMember(1)]
        public List<string> names;
        [ProtoMember(2)]
        public List<int> scores;
        [ProtoMember(3, IsRequired = true)]
        public int localPlayerRank;
        [ProtoMember(4)]
        public bool waitingOnQuery;
        [ProtoMember(5)]
        public bool queryError;

        public LeaderboardDataProto()
        {
            names = new List<string>();
            scores = new List<int>();
            // -1 is the default rank. IsRequired keeps a real rank of 0 from being skipped on
            // write and then reset to -1 on read.
            localPlayerRank = -1;
            waitingOnQuery = false;
            queryError = false;
        }
    }

    [ProtoContract()]
    public class LeaderboardCacheProto
    {
        [ProtoMember(1)]
        public Dictionary<string, LeaderboardDataProto> m_data;
        [ProtoMember(2)]
        public DateTime m_lastQuery;

        public LeaderboardCacheProto()
        {
            m_data = new Dictionary<string, LeaderboardDataProto>();
            // Zero ticks is the same instant as DateTime.MinValue, so any real query time compares
            // later than it.
            m_lastQuery = new DateTime(0);
        }
    }
}
