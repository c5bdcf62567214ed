/*
 * Crossfades a set of background tracks by game state and persists across scene loads. Each frame,
 * Update picks a target track (menu, death or loop) from static flags on the game controller and
 * energy script. The old target becomes the outgoing track and ChangeBGMusic_Flag is set.
 * ChangeBGMusic then lerps both volumes every frame until the hand-over completes. While a video
 * plays, Update skips all of this and mutes everything through AudioListener.volume.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MusicManager_Script:MonoBehaviour
{
	
	/// <summary>
	/// Indexed by the int fields below (mainmenu 0, start 1, loop 2, death 3), so at least four
	/// sources are needed.
	/// </summary>
	public AudioSource[] BG_Musics ;
	private Game_Controller_Script Game_Controller_Script_H ;
	private int BG_Current_Music ;
	private bool ChangeBGMusic_Flag ;
	private bool InsideMenu = true ;
	private bool Prev_InsideMenu = true ;
	[System.NonSerialized]
	public static int MusicChange_Speed = (int)(1.5f) ;
	private float time ;
	private bool start_once ;
	/// <summary>
	/// playing is the outgoing track index, faded toward playing_level; play is the incoming one,
	/// faded toward play_level.
	/// </summary>
	private int playing ;
	private int play ;
	private float playing_level = 0.4f ;
	private float play_level ;
	private int mainmenu ;
	private int start = 1 ;
	private int loop = 2 ;
	private int death = 3 ;
	private int level3 = 4 ;
	
	/// <summary>
	/// Set while a video mutes audio, so that volume is restored once, on the first frame after the
	/// video ends.
	/// </summary>
	private bool MusicEnableOnce ;
	
	
	
	
	public virtual void  Start (){
		// Keeps this manager and its audio sources alive across scene loads.
		Object.DontDestroyOnLoad(this.gameObject);
		{
			var musics = BG_Musics.GetEnumerator();
			while (musics.MoveNext()){
				AudioSource stream = (AudioSource)musics.Current ;
				stream.volume = 0;
			}
		}
		
		BG_Musics[mainmenu].volume = 0.4f ;
		
		if (Game_Controller_Script.MusicEnabled) {
			BG_Musics[mainmenu].Play();
		}
		Game_Controller_Script_H = GameObject.Find("Controller").GetComponent(typeof(Game_Controller_Script)) as Game_Controller_Script;
	}
	
	public virtual void  MusicEnable (bool IsActive ){
		AudioListener main_camera_audio = GameObject.Find("Main Camera").GetComponent(typeof(AudioListener)) as AudioListener;
		if (IsActive){
			AudioListener.volume = 1.0f;
		} else {
			AudioListener.volume = 0;
		}
	}
	
	
	
	
	public virtual void  OnLevelWasLoaded (){
		BG_Musics[start].Stop();
		
	}
	
	public virtual void  Update (){
		if (videoPlayer.PlayingVideo == true) {
			MusicEnable(false);
			MusicEnableOnce = true;
		} else {
			if (MusicEnableOnce == true) {
				MusicEnable(true);
				MusicEnableOnce = false;
			}
			
			// These two checks keep the menu track's playing state in line with the music setting,
			// whichever track is the current target.
			if (BG_Musics[mainmenu].isPlaying && Game_Controller_Script.MusicEnabled == false) {
				BG_Musics[mainmenu].Stop();
			}
			if (BG_Musics[mainmenu].isPlaying == false && Game_Controller_Script.MusicEnabled) {
				BG_Musics[mainmenu].Play();
			}
			//music
			if (Game_Controller_Script.GamePaused == true || Game_Controller_Script.InsideMenu || Game_Controller_Script.GameOver == true) {
				
				// A crossfade starts only when the target changes, so these branches run once per
				// transition rather than every frame.
				if (play != mainmenu) {
					if (Game_Controller_Script.InsideMenu) {
						time = Time.time;
						start_once = true;
						print("set start ");
					}
					
					playing = play;
					play = mainmenu;
					playing_level = 0;
					play_level = 0.9f;
					if (Game_Controller_Script.MusicEnabled) {
						BG_Musics[play].Play();
					}
					ChangeBGMusic_Flag = true;
				}
				if (Game_Controller_Script.GameOver == true) {
					BG_Musics[loop].Stop();
				}
			} else if (Energy_Main_Script.CurrentEnergy == 0 && Energy_Main_Script.Lives <= 1) {
				if (play != death) {
					playing = play;
					play = death;
					playing_level = 0;
					play_level = 0.9f;
					
					if (Game_Controller_Script.MusicEnabled) {
						BG_Musics[play].Play();
					}
					ChangeBGMusic_Flag = true;
				}
			} else {
				if (play != loop) {
					playing = play;
					play = loop;
					playing_level = 0;
					play_level = 0.9f;
					
					if (Game_Controller_Script.MusicEnabled) {
						BG_Musics[play].Play();
					}
					ChangeBGMusic_Flag = true;
				}
			}
			
			if (ChangeBGMusic_Flag == true) {
				ChangeBGMusic();
			}
			
		}
	}
	
	private void  ChangeBGMusic (){
		// Dividing by Time.timeScale keeps the fade tied to real time when the game is slowed; at
		// timeScale 0.5 the lerp factor doubles.
		BG_Musics[playing].volume = Mathf.Lerp(BG_Musics[playing].volume, playing_level, Time.deltaTime * MusicChange_Speed / Time.timeScale) ;
		BG_Musics[play].volume = Mathf.Lerp(BG_Musics[play].volume, play_level, Time.deltaTime * MusicChange_Speed / Time.timeScale) ;
		
		// With playing_level 0, the hand-over ends once the outgoing volume drops below 0.5. Both
		// volumes then snap to their targets, and the menu track is stopped while the others are
		// only paused.
		if (BG_Musics[playing].volume < (playing_level + 0.5f)) {
			ChangeBGMusic_Flag = false;
			BG_Musics[playing].volume = playing_level;
			if (playing == mainmenu) {
				BG_Musics[playing].Stop();
			} else {
				BG_Musics[playing].Pause();
			}
			
			BG_Musics[play].volume = play_level;
			MusicChange_Speed = (int)(1.5f) ;
		}
		
	}
}
