/*
 * Lists the ways a run can end, with explicit integer values.
 */
using UnityEngine;

[System.Serializable]
public enum TypesOfFail
{
	normal = 0,
	timeOut = 1,
	SpyFailed = 2,
	ChaseFailed = 3,
	eroded = 4,
	pit = 5,
	lotchWon = 6,
}
