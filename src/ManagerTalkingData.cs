/*
 * Opens a TalkingData game-analytics session on Start and whenever the app regains focus, with the
 * device id registered as an anonymous account. The session is ended on pause, destroy and quit.
 */
using UnityEngine;

public class ManagerTalkingData : MonoBehaviour {

	// Use this for initialization
	void Start () {

        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "安卓");
        TDGAAccount account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
        account.SetAccountType(AccountType.ANONYMOUS);

    }

	// Update is called once per frame
	void Update () {
      
    }

    //游戏退出时调用
    void OnDestroy()
    {
        TalkingDataGA.OnEnd();
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus == true)
        {
            // Sessions resumed on focus pass a different second argument than the one used in
            // Start.
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "dordano");
        }
    }
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == true)
        {
            TalkingDataGA.OnEnd();
        }
    }
    void OnApplicationQuit()
    {
        TalkingDataGA.OnEnd();
    }
}
