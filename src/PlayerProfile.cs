/// <summary>
/// The player's saved state: gold, the full-game flag and the four upgrades, all in PlayerPrefs.
/// </summary>
public class PlayerProfile
{
    private readonly PersistedInt _totalMoney = new PersistedInt("PlayerProfile.TotalMoney", 0);
    private readonly PersistedInt _unlockedGame = new PersistedInt("PlayerProfile.UnlockedGame", 0);

    private readonly UpgradeMeta _upgradeAttack = new UpgradeMeta("upgrade_attack", "Attack",
        "Hit the monsters harder", "PlayerProfile.UpgradeAttack", 1f, GameBalance.MinDuckAttack, GameBalance.MaxDuckAttack);
    private readonly UpgradeMeta _upgradeLife = new UpgradeMeta("upgrade_life", "Life",
        "More lives for the duck", "PlayerProfile.UpgradeLife", 1f, GameBalance.MinDuckLife, GameBalance.MaxDuckLife);
    private readonly UpgradeMeta _upgradeSpeed = new UpgradeMeta("upgrade_speed", "Speed",
        "Fly faster through hell", "PlayerProfile.UpgradeSpeed", 1f, GameBalance.MinDuckSpeed, GameBalance.MaxDuckSpeed);
    // Food speed is how fast food burns: the upgrade lowers it, from MinFoodSpeed to the slowest rate.
    private readonly UpgradeMeta _upgradeFoodSpeed = new UpgradeMeta("upgrade_food", "Food",
        "The duck gets hungry slower", "PlayerProfile.UpgradeFoodSpeed", 1f, GameBalance.MinFoodSpeed, GameBalance.ComputeMaxFoodSpeed());

    public PersistedInt TotalMoney { get { return _totalMoney; } }
    public PersistedInt UnlockedGame { get { return _unlockedGame; } }

    public UpgradeMeta UpgradeAttack { get { return _upgradeAttack; } }
    public UpgradeMeta UpgradeLife { get { return _upgradeLife; } }
    public UpgradeMeta UpgradeSpeed { get { return _upgradeSpeed; } }
    public UpgradeMeta UpgradeFoodSpeed { get { return _upgradeFoodSpeed; } }

    /// <summary>
    /// In the order the upgrades scene shows them.
    /// </summary>
    public UpgradeMeta[] Upgrades
    {
        get { return new[] { _upgradeAttack, _upgradeLife, _upgradeSpeed, _upgradeFoodSpeed }; }
    }

    /// <summary>
    /// Upgrades below the maximum whose next level the gold can pay for.
    /// </summary>
    public int ComputeAvailableUpgradesCount()
    {
        int count = 0;
        foreach (UpgradeMeta upgrade in Upgrades)
        {
            if (!upgrade.IsMax() && upgrade.ComputeNextCost() <= _totalMoney.Value)
            {
                count++;
            }
        }
        return count;
    }
}
