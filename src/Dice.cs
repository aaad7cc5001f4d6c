/*
 * Carries a public integer score as a MonoBehaviour field.
 */
using UnityEngine;

public class Dice : MonoBehaviour {

    public int score;
}
