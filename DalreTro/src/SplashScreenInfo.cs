/*
 * Info for the splash screen, whose Id reuses SplashScreen.ID.
 */
using DalreTro.UI;

public struct SplashScreenInfo : UIInfo 
{
    public string Id 
    {
        get 
        {
            return SplashScreen.ID;
        }
    }
}
