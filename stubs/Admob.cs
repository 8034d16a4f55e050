// Stand-in for the ad plug-in (an ad service is not rebuilt): the scripts send it messages by name,
// and it shows no ad, only printing which one was asked for.
using UnityEngine;

public class Admob : MonoBehaviour
{
    void ShowInterstitial()
    {
        print("ad asked: ShowInterstitial");
    }

    void adds()
    {
        print("ad asked: adds");
    }

    void heyz()
    {
        print("ad asked: heyz");
    }
}
