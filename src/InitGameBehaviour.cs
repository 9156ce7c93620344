/*
 * Serializable InitData carries two GameObjects assigned in the scene; InitGameBehaviour's Awake
 * sets up the environment and passes them to IPlatform.Instance.Init.
 */
using System;
using UnityEngine;

[Serializable]
public class InitData {
    public GameObject SessionM;
    public GameObject Kiip;
}

public class InitGameBehaviour : BaseBehaviour {
  [SerializeField]
  private InitData _initData;

  protected override void Awake() {
    base.Awake();
    Common.SetupEvirounment();
    IPlatform.Instance.Init(_initData);
  }
}
