/*
 * Shows one news entry and grants its prizes the first time it is clicked. Populate fills in the
 * text and image and subscribes OnClick to NewsUI.News_OnClick; every panel hears every click and
 * acts only on its own. The claimed flag, the session of the claim and any pending delayed reward
 * are kept in SaveLoadData. As a result, a reward cut short by a scene change is finished by a
 * panel's Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewsPanelUI : MonoBehaviour
{
	#region Constant attributes
	public const int MAX_QUANTITY = 100;
	public const string DELAYED_REWARD_KEY = "delayed_reward";
	public const string DELAYED_REWARD_QUANTITY_KEY = "delayed_reward_qty";
	const float DELAY_TIME = 2.0f;
	#endregion
	/// <summary>
	/// Prize keys granted after a delay through giveDelayedReward rather than written straight into
	/// the saved value.
	/// </summary>
	static List<string> DELAYED_REWARDS = new List<string>(new string[]{"gold"});
	
	#region Fields
	[SerializeField]
	private tk2dTextMesh title;
	[SerializeField]
	private tk2dSpriteFromTexture img;
	[SerializeField]
	private tk2dTextMesh text;
	private NewsUI newsUI;
	private News theNews;
	
	private bool subscribed = false;
	#endregion
	
	#region Properties
	public tk2dSprite Indicator {get; set;}
	#endregion
	
	public delegate void PanelStateHandler ();
	//In order to access from other classes (like LoadingScreenUI)
	public event PanelStateHandler OnStateChange;
	
	#region Awake
	public void Awake()
	{
		OnAwake();
	}
	
	protected virtual void OnAwake(){}
	#endregion
	
	#region Start
	public void Start()
	{
		if(!newsUI)
			newsUI = FindObjectOfType<NewsUI>() as NewsUI;
		
		
		//check if we need to give any prize
		string pendingKey = SaveLoadData.loadString(DELAYED_REWARD_KEY,string.Empty);
		// A pending key means an earlier delayed reward did not finish; it is cleared and granted
		// again after one second as an accumulative prize.
		if(!string.IsNullOrEmpty(pendingKey))
		{
			//NO CAMBIAR VALOR DE PREFERENCIA (LAS CLAVES DEBEN SER LAS MISMAS STRING DE PRIZE PARA PODER USARLAS CON TODAS LAS FUNCIONES DEL SISTEMA)
			//load delayed prize
			SaveLoadData.saveString(DELAYED_REWARD_KEY, string.Empty,false);
			Prize delayedPrize = new Prize();
			delayedPrize.Key = pendingKey;delayedPrize.Value = SaveLoadData.loadInt(DELAYED_REWARD_QUANTITY_KEY,0); delayedPrize.IsAccumulative = true;
			this.StartCoroutine(giveDelayedReward(1.0f,delayedPrize));
		}

		OnStart();
	}
	
	protected virtual void OnStart(){}
	#endregion
	
	public void Populate (News news)
	{
		//Si el jugador ha comprado alguno paquete de gemas o vuelve del rate.
		string delayedPrize = SaveLoadData.loadString(NewsPanelUI.DELAYED_REWARD_KEY, string.Empty);
		// A claimed entry with no delayed reward pending is hidden once the session counter passes
		// the stored session. Example: claimed in session 5 and now in session 6, so the panel is
		// hidden. Entries with OneTime false store 99999 and stay shown until that count is
		// passed.
		if( SaveLoadData.loadInt(news.ID, 0)==1&&string.IsNullOrEmpty(delayedPrize) ){
			int sesiones = UnityEngine.PlayerPrefs.GetInt("sesiones");
			int sesion = SaveLoadData.loadInt( string.Format("{0}_session", news.ID), sesiones);
			if (sesiones > sesion) { // revisar sesiones
				this.gameObject.SetActive(false);
				notifyStateChange();
				return;
			}
		}

		if(!newsUI)
			newsUI = FindObjectOfType<NewsUI>() as NewsUI;
		
		title.text = news.Title;
		title.Commit ();
		text.text = news.Text;
		text.Commit ();
		img.texture = news.Img;
		img.Create (img.spriteCollectionSize,img.texture, img.anchor);
		theNews = news;

		// Removing the handler first keeps repeated Populate calls from subscribing OnClick twice.
		if(subscribed)
			newsUI.News_OnClick -= OnClick;
		newsUI.News_OnClick += OnClick;
		subscribed = true;
	}

	void OnClick(NewsPanelUI selectedNews)
	{
		// A stored 1 under the news ID marks the entry as claimed, so later clicks grant nothing.
		if(selectedNews == this && SaveLoadData.loadInt(theNews.ID,0) == 0)
		{
			
			SaveLoadData.saveInt(theNews.ID,1,false);
			SaveLoadData.saveInt( string.Format("{0}_session", theNews.ID ), UnityEngine.PlayerPrefs.GetInt("sesiones") ,false);
			
			if( !theNews.OneTime )
				SaveLoadData.saveInt( string.Format("{0}_session", theNews.ID ), 99999, false);
			
			for(int i = 0; i < theNews.Prizes.Count; i++)
			{
				if(!DELAYED_REWARDS.Contains(theNews.Prizes[i].Key))
				{
					int num = theNews.Prizes[i].Value;
					// Example: stored 30 and an accumulative prize of 150 gives a clamped 100, so
					// 130 is saved; a non-accumulative prize would save 100.
					num = Mathf.Clamp(num,0,MAX_QUANTITY);
					int value = SaveLoadData.loadInt(theNews.Prizes[i].Key,0);
					value = theNews.Prizes[i].IsAccumulative ? value + num : num;
					SaveLoadData.saveInt(theNews.Prizes[i].Key,(value),false);
				}
				else
				{
					// The key and quantity are saved before the wait, so Start can resume the
					// reward if the scene changes first.
					SaveLoadData.saveString(DELAYED_REWARD_KEY, theNews.Prizes[i].Key, false);
					SaveLoadData.saveInt(DELAYED_REWARD_QUANTITY_KEY, Mathf.Clamp(theNews.Prizes[i].Value,0,MAX_QUANTITY), false);
					this.StartCoroutine(giveDelayedReward(DELAY_TIME,theNews.Prizes[i]));
				}
			}
			
			if(theNews.ReloadScene)
			{
				// Weapon choices are reloaded from storage into WeaponsManager before the scene
				// reloads.
				WeaponsManager.id_arma_selected = SaveLoadData.loadInt("id_arma_selected", 0);
				WeaponsManager.id_arma_primaria = SaveLoadData.loadInt("id_arma_primaria", 0);
				WeaponsManager.id_arma_secundaria = SaveLoadData.loadInt("id_arma_secundaria", 1);
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
	
	#region Ovveridable methods
	/// <summary>
	/// Executed when a panel is animated to is the hide position
	/// </summary>
	public virtual void OnShow(){}
	/// <summary>
	/// Executed when a panel is animated from the hiding position to its "origin"
	/// </summary>
	public virtual void OnHide(){}
	#endregion
	protected void notifyStateChange()
	{
		if(OnStateChange!=null)
			OnStateChange();
	}
	
	private IEnumerator giveDelayedReward (float time, Prize p)
	{
		yield return 0;
		int num = Mathf.Clamp(p.Value,0,MAX_QUANTITY);
		SaveLoadData.saveString(DELAYED_REWARD_KEY, p.Key, false);
		SaveLoadData.saveInt(DELAYED_REWARD_QUANTITY_KEY, num, false);
		yield return new WaitForSeconds(time);
		
		int actual_qty = SaveLoadData.loadInt(p.Key,0);
		// Gold goes through goldcontrol.sumacoins when one is in the scene; with none, nothing is
		// added, but the pending reward is still cleared.
		if(p.Key == "gold")
		{
			goldcontrol gc = FindObjectOfType<goldcontrol>() as goldcontrol;
			if(gc)
				gc.sumacoins( num, true, 0.1f );
		}
		else
		{
			actual_qty = p.IsAccumulative ? actual_qty + num : num;
			SaveLoadData.saveInt( p.Key, actual_qty,false);
		}
		
		SaveLoadData.saveString(DELAYED_REWARD_KEY,string.Empty, false);
		SaveLoadData.saveInt(DELAYED_REWARD_QUANTITY_KEY,0,false);
	}
	
	public virtual void OnDestroy()
	{
		// Unsubscribing stops NewsUI from calling this panel after it is destroyed.
		if(subscribed)
			newsUI.News_OnClick -= OnClick;
	}
}
