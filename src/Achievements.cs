/// <summary>
/// The achievement catalogue: id (also the icon's sprite name), name and description. In a
/// description {0} is the count the system's strategy asks for. Init hands the catalogue to the
/// platform's achievement system, which builds its achievements from it.
/// </summary>
public static class Achievements
{
    /// <summary>
    /// There are 36 rows, each with the columns id, name and description. Rows reach the system in
    /// the order listed. kill_boss_1_nodamage is the only description without {0}, so it shows no
    /// count.
    /// </summary>
    private static readonly string[,] Catalogue =
    {
        { "kill_1", "Monster Hunter", "Kill {0} monsters in one game" },
        { "kill_2", "Monster Slayer", "Kill {0} monsters in one game" },
        { "kill_3", "Hell Butcher", "Kill {0} monsters in one game" },
        { "kill_X_bosses", "Boss Hunter", "Kill {0} bosses in one game" },

        { "eat_1", "Hungry Duck", "Eat {0} portions of food in one game" },
        { "eat_2", "Glutton", "Eat {0} portions of food in one game" },
        { "eat_3", "Bottomless Belly", "Eat {0} portions of food in one game" },

        { "kill_boss_1_nodamage", "Untouchable", "Kill a boss without taking damage" },
        { "kill_boss_2_nodamage", "Flawless", "Kill {0} bosses in a row without taking damage" },

        { "get_damage_1", "Scratched", "Lose {0} lives in one game" },
        { "get_damage_2", "Bruised", "Lose {0} lives in one game" },
        { "get_damage_3", "Battered", "Lose {0} lives in one game" },
        { "get_damage_4", "Plucked", "Lose {0} lives in one game" },

        // fly_10 is logged every 10 meters, so "{0}0" is the distance in meters.
        { "fly_1", "First Flight", "Fly {0}0 meters in one game" },
        { "fly_2", "Frequent Flyer", "Fly {0}0 meters in one game" },
        { "fly_3", "Long Haul", "Fly {0}0 meters in one game" },
        { "fly_4", "Hell Express", "Fly {0}0 meters in one game" },

        { "demon_1", "Possessed", "Turn into a demon {0} times in one game" },
        { "demon_2", "Demon Within", "Turn into a demon {0} times in one game" },
        { "demon_3", "Lord of Rage", "Turn into a demon {0} times in one game" },

        { "jump_1", "Jumper", "Jump to attack {0} times in one game" },
        { "jump_2", "Pouncer", "Jump to attack {0} times in one game" },
        { "jump_3", "Whirlwind", "Jump to attack {0} times in one game" },

        { "fly_hell_1", "Tourist", "Pass {0} circles of hell in one game" },
        { "fly_hell_2", "Explorer", "Pass {0} circles of hell in one game" },
        { "fly_hell_3", "Dante", "Pass {0} circles of hell in one game" },

        { "fly_hell_X_nodamage", "Ghost", "Pass {0} circles of hell in a row without taking damage" },
        { "kill_X_nodamage", "Perfect Hunter", "Kill {0} monsters in a row without taking damage" },

        { "get_damage_X_nodie", "Survivor", "Lose {0} lives in one game without dying" },

        { "die_1", "Fried Duck", "Die {0} times" },
        { "die_2", "Roast Duck", "Die {0} times" },
        { "die_3", "Peking Duck", "Die {0} times" },

        { "kill_1_asdemon", "Demon Claws", "Kill {0} monsters as a demon" },
        { "kill_2_asdemon", "Demon Fury", "Kill {0} monsters as a demon" },
        { "kill_3_asdemon", "Archdemon", "Kill {0} monsters as a demon" },

        { "play_X", "Hell Regular", "Play {0} games" }
    };

    /// <summary>
    /// GetLength(0) is the row count, 36 here. Each row's three columns go to AddAction in column
    /// order: id, name, description.
    /// </summary>
    public static void Init(IAchievementSystem system)
    {
        for (int i = 0; i < Catalogue.GetLength(0); i++)
        {
            system.AddAchievement(Catalogue[i, 0], Catalogue[i, 1], Catalogue[i, 2]);
        }
        // Count is read from the system only after every row has been passed to it.
        Log.Info("achievements: " + system.Count);
    }
}
