using UnityEngine;
using System.Collections;
public class AdBannerShower : MonoBehaviour {
    // Use this for initialization
    void Start () {

#if UNITY_ANDROID || UNITY_IOS
        if(AdsHandler.Instance != null)
        	AdsHandler.Instance.ShowBanner();//Показать баннер
#endif
    }
    // Update is called once per frame
    void Update () {

    }
    }
