/*
 * Holds the list of input sensors and which one is active, keeping the chosen index in PlayerPrefs
 * between runs. The lazily created singleton fills the list with the mobile sensors, then
 * activates the stored choice. Setting ActiveIndex saves the new index, then deactivates the old
 * sensor and activates the new one. Game start and stop are forwarded to every sensor, active or
 * not.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SensorManager {

	private const string OptionName = "SensorManager.OptionName";

	private static SensorManager _instance;

	private readonly List<ISensor> _sensors = new List<ISensor>();
	private ISensor _current;

	public SensorManager() {
		InitMobile();
		_current = _sensors[GetCurrentIndex()];
		_current.Activate(true);
	}

	public static SensorManager Instance {
		get { return _instance ?? (_instance = new SensorManager()); }
	}

	private void InitMobile() {
		_sensors.Add(new AccelerometerSensor(DuckConsts.Padding, DuckConsts.TargetPointSpeed));
		_sensors.Add(new ThreeButtonsSensor(DuckConsts.Padding, DuckConsts.TargetPointSpeed));
		_sensors.Add(new DoubleTouchSensor(DuckConsts.Padding, DuckConsts.TargetPointSpeed));
		_sensors.Add(new TouchReleaseSensor(DuckConsts.Padding, DuckConsts.TargetPointSpeed));
		_sensors.Add(new JoystickSensor(DuckConsts.Padding, DuckConsts.TargetPointSpeed));
		_sensors.Add(new SideButtonsSensor(DuckConsts.Padding, DuckConsts.TargetPointSpeed));
	}

	private void InitStandalone() {
		_sensors.Add(new MouseSensor(DuckConsts.Padding, DuckConsts.TargetPointSpeed));
		_sensors.Add(new KeyboardSensor(DuckConsts.Padding, DuckConsts.TargetPointSpeed));
	}

	private void InitEditor() {
		InitStandalone();
		InitMobile();
		_sensors.Add(new MouseReleaseSensor(DuckConsts.Padding, DuckConsts.TargetPointSpeed));
	}

	public int Count {
		get { return _sensors.Count; }
	}

	public int ActiveIndex {
		get { return GetCurrentIndex(); }
		set {
			PlayerPrefs.SetInt(OptionName, value);
			var prev = _current;
			// Reading back through GetCurrentIndex means an index at or past Count falls back to
			// sensor 0.
			_current = _sensors[GetCurrentIndex()];
			// Setting the index already in use skips both Activate calls.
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
		// A saved index out of range is reset to 0 and saved, e.g. 7 with six sensors gives 0.
		if (result >= _sensors.Count) {
			result = 0;
			PlayerPrefs.SetInt(OptionName, result);
		}
		return result;
	}
	
	public void OnGameStarted() {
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
