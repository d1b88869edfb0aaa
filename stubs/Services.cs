// Stand-ins for the outside services the game talks to by message; no network is used.
using UnityEngine;

// Stands in for the ad network's banner plug-in on the object "reklam": it only says that a banner
// was asked for.
[System.Serializable]
public class AdBanner : MonoBehaviour
{
    public virtual void ShowBanner()
    {
        print("ad banner asked for");
    }
}

// Stands in for the play service plug-in beside JSUseExample: a connect request is answered at once
// with PlayerConnectd on the same object.
[System.Serializable]
public class PlayService : MonoBehaviour
{
    public virtual void ConnectToPlaySertivce()
    {
        gameObject.SendMessage("PlayerConnectd");
    }
}
