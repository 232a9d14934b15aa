// Stand-in for the FormatLibrary message resources, which are not in the repo: each string returns
// its own resource name.
namespace FormatLibrary.Resources
{
    public static class Messages
    {
        public static string m_failurewithparam1 { get { return nameof(m_failurewithparam1); } }
        public static string m_failurewithparam2 { get { return nameof(m_failurewithparam2); } }
    }
}
