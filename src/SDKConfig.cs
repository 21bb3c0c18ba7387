/*
 * On Awake, claims the singleton, installs the dev SDK sender and its receiver, then sends the
 * init event point and starts SDK init; both calls do nothing before SetSenderImpl runs.
 */
using UnityEngine;

public class SDKConfig : MonoBehaviourSingleton<SDKConfig>
{
    void Awake()
    {
        if (null == SDKConfig.instance )
            SDKConfig.instance  = this;

        // Call native interface to init SDK
        SDKSender.SetSenderImpl(new SDKSender_Dev());
		
        this.gameObject.AddComponent<SDKReceiver_Dev>();

        SDKSender.SendSDKCommand("EventPoint", "GAME_INIT_ST");
        SDKSender.InitSDK();
    }
	protected override void OnDestroyEx()
	{
	}
}
