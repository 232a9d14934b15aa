/*
 * Lead status and lifecycle stage that AddUser applies only to new contacts.
 */
namespace QlmHubSpot
{
    public class QlmHubSpotContactData
    {
        public string leadStatus;
        public string lifecycleState;
    }
}
