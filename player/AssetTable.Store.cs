// The player's table: the in-app store, packs, offers and news.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class AssetTable
{
	/// <summary>
	/// No entries, so a scene lookup in this table finds nothing to add.
	/// </summary>
	static readonly Dictionary<string, Action> StoreScenes = new Dictionary<string, Action>
	{
	};

	/// <summary>
	/// Each key is a resource path, and each value builds a new object when called. The two
	/// region-pack rows differ only in the weapon ids they pass.
	/// </summary>
	static readonly Dictionary<string, Func<GameObject>> StorePrefabs = new Dictionary<string, Func<GameObject>>
	{
		["Prefabs/uiIAPurchases"] = () => StoreParts.Store(),
		// the rows of the regional weapon packs (IAP_GENERA's storekit_prefab) and their news-panel
		// offers (ui_news_prefab)
		["Prefabs/storekit_regionpack02"] = () => StoreParts.SpecialRow(8, 17),
		["Prefabs/storekit_regionpack03"] = () => StoreParts.SpecialRow(19, 21),
		["Prefabs/ui_news_regionpack02"] = () => StoreParts.OfferPanel("ui_news_regionpack02"),
		["Prefabs/ui_news_regionpack03"] = () => StoreParts.OfferPanel("ui_news_regionpack03"),
		["Prefabs/ui_news_extremepack"] = () => StoreParts.OfferPanel("ui_news_extremepack"),
		["Prefabs/ui_starterpack_middle"] = () => SceneBuilder.Build<starterpack_buttons>().gameObject,
		["Prefabs/ui_starterpack_last"] = () => SceneBuilder.Build<starterpack_buttons>(b => b.cancelarofertadeverdad = true).gameObject,
		["Prefabs/ui_ontimeoffer"] = () => SceneBuilder.Build<ui_exclusivesale>(s => s.offer_lastquestion.SetActive(false)).gameObject,
		["Prefabs/ui_ontimeoffer_lastquestion"] = () => SceneBuilder.Build<ui_exclusivesale_lastquestion>().gameObject,
		["Prefabs/ui_Toast_text"] = () => SceneBuilder.Build<RewardToastTk2d>().gameObject,
	};

	/// <summary>
	/// Builders for the store screens, plus the helpers they share: buttons that send a message on
	/// click, reference swaps, and reflection access to fields the code cannot reach directly.
	/// </summary>
	public static class StoreParts
	{
		// the store: category buttons, the row templates (hidden), the purchase info panel
		public static GameObject Store()
		{
			DHStorekit s = SceneBuilder.Build<DHStorekit>(k =>
			{
				k.gameObject.name = "uiIAPurchases";
				// The preloader object is destroyed at once and its field is cleared, so later
				// reads see null rather than a destroyed object.
				Drop(ref k.pre_loader_obj);
				// the category tabs
				Button(k.gameObject, "btn_gold", k.gameObject, "show_gold");
				Button(k.gameObject, "btn_packs", k.gameObject, "show_packs");
				Button(k.gameObject, "btn_money", k.gameObject, "show_money");
				Button(k.gameObject, "btn_close", k.gameObject, "close_store");
				ButtonOn(k.ui_purchasing_btn_close, k.gameObject, "close_ui_purchasing_info");
				SceneBuilder.Add<tk2dTextMesh>(k.ui_loading_text);
				k.ui_sms_text.gameObject.SetActive(false);
				k.ui_purchasing_process.SetActive(false);
				// Each row template gets an item wired to this store. Its flags come from which
				// field the row is, so item_template keeps every flag false, while
				// item_survivalpack gets both specialpack and isNEWSurvivalPack.
				foreach (GameObject row in new[] { k.item_template, k.item_doublepack, k.item_starterpack, k.item_extremepack, k.item_survivalpack, k.item_dailypack })
				{
					DHStoreKit_Item item = Row(row, k);
					item.starterpack = row == k.item_starterpack;
					item.doublepack = row == k.item_doublepack;
					item.specialpack = row == k.item_extremepack || row == k.item_survivalpack || row == k.item_dailypack;
					item.isNEWSurvivalPack = row == k.item_survivalpack;
					// The rows stay hidden because they serve only as templates.
					row.SetActive(false);
				}
				k.item_publi.SetActive(false);
			});
			return s.gameObject;
		}

		public static GameObject SpecialRow(int weapon, int weapon2)
		{
			var row = new GameObject("storekit_pack");
			// With a null store, Row destroys any store child the builder made and leaves the
			// reference empty. For example, storekit_regionpack02 passes 8 as the primary weapon
			// and 17 as the secondary.
			DHStoreKit_Item item = Row(row, null);
			item.specialpack = true;
			item.special_pack_weapon_primary_id = weapon;
			item.special_pack_weapon_secundary_id = weapon2;
			return row;
		}

		public static GameObject OfferPanel(string name)
		{
			OfferUIPanel panel = SceneBuilder.Build<OfferUIPanel>();
			// The name passed in is the same as the last part of the table key that calls this.
			panel.gameObject.name = name;
			return panel.gameObject;
		}

		// what the main menu holds of this area: the starter-pack banner ("UI/ui_starterpack"), the
		// extreme-pack banner, the packs manager and the news carousel (the pack offer, the no-ads
		// card, then the news)
		public static void MainMenu()
		{
			GameObject ui = GameObject.Find("UI") ?? new GameObject("UI");
			var starterHolder = new GameObject("ui_starterpack");
			// The holder starts inactive, so Unity delays Awake on the banner component until the
			// holder is activated below, after the banner's button exists.
			starterHolder.SetActive(false);
			starterHolder.transform.SetParent(ui.transform, false);
			starterpack_counterdown starter = SceneBuilder.Add<starterpack_counterdown>(starterHolder);
			Button(starter.starter_obj, "btn_starterpack", starterHolder, "show_starter_pack");
			starterHolder.SetActive(true);
			SceneBuilder.Build<openExtremPack>();
			// The manager's own StarterPackUI child is destroyed and replaced by the banner just
			// built.
			PacksManager packs = SceneBuilder.Build<PacksManager>(p => Swap(ref p.StarterPackUI, starter));
			SceneBuilder.Build<NewsUI>(n =>
			{
				var content = new GameObject("content");
				content.transform.SetParent(n.transform, false);
				// These private lists are read by reflection and filled in place, so the NewsUI
				// sees every panel added here.
				var panels = Get<List<NewsPanelUI>>(n, "panels");
				var indicators = Get<List<tk2dSprite>>(n, "indicators");
				// The panels sit 100 units apart in the order they are added: offers at slot 0,
				// no-ads at slot 1, and the three news panels at slots 2 to 4.
				InGameOffersUI offers = SceneBuilder.Add<InGameOffersUI>(Holder(content, "InGameOffersUI", 0));
				Swap(ref offers.Manager, packs);
				Button(offers.gameObject, "btn_offer", offers.gameObject, "NoAds_OnClick");
				panels.Add(offers);
				NoAdsPanelUI noAds = SceneBuilder.Add<NoAdsPanelUI>(Holder(content, "NoAdsPanelUI", 1));
				Button(noAds.gameObject, "btn_noads", noAds.gameObject, "NoAds_OnClick");
				panels.Add(noAds);
				for (int i = 0; i < 3; i++)
				{
					NewsPanelUI news = SceneBuilder.Add<NewsPanelUI>(Holder(content, "news" + i, 2 + i));
					Button(news.gameObject, "btn_news", n.gameObject, "NavigateToNews");
					panels.Add(news);
				}
				// One indicator for each panel, so five indicators, at x 0, 100, 200, 300 and 400.
				for (int i = 0; i < panels.Count; i++) indicators.Add(Holder(n.gameObject, "indicator" + i, i).AddComponent<tk2dSprite>());
				// Two is the number of panels added ahead of the news panels.
				Set(n, "newsPanelOffset", 2);
				// Because the field's type is a Component, Set destroys the builder's scroll area
				// object before it clears the field.
				Set<tk2dUIScrollableArea>(n, "scrollArea", null);
				Set(n, "heartsControl", UnityEngine.Object.FindObjectOfType<HeartsControl>());
				NewsLoader loader = UnityEngine.Object.FindObjectOfType<NewsLoader>();
				// If the scene has no loader, the field keeps whatever the builder put there.
				if (loader) Set(n, "loader", loader);
				Get<GameObject>(n, "NoNewsPanel").SetActive(false);
				Button(n.gameObject, "btn_next", n.gameObject, "MoveNext");
				Button(n.gameObject, "btn_previous", n.gameObject, "MovePrevious");
			});
		}

		// the editor packs' popups (the editor pack and the editor "plus" pack), the power-pack
		// offer and the end-of-game pack label, for the scenes that hold them
		public static DHStoreKit_pack4 EditorPack() { return SceneBuilder.Build<DHStoreKit_pack4>(p => p.master.SetActive(false)); }
		public static DHStoreKit_PowerUps EditorPlusPack() { return SceneBuilder.Build<DHStoreKit_PowerUps>(p => p.master.SetActive(false)); }
		public static DHStoreKit_PowerPack PowerPack() { return SceneBuilder.Build<DHStoreKit_PowerPack>(); }
		public static FinalGameUIPack FinalPack() { return SceneBuilder.Build<FinalGameUIPack>(); }

		static DHStoreKit_Item Row(GameObject row, DHStorekit store)
		{
			DHStoreKit_Item item = SceneBuilder.Add<DHStoreKit_Item>(row);
			Swap(ref item.storekit, store);
			Swap(ref item.starter_script, null);
			// The clickable child is named "button", sits under btn_buy, and sends press_button to
			// the row.
			Button(item.btn_buy, "button", row, "press_button");
			return item;
		}

		static GameObject Holder(GameObject parent, string name, int slot)
		{
			var go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			// The slot sets x only, for example slot 3 gives x = 300.
			go.transform.localPosition = new Vector3(100f * slot, 0f, 0f);
			return go;
		}

		static void Button(GameObject parent, string name, GameObject target, string method)
		{
			var go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			ButtonOn(go, target, method);
		}

		// a button: a click sends method to target
		public static void ButtonOn(GameObject go, GameObject target, string method)
		{
			tk2dUIItem item = go.AddComponent<tk2dUIItem>();
			item.sendMessageTarget = target;
			item.SendMessageOnClickMethodName = method;
		}

		static void Drop(ref GameObject field)
		{
			UnityEngine.Object.DestroyImmediate(field);
			field = null;
		}

		// a reference the builder filled with a new child, pointed at the scene's own object
		public static void Swap<T>(ref T field, T value) where T : Component
		{
			// Unity's bool test is false for null and for destroyed objects, so only a live object
			// is destroyed.
			if (field) UnityEngine.Object.DestroyImmediate(field.gameObject);
			field = value;
		}

		/// <summary>
		/// Finds a public or non-public instance field. A wrong name returns null, and Get or Set
		/// then throws a NullReferenceException.
		/// </summary>
		static FieldInfo Field(object o, string name) { return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public); }
		static T Get<T>(object o, string name) { return (T)Field(o, name).GetValue(o); }
		static void Set<T>(object o, string name, T value)
		{
			// The old value is destroyed only when T is a Component type and the current value is
			// still alive.
			if (typeof(Component).IsAssignableFrom(typeof(T)) && Get<Component>(o, name)) UnityEngine.Object.DestroyImmediate(Get<Component>(o, name).gameObject);
			Field(o, name).SetValue(o, value);
		}
	}
}
