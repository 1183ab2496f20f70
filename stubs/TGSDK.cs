// Stand-in for the TGSDK ad service: not rebuilt. Initialize does nothing and no ad is ever shown.
namespace Together
{
    public static class TGSDK
    {
        public static void Initialize(string appId, string channelId)
        {
        }
    }
}
