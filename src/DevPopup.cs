/*
 * Developer popup that builds two rows of numbered buttons from prototypes: one button per level
 * spawner and one per boss prefab path. Clicking a button asks LevelDirector to run "GameScene",
 * and the callback passed to RunLevel installs the chosen spawner on GameSession. Open shows the
 * popup through PopupManager by its resource path.
 */
using System.Collections.Generic;
using UnityEngine;

public class DevPopup : DuckBasePopup
{
	[SerializeField]
	private GameObject _buttonLevelProto;
    [SerializeField]
    private GameObject _buttonBossProto;
    [SerializeField]
    private float _buttonStep;

    private List<BaseCircleSpawner> _levels;
    private List<string> _bosses;

	public static void Open()
	{
		PopupManager.Instance.OpenPopup("UI/DevPopup");
	}

	protected override void Awake()
	{
		base.Awake();

	    // Level spawners are created once here, so every click on a level button reuses the same
	    // spawner instance. Boss buttons build a new DevSingleMonsterSpawner on each click.
	    _levels = new List<BaseCircleSpawner>
	    {
	        new CircleSpawner1(),
	        new CircleSpawner2(),
	        new CircleSpawner3(),
	        new CircleSpawner4(),
	        new CircleSpawner5(),
	        new CircleSpawner6(),
	        new CircleSpawner7(),
	        new CircleSpawner8(),
	        new CircleSpawner9(),
	    };

        for (int i = 0; i < _levels.Count; i++ )
        {
            CreateLevelButton(i);
        }

        _bosses = new List<string>
        {
	        "Characters/Boss01",
	        "Characters/Boss02",
	        "Characters/Boss03",
	        "Characters/Boss04",
	        "Characters/Boss05",
	        "Characters/Boss06",
	        "Characters/Boss07",
	        "Characters/Boss08",
	        "Characters/Boss09",
        };

        for (int i = 0; i < _bosses.Count; i++ )
        {
            CreateBossButton(i);
        }
	}

    /// <summary>
    /// Clones the prototype into its parent, shifts it along world x, writes the label into the
    /// first child text mesh and returns the clickable item. For example, index 2 with _buttonStep
    /// 60 gives an offset of 120 and the label "3".
    /// </summary>
    tk2dUIItem CreateButton(string label, GameObject proto, float offset)
    {
        var buttonObject = UGameObject.CloneInParent(proto);
        var pos = buttonObject.transform.position;
        pos.x += offset;
        buttonObject.transform.position = pos;
        var labelMesh = buttonObject.GetComponentInChildren<tk2dTextMesh>();
        labelMesh.text = label;
        return buttonObject.GetComponent<tk2dUIItem>();
    }

	void CreateLevelButton(int level)
	{
        var button = CreateButton((level + 1).ToString(), _buttonLevelProto, level * _buttonStep);
		// The lambda captures this call's own level parameter, so each button keeps its own index.
		button.OnClick += () => LevelDirector.Instance.RunLevel("GameScene", () =>
        {
			GameSession.Instance.MonsterSpawner = _levels[level];
		}, true);
	}

    void CreateBossButton(int boss)
    {
        var button = CreateButton((boss + 1).ToString(), _buttonBossProto, boss * _buttonStep);
        button.OnClick += () => LevelDirector.Instance.RunLevel("GameScene", () =>
        {
            GameSession.Instance.MonsterSpawner = new DevSingleMonsterSpawner(_bosses[boss]);
        }, true);
    }
}
