/*
 * Polls the platform's gift count each frame and shows the counter badge with that number, or
 * hides it at zero.
 */
using UnityEngine;

public class GiftsCounterBehaviour : BaseUIBehaviour {
    [SerializeField]
    private GameObject _giftCounter;

    /// <summary>
    /// Starts at minus one so the first frame updates the badge for any non-negative count.
    /// </summary>
    private int _prevCount = -1;

    protected override void Update() {
        base.Update();
        int numGifts = IPlatform.Instance.NumGifts;
        if (_prevCount != numGifts) {
            if (numGifts != 0) {
                _giftCounter.SetActive(true);
                _giftCounter.GetComponentInChildren<tk2dTextMesh>().text = numGifts.ToString();
            } else {
                _giftCounter.SetActive(false);
            }
            _prevCount = numGifts;
        }
    }
}
