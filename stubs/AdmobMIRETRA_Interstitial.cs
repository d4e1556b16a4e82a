// Stand-in for the AdMob interstitial wrapper: there is no ad service here, so showing one only writes a line.
using UnityEngine;

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
    public void showInterstitial()
    {
        Debug.Log("Interstitial shown");
    }
}
