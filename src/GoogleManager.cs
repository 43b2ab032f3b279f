/*
 * Sets up Google Play Games as the Social platform and offers sign-in plus achievement and
 * leaderboard screens. Awake keeps one persistent copy and activates the platform, Start then
 * signs in, and each Show method first signs in when needed and opens its screen only if that
 * succeeds.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GoogleManager : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        // The count includes this object, so any later copy, such as one from a reloaded scene, is
        // destroyed and returns before initializing the platform again.
        if(FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
            return;
        }

        InitGPGS();        
    }

    void Start()
    {
        SignIn();
    }

    void InitGPGS()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;

        // Activate routes Social calls to Play Games, so it must run before the Authenticate call
        // in Start.
        PlayGamesPlatform.Activate();
    }

    void SignIn()
    {
        Social.localUser.Authenticate((bool success) => {
            
            if(success)
            {
                Debug.Log("Success");
            }
            else
            {
                Debug.Log("Fail");
            }
        });
    }

    void Signout()
    {
        // Sign-out is only requested when a user is signed in.
        if(PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.SignOut();
        }
    }

    public void ShowAchievementUI()
    {
        if(!Social.localUser.authenticated)
        {
            // If sign-in fails, only the result is logged and no screen opens.
            Social.localUser.Authenticate((bool success) => {
                Debug.Log("Result : " + success);
                if(success)
                {
                    Social.ShowAchievementsUI();
                }
            });
        }
        else
        {
            Social.ShowAchievementsUI();
        }
    }

    public void ShowLeaderboardUI()
    {
        if(!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) => {
                Debug.Log("Result : " + success);

                if(success)
                {
                    Social.ShowLeaderboardUI();
                }
            });
        } 
        else
        {
            Social.ShowLeaderboardUI();
        }
    }


}
