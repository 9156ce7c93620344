/*
 * Debug key handling that cycles the game window through five preset iOS-device resolutions. The
 * constructor fills the list and binds the "1" key through BindKeyCtrlAction. Either Update
 * overload polls the bindings on each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameKeyOptions : ITimeAction {
  private readonly InputBindingManager _bindingManager = new InputBindingManager();

  private readonly List<ResolutionDesc> _iOSResolutions;
  /// <summary>
  /// Starts at −1 so the first press selects index 0, the 640 × 960 entry.
  /// </summary>
  private int _iOSCurrentRes = -1;

  public GameKeyOptions () {
    _iOSResolutions = new List<ResolutionDesc>();
    _iOSResolutions.Add(new ResolutionDesc(640, 960, "3.5 iOS Device"));
    _iOSResolutions.Add(new ResolutionDesc(640, 1136, "4 iOS Device"));
    _iOSResolutions.Add(new ResolutionDesc(750, 1334, "4.7 iOS Device"));
    _iOSResolutions.Add(new ResolutionDesc(1242, 2208, "5.5 iOS Device"));
    _iOSResolutions.Add(new ResolutionDesc(768, 1024, "iPad Device"));

    _bindingManager.BindKeyCtrlAction("1", ChangeiOSResolution);
  }

  private void ChangeiOSResolution()
  {
    // Wraps after the last entry, so index 4 (768 × 1024) is followed by index 0.
    _iOSCurrentRes = (_iOSCurrentRes + 1) % _iOSResolutions.Count;
    var newRes = _iOSResolutions[_iOSCurrentRes];
    Debug.Log("change resolution: " + newRes);
    // Passing false asks for windowed mode.
    Screen.SetResolution(newRes.Width, newRes.Height, false);
  }

  public void Update() {
    _bindingManager.DoInputActions();
  }

  public bool IsActive() {
    return true;
  }

  public void Update(float deltaTime) {
    _bindingManager.DoInputActions();
  }

  private class ResolutionDesc {
    public readonly int Width;
    public readonly int Height;
    public readonly string Name;

    public ResolutionDesc(int width, int height, string name) {
      Width = width;
      Height = height;
      Name = name;
    }

    override public string ToString() {
      return Name + ": " + Width + " x " + Height;
    }
  }
}
