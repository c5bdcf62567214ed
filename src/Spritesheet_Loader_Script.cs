/*
 * Plays a flipbook animation on this object's material by setting its texture scale and offset to
 * one cell of an X_Frames by Y_Frames grid. Update advances a fractional frame counter, and
 * SetFrameInSpriteSheet turns the whole-number frame into UV offsets.
 */
using System;
using UnityEngine;

[Serializable]
public class Spritesheet_Loader_Script : MonoBehaviour
{
    private Material Object_Mat;
    public float Speed = 1f;
    public int X_Frames = 3;
    public int Y_Frames = 3;
    private int CurrentFrame = 1;
    private float CurrentFrame_float = 1f;
    public virtual void Start()
    {
        Object_Mat = ((Renderer) transform.GetComponent(typeof(Renderer))).material;
    }
    public virtual void Update()
    {
        SetFrameInSpriteSheet(CurrentFrame);
        // Speed is in frames per second, and the truncation keeps each frame on screen until the
        // counter passes the next whole number.
        CurrentFrame_float += Speed*Time.deltaTime;
        CurrentFrame = (int) CurrentFrame_float;
        if(CurrentFrame > X_Frames*Y_Frames)
        {
            CurrentFrame_float = 1f;
            CurrentFrame = 1;
        }
    }
    private void SetFrameInSpriteSheet(int FrameNumber)
    {
        float _X_Size_of_one_Frame;
        float _Y_Size_of_one_Frame;
        float _X_Offset;
        float _Y_Offset;
        _X_Size_of_one_Frame = 1f/X_Frames;
        _Y_Size_of_one_Frame = 1f/Y_Frames;
        // For a 3 by 3 sheet, frame 4 gives an X offset of (3/3)*1/3 = 1/3 and a Y offset of 1 -
        // (4%3)/3 = 2/3.
        _X_Offset = Mathf.Floor((FrameNumber - 1) / Y_Frames) *_X_Size_of_one_Frame;
        _Y_Offset = FrameNumber%Y_Frames*_Y_Size_of_one_Frame;
        Object_Mat.mainTextureScale = new Vector2(_X_Size_of_one_Frame,_Y_Size_of_one_Frame);
        Vector2 _Offset = Object_Mat.mainTextureOffset;
        _Offset.x = _X_Offset;
        Object_Mat.mainTextureOffset = _Offset;
        _Offset = Object_Mat.mainTextureOffset;
        _Offset.y = 1 - _Y_Offset;
        Object_Mat.mainTextureOffset = _Offset;
    }
}
