/*
 * Paged help popup that shows one child GameObject per step at a time. The button reads Next until
 * the last step, then OK. Clicking past the last step closes the popup.
 */
using UnityEngine;

public class HelpPopup : DuckBasePopup
{
    /// <summary>
    /// Static, so FirstTimeOpen opens the popup at most once per run, and not at all in the editor.
    /// </summary>
    public static bool _shown;

    [SerializeField]
    private GameObject[] _steps;

    [SerializeField]
    private tk2dTextMesh _buttonText;

    private int _currentStep;

    protected override void Awake()
    {
        base.Awake();
        ShowStep(_currentStep);
    }

    private void ShowStep(int step)
    {
        foreach (GameObject stepView in _steps)
        {
            stepView.SetActive(false);
        }
        _steps[_currentStep].SetActive(true);
        if (_currentStep < _steps.Length - 1)
        {
            _buttonText.text = "Next";
        }
        else
        {
            _buttonText.text = "OK";
        }
    }

    private void OnClickNext()
    {
        // With three steps, clicks move from 0 to 1 to 2. The third click reaches 3 and closes the
        // popup.
        _currentStep++;
        if (_currentStep < _steps.Length)
            ShowStep(_currentStep);
        else
            Close();
    }

    public static void FirstTimeOpen()
    {
        if (!_shown && !Common.IsEditor())
        {
            Open();
            _shown = true;
        }
    }

    public static void Open()
    {
        PopupManager.Instance.OpenPopup("UI/HelpPopup");
    }
}
