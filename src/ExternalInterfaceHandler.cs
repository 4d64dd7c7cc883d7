/*
 * Acts as the default bridge between the game and platform features such as ads, purchases,
 * sharing, sign-in, scores and achievements, and this base version mostly just logs each request.
 * Callers reach it through the lazy Instance property, which builds a persistent object and may
 * attach a subclass found by name instead. OnExternalCallFromGame records the button state and an
 * optional callback, and OnReturn or OnVideoAdsViewSuccess later fires that callback once and
 * clears it. Subclasses can override the virtual methods, while the query methods supply button
 * labels and visibility flags.
 */
using UnityEngine;
using System;

public class ExternalInterfaceHandler : MonoBehaviour {

		/// <summary>
		/// Holds the last request passed to OnExternalCallFromGame; OnReturn reports it when called
		/// without an explicit state.
		/// </summary>
		protected eBUTTON_CALL_STATE mButtonState;
		private static ExternalInterfaceHandler mInstance = null;
		public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE _btnState);
		/// <summary>
		/// Holds a single pending listener, which is cleared after any firing through OnReturn or
		/// OnVideoAdsViewSuccess, so callers must pass it again for each request.
		/// </summary>
		public ExternalInterfaceCallBack OnInterfaceCallback;

		public static ExternalInterfaceHandler Instance {
				get {
						// The object is created on first access only, and DontDestroyOnLoad keeps
						// the same object across scene loads.
						if (mInstance == null) {
								GameObject go = new GameObject ();
								go.name = "ExternalInterfaceHandler";
								DontDestroyOnLoad (go);
								// A platform handler, when the build has one, takes the place of
								// this default.
								Type t = System.Type.GetType ("AndroidExternalInterfaceHandler");
								if (t == null) {
										mInstance = go.AddComponent <ExternalInterfaceHandler> ();
								} else {
										// The cast needs the found type to derive from
										// ExternalInterfaceHandler.
										mInstance = (ExternalInterfaceHandler)go.AddComponent (t);
								}
								// Runs only when the instance is first built, turning off screen
								// sleep for the rest of the session.
								Screen.sleepTimeout = SleepTimeout.NeverSleep;
						}
						return mInstance;
				}
		}

		/// <summary>
		/// The base version only logs the ad slot and does not use levelNo.
		/// </summary>
		public virtual void OnAdsRelatedCalls (eADS_STATE mAdsState, int levelNo)
		{
				Debug.Log ("Ads State::" + mAdsState);
				switch (mAdsState) {
				case eADS_STATE.GamePlay:
						Debug.Log ("************* GAME PLAY Ads Success:");
						break;
				case eADS_STATE.LevelComplete:
						Debug.Log ("************* LEVEL COMPLETE Ads Success:");
						break;
				case eADS_STATE.LevelFailed:
						Debug.Log ("************* LEVEL FAIL Ads Success:");
						break;
				case eADS_STATE.Menu:
						Debug.Log ("************* MENU Ads Success:");
						break;
				default:
						break;
				}
		}

		public virtual void OnExternalCallFromGame (eBUTTON_CALL_STATE _touchState, ExternalInterfaceCallBack onCallBack = null)
		{
				Debug.Log ("::" + _touchState);
				// Saved before the switch so that OnReturn, called inside any case, reports this
				// state.
				mButtonState = _touchState;
				// A null argument keeps any callback stored by an earlier request rather than
				// erasing it.
				if (onCallBack != null) {
						OnInterfaceCallback = onCallBack;
				}
				// Cases that call OnReturn answer at once with the stored state. HideGPlus,
				// ShowGPlus, PromoCode, CoinVideoAds, MoreGames and unlisted states only log,
				// which leaves the callback pending for a later OnReturn or video-ad result.
				switch (_touchState) {
				case eBUTTON_CALL_STATE.HideGPlus:
						Debug.Log ("************* HIDE G+ Success:");
						break;
				case eBUTTON_CALL_STATE.ShowGPlus:
						Debug.Log ("************* SHOW G+ Success:");
						break;
				case eBUTTON_CALL_STATE.PromoCode:
						Debug.Log ("************* PROMO CODE Success:");
						break;
				case eBUTTON_CALL_STATE.ResumeVideoAds:
						Debug.Log ("************* RESUME VIDEO Success:");
						// These video requests answer immediately here, so the listener is already
						// cleared before any later OnVideoAdsViewSuccess.
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.RewardVideoAds:
						Debug.Log ("************* REWARD VIDEO Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.CoinVideoAds:
						Debug.Log ("************* COIN VIDEO Success:");
						break;
				case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
						Debug.Log ("************* CHARACTER UNLOCK VIDEO Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.CoinPack1:
						Debug.Log ("************* COIN PACK 1 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.CoinPack2:
						Debug.Log ("************* COIN PACK 2 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.CoinPack3:
						Debug.Log ("************* COIN PACK 3 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.CoinPack4:
						Debug.Log ("************* COIN PACK 4 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.CoinPack5:
						Debug.Log ("************* COIN PACK 5 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.CoinPack6:
						Debug.Log ("************* COIN PACK 6 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.CoinPack7:
						Debug.Log ("************* COIN PACK 7 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.CoinPack8:
						Debug.Log ("************* COIN PACK 8 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.CoinPack9:
						Debug.Log ("************* COIN PACK 9 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.CoinPack10:
						Debug.Log ("************* COIN PACK 10 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.Discount:
						Debug.Log ("************* DISCOUNT Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.NoAds:
						Debug.Log ("************* NO ADS Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.UnlockAllLevels:
						Debug.Log ("************* UNLOCK ALL LEVELS Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.UnlockAllUpgrades:
						Debug.Log ("************* UNLOCK ALL UPGRADES Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.UnlockAllLevelsAndUpgrades:
						Debug.Log ("************* UNLOCK ALL LEVELS AND UPGRADES Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.MoreGames:
						Debug.Log ("************* MORE GAMES Success:");
						break;
				case eBUTTON_CALL_STATE.FBShare:
						Debug.Log ("************* FBSHARE Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.FBLike:
						Debug.Log ("************* FB LIKE Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.WhatsAppShare:
						Debug.Log ("************* Whats App Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.FreeCash_GPlus:
						Debug.Log ("************* Free Cash G+ Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.FreeCash_FB:
						Debug.Log ("************* Free Cash FB Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.FreeCash_Insta:
						Debug.Log ("************* FREE CASH INSTA Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.FreeCash_twitter:
						Debug.Log ("************* Free Cash Twitter Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.FreeCash_Youtube:
						Debug.Log ("************* Free Cash Youtube Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.ShopVideoAds:
						Debug.Log ("************* SHOP VIDEO Success:");
						OnReturn ();
						break;

				case eBUTTON_CALL_STATE.Rate:
						Debug.Log ("************* Rate Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.Share_Normal:
						Debug.Log ("************* Share Normal Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.FB_Share_NEWSDK:
						Debug.Log ("************* FB Share Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.Unlock_SP1:
						Debug.Log ("************* UNLOCK SP1 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.Unlock_SP2:
						Debug.Log ("************* UNLOCK SP2 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.Unlock_SP3:
						Debug.Log ("************* UNLOCK SP3 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.Unlock_SP4:
						Debug.Log ("************* UNLOCK SP4 Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.Unlock_Arrow:
						Debug.Log ("************* UNLOCK ARROWS Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.Unlock_Bows:
						Debug.Log ("************* UNLOCK BOWS Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.Unlock_BowsArrow:
						Debug.Log ("************* UNLOCK BOW ARROWS Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.Unlock_Gloves:
						Debug.Log ("************* UNLOCK GLOVES Success:");
						OnReturn ();
						break;
				case eBUTTON_CALL_STATE.Unlock_TimeLevels:
						Debug.Log ("************* UNLOCK TIME Success:");
						OnReturn ();
						break;

				default:
						break;
				}
		}

		/// <summary>
		/// The base version writes the message to the Unity log only.
		/// </summary>
		public virtual void ShowToastMsg (string description)
		{
				Debug.Log ("SHOW TOAST SUCCESS :: " + description);
		}

		/// <summary>
		/// Routes sign-in, leaderboard and achievement requests; ScoreVal is a score for
		/// SubmitScore and an achievement index for SubmitAchievement.
		/// </summary>
		public virtual void OnPGSRelatedCalls (eBUTTON_CALL_STATE _touchState, int ScoreVal = 0)
		{
				switch (_touchState) {
				case eBUTTON_CALL_STATE.SignIn:
						Debug.Log ("SIGN IN :: SUCCESS");
						// Each SignIn call flips the flag: the first call signs in, the second
						// signs out, and so on.
						isSignedIn = !isSignedIn;
						if (isSignedIn) {
							OnSignedInResponse ();
						} else {
							OnSignedOutResponse ();
						}
						break;
				case eBUTTON_CALL_STATE.ShowAchievement:
						Debug.Log ("************* Show Achievement Success:");
						break;

				case eBUTTON_CALL_STATE.ShowLeaderboard:
						Debug.Log ("************* Show Achievement Success:");
						break;
				case eBUTTON_CALL_STATE.SubmitScore:
						Debug.Log ("************* Submit Score Success:" + ScoreVal);
						// E.g. SubmitScore with 1200 pushes 1200 to the leaderboard call.
						PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (ScoreVal);
						break;

				case eBUTTON_CALL_STATE.SubmitAchievement:
						Debug.Log ("************* Show Achievement Success:" + ScoreVal);
						// AchievementHandler passes indexes 0 to 9 here.
						PlayGameServicesHandler.Instance.UnlockAchievement (ScoreVal);
						break;

				default:
						break;
				}
		}

		/// <summary>
		/// Passing None, the default, reports mButtonState instead; either way the callback fires
		/// at most once and is then cleared, and with no listener nothing happens.
		/// </summary>
		public void OnReturn (eBUTTON_CALL_STATE mState = eBUTTON_CALL_STATE.None, string _status = "")
		{

				if (mState == eBUTTON_CALL_STATE.None) {
						mState = mButtonState;
				}
				if (OnInterfaceCallback != null) {
						OnInterfaceCallback (mState);
				}
				OnInterfaceCallback = null;
		}

		string _status = string.Empty;

		/// <summary>
		/// Starts false, so the first SignIn request leads to OnSignedInResponse.
		/// </summary>
		bool isSignedIn;

		/// <summary>
		/// Empty in this class and not virtual, so the SignIn toggle triggers no further work.
		/// </summary>
		public void OnSignedInResponse ()
		{

		}

		public void OnSignedOutResponse ()
		{

		}

		/// <summary>
		/// Maps the finished video type to the matching button state for the listener, e.g.
		/// ResumeGame reaches it as ResumeVideoAds. Other types fire nothing, but the listener is
		/// still cleared.
		/// </summary>
		public void OnVideoAdsViewSuccess (eVIDEO_ADS_STATE mRewardType)
		{
				Debug.Log ("TYPE ::" + mRewardType);
				if (mRewardType == eVIDEO_ADS_STATE.DoubleReward) {
						if (OnInterfaceCallback != null) {
								OnInterfaceCallback (eBUTTON_CALL_STATE.RewardVideoAds);
						}
				} else if (mRewardType == eVIDEO_ADS_STATE.ResumeGame) {
						if (OnInterfaceCallback != null) {
								OnInterfaceCallback (eBUTTON_CALL_STATE.ResumeVideoAds);
						}
				} else if (mRewardType == eVIDEO_ADS_STATE.CharacterUnlock) {
						if (OnInterfaceCallback != null) {
								OnInterfaceCallback (eBUTTON_CALL_STATE.CharacterUnlockVideoAds);
						}
				}
				else if (mRewardType == eVIDEO_ADS_STATE.ShopVideo) {
						if (OnInterfaceCallback != null) {
								OnInterfaceCallback (eBUTTON_CALL_STATE.ShopVideoAds);
						}
				}
				OnInterfaceCallback = null;
		}

		/// <summary>
		/// The base version gives the same label for every buttonId.
		/// </summary>
		public virtual string getStringForBuyButtons (int buttonId)
		{
				string status = "Buy";

				return status;
		}

		/// <summary>
		/// Rate, FBShare and Discount get prompt text, the first two built from
		/// Application.productName; any other state falls back to Buy.
		/// </summary>
		public virtual string getStringForPopUps (eBUTTON_CALL_STATE buttonId)
		{
				string status = "Buy";
				if (buttonId == eBUTTON_CALL_STATE.Rate) {
						status = "Like Playing" + Application.productName + " Please Rate Us!!";
				} else if (buttonId == eBUTTON_CALL_STATE.FBShare) {
						status = "Like Playing" + Application.productName + " Please Share your happiness!!";
				} else if (buttonId == eBUTTON_CALL_STATE.Discount) {
						status = "Get Special Discount of 50% OFF!!";
				}

				return status;
		}

		/// <summary>
		/// Only SignIn reports true; the listed social states and all unlisted ones report false.
		/// </summary>
		public virtual bool getSocialButtonStatus (eBUTTON_CALL_STATE mState)
		{
				bool status = false;
				switch (mState) {
				case eBUTTON_CALL_STATE.Discount:
						status = false;
						break;

				case eBUTTON_CALL_STATE.Rate:
						status = false;
						break;

				case eBUTTON_CALL_STATE.FreeCash_FB:
						status = false;
						break;

				case eBUTTON_CALL_STATE.FreeCash_Insta:
						status = false;
						break;

				case eBUTTON_CALL_STATE.FreeCash_twitter:
						status = false;
						break;

				case eBUTTON_CALL_STATE.FreeCash_Youtube:
						status = false;
						break;

				case eBUTTON_CALL_STATE.SignIn:
						status = true;
						break;

				case eBUTTON_CALL_STATE.FBShare:
						status = false;
						break;
				}

				return status;
		}

		/// <summary>
		/// Rate shows only at level 2 and FBShare only at level 5, e.g. Rate at level 3 gives
		/// false; other states give false.
		/// </summary>
		public virtual bool getRateShareStatus (eBUTTON_CALL_STATE mState, int levelNo)
		{
				bool status = false;
				switch (mState) {
				case eBUTTON_CALL_STATE.Rate:
						if (levelNo == 2) {
								status = true;
						}
						break;

				case eBUTTON_CALL_STATE.FBShare:
						if (levelNo == 5) {
								status = true;
						}
						break;
				}

				return status;
		}
}
