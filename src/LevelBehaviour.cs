/*
 * A BaseBehaviour that, whenever a scene finishes loading, closes every popup through PopupManager
 * and then runs the OnLoaded callback, if one is set, exactly once.
 */
using System;
using UnityEngine;

public class LevelBehaviour : BaseBehaviour 
{
    private Action _onLoaded;

    public LevelBehaviour () {
    }

    public Action OnLoaded {

        get {
            return _onLoaded;
        }
        set {
            _onLoaded = value;
        }
    }
    
//----------------------------------------------//
    
    protected override void Awake () {
        base.Awake ();
        Debug.Log ( "level Awake" );
    }

//----------------------------------------------//

    protected override void OnLevelWasLoaded (int level) {
        base.OnLevelWasLoaded (level);
        PopupManager.Instance.DestroyAll ();
        Debug.Log ( "on level loaded: " + level );

        if ( null != _onLoaded ) {
            _onLoaded ();
            // Cleared after running, so later loads skip it; a callback assigned from inside the
            // handler is discarded too.
            _onLoaded = null;
        }
    }
}
