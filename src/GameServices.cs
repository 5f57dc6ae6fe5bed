/*
 * Forwards leaderboard and achievement requests to static methods of a Java class through Unity's
 * AndroidJavaClass bridge. The shared instance is set in Start, and the Java class handle is
 * created on first use and reused after that.
 */
using UnityEngine;

public class GameServices : MonoBehaviour {
    
    public const string DEFFAULT_LEADERBOARD = "DEFFAULT";
    
    public static GameServices instance;
    
    protected AndroidJavaClass recieverClass;
    
    void Start ()
    {
        instance = this;
    }
    
    protected AndroidJavaClass getRecieverClass()
    {
        if (recieverClass == null)
        {
            recieverClass = new AndroidJavaClass("com.pridarex.turretdefense.GameServices");
        }
        
        return recieverClass;
    }

    public void ShowLeaderboard(string id)
    {
        // A null id falls back to DEFFAULT_LEADERBOARD.
        getRecieverClass().CallStatic("ShowLeaderboard", id != null ? id : DEFFAULT_LEADERBOARD);
    }

    public void ShowAchievements()
    {
        getRecieverClass().CallStatic("ShowAchievements");
    }

    public void UnlockAchievement(string id)
    {
        getRecieverClass().CallStatic("UnlockAchievement", id);
    }

    public void PostLeaderboardScore(string id, long result)
    {
        getRecieverClass().CallStatic("PostLeaderboardScore", id, result);
    }
}
