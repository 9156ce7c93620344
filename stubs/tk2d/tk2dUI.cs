// Stand-in for 2D Toolkit's UI: tk2dUIItem (a button), tk2dUIBaseItemControl, tk2dUIToggleControl
// and tk2dUIScrollableArea. Nothing is drawn or touched; the host clicks a button with SimulateClick.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    /// <summary>The object that receives SendMessageOnClickMethodName on a click.</summary>
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName;

    public event Action OnDown;
    public event Action OnClick;

    /// <summary>
    /// A finger pressed and released on the button: OnDown, OnClick, then the click message
    /// to the target when both are set.
    /// </summary>
    public void SimulateClick()
    {
        if (OnDown != null)
        {
            OnDown();
        }
        if (OnClick != null)
        {
            OnClick();
        }
        if (sendMessageTarget != null && !string.IsNullOrEmpty(SendMessageOnClickMethodName))
        {
            sendMessageTarget.SendMessage(SendMessageOnClickMethodName);
        }
    }
}

public class tk2dUIBaseItemControl : MonoBehaviour
{
}

public class tk2dUIToggleControl : tk2dUIBaseItemControl
{
    [SerializeField]
    private bool _isOn;

    public bool IsOn
    {
        get { return _isOn; }
        set { _isOn = value; }
    }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
    [SerializeField]
    private float _contentLength;
    [SerializeField]
    private float _visibleAreaLength;

    /// <summary>Length of the scrolled content.</summary>
    public float ContentLength
    {
        get { return _contentLength; }
        set { _contentLength = value; }
    }

    /// <summary>Length of the window the content scrolls in.</summary>
    public float VisibleAreaLength
    {
        get { return _visibleAreaLength; }
        set { _visibleAreaLength = value; }
    }
}
