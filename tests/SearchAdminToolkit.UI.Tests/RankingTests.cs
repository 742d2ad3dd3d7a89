/*
 * Tests add parameters through the Ranking returned by RankingManager.GetRanking, then check what
 * RankingManager and the ranking status control report or change: parameter order, updates by
 * name, the rendered status values and the postback that starts an update.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using Microsoft.Office.Server.Search.Administration;
using SearchAdminToolkit.UI.Controls;
using Xunit;

namespace SearchAdminToolkit.UI.Tests
{
    public class RankingTests
    {
        private readonly Ranking _ranking = RankingManager.GetRanking();

        [Fact]
        public void FindAllOrdersParametersByName()
        {
            foreach (string name in new[] { "c", "a", "b" })
            {
                _ranking.RankingParameters.Add(new RankingParameter { Name = name });
            }

            // Only one-letter names are compared, so longer names such as Update, which the other
            // test adds, don't change the expected a, b, c.
            Assert.Equal(new[] { "a", "b", "c" }, RankingManager.FindAll().Select(p => p.Name).Where(n => n.Length == 1));
        }

        [Fact]
        public void UpdateSetsKnownParameterAndStartsFullUpdate()
        {
            var parameter = new RankingParameter { Name = "Update", Value = 1 };
            _ranking.RankingParameters.Add(parameter);
            DateTime before = DateTime.Now;

            RankingManager.Update("Update", 2);
            // An unknown name must not add a parameter; the assert below finds no value of 7.
            RankingManager.Update("Unknown", 7);

            Assert.Equal(2, parameter.Value);
            Assert.DoesNotContain(RankingManager.FindAll(), p => p.Value == 7);
            Assert.True(_ranking.LastUpdateStart >= before && _ranking.LastUpdateEnd >= before);
        }

        [Fact]
        public void SectionRendersAndLinkStartsUpdate()
        {
            var page = new Page { EnableEventValidation = false };
            var control = new RankingStatusToolkitControl();
            page.Controls.Add(control);
            control.FindControl("Link"); // creates the child controls, as a page's PreRender does
            var writer = new StringWriter();
            control.RenderControl(new HtmlTextWriter(writer));
            string html = writer.ToString();

            // Collects the text between each occurrence of sheet"> and the next tag; the status
            // and both update times must be exactly these three values, in that order.
            var values = Regex.Matches(html, "sheet\">(.*?)<").Cast<Match>().Select(m => m.Groups[1].Value);
            Assert.Equal(new[] { _ranking.Status, _ranking.LastUpdateStart.ToString(), _ranking.LastUpdateEnd.ToString() }, values);
            Assert.Contains("Ranking Status", html);
            Assert.Contains("Start Ranking Update", html);

            DateTime before = DateTime.Now;
            // The target is the first argument of the link's __doPostBack call, whose quotes the
            // rendered HTML encodes as &#39;; raising that control's event with a null argument
            // stands in for a click.
            string target = Regex.Match(html, @"__doPostBack\(&#39;(.+?)&#39;").Groups[1].Value;
            ((IPostBackEventHandler)page.FindControl(target)).RaisePostBackEvent(null);

            Assert.True(_ranking.LastUpdateStart >= before);
        }
    }
}
