/*
 * Unlocks badge buttons to match the saved badge count each time the panel is enabled.
 * CheckForBadges compares BadgeCount with every value from 1 to 50. For the matching value n, it
 * makes buttons 1 to n interactable. Slot 0 is never touched by these checks and is cleared in
 * Start. Nothing here turns a button back off, so buttons above the count keep the state the scene
 * or an earlier enable gave them.
 */
using UnityEngine;

public class BadgesHandler : MonoBehaviour {

    /// <summary>
    /// Index i holds the button for badge i. The checks read up to index BadgeCount, so a count of
    /// 50 needs 51 entries, each carrying a Button.
    /// </summary>
    public GameObject[] AllBadges;

    void Start()
    {
      // Unity calls OnEnable before Start, so the first check runs while slot 0 is still assigned.
      // After this it stays null, which the checks never notice because every loop starts at 1.
      AllBadges[0]=null;  
    }
    void OnEnable()
    {
		// Logs the count at error level on each enable; this has no effect on which buttons
		// unlock.
		Debug.LogError(AdsManager._PlayerprogressRef.BadgeCount + "BadgeCount" );
		// The saved count is read only here, so a count that changes while the panel stays open
		// shows only after the next enable.
		CheckForBadges();
    }

	void CheckForBadges()
	{
		// Count 1 is the only case without a loop: just button 1 is enabled.
		if(AdsManager._PlayerprogressRef.BadgeCount == 1)
		{
			
			AllBadges[1].GetComponent<UnityEngine.UI.Button>().interactable = true;
		}
		
		// Worked example: a BadgeCount of 2 runs i = 1 and 2, so buttons 1 and 2 become
		// interactable and buttons 3 onward are left alone.
		if(AdsManager._PlayerprogressRef.BadgeCount == 2)
		{
			
			 for(int i = 1 ; i <= 2; i ++ )
			 {
				AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
			 }
		}
		
		// These are separate ifs, not else-if, so all fifty comparisons run on every call.
		// BadgeCount holds one value and the loops never change it, so at most one block fires.
		if(AdsManager._PlayerprogressRef.BadgeCount == 3)
		{
			
			 for(int i = 1 ; i <= 3; i ++ )
				{
				AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 4)
		{
			
			for(int i = 1 ; i <= 4; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		// Each block's loop bound equals the count it tests, so for any count from 1 to 50 the
		// result is the same as a single loop from 1 to BadgeCount.
		if(AdsManager._PlayerprogressRef.BadgeCount == 5)
		{
			
			for(int i = 1 ; i <= 5; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		 if(AdsManager._PlayerprogressRef.BadgeCount == 6)
		{
			
			 for(int i = 1 ; i <= 6; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 7)
		{
			
			 for(int i = 1 ; i <= 7; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 8)
		{
			
			 for(int i = 1 ; i <= 8; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		// Nothing in this method sets interactable to false. If the count is now 9 but was 12 at
		// an earlier enable, buttons 10 to 12 stay interactable.
		if(AdsManager._PlayerprogressRef.BadgeCount == 9)
		{
			
			 for(int i = 1 ; i <= 9; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 10)
		{
			
			 for(int i = 1 ; i <= 10; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 11)
		{
			
			 for(int i = 1 ; i <= 11; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 12)
		{
			
			 for(int i = 1 ; i <= 12; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		// GetComponent runs once per button per call. A badge object without a Button stops the
		// loop with an exception, and the badges after it keep their previous state.
		if(AdsManager._PlayerprogressRef.BadgeCount == 13)
		{
			
			 for(int i = 1 ; i <= 13; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 14)
		{
			
			 for(int i = 1 ; i <= 14; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		// With a count of 15, the loop runs i = 1 through 15, so the array must reach index 15.
		if(AdsManager._PlayerprogressRef.BadgeCount == 15)
		{
			 for(int i = 1 ; i <= 15; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 16)
		{
			
			 for(int i = 1 ; i <= 16; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 17)
		{
			
			 for(int i = 1 ; i <= 17; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 18)
		{
			
			for(int i = 1 ; i <= 18; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 19)
		{
			
			 for(int i = 1 ; i <= 19; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 20)
		{
			
			 for(int i = 1 ; i <= 20; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 21)
		{
			
			 for(int i = 1 ; i <= 21; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 22)
		{
			
			 for(int i = 1 ; i <= 22; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 23)
		{
			
			 for(int i = 1 ; i <= 23; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 24)
		{
			
			 for(int i = 1 ; i <= 24; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		// With a count of 25, the loop touches indices 1 to 25. Index 0 lies outside every range,
		// whatever Start has left there.
		if(AdsManager._PlayerprogressRef.BadgeCount == 25)
		{
			
			for(int i = 1 ; i <= 25; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 26)
		{
			
			 for(int i = 1 ; i <= 26; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 27)
		{
			
			for(int i = 1 ; i <= 27; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 28)
		{
			
			for(int i = 1 ; i <= 28; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 29)
		{
			
			for(int i = 1 ; i <= 29; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 30)
		{
			
			for(int i = 1 ; i <= 30; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 31)
		{
			
			for(int i = 1 ; i <= 31; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 32)
		{
			
			for(int i = 1 ; i <= 32; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 33)
		{
			
			for(int i = 1 ; i <= 33; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 34)
		{
			
			 for(int i = 1 ; i <= 34; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 35)
		{
			
			 for(int i = 1 ; i <= 35; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 36)
		{
			
			 for(int i = 1 ; i <= 36; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 37)
		{
			
			 for(int i = 1 ; i <= 37; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 38)
		{
			
			for(int i = 1 ; i <= 38; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 39)
		{
			
			for(int i = 1 ; i <= 39; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		// A count of 0 or below matches none of the blocks, so no button changes on that enable.
		if(AdsManager._PlayerprogressRef.BadgeCount == 40)
		{
			
			 for(int i = 1 ; i <= 40; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 41)
		{
			
			for(int i = 1 ; i <= 41; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 42)
		{
			
			for(int i = 1 ; i <= 42; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 43)
		{
			
			 for(int i = 1 ; i <= 43; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		// With a count of 44, the loop makes forty-four GetComponent calls; higher counts do more
		// lookups on each enable.
		if(AdsManager._PlayerprogressRef.BadgeCount == 44)
		{
			
			for(int i = 1 ; i <= 44; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 45)
		{
			
			for(int i = 1 ; i <= 45; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 46)
		{
			
			 for(int i = 1 ; i <= 46; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 47)
		{
			
			 for(int i = 1 ; i <= 47; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 48)
		{
			
			for(int i = 1 ; i <= 48; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		if(AdsManager._PlayerprogressRef.BadgeCount == 49)
		{
			
			 for(int i = 1 ; i <= 49; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
		 // This is the highest case handled, and it enables all of buttons 1 to 50. A count of 51
		 // or more matches no block, so on that call not even button 1 is enabled.
		 if(AdsManager._PlayerprogressRef.BadgeCount == 50)
		{
			
			 for(int i = 1 ; i <= 50; i ++ )
				{
			AllBadges[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
		}
		
	}

}
