/*
 * Turns gameplay events into achievement unlocks by calling
 * ExternalInterfaceHandler.Instance.OnPGSRelatedCalls with SubmitAchievement and a fixed index
 * from 0 to 9. Counter methods add to a total saved in PlayerPrefs under a string key and submit
 * only once that total passes their threshold. The other methods submit on every call.
 */
using UnityEngine;

public class AchievementHandler : MonoBehaviour
{
		/// <summary>
		/// Set in Awake, so it is null until this component has awoken, and the last instance to
		/// awake replaces it.
		/// </summary>
		public static AchievementHandler Instance;
		string miniGame = "MGame";
		string hitAnimals = "HAnimals";
		string hitFruits = "HFruits";
		string scoreVal = "ScoreVal";
		void Awake () {
				Instance = this;
		}

		public void OnHittingBullsEye ()
		{
				ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SubmitAchievement, 0);
		}

		public void LongSite ()
		{
				ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SubmitAchievement, 1);
				// This count is saved but not compared here, because the achievement is already
				// submitted above on every call.
				int checkPts = PlayerPrefs.GetInt ("ZoomPowerAch") + 1;
				PlayerPrefs.SetInt ("ZoomPowerAch", checkPts);
		}

		public void OnHittingBullsEyeContinus ()
		{
				ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SubmitAchievement, 2);
		}

		public void WindPower ()
		{
				ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SubmitAchievement, 3);
				int checkPts = PlayerPrefs.GetInt ("WindPowerAch") + 1;
				PlayerPrefs.SetInt ("WindPowerAch", checkPts);
		}

		public void MiniGame10 ()
		{
				int checkPts = PlayerPrefs.GetInt (miniGame) + 1;
				PlayerPrefs.SetInt (miniGame, checkPts);
				// The test is strictly greater: with 10 stored, the eleventh call makes 11 and
				// submits, and every later call submits again.
				if (checkPts > 10) {
						ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SubmitAchievement, 4);
				}
		}

		public void HitAnimals ()
		{
				int checkPts = PlayerPrefs.GetInt (hitAnimals) + 1;
				PlayerPrefs.SetInt (hitAnimals, checkPts);
				if (checkPts > 15) {
						ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SubmitAchievement, 5);
				}
		}

		public void HitFruits ()
		{
				int checkPts = PlayerPrefs.GetInt (hitFruits) + 1;
				PlayerPrefs.SetInt (hitFruits, checkPts);
				if (checkPts > 25) {
						ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SubmitAchievement, 6);
				}
		}

		public void LevelToCheck ()
		{
				// Reads the shared unlock count, so 31 or more unlocked levels submits index 7.
				if (StaticVariables.iUnlockLevels > 30) {
						ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SubmitAchievement, 7);
				}
		}

		public void ScoreTo5000 (int valToAdd)
		{
				// Adds valToAdd rather than one, e.g. a stored 4900 plus 150 gives 5050, which
				// passes 5000.
				int checkPts = PlayerPrefs.GetInt (scoreVal) + valToAdd;
				PlayerPrefs.SetInt (scoreVal, checkPts);
				if (checkPts > 5000) {
						ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SubmitAchievement, 8);
				}
		}

		public void ScoreHardMode25 (int valToAdd)
		{
				int checkPts = PlayerPrefs.GetInt ("HardModeScore") + valToAdd;
				PlayerPrefs.SetInt ("HardModeScore", checkPts);
				if (checkPts > 25) {
						ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SubmitAchievement, 9);
				}
		}

		public void ArrowsUnlocked ()
		{
		}

		public void BowsUnlocked ()
		{
		}
}
