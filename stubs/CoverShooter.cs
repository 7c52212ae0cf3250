// Stand-in for CoverShooter, an Asset Store package: a small working replacement for the three
// components that these scripts use.
using UnityEngine;

namespace CoverShooter
{
    public class CharacterHealth : MonoBehaviour
    {
        public float Health;
        public float MaxHealth;
    }

    /// <summary>
    /// Holds the weapon in hand; on its next frame it takes up the one that _weaponToChangeTo names.
    /// </summary>
    public class CharacterMotor : MonoBehaviour
    {
        public int CurrentWeapon;
        public int _weaponToChangeTo;

        void Update()
        {
            CurrentWeapon = _weaponToChangeTo;
        }
    }

    /// <summary>
    /// The camera that follows the player; the scripts only switch it on and off.
    /// </summary>
    public class ThirdPersonCamera : MonoBehaviour
    {
    }
}
