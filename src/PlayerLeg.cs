/*
 * Registers the last-woken instance in a static field.
 */
using UnityEngine;

public class PlayerLeg : MonoBehaviour
{
    public static PlayerLeg playerLeg;
    private void Awake()
    {
        playerLeg = this;
    }
}
