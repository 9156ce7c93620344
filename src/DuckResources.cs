/*
 * Preloads the game's sound effects: Init calls LoadSounds, which logs a message and hands each
 * name in a fixed list to SoundManager.Instance.LoadClip, one call per name in list order.
 */
using UnityEngine;

public static class DuckResources {
  public static void Init() {
    LoadSounds();
  }

  private static void LoadSounds() {
    Debug.Log("...loading sounds");
    // Init does not load a clip that is missing from this list, so a new sound needs its name
    // added here. The trailing comma after the last entry is legal in a C# array initializer.
    string[] soundNames = new string[]{
      "big_blast", 
      "bomb_eat", 
      "boss06_fire", 
      "boss06_shield", 
      "boss07_attack", 
      "boss08_attack", 
      "boss09_appear", 
      "boss09_attack_meteors", 
      "boss09_attack_scythe", 
      "boss_puk", 
      "boss_spit", 
      "boss_wing", 
      "bullet_blast", 
      "button_click", 
      "chainsaw_attack", 
      "chainsaw_disapear", 
      "chainsaw_eat", 
      "demon_to_duck", 
      "duck_damage1", 
      "duck_damage2", 
      "duck_die", 
      "duck_eat", 
      "duck_scythe_attack1", 
      "duck_scythe_attack2", 
      "duck_start_attack", 
      "duck_to_demon", 
      "earth_quake", 
      "fly03_bullet", 
      "fugu01_inflate", 
      "fugu03_blast", 
      "fugu03_deflate", 
      "fugu03_inflate", 
      "fugu04_deflate", 
      "fugu04_inflate", 
      "fugu05_fire", 
      "fugu08_attack", 
      "fugu09_close", 
      "fugu09_open", 
      "fugu_deflate", 
      "gates_close2", 
      "gates_eyes", 
      "gates_open", 
      "gold_buy", 
      "gold_collect", 
      "gold_eat", 
      "helmet_eat", 
      "helmet_out", 
      "ice_break", 
      "ice_eat", 
      "meteor_appear1", 
      "meteor_appear2", 
      "meteor_appear3", 
      "monster_damage1", 
      "monster_damage2", 
      "monster_damage3", 
      "monster_die1", 
      "monster_die2", 
      "monster_puk", 
      "monster_spit", 
      "monster_spit2", 
      "polymorph_eat", 
      "popup_close", 
      "popup_open", 
      "resurrection_action", 
      "resurrection_eat", 
      "scythe_to_shield", 
      "shield_appear", 
      "shooter02_fire", 
      "shooter07_attack", 
      "shooter08_fire_loop", 
      "shooter08_fire_start", 
      "show_counter", 
      "slow_eat", 
      "soul_catch", 
      "speed_fire", 
      "speed_start", 
      "update_buy",
    };

    // The loop runs once per entry, so a name repeated in the list would be passed to LoadClip
    // twice.
    foreach (string name in soundNames) {
      SoundManager.Instance.LoadClip(name);
    }
  }
}
