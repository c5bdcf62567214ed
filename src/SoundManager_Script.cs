/*
 * Drives the ongoing game sounds each frame from the ball's state, and plays one-shot sounds on
 * request. Update first copies the pause, airborne and dash states into flags through SetFlags. It
 * then starts or stops the footsteps (slot 0), boost (slot 1) and low-energy warning (slot 9),
 * keeping Playing flags so that Play and Stop run only on a change. Other scripts call PlaySound,
 * StopSound and PlayDestroy.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundManager_Script : MonoBehaviour
{
    private Controller_Script Controller_Script_H;
    /// <summary>
    /// Slots are fixed by use: 0 is footsteps, 1 is boost and 9 is the warning. PlaySound reads
    /// slot (int)soundType, so the inspector order must match the Sounds_List values.
    /// </summary>
    public AudioSource[] Sounds_ASs;
    [NonSerialized]
    public static bool StopAllSounds_Flag;
    private bool PlayFootsteps;
    private bool FootstepsPlaying;
    private bool PlayBoost;
    private bool BoostPlaying;
    private Transform OBS_T;
    private AudioSource OBS_AS;
    private bool Playing_Warning;
    private bool play_warning_once;
    public SoundManager_Script()
    {
    }

    public virtual void Start()
    {
        Controller_Script_H = (Controller_Script)
        GameObject.Find("Ball").GetComponent(typeof(Controller_Script));
        OBS_T = GameObject.Find("Obstacles_Break_Sound").transform;
        OBS_AS = (AudioSource) OBS_T.GetComponent(typeof(AudioSource));
    }

    public virtual void Update()
    {
        SetFlags();
        if (StopAllSounds_Flag)
            StopAllSounds();
        else
        {
            if (PlayFootsteps)
            {
                // Footstep pitch follows speed: a speed of 6 gives pitch 1 at in-game time scale
                // 1, and a speed of 9 gives 1.5.
                Sounds_ASs[0].pitch = Controller_Script.CurrentForwardSpeed / 6f * 
                InGame_Script.InGameTimeScale;
                if (!FootstepsPlaying)
                {
                    if (InGame_Script.SoundEnabled)
                        Sounds_ASs[0].Play();
                    // The sound is marked as playing even with sound off, so Play is not retried
                    // every frame.
                    FootstepsPlaying = true;
                }
            }
            else if (FootstepsPlaying)
            {
                if (InGame_Script.SoundEnabled)
                    Sounds_ASs[0].Stop();
                FootstepsPlaying = false;
            }

            if (PlayBoost)
            {
                if (!BoostPlaying && !Controller_Script.start_boost)
                {
                    if (InGame_Script.SoundEnabled)
                        Sounds_ASs[1].Play();
                    BoostPlaying = true;
                }
            }
            else if (BoostPlaying)
            {
                if (InGame_Script.SoundEnabled)
                    Sounds_ASs[1].Stop();
                BoostPlaying = false;
            }

            if (!Controller_Script.play_coins)
            {
                if (Playing_Warning)
                {
                    // While the warning plays, its pitch creeps from 0.5 toward 1.5. It stops once
                    // energy leaves the range 5..20; at exactly 5 or 20 it keeps going, although
                    // starting needs energy strictly between them and at most one life.
                    Sounds_ASs[9].pitch = Mathf.Lerp(Sounds_ASs[9].pitch, 1.5f, Time.deltaTime);
                    if (Energy_Main_Script.CurrentEnergy < 5 || Energy_Main_Script.CurrentEnergy > 20)
                    {
                        Playing_Warning = false;
                        if (InGame_Script.SoundEnabled)
                            Sounds_ASs[9].Stop();
                        play_warning_once = false;
                    }
                }
                else if (Energy_Main_Script.CurrentEnergy < 20 && 
                Energy_Main_Script.CurrentEnergy > 5 && Energy_Main_Script.Lives <= 1)
                {
                    play_warning_once = true;
                    if (InGame_Script.SoundEnabled)
                    {
                        Sounds_ASs[9].Play();
                        Sounds_ASs[9].pitch = 0.5f;
                    }
                    Playing_Warning = true;
                }
            }
            else
            {
                Playing_Warning = false;
                if (InGame_Script.SoundEnabled)
                    Sounds_ASs[9].Stop();
                play_warning_once = false;
            }
        }
    }

    public virtual void PlaySound(Sounds_List soundType)
    {
        if (InGame_Script.SoundEnabled)
            Sounds_ASs[(int) soundType].Play();
    }

    public virtual void StopSound(Sounds_List soundType)
    {
        // Stops the sound whatever the sound setting is.
        Sounds_ASs[(int) soundType].Stop();
    }

    private void SetFlags()
    {
        if (InGame_Script.GamePaused)
            StopAllSounds_Flag = true;
        else
            StopAllSounds_Flag = false;
        if (!Controller_Script.InAir)
            PlayFootsteps = true;
        else
            PlayFootsteps = false;
        if (Controller_Script_H.DashFlag)
            PlayBoost = true;
        else
            PlayBoost = false;
    }

    /// <summary>
    /// Pausing silences only the footsteps; boost and warning keep their state.
    /// </summary>
    private void StopAllSounds()
    {
        if (FootstepsPlaying)
        {
            Sounds_ASs[0].Stop();
            FootstepsPlaying = false;
        }
    }

    public virtual void PlayDestroy()
    {
        if (InGame_Script.SoundEnabled)
            OBS_AS.Play();
    }
}
