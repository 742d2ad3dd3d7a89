/*
 * Static helpers around the search Ranking of the default server context. Each method gets a new
 * Ranking through GetRanking, so no state is kept between calls. FindAll returns the parameters
 * sorted by name. Update sets one parameter by key and then starts a full ranking update.
 * StartRankingUpdate only starts the full update.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Server;
using Microsoft.Office.Server.Search.Administration;

namespace SearchAdminToolkit.UI.Controls
{
    class RankingManager
    {
        public static Ranking GetRanking()
        {
            SearchContext searchContext = SearchContext.GetContext(ServerContext.Default);
            return new Ranking(searchContext);
            
        }

        public static List<RankingParameter> FindAll()
        {
            Ranking ranking = GetRanking();
            // The collection is cast to typed parameters so it can be queried, and sorting by Name
            // gives callers a stable order.
            var parameters =
                from p in ranking.RankingParameters.Cast<RankingParameter>()
                orderby p.Name
                select p;

            return parameters.ToList();
        }

        public static void Update(string key, float value)
        {
            Ranking ranking = GetRanking();

            RankingParameter parameter = ranking.RankingParameters[key];
            // When the key lookup gives null, the value is skipped, but the full update below
            // still starts.
            if (parameter != null)
            {
                parameter.Value = value;
            }

            ranking.StartRankingUpdate(RankingUpdateType.FullUpdate);
        }

        public static void StartRankingUpdate()
        {
            Ranking ranking = GetRanking();
            ranking.StartRankingUpdate(RankingUpdateType.FullUpdate);
        }
    }
}
