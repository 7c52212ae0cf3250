/*
 * Cycles the weapon the player character will switch to, through the assigned player's character
 * motor. Start resets the current weapon to slot 0; each Pistol call steps the pending weapon 0,
 * 1, 2, then back to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunChange : MonoBehaviour
{
    public GameObject player;
    CoverShooter.CharacterMotor characterMotor;
    private bool gunChange;
    int count = 2;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;

        characterMotor = player.GetComponent<CoverShooter.CharacterMotor>();
        characterMotor.CurrentWeapon = 0;

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Pistol()
    {
        characterMotor = player.GetComponent<CoverShooter.CharacterMotor>();
        // Values outside 0 to 2 match no branch and are left unchanged.
        if (characterMotor._weaponToChangeTo == 0)
        {

            characterMotor._weaponToChangeTo = 1;

        }
        else if (characterMotor._weaponToChangeTo == 1)
        {

            characterMotor._weaponToChangeTo = 2;
        }
        else if (characterMotor._weaponToChangeTo == 2)
        {

            characterMotor._weaponToChangeTo = 0;
        }
    }
    public void Grenade_Throw()
    {

    }
}
