using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's wallet and the vehicle and zone prices. The cash is the one wallet the archery
/// code also credits (StaticVariables.iTotalCoins), so coins won anywhere can be spent anywhere.
/// Unlocks and the rewarded videos still owed per vehicle are kept in PlayerPrefs.
/// </summary>
public static class CostsManager
{
	/// <summary>Raised after every change of the cash.</summary>
	public static event Action _CoinHastoUpdate;

	/// <summary>Price in coins and rewarded videos needed, by vehicle collider name or zone.</summary>
	static readonly Dictionary<string, int[]> Costs = new Dictionary<string, int[]>
	{
		{ "DinoZone", new[] { 1000, 0 } },
		{ "StuntZone", new[] { 3000, 0 } },
		{ "FightClub", new[] { 2000, 0 } },
		{ "DustBin", new[] { 2000, 0 } },
		{ "Toilet", new[] { 2500, 0 } },
		{ "BathTub", new[] { 3000, 2 } },
		{ "DashingCar", new[] { 3500, 2 } },
		{ "GoKarting", new[] { 4000, 3 } },
		{ "GrillBody", new[] { 4000, 3 } },
		{ "KidKart", new[] { 4500, 3 } },
		{ "MarketTrolly", new[] { 4500, 3 } },
		{ "MonsterSkateBoard", new[] { 5000, 3 } },
		{ "RodeBody", new[] { 5000, 4 } },
		{ "RoundChair", new[] { 5500, 4 } },
		{ "ShopTrolly", new[] { 5500, 4 } },
		{ "SkateBoard", new[] { 6000, 4 } },
		{ "Sofa", new[] { 6000, 4 } },
		{ "Stretcher", new[] { 6500, 5 } },
		{ "TrashBoxLarge", new[] { 6500, 5 } },
		{ "TrashCart", new[] { 7000, 5 } },
		{ "WoodenBody", new[] { 7500, 5 } },
		{ "JCB", new[] { 10000, 6 } },
		{ "OfficeChair", new[] { 10000, 6 } },
		{ "Train", new[] { 15000, 8 } },
	};

	public static int GetAvaliableCash()
	{
		return StaticVariables.iTotalCoins;
	}

	public static void AddCash(int amount)
	{
		StaticVariables.iTotalCoins += amount;
		_CoinHastoUpdate?.Invoke();
	}

	/// <summary>Callers check the balance first.</summary>
	public static void DeductCash(int amount)
	{
		StaticVariables.iTotalCoins -= amount;
		_CoinHastoUpdate?.Invoke();
	}

	public static int GetVehiclesCost(string name)
	{
		return Costs.TryGetValue(name, out int[] cost) ? cost[0] : 0;
	}

	/// <summary>Rewarded videos still needed before the vehicle can be played.</summary>
	public static int GetVideoCount(string name)
	{
		if (IsVUnLocked(name))
			return 0;
		return PlayerPrefs.GetInt("Videos" + name, Costs.TryGetValue(name, out int[] cost) ? cost[1] : 0);
	}

	/// <summary>One rewarded video watched for the vehicle; the last one unlocks it.</summary>
	public static void VideoWatched(string name)
	{
		int left = GetVideoCount(name) - 1;
		PlayerPrefs.SetInt("Videos" + name, Mathf.Max(0, left));
		if (left <= 0)
			UnLockVehicle(name);
	}

	/// <summary>The all-vehicles purchases ("AllVeh", and the weekend "Offer") unlock every vehicle.</summary>
	public static bool IsVUnLocked(string name)
	{
		return PlayerPrefs.GetInt("AllVeh") == 1 || PlayerPrefs.GetInt("Offer") == 1 || PlayerPrefs.GetInt("Unlocked" + name) == 1;
	}

	public static void UnLockVehicle(string name)
	{
		PlayerPrefs.SetInt("Unlocked" + name, 1);
		PlayerPrefs.Save();
	}
}
