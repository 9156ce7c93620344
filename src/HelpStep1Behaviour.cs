/*
 * Shows either the mobile or the PC variant of the first help step, depending on what the platform
 * reports.
 */
using UnityEngine;

public class HelpStep1Behaviour : BaseBehaviour {
    [SerializeField]
    private GameObject _mobileView;

    [SerializeField]
    private GameObject _pcView;

    protected override void Start() {
        base.Start();
        bool isMobile = IPlatform.Instance.IsMobile();
        _mobileView.SetActive(isMobile);
        _pcView.SetActive(!isMobile);
    }
}
