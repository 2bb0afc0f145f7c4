// Stand-in for the Google Mobile Ads API namespace: GoogleMobileAdsDemoHandler imports it and calls nothing in it.
namespace GoogleMobileAds.Api
{
}
