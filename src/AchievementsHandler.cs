/*
 * Unlocks achievement buttons in a Unity UI each time its GameObject is enabled, using the shared
 * progress count in AdsManager._PlayerprogressRef.AchievementCount. OnEnable logs that count and
 * then calls CheckForAchievements. CheckForAchievements makes the Button components in
 * AllAchievements slots 1 through the count interactable. Slot 0 is never read by the check, and
 * Start clears it. Buttons are only switched on here and never off, so slots above the count keep
 * whatever interactable state they already had.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attach this to a GameObject that is enabled whenever the achievements screen should refresh. The
/// refresh runs from OnEnable, so every re-activation repeats the check.
/// </summary>
public class AchievementsHandler : MonoBehaviour {

	/// <summary>
	/// Assigned in the Inspector. Slot n belongs to the nth achievement, and slot 0 is unused. For
	/// a count of n, the array needs at least n + 1 elements, and slots 1 to n must hold objects
	/// with a Button component; otherwise indexing or GetComponent fails partway through the loop.
	/// </summary>
	public GameObject[] AllAchievements;

	/// <summary>
	/// Unity calls OnEnable before Start on the first activation, so the first check runs before
	/// slot 0 is cleared. The check never reads slot 0, so this order does not change its result.
	/// </summary>
	void Start () {
		// Only the array entry is cleared; the GameObject that was referenced there is left in the
		// scene as it was.
		AllAchievements [0] = null;			
	}

	/// <summary>
	/// Runs on every activation, not just the first, so unlocks earned while the screen was hidden
	/// appear the next time it is shown.
	/// </summary>
	void OnEnable()
	{
		// Writes the current count to the console at error level each time the object is enabled;
		// it does not stop execution.
		Debug.LogError (AdsManager._PlayerprogressRef.AchievementCount + "AchievementCount");
		// Reads the count fresh from the shared progress object on every call, so nothing is
		// cached between enables.
		CheckForAchievements ();
	}

	/// <summary>
	/// Each block compares the count for equality, so for any given count at most one block runs.
	/// Counts of 0, negative values and values above 50 match no block and leave every button
	/// unchanged. Example: a count of 3 skips the first two blocks, enters the == 3 block, and
	/// enables AllAchievements[1], [2] and [3].
	/// </summary>
	void CheckForAchievements()
	{		
		// A count of 1 unlocks only slot 1, with no loop.
		if (AdsManager._PlayerprogressRef.AchievementCount == 1) 
		{
			AllAchievements[1].GetComponent<Button>().interactable = true;
		}
		// From here on, each block loops from 1 up to and including its own count. This unlocks
		// every achievement up to the current one, not only the newest.
		if (AdsManager._PlayerprogressRef.AchievementCount == 2) 
		{

			// Starts at 1 to skip the unused slot 0. The bound is inclusive, so slot 2 is enabled
			// as well.
			for(int i = 1; i <= 2; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 3) 
		{

			for(int i = 1; i <=3; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 4) 
		{

			for(int i = 1; i <=4; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 5) 
		{

			for(int i = 1; i <=5; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}


		// Same pattern as the blocks above: a count of 6 enables slots 1 through 6.
		if (AdsManager._PlayerprogressRef.AchievementCount == 6) 
		{

			for(int i = 1; i <= 6; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 7) 
		{

			for(int i = 1; i <= 7; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 8) 
		{

			for(int i = 1; i <= 8; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 9) 
		{

			for(int i = 1; i <= 9; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		// A count of 10 needs an array of at least 11 elements, because the loop reaches
		// AllAchievements[10].
		if (AdsManager._PlayerprogressRef.AchievementCount == 10) 
		{

			for(int i = 1; i <= 10; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}



		if (AdsManager._PlayerprogressRef.AchievementCount == 11) 
		{

			for(int i = 1; i <=11; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 12) 
		{

			for(int i = 1; i <= 12; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 13) 
		{

			for(int i = 1; i <= 13; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 14) 
		{

			for(int i = 1; i <= 14; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 15) 
		{

			for(int i = 1; i <=15; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}


		if (AdsManager._PlayerprogressRef.AchievementCount == 16) 
		{

			for(int i = 1; i <= 16; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 17) 
		{

			for(int i = 1; i <= 17; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 18) 
		{

			for(int i = 1; i <= 18; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 19) 
		{

			for(int i = 1; i <= 19; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 20) 
		{

			for(int i = 1; i <= 20; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}



		if (AdsManager._PlayerprogressRef.AchievementCount == 21) 
		{

			for(int i = 1; i <=21; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 22) 
		{

			for(int i = 1; i <= 22; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 23) 
		{

			for(int i = 1; i <= 23; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 24) 
		{

			for(int i = 1; i <= 24; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 25) 
		{

			for(int i = 1; i <=25; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}


		// Blocks continue one per count value. Adding more achievements means adding a matching
		// block and a larger array; otherwise higher counts fall through with no effect.
		if (AdsManager._PlayerprogressRef.AchievementCount == 26) 
		{

			for(int i = 1; i <= 26; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 27) 
		{

			for(int i = 1; i <= 27; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 28) 
		{

			for(int i = 1; i <= 28; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 29) 
		{

			for(int i = 1; i <= 29; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 30) 
		{

			for(int i = 1; i <= 30; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}


		if (AdsManager._PlayerprogressRef.AchievementCount == 31) 
		{

			for(int i = 1; i <=31; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 32) 
		{

			for(int i = 1; i <= 32; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 33) 
		{

			for(int i = 1; i <= 33; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 34) 
		{

			for(int i = 1; i <= 34; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 35) 
		{

			for(int i = 1; i <=35; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}


		if (AdsManager._PlayerprogressRef.AchievementCount == 36) 
		{

			for(int i = 1; i <= 36; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 37) 
		{

			for(int i = 1; i <= 37; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 38) 
		{

			for(int i = 1; i <= 38; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 39) 
		{

			for(int i = 1; i <= 39; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 40) 
		{

			for(int i = 1; i <= 40; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}


		if (AdsManager._PlayerprogressRef.AchievementCount == 41) 
		{

			for(int i = 1; i <=41; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 42) 
		{

			for(int i = 1; i <= 42; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 43) 
		{

			for(int i = 1; i <= 43; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 44) 
		{

			for(int i = 1; i <= 44; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 45) 
		{

			for(int i = 1; i <=45; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}


		if (AdsManager._PlayerprogressRef.AchievementCount == 46) 
		{

			for(int i = 1; i <= 46; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 47) 
		{

			for(int i = 1; i <= 47; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 48) 
		{

			for(int i = 1; i <= 48; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		if (AdsManager._PlayerprogressRef.AchievementCount == 49) 
		{

			for(int i = 1; i <= 49; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}

		// 50 is the largest count handled; a count of 51 or more matches nothing and enables no
		// buttons.
		if (AdsManager._PlayerprogressRef.AchievementCount == 50) 
		{

			// Reaches AllAchievements[50], so this case needs an array of at least 51 elements.
			for(int i = 1; i <= 50; i++ )
			{
				AllAchievements[i].GetComponent<Button>().interactable = true;
			}				
		}


	}

}
