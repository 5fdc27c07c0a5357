// Stand-in for the Mobilecore Android plug-in (not the plug-in): only the type that AdManager's field names.
namespace UnityAndroid
{
    public class MobilecoreAndroid
    {
    }
}
