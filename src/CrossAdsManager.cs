using System;
using UnityEngine;

public class CrossAdsManager : MonoBehaviour
{
    /// <summary>
    /// 크로스 광고의 보상 지급 정보
    /// </summary>
    [Serializable]
    public class CrossAdsPresent {
        /// <summary>
        /// Field names must match the JSON keys of the reward message exactly, since JsonUtility
        /// maps by name; a key missing from the message leaves its field null.
        /// </summary>
        public string result;
        public string package;
        public string uuid;
        public string reward;
        public string message;
        public string callback;
    }

    private AndroidJavaClass jc;
    private AndroidJavaObject currentActivity;
    private AndroidJavaObject crossAdsForUnity;
    
    #region Singleton
    private static CrossAdsManager instance = null;
    /// <summary>
    /// 전역으로 등록된 crossAdsManager 프리팹 오브젝트.
    /// </summary>
    public static CrossAdsManager Instance
    {
        get {
            if(null == instance)
            {
                // Returns null when no CrossAdsManager is in the loaded scenes, so callers must
                // check the result.
                instance = FindObjectOfType(typeof(CrossAdsManager)) as CrossAdsManager;
                if(null == instance)
                {
                    Debug.Log("no instance");
                }
            }

            return instance;
        }
    }
    #endregion

    void Awake()
    {
        // Keeps the SDK object alive across scene loads so resume checks keep working.
        DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {
        Init();

        // The thread must be attached to the Java VM before the JNI calls below.
        AndroidJNI.AttachCurrentThread();
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        crossAdsForUnity = new AndroidJavaObject("com.crossads.onestore.CrossAdsForUnity");
        
        SetTest(true);
        Init();
    }

    void OnApplicationQuit()
    {
        Debug.Log("--------------------------------------------------OnApplicationQuit");

        // Every SDK call is skipped while crossAdsForUnity is null, so calls made before Start
        // do nothing.
        if (crossAdsForUnity != null)
        {
            crossAdsForUnity.Call("destroy");
        }
    }

    void OnApplicationPause(bool pause)
    {
        Debug.Log("--------------------------------------------------OnApplicationPause");

        if (crossAdsForUnity != null)
        {
            if (pause == false)
            {
                // App가 백그라운드에서 foreground로 복귀 하는 경우 호출 한다.
                // App의 Resume 단계에서 App의 패키지를 검색해 크로스의 요정보상 패키지를 찾는다.
                CheckInstallAd();
            }
        }
    }

    /// <summary>
    /// Ad 초기화
    /// </summary>
    public void Init()
    {
        if (crossAdsForUnity != null)
        {
            Debug.Log("--------------------------------------------------Initialization");
            crossAdsForUnity.Call("init", currentActivity);
        }
    }

    /// <summary>
    /// Ad 테스트 설정
    /// </summary>
    /// <param name="isTest"></param>
    public void SetTest(bool isTest)
    {
        Debug.Log("--------------------------------------------------SetTest");

        if (crossAdsForUnity != null)
        {
            crossAdsForUnity.Call("setTest", isTest);
        }
    }

    /// <summary>
    /// 오퍼월 광고 보여주기
    /// </summary>
    public void ShowOfferwall()
    {
        Debug.Log("--------------------------------------------------ShowOfferwall");

        if (crossAdsForUnity != null)
        {
            crossAdsForUnity.Call("showOfferWall");
        }
    }

    /// <summary>
    /// Ad 리워드 체크. 
    /// 과련정보 참조 : http://adnotice.crossads.co.kr/%EC%A3%BC%EC%9A%94%EB%AC%B8%EC%9D%98/%EC%9A%94%EC%A0%95%EB%B3%B4%EC%83%81%EC%9D%B4-%EC%A7%80%EA%B8%89-%EB%90%98%EC%A7%80-%EC%95%8A%EC%95%84%EC%9A%94.-%EC%A7%80%EA%B8%89_%EC%A1%B0%ED%9A%8C-%EC%B2%B4%ED%81%AC-%EB%B0%A9%EB%B2%95%EC%9D%80/
    /// </summary>
    public void CheckInstallAd()
    {
        Debug.Log("--------------------------------------------------CheckInstallAd");

        if (crossAdsForUnity != null)
        {
            // CrossAdsManager.Instance.CheckInstallAd()이 실행이 되면
            // CrossAdsPushReceiver 클래스의 onPresent(String jsonString) 함수 에서 광고설치 여부 확인함.
            crossAdsForUnity.Call("checkInstallAd");
        }
    }
    /// <summary>
    /// 광고 설치 후 보상 콜백
    /// </summary>
    /// <param name="jsonString"></param>
    public void OnPresent(string jsonString)
    {
        Debug.Log("--------------------------------------------------onPresent : " + jsonString);
        // Parsing depends on the field names in CrossAdsPresent, and every value is kept as a
        // string.
        CrossAdsPresent cCrossAdsPresent = JsonUtility.FromJson<CrossAdsPresent>(jsonString);
        Debug.Log("보상결과 : " + cCrossAdsPresent.result);
        Debug.Log("사용자가 설치한 앱의 패키지명 : " + cCrossAdsPresent.package);
        Debug.Log("사용자 ID (구글 광고 ID) : " + cCrossAdsPresent.uuid);
        Debug.Log("보상된 사이템 수량 : " + cCrossAdsPresent.reward);
        Debug.Log("에러메세지 : " + cCrossAdsPresent.message);
        Debug.Log("콜백 URL의 호출 결과 : " + cCrossAdsPresent.callback);
    }
    
    /// <summary>
    /// 오퍼월을 Show 하였을 때 호출 
    /// </summary>
    /// <param name="emptyParam"></param>
    public void OnShow(string emptyParam)
    {
        Debug.Log("--------------------------------------------------onShow");
    }
}
