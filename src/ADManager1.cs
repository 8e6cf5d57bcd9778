/*
 * Loads and shows one Google Mobile Ads interstitial for MainManager and reports each outcome back
 * through UnlockPiano. CheckRequest starts a load, and then blocks further loads until
 * requestAD_bool is cleared by ShowInterAD or by the ad closing. ShowInterAD shows the ad if it
 * has loaded and otherwise polls once a second. A failed load sets failedAD_bool, so the next show
 * attempt requests a fresh ad. In the editor, ShowInterAD also asks MainManager to pick an
 * outcome.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;

public class ADManager1 : MonoBehaviour
{
    [SerializeField] private MainManager MainMan;
    private InterstitialAd interstitial;
    /// <summary>
    /// Set when a load has been started; while true, CheckRequest only logs instead of requesting
    /// again.
    /// </summary>
    private bool requestAD_bool = false;
    /// <summary>
    /// Set by a failed load and cleared when ShowInterstitial re-requests, so each failure leads to
    /// one new request.
    /// </summary>
    private bool failedAD_bool = false;
    public void DebugButton(){
    }
    public void CheckRequest()
    {
        if (!requestAD_bool)
        {
            RequestInterAD();
            requestAD_bool = true;
        }
        else{
            Debug.Log("Request In Queue");
        }
    }
    public void RequestInterAD()
    {
        RequestInterstitial();
        Debug.Log(" * RequestAD OK");
    }
    public void ShowInterAD()
    {
        ShowInterstitial();

        // Cleared right after the show attempt, whether or not the ad was ready, so a later
        // CheckRequest may load again.
        requestAD_bool = false;

        if (Application.isEditor)
        {
            MainMan.CheckEditorRunning();
        }
    }
    public void DestroyInterAD()
    {
        interstitial.Destroy();
    }

    private AdRequest CreateAdRequest(){
        return new AdRequest.Builder().Build();
    }
    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        // Each call builds a new ad object and subscribes this component's handlers to it, so
        // ShowInterstitial and DestroyInterAD act on the most recent one.
        interstitial = new InterstitialAd(adUnitId);
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        interstitial.LoadAd(CreateAdRequest());
    }
    private void ShowInterstitial()
    {
            if (interstitial.IsLoaded())
            {
                Debug.Log(" * AD Loaded");
                interstitial.Show();
            }
            else{
                // Retries every second, in one chain, until the ad is loaded. An ad that failed to
                // load is requested again, and a failed load stops the retries. Invoke finds the
                // method by name, so renaming ShowInterstitial breaks the retry.
                CancelInvoke("ShowInterstitial");
                Invoke("ShowInterstitial",1f);
                if (failedAD_bool)
                {
                    failedAD_bool = false;
                    RequestInterAD();
                }
            }
    }

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
    }
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        failedAD_bool = true;
        CancelInvoke("ShowInterstitial");
        // Reported to MainManager as the "internet" case, which writes the no-internet text into
        // Adtext.
        MainMan.UnlockPiano(false, "internet");
    }
    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
    }
    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        Debug.Log("Você Recebeu o Prêmio");
        requestAD_bool = false;
        // Closing the ad is the success case: MainManager reactivates the key objects and hides
        // Adtext.
        MainMan.UnlockPiano(true, "show");
    }
    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        MainMan.UnlockPiano(false, "fechou");
    }
}
