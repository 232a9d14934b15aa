/*
 * Pairs a display caption with a match mode of Equals or Like. ToString returns the caption, so
 * anything that renders the object as text shows the caption, while MatchTypeValue carries the
 * mode.
 */
namespace QlmWeb
{
    public class MatchTypeInfo
    {
        private string caption;
        private MatchType mt;

        public MatchTypeInfo(string caption, MatchType mt)
        {
            this.caption = caption;
            this.mt = mt;
        }

        public override string ToString() => 
            this.caption;

        public string Caption
        {
            get => 
                this.caption;
            set => 
                this.caption = value;
        }

        public MatchType MatchTypeValue
        {
            get => 
                this.mt;
            set => 
                this.mt = value;
        }

        /// <summary>
        /// No values are assigned, so Equals is 0 and Like is 1.
        /// </summary>
        public enum MatchType
        {
            Equals,
            Like
        }
    }
}
