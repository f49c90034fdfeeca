using System;
using UnityEngine;

// Plays one level as Unity would: CurrentLevel (0..9) and SelectedBus (1..4) from the arguments,
// the play button, a drive into the finish point, and the win sequence to the complete dialog.
PlayerPrefs.SetInt("CurrentLevel", args.Length > 0 ? int.Parse(args[0]) : 0);
PlayerPrefs.SetInt("SelectedBus", args.Length > 1 ? int.Parse(args[1]) : 1);
LevelScene scene = new LevelScene();
GameObject finish = LevelScene.Make("StuntFinalPosition");
finish.AddComponent<BoxCollider>();
finish.AddComponent<StuntFinalPosition>();

LevelScene.Run(1);
scene.gameplay.playbuttonclicked();
LevelScene.Run(2);
Console.WriteLine("level: " + scene.gameplay.leveltext.text);
Console.WriteLine("objective: " + scene.gameplay.objectivetext.text);
Console.WriteLine("clock: " + scene.gameplay.TimeText.text);

GameObject vehicle = scene.vehicles[PlayerPrefs.GetInt("SelectedBus") - 1];
finish.SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());
LevelScene.Run(5);
Console.WriteLine("complete dialog: " + scene.gameplay.GameCompleteDialog.activeSelf);
Console.WriteLine("reward: " + scene.gameplay.RewardText.text);
Console.WriteLine("CurrentLevel: " + PlayerPrefs.GetInt("CurrentLevel"));
Console.WriteLine("totalLevels: " + PlayerPrefs.GetInt("totalLevels"));
