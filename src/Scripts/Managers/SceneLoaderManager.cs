using UnityEngine;
using System;
using UnityEngine.SceneManagement ;

public class SceneLoaderManager : MonoBehaviour {

	public static string sceneNameToLoad;
	public UITexture backGround;

	// Use this for initialization
	void Awake()
	{
		// The main garage scene gets no banner.
		if(sceneNameToLoad != "MainGarage")
			AppAdvisory.Ads.AdsManager.instance.ShowBanner();
		// Range(0,10) returns 0 to 9, so values 5 to 9 give a 50% chance of an interstitial.
		if(UnityEngine.Random.Range(0,10) > 4)
			AppAdvisory.Ads.AdsManager.instance.ShowInterstitial();

	}

	void Start () 
	{
		//Clear out all the unused resources before loading
		Resources.UnloadUnusedAssets();
		GC.Collect();

		TheManager.GetCurrentCarValues(true);

		
		// The scene loads in Start, after the ads have been requested in Awake.
		SceneManager.LoadScene(sceneNameToLoad);
	}
}
