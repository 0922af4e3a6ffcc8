// Stand-in for the ads plugin's types that the interfaces in src/GoogleMobileAds/Common name.
// No ad is served here.
namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class AdRequest { }
}
