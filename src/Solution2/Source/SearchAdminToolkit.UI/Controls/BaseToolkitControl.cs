/*
 * Base for web controls that render as one section: an h3 heading holding the subclass's title,
 * its description written as raw text after the heading, then the subclass's own markup from
 * RenderToolkitControl.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SearchAdminToolkit.UI.Controls
{
    public abstract class BaseToolkitControl : WebControl
    {
        protected abstract string GetSectionTitle();

        protected abstract string GetSectionDescription();

        protected abstract void RenderToolkitControl(HtmlTextWriter writer);

        protected override void Render(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.H3);
            writer.Write(GetSectionTitle());
            writer.RenderEndTag();
            writer.Write(GetSectionDescription());

            RenderToolkitControl(writer);
        }
    }
}
