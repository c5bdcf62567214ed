/*
 * Plays a grid sprite sheet once on this object's own material, then destroys the object. Each
 * Update shows the current frame, then advances the frame count by Speed per second; after the
 * last of X_Frames * Y_Frames frames, the object and its material are removed.
 */
using System;
using UnityEngine;

[Serializable]
public class Spritesheet_Load_And_Destroy_Script : MonoBehaviour
{
    public float Speed;
    public int X_Frames;
    public int Y_Frames;
    private Material Object_Mat;
    private int CurrentFrame;
    private float CurrentFrame_float;
    public Spritesheet_Load_And_Destroy_Script()
    {
        Speed = 1f;
        X_Frames = 3;
        Y_Frames = 3;
        CurrentFrame = 1;
        CurrentFrame_float = 1f;
    }

    public virtual void Start()
    {
        Object_Mat = ((Renderer) transform.GetComponent(typeof(Renderer))).material;
    }

    public virtual void Update()
    {
        SetFrameInSpriteSheet_X(CurrentFrame);
        // With Speed 1 and 9 frames, frame 9 stays on screen until the count reaches 10, about
        // nine seconds after start.
        CurrentFrame_float += Speed * Time.deltaTime;
        CurrentFrame = (int) (CurrentFrame_float);
        if (CurrentFrame > X_Frames * Y_Frames)
        {
            // The material copy made for this object goes with it.
            UnityEngine.Object.Destroy(Object_Mat);
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    private void SetFrameInSpriteSheet_X(int FrameNumber)
    {
        float frameWidth = 1f / X_Frames;
        float frameHeight = 1f / Y_Frames;
        // Frames run left to right, then row by row down from the top. In a 3 by 3 sheet, frame 5
        // gives an x offset of 1/3; integer division makes its row 1, so its y offset is 1 - (1/3
        // + 1/3) = 1/3.
        float offsetX = (FrameNumber - 1) % X_Frames * frameWidth;
        float offsetY = Mathf.Floor((FrameNumber - 1) / X_Frames) * frameHeight + frameHeight;
        Object_Mat.mainTextureScale = new Vector2(frameWidth, frameHeight);
        Vector2 offset = Object_Mat.mainTextureOffset;
        offset.x = offsetX;
        Object_Mat.mainTextureOffset = offset;
        offset = Object_Mat.mainTextureOffset;
        offset.y = 1 - offsetY;
        Object_Mat.mainTextureOffset = offset;
    }
}
