/*
 * Maps key names to actions in two dictionaries, one for plain presses and one for presses made
 * while Left Control is held. DoInputActions, called each frame, chooses the map from the state of
 * Left Control and runs every action whose key went down this frame. Key names must be ones
 * Input.GetKeyDown accepts, such as "backspace" or "1".
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InputBindingManager
{
    private readonly Dictionary<string, System.Action> _map = new Dictionary<string, System.Action>();
    private readonly Dictionary<string, System.Action> _ctrlMap = new Dictionary<string, System.Action>();

    public void BindKeyAction(string keyName, System.Action action)
    {
        AddToMap(_map, keyName, action);
    }

    public void BindKeyCtrlAction(string keyName, System.Action action)
    {
        AddToMap(_ctrlMap, keyName, action);
    }

    void AddToMap(Dictionary<string, System.Action> map, string keyName, System.Action action)
    {
        // A duplicate key name keeps the first action and only logs a warning.
        if (!map.ContainsKey(keyName))
        {
            map.Add(keyName, action);
        }
        else
        {
            Log.Waning("key name already binded: " + keyName);
        }
    }

    public void DoInputActions()
    {
        // Only the left Control key selects the ctrl map, and while it is held the plain bindings
        // are skipped entirely.
        if (Input.GetKey(KeyCode.LeftControl))
        {
            DoMapActions(_ctrlMap);
        }
        else
        {
            DoMapActions(_map);
        }
    }

    void DoMapActions(Dictionary<string, System.Action> map)
    {
        // Unlike the GameDebugger boss loop, every pressed key runs here, not just the first.
        foreach (var key in map.Keys.Where(Input.GetKeyDown))
        {
            map[key]();
        }
    }
}
