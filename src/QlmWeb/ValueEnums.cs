/*
 * Wraps an ImagesEmbedding or ESignatureAlgorithm value as an object holding its integer value and
 * its name; ToString returns the name, so a list showing these objects displays enum names. Both
 * properties stay settable, so Val and Caption can later disagree.
 */
using PelreBex;
using static PelreBex.IsRSACrypt;

namespace QlmWeb
{
    public class ImagesEmbeddingEnumWrapper
    {
        private int _value;
        private string _caption;

        public override string ToString()
        {
            return _caption;
        }

        public ImagesEmbeddingEnumWrapper(ImagesEmbedding ie)
        {
            // If ie is not a defined member, ToString yields the number as text, so Caption then
            // matches Val.
            _value = (int)ie;
            _caption = ie.ToString();
        }
        public int Val
        {
            get { return _value; }
            set { _value = value; }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }
    }

    public class SignatureAlgorithmEnumWrapper
    {
        private int _value;
        private string _caption;

        public override string ToString()
        {
            return _caption;
        }

        public SignatureAlgorithmEnumWrapper(ESignatureAlgorithm ie)
        {
            _value = (int)ie;
            _caption = ie.ToString();
        }
        public int Val
        {
            get { return _value; }
            set { _value = value; }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }
    }
}
