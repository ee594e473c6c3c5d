/*
 * Carries the new small and big blinds that SitNGoDropDownMsg shows in its blinds banner.
 */
using UnityEngine;
using DalreTro.UI;

public struct SitNGoNewHandStartedInfo : UIInfo 
{
    public long smallBlind;
    public long bigBlind;

    const string id = "HEADS_UP_DISPLAY";
    public string Id
    {
        get
        {
            return id;
        }
    }

    public SitNGoNewHandStartedInfo(long sb, long bb)
    {
        smallBlind = sb;
        bigBlind = bb;
    }
}
