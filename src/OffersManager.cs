using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The one-time weapon offers. The list is read from the text asset OFFERS: from the server's offers
// bundle when one was downloaded (ServerOffersLoader), else the built-in one in Resources. One offer
// a line, as "key;value" pairs (the style of IAP_GENERA's extra params). The offer to show is the
// one of highest priority that is not done and whose condition holds; declining it marks it done.
public static class OffersManager
{
	private const string OFFERS_FILE = "OFFERS";

	private static List<IOffer> offers = new List<IOffer>();

	public static bool OffersLoaded;

	// Index of the offer on show in the list; -1 when there is none.
	public static int OfferToShow = -1;

	public static int NumOffers
	{
		get { return offers.Count; }
	}

	public static IOffer GetOffer(int index)
	{
		return offers[index];
	}

	public static IOffer GetOfferToShow()
	{
		return OfferToShow >= 0 ? offers[OfferToShow] : null;
	}

	public static void Load_Offers()
	{
		AssetBundle bundle = AssetBundleLoaderManager.getAssetBundle(ServerOffersLoader.BUNDLE_NAME);
		TextAsset text = bundle ? bundle.Load(OFFERS_FILE, typeof(TextAsset)) as TextAsset : null;
		try
		{
			if (text == null) text = Resources.Load(OFFERS_FILE, typeof(TextAsset)) as TextAsset;
			offers = parseOffers(text);
		}
		catch (ParsingOfferException)
		{
			// a faulty downloaded list: the built-in one
			offers = parseOffers(Resources.Load(OFFERS_FILE, typeof(TextAsset)) as TextAsset);
		}
		OfferToShow = -1;
		OffersLoaded = offers.Count > 0;
	}

	private static List<IOffer> parseOffers(TextAsset data)
	{
		List<IOffer> list = new List<IOffer>();
		if (data == null) return list;
		using (StringReader reader = new StringReader(data.text))
		{
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				if (line.Trim().Length == 0) continue;
				list.Add(parseOffer(line));
			}
		}
		return list;
	}

	private static IOffer parseOffer(string line)
	{
		string[] keyvalue = line.Trim().Split(';');
		if (keyvalue.Length % 2 != 0) throw new ParsingOfferException(line);
		WeaponOffer offer = new WeaponOffer();
		offer.ID = -1;
		offer.WeaponID = -1;
		try
		{
			for (int i = 0; i < keyvalue.Length; i += 2)
			{
				string value = keyvalue[i + 1];
				switch (keyvalue[i])
				{
					case "id": offer.ID = int.Parse(value); break;
					case "title": offer.Title = value; break;
					case "priority": offer.Priority = int.Parse(value); break;
					case "weapon": offer.WeaponID = int.Parse(value); break;
					case "upgrade": offer.WeaponUpgradeLevel = int.Parse(value); break;
					case "customcoin": offer.CustomCoin = int.Parse(value) == 1; break;
					case "price": offer.CustomCoinPrice = int.Parse(value); break;
					case "moneyorgold": offer.MoneyOrGold = int.Parse(value); break;
					case "percentage": offer.PercentageOffered = int.Parse(value); break;
					case "region": offer.Region = int.Parse(value); break;
					case "start": offer.Start = int.Parse(value); break;
					case "end": offer.End = int.Parse(value); break;
					default: throw new ParsingOfferException(line);
				}
			}
		}
		catch (FormatException)
		{
			throw new ParsingOfferException(line);
		}
		if (offer.ID < 0 || offer.WeaponID < 0) throw new ParsingOfferException(line);
		offer.OfferDone = SaveLoadData.loadInt(doneKey(offer), 0) == 1;
		return offer;
	}

	private static string doneKey(IOffer offer)
	{
		return "offer_" + offer.ID + "_done";
	}

	// The index of the offer to show, or -1.
	public static int checkifShowOffers()
	{
		OfferToShow = -1;
		for (int i = 0; i < offers.Count; i++)
		{
			IOffer offer = offers[i];
			if (!offer.OfferDone && offer.CheckCondition() && (OfferToShow < 0 || offer.Priority > offers[OfferToShow].Priority))
				OfferToShow = i;
		}
		return OfferToShow;
	}

	// The offer on show is declined: it is done for good.
	public static void cancelLastOffer()
	{
		IOffer offer = GetOfferToShow();
		if (offer == null) return;
		offer.OfferDone = true;
		SaveLoadData.saveInt(doneKey(offer), 1, true);
		OfferToShow = -1;
	}

	public static void flurryCancelLastOffer()
	{
		IOffer offer = GetOfferToShow();
		if (offer == null) return;
		Metricas.flurry_logOfertaOneTime(WeaponsManager.arma_name[offer.WeaponID], offer.PercentageOffered + "%", "RechazadaTrasVerla", DeadHunter.lastIAPPurchased);
	}

	// Every offer can be shown again.
	public static void ResetOffers()
	{
		if (!OffersLoaded) Load_Offers();
		foreach (IOffer offer in offers)
		{
			offer.OfferDone = false;
			SaveLoadData.deleteKey(doneKey(offer), true);
		}
		OfferToShow = -1;
	}
}
