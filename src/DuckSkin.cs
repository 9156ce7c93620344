/*
 * Holds references to seven sprites for the duck's body parts. It switches all of them between two
 * fixed sprite sets, a demon look and a duck look, by setting each sprite by name.
 */
using System;
using UnityEngine;

[Serializable]
public class DuckSkin
{
    [SerializeField]
    private tk2dSprite _hornsView;
    [SerializeField]
    private tk2dSprite _headTopView;
    [SerializeField]
    private tk2dSprite _headBottomView;
    [SerializeField]
    private tk2dSprite _bodyView;
    [SerializeField]
    private tk2dSprite _assView;
    [SerializeField]
    private tk2dSprite _leftLegView;
    [SerializeField]
    private tk2dSprite _rightLegView;

    public tk2dSprite HornsView
    {
        get { return _hornsView; }
    }

    public void SwitchToDemon()
    {
        // Every one of the seven parts is set, so switching from either look leaves no part
        // showing the other look.
        _hornsView.SetSprite("horns_06");
        _headTopView.SetSprite("duck_jaw_top_2");
        _headBottomView.SetSprite("duck_jaw_down_2");
        _bodyView.SetSprite("duck_03_body_2");
        _assView.SetSprite("duck_03_ass_2");
        _leftLegView.SetSprite("duck_03_leg_left_2");
        _rightLegView.SetSprite("duck_03_leg_right_2");
    }

    public void SwitchToDuck()
    {
        // Sets the same seven parts as SwitchToDemon, so the two methods fully undo each other.
        _hornsView.SetSprite("horns_01");
        _headTopView.SetSprite("duck_jaw_top");
        _headBottomView.SetSprite("duck_jaw_down");
        _bodyView.SetSprite("duck_03_body");
        _assView.SetSprite("duck_03_ass");
        _leftLegView.SetSprite("duck_03_leg_left");
        _rightLegView.SetSprite("duck_03_leg_right");
    }
}
