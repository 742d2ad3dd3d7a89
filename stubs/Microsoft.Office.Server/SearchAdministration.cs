// Stand-in for SharePoint Server's search administration API: only the members SearchAdminToolkit.UI calls.
using System;
using System.Collections.ObjectModel;
using Microsoft.Office.Server.Search.Administration;

namespace Microsoft.Office.Server
{
    public class ServerContext
    {
        internal readonly SearchContext Search = new SearchContext();

        public static ServerContext Default { get; } = new ServerContext();
    }
}

namespace Microsoft.Office.Server.Search.Administration
{
    public enum RankingUpdateType
    {
        FullUpdate
    }

    public class SearchContext
    {
        internal readonly RankingParameterCollection RankingParameters = new RankingParameterCollection();
        internal DateTime LastUpdateStart;
        internal DateTime LastUpdateEnd;

        public static SearchContext GetContext(ServerContext context) => context.Search;
    }

    public class Ranking
    {
        private readonly SearchContext _context;

        public Ranking(SearchContext context)
        {
            _context = context;
        }

        public string Status => "Idle"; // an update finishes at once
        public DateTime LastUpdateStart => _context.LastUpdateStart;
        public DateTime LastUpdateEnd => _context.LastUpdateEnd;
        public RankingParameterCollection RankingParameters => _context.RankingParameters;

        public void StartRankingUpdate(RankingUpdateType type)
        {
            _context.LastUpdateStart = _context.LastUpdateEnd = DateTime.Now;
        }
    }

    public class RankingParameter
    {
        public string Name { get; set; }
        public float Value { get; set; }
    }

    public class RankingParameterCollection : KeyedCollection<string, RankingParameter>
    {
        public new RankingParameter this[string name] => Contains(name) ? base[name] : null;

        protected override string GetKeyForItem(RankingParameter parameter) => parameter.Name;
    }
}
