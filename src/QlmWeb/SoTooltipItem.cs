/*
 * Plain holder of a title, description and image for a tooltip entry.
 */
using System.Drawing;

namespace QlmWeb
{
    public class SoTooltipItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public Image ItemImage { get; set; }

    }
}
