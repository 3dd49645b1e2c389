/*
 * Holds social-network session, friend leaderboard and notification data in static fields shared
 * by the whole program. reset_values clears the session and notifications, and random_friend draws
 * from the friend IDs. The two sample methods fill these fields with fixed test data. The friend
 * lists run in parallel and are matched by index, and so do the notification lists.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class FBParameters
{

    public static string fbAppID = "YOUR_FACEBOOK_APP_ID";
    public static string fbsecret = "YOUR_FACEBOOK_APP_SECRET";
    public static string fbtoken = string.Empty;
	public static string userId = string.Empty;
	public static string userName = "Player";
	public static string userPicture = null;
	
	public static string email = string.Empty;
	
	public static int	playerrank;
	public static int	giftreceived;
	
	public static List<Texture2D> userListAvatars;
	public static List<string>	 userListIDs;
	public static List<string>	 userListNames;
	public static List<double>	 userListScores;
	public static int			 leaderboardTotal;
	public static int			 leaderboardCount;
	public static string 		 id_friend_button_pressed;
	
	public static string 		 gift_keyword="dhgiftdog";
	public static string 		 requestgift_keyword="dhrequestdog";
	
	public static int			 notifications_counter;
	public static List<string>	notification_id;
	public static List<string>	notification_fromid;
	public static List<string>	notification_type;
	public static List<string>	notification_friendid;
	
	public static void reset_values()
	{			
		userId = string.Empty;
		fbtoken = string.Empty;
		userName="Player";
		userPicture=null;
				
		// The notification lists are cleared only when the counter is positive; with a zero
		// counter they are left untouched.
		if (notifications_counter>0)
		{
			notifications_counter=0;
			notification_id.Clear();
			notification_type.Clear();
			notification_fromid.Clear();
			notification_friendid.Clear();
		}
	}
	
	public static string random_friend()
	{
		bool okfriend=false;
		string retvalue=string.Empty;
		// Loops until it draws an ID different from userId, so userListIDs must hold at least one
		// other ID. Random.Range(0, Count) never returns Count itself.
		while (!okfriend)
		{
			int number=UnityEngine.Random.Range(0,userListIDs.Count);
			if (userListIDs[number]!=FBParameters.userId)
			{
				retvalue=userListIDs[number];
				okfriend=true;
			}
		}
		
		return retvalue;
	}

	
	
	
	public static void sample_friends()
	{
		
		FBParameters.userListNames=new List<string>();
		FBParameters.userListScores=new List<double>();
		FBParameters.userListIDs=new List<string>();
		
		FBParameters.leaderboardTotal=4;
		// userId matches the first ID, so random_friend on this data returns "bb", "cc" or "dd".
		userId="aa";
		FBParameters.userListNames.Add("tester");
		FBParameters.userListNames.Add("tester2");
		FBParameters.userListNames.Add("tester3");
		FBParameters.userListNames.Add("tester4");
		
		FBParameters.userListScores.Add(1200);
		FBParameters.userListScores.Add(600);
		FBParameters.userListScores.Add(100);
		FBParameters.userListScores.Add(40);
		
		FBParameters.userListIDs.Add("aa");
		FBParameters.userListIDs.Add("bb");
		FBParameters.userListIDs.Add("cc");
		FBParameters.userListIDs.Add("dd");
	}
	public static void sample_notifications()
	{
		// Three entries, matched by index across the lists: entry 2 is a request from "cc", and
		// entries 1 and 3 are gifts.
		notifications_counter=3;
		notification_id=new List<string>();
		notification_type=new List<string>();
		notification_friendid=new List<string>();
		notification_fromid=new List<string>();
		userId="aa";
		notification_id.Add("1");
		notification_fromid.Add("bb");
		notification_type.Add(gift_keyword);
		notification_friendid.Add("aa");
		
		notification_id.Add("2");
		notification_fromid.Add("cc");
		notification_type.Add(requestgift_keyword);
		notification_friendid.Add("aa");
		
		notification_id.Add("3");
		notification_fromid.Add("cc");
		notification_type.Add(gift_keyword);
		notification_friendid.Add("aa");
		
	}

}
