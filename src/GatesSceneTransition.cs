/*
 * Scene transition built on one persistent gates object. The game is paused and the gates close;
 * then the new level loads. Once the gates reopen, the game is unpaused and the gates are hidden.
 * Create returns the single shared instance and builds the prefab on first use.
 */
using System;
using UnityEngine;

public class GatesSceneTransition : ILevelTransition
{
	private readonly GatesBehaviour _behaviour;
	private readonly GameObject _gates;
	private bool _isActive;
    private static GatesSceneTransition _instance;

    private GatesSceneTransition()
	{
		_gates = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("GatesTransition"));
		_behaviour = _gates.GetComponent<GatesBehaviour>();
		_gates.SetActive(false);
		UnityEngine.Object.DontDestroyOnLoad(_gates);
	}

    public static GatesSceneTransition Create()
    {
        return _instance ?? (_instance = new GatesSceneTransition());
    }

	public bool IsActive()
	{
		return _isActive;
	}

	public void StartTransition(string name)
	{
        if (_isActive)
        {
            // If a transition is still running, its pause is released before the new one is taken.
            TimeManager.Instance.SetPause(false);
        }
	    TimeManager.Instance.SetPause(true);
		_isActive = true;
		_gates.SetActive(true);
		_behaviour.Close(delegate
		{
			Application.LoadLevel(name);
			_behaviour.Open(delegate
			{
                TimeManager.Instance.SetPause(false);
                _isActive = false;
				_gates.SetActive(false);
			});
		});
	}
}
