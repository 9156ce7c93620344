// Stand-in for 2D Toolkit's tk2dCamera and tk2dCameraAnchor: the pixel camera of the game's design
// screen, 768 x 1024.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
    private static tk2dCamera _instance;

    /// <summary>The scene's tk2d camera: the last one woken, or the first one found.</summary>
    public static tk2dCamera Instance
    {
        get
        {
            if (_instance == null)
            {
                var cameras = FindObjectsOfType<tk2dCamera>();
                _instance = cameras.Length > 0 ? cameras[0] : null;
            }
            return _instance;
        }
    }

    /// <summary>The visible area in world units.</summary>
    public Rect ScreenExtents
    {
        get { return new Rect(0, 0, 768, 1024); }
    }

    /// <summary>The Camera on the same object (added if missing).</summary>
    public Camera ScreenCamera
    {
        get
        {
            var screenCamera = GetComponent<Camera>();
            if (screenCamera == null)
            {
                screenCamera = gameObject.AddComponent<Camera>();
            }
            return screenCamera;
        }
    }

    private void Awake()
    {
        _instance = this;
    }
}

public class tk2dCameraAnchor : MonoBehaviour
{
    [SerializeField]
    private Camera _anchorCamera;

    public Camera AnchorCamera
    {
        get { return _anchorCamera; }
        set { _anchorCamera = value; }
    }
}
