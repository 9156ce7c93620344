/*
 * Drives the achievements screen. On start it hides the prototype row and builds one row per
 * achievement from the platform's achievement system, stacked downward by a fixed step. It then
 * sizes the scroll area from the rows' measured bounds. A single layout pass, queued from
 * LateUpdate, fits the scroll area's visible length and its box collider to the gap above a bottom
 * edge marker. Clearing asks for confirmation first, then wipes the data, destroys every row,
 * rebuilds the list and reruns the layout.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementsSceneBehaviour : BaseUIBehaviour
{
    [SerializeField]
    private GameObject _itemProto;
    [SerializeField]
    private float _itemStep;
    [SerializeField]
    private Transform _content;
    [SerializeField]
    private tk2dUIScrollableArea _scollArea;
    [SerializeField]
	private Transform _bottomEdge;
    [SerializeField]
    private GameObject _buttonDebugClear;

	private bool _updated;
   
	protected override void Start()
	{
		base.Start();
        _buttonDebugClear.SetActive(false);
        _itemProto.SetActive(false);
        BuildList();
	    InterstitialAdManager.ShowAd(false, false);
	}
  
	private void BuildList()
    {
        // The first row is centred half a step below the top and keeps the prototype's depth; with
        // a step of 100, rows sit at y -50, -150, -250.
        var coord = new Vector3(0, -_itemStep / 2, _itemProto.transform.localPosition.z);
        var system = IPlatform.AchivSystem;
        for (var i = 0; i < system.Count; i++)
        {
            var item = UGameObject.Instantiate(_itemProto);
            item.transform.parent = _content;
            item.transform.localPosition = coord;
            var itemBehaviour = item.GetComponentInChildren<AchivItemBehaviour>();
            var info = system.GetAchievement(i);
            // The achievement system receives the row's award anchor before the row itself is
            // initialised.
            system.InitAchievementView(info.Id, itemBehaviour.AnchorAward);
            itemBehaviour.Init(info, system.WithPoints);
            coord.y -= _itemStep;
        }
        // Content length comes from the measured bounds of the rows, not from the row count times
        // the step.
        var bounds = BoundUntils.Compute(_content.gameObject);
        _scollArea.ContentLength = bounds.size.y;
    }

	private void UpdateLayout()
	{
		var gap = _scollArea.transform.position - _bottomEdge.position;
		_scollArea.VisibleAreaLength = gap.y;
		
		var boxCollider = _scollArea.GetComponent<BoxCollider>();
		var center = boxCollider.center;
		var size = boxCollider.size;
		size.y = gap.y;
		// The collider hangs below the scroll area's origin: a gap of 600 gives a size of 600
		// centred at -300.
		center.y = -gap.y / 2;
		boxCollider.center = center;
		boxCollider.size = size;
	}

    private void OnClickClear()
    {
        var caption = "Warning!";
        var text = "Are you sure?\nIt will erase all your earned achievements!";
        var list = new List<ButtonInfo>();
        list.Add(new ButtonInfo("Yes", () =>
        {
            IPlatform.AchivSystem.ClearData();
            UTransform.DestroyChildren(_content);
            BuildList();
            UpdateLayout();
        }));
        list.Add(new ButtonInfo("No", null));
        MessagePopup.Show(caption, text, list);
    }
    
    private void OnClickBack()
    {
        LevelDirector.Instance.RunLevel("StartMenuScene");
    }

    private void OnClickGift()
    {
        IPlatform.Instance.OpenGifts();
    }

	protected override void LateUpdate()
	{
		base.LateUpdate();
		// _updated limits the layout pass to one, handed to CallLater with zero delay on the first
		// LateUpdate.
		if (!_updated)
		{
			CallLater(0, UpdateLayout);
			_updated = true;
		}
	}
}
