using System.Collections;
using UnityEngine;

/// <summary>
/// Each strike alternates attackIndex 1, 0, 1, ... and switches the blade on for attackTime, so it
/// strikes the enemies it overlaps.
/// </summary>
public class PlayerMeleeAttack : MonoBehaviour
{
    public int attackIndex;

    [SerializeField]
    private GameObject blade;
    [SerializeField]
    private float attackTime;

    public void StartCombo()
    {
        attackIndex = attackIndex == 1 ? 0 : 1;
        StartCoroutine(Strike());
    }

    private IEnumerator Strike()
    {
        blade.SetActive(true);
        yield return new WaitForSeconds(attackTime);
        blade.SetActive(false);
    }
}
