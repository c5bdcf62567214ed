/*
 * Declares enums for power-up kinds and sound identifiers; Stats_Menu_Script passes
 * Sounds_List.Tap to the sound manager.
 */
using UnityEngine;

[System.Serializable]
public enum PU_Type_Enum
{
	Destroyer = 0,
	Magnetism = 1,
	God = 2,
	Currency = 3,
}

[System.Serializable]
public enum Sounds_List
{
	Footsteps = 0,
	Boost = 1,
	Jump = 2,
	Powerups = 3,
	Coins = 4,
	Checkpoint = 5,
	Mileage = 6,
	Tap = 7,
	Disk_Appearing = 8,
	Warning = 9,
	Land = 10,
	WingsOpen = 11,
	PowerupsWarning = 12,
	PowerupLoop = 13,
	CrystalPickup = 14,
	Blast_Charge = 15,
	Blast_Explosion = 16,
	Obstacle_Drop_Sound = 17,
	MissionComplete = 18,
}
