/*
 * Holds a title and a filter string as a pair of settable properties. The constructor takes the
 * title first and the filter second, the reverse of the field order.
 */
namespace QlmWeb
{
    public class TooltipData
    {
        private string filter;
        private string title;

        public TooltipData(string title, string filter)
        {
            this.title = title;
            this.filter = filter;
        }

        public string Filter
        {
            get => 
                this.filter;
            set => 
                this.filter = value;
        }

        public string Title
        {
            get => 
                this.title;
            set => 
                this.title = value;
        }
    }
}
