/*
 * Tracks the timed bonuses that are active, keeping at most one per Id. It advances their timers
 * with unscaled time and drops them when they become inactive. The collected event fires only for
 * a new Id, and the completed event fires on each removal, whether by id or by expiry.
 */
using System.Collections.Generic;
using System.Linq;

public class BonusCollection 
{
	private readonly List<ITimeBonusPolicy> _list = new List<ITimeBonusPolicy>();
	
	public event System.Action<ITimeBonusPolicy> BonusCollectedHanders;
	public event System.Action<ITimeBonusPolicy> BonusCompletedHandlers;
	
	public void CollectBonus(ITimeBonusPolicy bonus, DuckBehaviour duck)
	{
		// If a bonus with the same Id is already active, the existing instance receives OnCatch
		// and the passed-in bonus is dropped without raising the collected event.
		var existing = _list.FirstOrDefault(item => item.Id == bonus.Id);
		if(existing != null) {
			existing.OnCatch(duck);
			
		} else {
			bonus.OnCatch(duck);
			_list.Add(bonus);
			
			if(BonusCollectedHanders != null) {
				BonusCollectedHanders(bonus);
			}
		}
	}
	
	public bool IsPresent(string id)
	{
		return _list.FindIndex(timeBonusPolicy => timeBonusPolicy.Id == id) >= 0;
	}
	
	public bool RemoveBonus(string id)
	{
		int index = _list.FindIndex(timeBonusPolicy => timeBonusPolicy.Id == id);
		if(index >= 0) {
			RemoveBonus(index);
			return true;
		}
		return false;		
	}
	
	public void UpdateTime()
	{
		// While the game is paused the timers do not advance, because unscaled time would
		// otherwise keep them running.
		if(TimeManager.Instance.IsPaused())
			return;
		
		// Runs backwards so that removing an entry does not skip the one after it.
		for(int i = _list.Count - 1; i >= 0; i--) {
			var bonus = _list[i];
			bonus.UpdateTime(UnityEngine.Time.unscaledDeltaTime);
			if(!bonus.Active) {
				RemoveBonus(i);
			}
		}
	}
	
	private void RemoveBonus(int index)
	{
		var bonus = _list[index];
		_list.RemoveAt(index);
		
		if(BonusCompletedHandlers != null) {
			BonusCompletedHandlers(bonus);
		}
	}
}
