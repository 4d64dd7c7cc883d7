using System;
using UnityEngine;

namespace LockSystem
{
    /// <summary>
    /// The zones that lock for a while after they are played. The value is the zone's index in
    /// the progress record's zoneExpiryTimes and isZoneUnlockedAlready.
    /// </summary>
    public enum ZoneType
    {
        FightClub = 0,
        Archery = 1
    }

    /// <summary>
    /// A zone is locked until the expiry time stored for it in the saved progress; an empty or
    /// past time leaves it open.
    /// </summary>
    public class ZoneLockHandler : MonoBehaviour
    {
        public static ZoneLockHandler Instance;

        void Awake()
        {
            Instance = this;
        }

        public bool IsZoneUnlocked(ZoneType zone)
        {
            return RemainingTimeToUnlock(zone) <= TimeSpan.Zero;
        }

        /// <summary>
        /// Time left on the zone's lock, also written as h:mm:ss into the archery level list's
        /// timer text.
        /// </summary>
        public TimeSpan RemainingTimeToUnlock(ZoneType zone)
        {
            TimeSpan left = TimeSpan.Zero;
            DateTime expiry;
            if (DateTime.TryParse(AdsManager._PlayerprogressRef.zoneExpiryTimes[(int)zone], out expiry) && expiry > AdsManager.Instance.CurrentDateTime)
            {
                left = expiry - AdsManager.Instance.CurrentDateTime;
            }

            if (zone == ZoneType.Archery && ArcheryLevelsPopupHandler.Instance)
            {
                ArcheryLevelsPopupHandler.Instance._Time = string.Format("{0}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
            }
            return left;
        }

        /// <summary>
        /// Clears the locks that have run out, so the saved progress holds only running ones.
        /// </summary>
        public void InitializeZones()
        {
            string[] expiryTimes = AdsManager._PlayerprogressRef.zoneExpiryTimes;
            for (int i = 0; i < expiryTimes.Length; i++)
            {
                if (!string.IsNullOrEmpty(expiryTimes[i]) && IsZoneUnlocked((ZoneType)i))
                {
                    expiryTimes[i] = "";
                }
            }
            AdsManager.SaveData();
        }
    }
}
