/*
 * Renders a "Ranking Status" toolkit section. It shows a full-width table with the ranking's
 * current status and its last update start and end times, followed by an icon and a link button.
 * The button comes from a lazily built property, so the instance wired and added in
 * CreateChildControls is the same one rendered later. Clicking it posts back and starts a full
 * ranking update through RankingManager.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SearchAdminToolkit.UI.Controls
{
    public class RankingStatusToolkitControl : BaseToolkitControl, INamingContainer
    {
        private LinkButton _startRankingUpdateLinkButton;

        /// <summary>
        /// The button is built on first access and reused afterwards; a new button per access would
        /// render one without the Click handler.
        /// </summary>
        private LinkButton StartRankingUpdateLinkButton
        {
            get
            {
                if (_startRankingUpdateLinkButton == null)
                {
                    _startRankingUpdateLinkButton = new LinkButton();
                    _startRankingUpdateLinkButton.Text = "Start Ranking Update";
                }

                return _startRankingUpdateLinkButton;
            }
        }

        protected override string GetSectionDescription()
        {
            return "";
        }

        protected override string GetSectionTitle()
        {
            return "Ranking Status";
        }

        protected override void CreateChildControls()
        {
            // The handler and the Controls entry are set before the base call so the button takes
            // part in postback and its Click event can fire.
            StartRankingUpdateLinkButton.Click += StartRankingUpdateLinkButton_Click;
            Controls.Add(StartRankingUpdateLinkButton);

            base.CreateChildControls();
        }

        protected override void RenderToolkitControl(HtmlTextWriter writer)
        {
            // A new Ranking is read on each render, so the values shown are those at render time.
            Microsoft.Office.Server.Search.Administration.Ranking ranking = RankingManager.GetRanking();

            writer.RenderBeginTag(HtmlTextWriterTag.Br);
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            RenderNameValueRow(writer, "Current status", ranking.Status.ToString());
            RenderNameValueRow(writer, "Last update start", ranking.LastUpdateStart.ToString());
            RenderNameValueRow(writer, "Last update end", ranking.LastUpdateEnd.ToString());

            writer.RenderEndTag(); // Table end

            //Start ranking update link
            writer.AddAttribute(HtmlTextWriterAttribute.Src, "/_layouts/images/rect.gif");
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.Write("&nbsp;&nbsp;");
            StartRankingUpdateLinkButton.RenderControl(writer); 
        }


        /// <summary>
        /// Writes one table row: a th with class ms-formlabel holding the name plus a colon, and a
        /// td with class ms-propertysheet holding the value. For example, the name "Current status"
        /// gives the label "Current status:".
        /// </summary>
        private void RenderNameValueRow(HtmlTextWriter writer, string name, string value)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "ms-formlabel");
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            writer.Write(name + ":");
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "ms-propertysheet");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(value);
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        private void StartRankingUpdateLinkButton_Click(object sender, EventArgs e)
        {
            RankingManager.StartRankingUpdate();
        }
    }
}
