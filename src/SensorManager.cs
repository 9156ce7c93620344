using System;
using UnityEngine;
using System.Collections.Generic;

public class SensorManager {

	private const string OptionName = "SensorManager.OptionName";

	private static SensorManager _instance;

	private readonly List<ISensor> _sensors = new List<ISensor>();
	private ISensor _current;

	public SensorManager() {
		// The list must be filled before GetCurrentIndex runs, because that method checks the
		// stored index against _sensors.Count.
		InitMobile();
		_current = _sensors[GetCurrentIndex()];
		_current.Activate(true);
	}

	public static SensorManager Instance {
		get { return _instance ?? (_instance = new SensorManager()); }
	}

	private void InitMobile() {
		_sensors.Add(new AccelerometerSensor(100f, 800f));
		_sensors.Add(new ThreeButtonsSensor(100f, 800f));
		_sensors.Add(new DoubleTouchSensor(100f, 800f));
		_sensors.Add(new TouchReleaseSensor(100f, 800f));
		_sensors.Add(new JoystickSensor(100f, 800f));
		_sensors.Add(new SideButtonsSensor(100f, 800f));
	}

	private void InitStandalone() {
		_sensors.Add(new MouseSensor(100f, 800f));
		_sensors.Add(new KeyboardSensor(100f, 800f));
	}

	private void InitEditor() {
		InitStandalone();
		InitMobile();
		_sensors.Add(new MouseReleaseSensor(100f, 800f));
	}

	public int Count {
		get { return _sensors.Count; }
	}

	public int ActiveIndex {
		get { return GetCurrentIndex(); }
		set {
			// The stored value is read back through GetCurrentIndex, so an index at or past Count
			// is reset to 0 and saved.
			PlayerPrefs.SetInt(OptionName, value);
			var prev = _current;
			_current = _sensors[GetCurrentIndex()];
			// Re-selecting the current sensor does not deactivate and reactivate it.
			if (prev != _current) {
				prev.Activate(false);
				_current.Activate(true);
			}
		}
	}

	public ISensor Current {
		get { return _current; }
	}

	public ISensor GetByIndex(int index) {
		return _sensors[index];
	}

	private int GetCurrentIndex() {
		if (!PlayerPrefs.HasKey(OptionName))
			PlayerPrefs.SetInt(OptionName, 0);
		int result = PlayerPrefs.GetInt(OptionName);
		if (result >= _sensors.Count) {
			result = 0;
			PlayerPrefs.SetInt(OptionName, result);
		}
		return result;
	}
	
	public void OnGameStarted() {
		// Every sensor gets game start and stop, not only the current one.
		foreach (var sensor in _sensors) {
			sensor.OnGameStarted();
		}
	}
	
	public void OnGameStopped() {
		foreach (var sensor in _sensors) {
			sensor.OnGameStopped();
		}
	}
}
