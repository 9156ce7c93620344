/*
 * Settings popup that cycles through the control sensors and shows the current one's name and
 * description.
 */
using UnityEngine;

public class SettingsPopup : DuckBasePopup {
    [SerializeField]
    private tk2dTextMesh _labelControlName;

    [SerializeField]
    private tk2dTextMesh _labelControlInfo;

    public static void Open() {
        PopupManager.Instance.OpenPopup("UI/SettingsPopup");
    }

    protected override void Start() {
        base.Start();
        UpdateTexts();
    }

    private void OnClickControlls() {
        Log.Info("OnClickControlls");
        SensorManager sensorManager = SensorManager.Instance;
        // Wraps back to the first sensor, so with three sensors index 2 goes to 0.
        sensorManager.ActiveIndex = (sensorManager.ActiveIndex + 1) % sensorManager.Count;
        UpdateTexts();
    }

    /// <summary>
    /// Called on Start and after each switch, so the labels always match SensorManager.Current.
    /// </summary>
    private void UpdateTexts() {
        ISensor current = SensorManager.Instance.Current;
        _labelControlName.text = current.Name;
        _labelControlInfo.text = current.Desc;
    }
}
