// Stand-in for the CoverShooter asset's CharacterMotor (a third-person character controller). No
// movement or shooting is simulated: it keeps the state the game sets, with the members the game's
// copy of the asset exposes.
using UnityEngine;

namespace CoverShooter
{
    public class CharacterMotor : MonoBehaviour
    {
        public bool IsAlive { get; set; } = true;
        public bool _isSpaceDown;
        public bool IsLifting;
        public int Weapon;
        public int ShotsFired;

        public void UpdateLifting() { IsLifting = !IsLifting; }

        public void InputFire() { if (IsAlive && Weapon > 0) ShotsFired++; }

        public void InputWeapon(int index) { Weapon = index; }
    }
}
