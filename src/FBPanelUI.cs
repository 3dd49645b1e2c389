/*
 * Shows either a reward or an invite object in response to events from the scene's DHFacebook
 * instance, and passes its enabled-state event on to this class's own listeners. Start finds the
 * manager and subscribes, and OnDestroy unsubscribes the same handlers.
 */
using System;
using UnityEngine;

public class FBPanelUI : MonoBehaviour 
{
	public FBLoginUI fb_login;
	public GameObject fb_reward;
	public GameObject fb_invite;
	
	private DHFacebook fbManager;
	
    
	public event Action<bool> OnEnabled;
	void Start () 
	{
		fbManager = FindObjectOfType<DHFacebook>();
		// Both stay hidden until the manager raises a new-reward or reward-claimed event.
		fb_reward.SetActive(false);
		fb_invite.SetActive(false);
		if (fbManager)
		{
			fbManager.OnLogin += FB_OnLogin;
			fbManager.OnRewardClaimed += FB_OnRewardClaimed;
			fbManager.OnNewReward += FB_OnNewReward;
			fbManager.OnEnabled += FB_OnEnabled;
		}

	
	}

    private void FB_OnEnabled(bool obj)
    {
        if (OnEnabled != null)
            OnEnabled(obj);
        
    }

    private void FB_OnNewReward()
	{
		fb_reward.SetActive(true);
		fb_invite.SetActive(false);
	}
	void FB_OnRewardClaimed()
	{
		fb_reward.SetActive(false);
		fb_invite.SetActive(true);
	}

    [Obsolete("Deleted", false)]
	void FB_OnLogin(bool success)
	{
	}
	
	void OnDestroy()
	{
		if (fbManager)
		{
			fbManager.OnLogin -= FB_OnLogin;
			fbManager.OnRewardClaimed -= FB_OnRewardClaimed;
			fbManager.OnNewReward -= FB_OnNewReward;
			fbManager.OnEnabled -= FB_OnEnabled;
		}
	}
}
