// The start: plays the scene, printing each second of a battle, then three rewards.
using System;
using UnityEngine;

Scene scene = new Scene();
// OnMouseDown reaches the player's MonsterCard, making it GameManager.cardSelected before the
// first frame.
scene.player.gameObject.SendMessage("OnMouseDown");
for (int second = 1; second <= 20; second++)
{
    // Ten frames of 0.1 s make one printed second, 20 seconds in all.
    scene.Play(10);
    Console.WriteLine($"{second}s, fog {scene.manager.fog}");
    foreach (Transform monster in scene.board.transform)
    {
        Console.WriteLine($"  {monster.GetComponent<MonsterCard>().owner} monster at {monster.position}, HP {monster.GetComponent<Monster>().currentHP}");
    }
    foreach (AreaAvailability area in scene.areas)
    {
        Console.WriteLine($"  {area.owner} area, tint {area.GetComponent<SpriteRenderer>().color}, fog {area.fogStage}");
    }
}
for (int i = 0; i < 3; i++)
{
    // The reward screen starts inactive, and SetActive(true) sends OnEnable only when it was
    // inactive just before.
    scene.reward.gameObject.SetActive(true);
    Console.WriteLine($"reward '{scene.reward.descriptionText.text}', card levels {string.Join(", ", GameInfo.cardLevels)}, player level {AchievementsManager.CurrentLvl}");
    scene.reward.Back();
}
