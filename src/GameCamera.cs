/*
 * Reports screen extents from the tk2d camera and writes the summed offset of all active quakes
 * into Origin.Pos each frame. Awake publishes this object as the static instance and OnDestroy
 * clears it. StartQuake queues quakes for Update to poll and drop once inactive.
 */
using UnityEngine;
using System.Collections.Generic;
using Vexe.Runtime.Extensions;

public class GameCamera : BaseBehaviour {
  static private GameCamera _instance;

  public tk2dCamera Camera2D { get { return tk2dCamera.Instance; } }

  readonly List<ICameraQuake> _cameraQuakes = new List<ICameraQuake>();
  readonly List<ICameraQuake> _quakesRemove = new List<ICameraQuake>();

  public bool InViewport(Vector2 point) { return Camera2D.ScreenExtents.Contains(point); }

  public float Bottom { get { return Camera2D.ScreenExtents.yMin; } }
  public float Top { get { return Camera2D.ScreenExtents.yMax; } }
  public float Height { get { return Camera2D.ScreenExtents.height; } }

  /// <summary>
  /// Height over width, so an 800 by 600 view gives 0.75.
  /// </summary>
  public float ScreenAspect { get { return Camera2D.ScreenExtents.height / Camera2D.ScreenExtents.width; } }

  static public GameCamera Instance { get { return _instance; } }

  protected override void Awake() {
    base.Awake();
    _instance = this;
  }

  protected override void OnDestroy() {
    base.OnDestroy();
    _instance = null;
  }

  public void StartQuake(ICameraQuake quake) { _cameraQuakes.Add(quake); }

  protected override void Update() {
    var sum = Vector2.zero;
    // While paused, quakes do not advance, so the sum stays zero and Origin.Pos snaps back to
    // zero.
    if (Time.timeScale > 0) {
      foreach (var quake in _cameraQuakes) {
        sum += quake.UpdatePos();
        if (!quake.IsActive()) _quakesRemove.Add(quake);
      }
      // Removal waits until after the loop because a List cannot change during foreach, so a
      // finishing quake's last offset still counts.
      foreach (var quake in _quakesRemove) _cameraQuakes.Remove(quake);
      _quakesRemove.Clear();
    }

    Origin.Pos = sum;
  }

  public float CorrectProportion(float value) { return value * ScreenAspect / Common.ScreenAspect; }
}
