/*
 * Holds the pickup count as one static value shared by all scripts.
 */
using UnityEngine;

[System.Serializable]
public class CountCollectedItens : MonoBehaviour {
	public static int countItens = 0;
}
