/*
 * Gives a GameObject's Transform a 2D view: position and scale as Vector2 with local z kept apart
 * as Depth, rotation as the z Euler angle, and a mirror flip. Each setter copies the current
 * vector, changes one part and assigns it back. This is needed because Unity's position, angle and
 * scale properties return struct copies that cannot be edited in place.
 */
using UnityEngine;

public class Transform2D
{
    public Transform2D ( GameObject gameObject ) {
        _gameObject = gameObject;
        _transform  = _gameObject.transform;
    }

//----------------------------------------------//

    public GameObject GameObject {
        get {
            return _gameObject;
        }
    }

    public void AddChild ( GameObject child ) {
        // Assigning parent keeps the child's world position, so its local values change.
        child.transform.parent = _transform;
    }

    public float Depth {
        get {
            return _transform.localPosition.z;
        }
        set {
            Vector3 pos = _transform.localPosition;
            pos.z = value;
            _transform.localPosition = pos;
        }
    }
    
    public float Angle {
        get {
            return _transform.localEulerAngles.z;
        }
        set {
            Vector3 angles = _transform.localEulerAngles;
            angles.z = value;
            _transform.localEulerAngles = angles;
        }
    }
    
    public float GlobalAngle {
        get {
            return _transform.eulerAngles.z;
        }
        set {
            Vector3 angles = _transform.eulerAngles;
            angles.z = value;
            _transform.eulerAngles = angles;
        }
    }

    public float PosY {
		get {
            return Pos.y;
		}
		set {
            // Goes through Pos, so Depth is untouched.
            Vector2 pos = Pos;
            pos.y = value;
            Pos = pos;
		}
	}

    public float PosX {
        get {
            return Pos.x;
        }
        set {
            Vector2 pos = Pos;
            pos.x = value;
            Pos = pos;
        }
    }

	public Vector2 Pos {
		get {
			return _transform.localPosition;
		}
		set {
			// Keeps the current local z, which is the Depth.
			_transform.localPosition = new Vector3 ( value.x, value.y, _transform.localPosition.z );
		}
	}
    
    public Vector2 GlobalPos {
        get {
            return _transform.position;
        }
        set {
            // Keeps the current world z.
            _transform.position = new Vector3 ( value.x, value.y, _transform.position.z );
        }
    }

    public Transform Transform {
        get {
            return _transform;
        }
    }

    public float ScaleX {
        get {
            return _transform.localScale.x;
        }
        set {
            Vector3 scale = _transform.localScale;
            scale.x = value;
            _transform.localScale = scale;
        }
    }

    public float ScaleY {
        get {
            return _transform.localScale.y;
        }
        set {
            Vector3 scale = _transform.localScale;
            scale.y = value;
            _transform.localScale = scale;
        }
    }

    /// <summary>
    /// Flipped sets y rotation 180 and z scale -1; unflipped sets 0 and 1. The other angles and the
    /// x and y scale stay, and IsFlipped records the last call.
    /// </summary>
    public void Flip ( bool flip ) {
        float scaleZ, angleY;
        if ( flip ) {
            scaleZ = -1;
            angleY = 180;
        }
        else {
            scaleZ = 1;
            angleY = 0;
        }

        Vector3 angles = _transform.localEulerAngles;
        angles.y = angleY;
        _transform.localEulerAngles = angles;

        Vector3 scale = _transform.localScale;
        scale.z = scaleZ;
        _transform.localScale = scale;

        _flipped = flip;
    }

    public Vector2 Scale {
        get {
            return _transform.localScale;
        }
        set {
            Vector3 scale = value;
            // The Vector2 converts with z 0, so z is set to 1. This also replaces a -1 left by
            // Flip, while IsFlipped keeps its value.
            scale.z = 1;
            _transform.localScale = scale;
        }
    }

    public bool IsFlipped {
        get {
            return _flipped;
        }
    }

    private GameObject _gameObject;
    private Transform _transform;
    private bool _flipped;
}
