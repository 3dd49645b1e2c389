/*
 * Loads a table of explorer actions from a localized text resource and picks the next action at
 * random. random_action loads the table on first use, then loops until it accepts an item.
 * myLastAction and myLastFiveMasterDecisions keep state between calls, so each pick depends on
 * earlier ones: follow-up actions are chained and recent repeats are avoided.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class ExplorerActions : MonoBehaviour {
	
	public class ActionData {
		public string id;
		public int hasChildren;
		public int porcentaje;
		public int damageMax;
		public int coins;
		public int gold;
		public int spankys;
		public int bullets;
		public int radar;
		public int dogs;
		public int missil;
		public int energy;
		public string title;
	}
	
	public static List<ActionData> myActions;
	public static ActionData myLastAction;
	public static List<string> myLastFiveMasterDecisions = new List<string>();
	public static bool isloaded=false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	public static void Load_Actions()
	{
		string file="explorer_en";
		if (LoadLanguage.language=="es") file="explorer_es";
		TextAsset txtasset = new TextAsset();
		txtasset = (TextAsset)Resources.Load (file, typeof(TextAsset));
		System.IO.Stream s = new System.IO.MemoryStream(txtasset.bytes);
		StreamReader sr = new StreamReader(s);
		
		myActions = new List<ActionData>();
		using (StreamReader reader = new StreamReader(s))
		{
			int linenumber=0;		
			string line;		
			while((line=reader.ReadLine())!=null)
			{
				// Values sit at odd positions 1 to 25 of the semicolon-split line, and the even
				// positions are skipped; a short line or a non-integer value makes the parse
				// throw.
				string[] l=line.Split (";"[0]);
				
				ActionData ac=new ActionData();
				ac.id=l[1];
				ac.hasChildren=int.Parse(l[3]);
				ac.porcentaje=int.Parse(l[5]);
				ac.damageMax=int.Parse(l[7]);
				ac.coins=int.Parse(l[9]);
				ac.gold=int.Parse(l[11]);
				ac.spankys=int.Parse(l[13]);
				ac.bullets=int.Parse(l[15]);
				ac.radar=int.Parse(l[17]);
				ac.dogs=int.Parse(l[19]);
				ac.missil=int.Parse(l[21]);
				ac.energy=int.Parse(l[23]);
				ac.title=l[25];
				myActions.Add(ac);
				
				linenumber++;
			}
			
		}
		sr.Close ();
		
		isloaded=true;
		
	}


	public static void random_action(int segundosexplorando,int boy_coins,int boy_gold,int boy_life,int boy_powerups,int boy_dogs,int boy_missiles)
	{
		
		if (!isloaded) Load_Actions();
		
		bool action_to_do=false;
		// Counts down on every pass; once it reaches zero, the recent-repeat and reward checks are
		// waived, so the next item that is found is accepted.
		int masterdecisionscounter = 30;
		while (!action_to_do) {
		
			masterdecisionscounter--;
		
			string decision_rnd1=Random.Range (1, 55) + string.Empty;
			string decision_rnd2=string.Empty;
			// When the last action has children, the pick is forced to one of them: id "12" with
			// hasChildren 3 yields "121", "122" or "123". Otherwise a number from 1 to 54 is
			// drawn.
			if (myLastAction!=null)
			if (myLastAction.hasChildren>0)
			{
				decision_rnd1=myLastAction.id;
				decision_rnd2=Random.Range(1,myLastAction.hasChildren+1).ToString();
			}
			string decision_final=decision_rnd1+string.Empty+decision_rnd2;
				
			var item=myActions.Find(ac => ac.id == decision_final);
				
			if (item!=null)
			{
				// Recent ids are rejected until the counter runs out. rewards_coins[5] is a cap
				// that grows with time explored and uses integer division: 1800 s gives 50+25=75,
				// 5400 s gives 100+50=150, and 8 hours or more gives 475.
				if (!myLastFiveMasterDecisions.Contains(item.id) || masterdecisionscounter<=0)		
				{
					//	arrays de rewards
						int[] rewards_coins={2,1,2,1,2,10};
						//	tiempos
						if (segundosexplorando<3600)
							rewards_coins[5]=50+Mathf.FloorToInt((segundosexplorando*50)/(1*60*60));
						else if (segundosexplorando<(2*60*60))
							rewards_coins[5]=100+Mathf.FloorToInt(((segundosexplorando-(1*60*60))*100)/(1*60*60));
						else if (segundosexplorando<(4*60*60))
							rewards_coins[5]=200+Mathf.FloorToInt(((segundosexplorando-(2*60*60))*100)/(2*60*60));
						else if (segundosexplorando<(8*60*60))
							rewards_coins[5]=300+Mathf.FloorToInt(((segundosexplorando-(4*60*60))*100)/(4*60*60));
						else 
							rewards_coins[5]=475;
						
						float multiplier=1f;
						
						// Random.Range(0,100) gives 0 to 99, so only 0 and 1 double the caps, a 2
						// in 100 chance.
						int rnd=Random.Range(0,100);
						if (rnd<=1)
							multiplier=2f;
						
						
						// These caps grow linearly with seconds explored; at 14000 s with
						// multiplier 1, the first is floor(2/28000*14000) = 1.
						rewards_coins[0]=Mathf.FloorToInt(multiplier*(float)rewards_coins[0]/28000f*segundosexplorando);	// coin
						rewards_coins[1]=Mathf.FloorToInt(multiplier*(float)rewards_coins[1]/28600f*segundosexplorando);	// gold
						rewards_coins[2]=Mathf.FloorToInt(multiplier*(float)rewards_coins[2]/28000f*segundosexplorando);	// spankys
						rewards_coins[3]=Mathf.FloorToInt(multiplier*(float)rewards_coins[3]/28200f*segundosexplorando);	// bullets
						rewards_coins[4]=Mathf.FloorToInt(multiplier*(float)rewards_coins[4]/28200f*segundosexplorando);	// missiles			
	
					var rewardsok=false;
						// Only the first positive reward field of the item is tested, against the
						// cap index used below. It passes if the player's amount plus the reward
						// stays below that cap, and an item with no reward always passes.
						if (item.coins>0)
						{
							if (item.coins+boy_coins<rewards_coins[5])
								rewardsok=true;
						}
						else if	(item.gold>0)
						{
							if (item.gold+boy_gold<rewards_coins[0])
								rewardsok=true;
						}
						else if	(item.radar+item.bullets+item.spankys>0)
						{
							if (item.radar+item.bullets+item.spankys+boy_powerups<rewards_coins[1])
								rewardsok=true;
						}
						else if	(item.dogs>0)
						{
							if (item.dogs+boy_dogs<rewards_coins[2])
								rewardsok=true;
						}
						else if	(item.missil>0)
						{
							if (item.missil+boy_missiles<rewards_coins[3])
								rewardsok=true;
						}		
						else if	(item.energy>0)
						{
							if (item.energy+boy_life<rewards_coins[4])
								rewardsok=true;
						}		
						else
							rewardsok=true;
					
					if (!rewardsok && masterdecisionscounter<=0)
						rewardsok=true;
										
					if 	(rewardsok)
					{
							
						// Keeps at most ten ids, dropping the oldest before adding the new one.
						if (myLastFiveMasterDecisions.Count>=10)
							myLastFiveMasterDecisions.RemoveAt(0);
						myLastFiveMasterDecisions.Add(item.id);
	
						myLastAction=item;
						action_to_do=true;
					}
				}
			}
		
		}
		
	}
}
