// The start: plays Unity's part. From the main menu it plays as a player would, only through the
// scripts' own handlers and the engine stand-in's frames, through level 1 and back to level select.
using System;
using System.Linq;
using UnityEngine;

Scenes.Register();
Engine.Launch(Scenes.Menu);
Engine.Run(0.5f);
Say($"main menu: music playing {GameObject.Find("Main Menu").GetComponent<AudioSource>().isPlaying}, money {PlayerPrefs.GetInt("money")}");

Click("Menu", "play");
Say($"Play pressed: loading shown {GameObject.Find("Loading") != null}");
Engine.Run(3.2f);
Say($"tuk-tuk garage: money {GameObject.Find("Money").GetComponent<UnityEngine.UI.Text>().text}");

Click("Garage", "select");
Say($"Select pressed: tuktuk {PlayerPrefs.GetInt("tuktuk")}");
Engine.Run(3.2f);
Say($"level select: open levels {OpenLevels()}");

Click("Level select", "level1");
Say($"Level 1 pressed: level {PlayerPrefs.GetInt("level")}");
Engine.Run(0.6f);

var level = GameObject.Find("Level1").GetComponent<Level1>();
Engine.Frame(1f / 60f);
Say($"game: {GameObject.FindGameObjectWithTag("Player").name} at {GameObject.FindGameObjectWithTag("Player").transform.position}, timer {level.timertext.text}");
int current = 0;
bool seated = false;
for (int frame = 0; frame < 60 * 120 && !level.levelComplete.activeSelf; frame++)
{
    Scenes.Drive(1f / 60f);
    int now = Array.FindIndex(level.checkpoints, c => c.activeSelf);
    if (now != current)
    {
        Say($"checkpoint {current + 1} reached, timer {level.timertext.text}");
        current = now;
    }
    if (!seated && GameObject.Find("Seated passenger"))
    {
        seated = true;
        Say($"passenger seated, timer {level.timertext.text}");
    }
}
if (!level.levelComplete.activeSelf)
{
    Say("level 1 was not completed");
    return 1;
}
Say($"level complete: money {PlayerPrefs.GetInt("money")}, levelclear {PlayerPrefs.GetInt("levelclear")}");

Click("Controls", "nextLevel");
Engine.Run(0.5f);
Say($"level select: open levels {OpenLevels()}");
return 0;

void Say(string line) => Console.WriteLine($"[scene {Application.loadedLevel}] {line}");

void Click(string objectName, string handler) => GameObject.Find(objectName).SendMessage(handler);

string OpenLevels() => string.Join(", ", GameObject.Find("Level select").GetComponent<LevelSelection>().levels
    .Select((button, i) => button.interactable ? (i + 1).ToString() : null).Where(n => n != null));
