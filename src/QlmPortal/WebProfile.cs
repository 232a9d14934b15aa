/*
 * Declares an empty profile type with only a parameterless constructor.
 */
namespace QlmPortal
{
    public class WebProfile
    {
        public WebProfile()
        {
        }
    }
}
