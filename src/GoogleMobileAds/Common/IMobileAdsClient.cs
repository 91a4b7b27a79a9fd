using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface representing a client for making calls to the Google Mobile
    /// Ads client API.
    /// </summary>
    /// <remarks>
    /// There is no guarantee of thread-safety, so these calls should ONLY be
    /// invoked on the GTM/main Unity thread.  Non-main thread-calls will result
    /// in extremely difficult bugs and hangs.
    /// </remarks>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Takes the app ID as a string. The main-thread rule in the remarks above applies to every
        /// member.
        /// </summary>
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);
    }
}
