// The start: plays the part of Unity's scene and input. It builds the scene's objects from the game's
// classes, reads one command a line and runs a frame of 0.02 s after each, then prints a status.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds a Player with the weapon panel, five weapons, a shooter and the goblin quest, plus menu,
// music, quest board and gate objects, then reads commands until input ends or the game quits.
// Each command messages an object, stages input or writes a Player field through Set; frames then
// run and Status prints. Keys last one frame, since PlayerLoop.Run clears them, while the mouse
// stays held until release. A command that loads a scene adds one Music object.
var inv = CultureInfo.InvariantCulture;
new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

var player = new GameObject("Player") { tag = "Player" };
player.AddComponent<Collider2D>();
var active = player.AddComponent<ActiveWeapon>();
// Each public Text field of ActiveWeapon gets its own label object named after the field, and
// Status reads them back by that name.
foreach (var f in typeof(ActiveWeapon).GetFields().Where(f => f.FieldType == typeof(Text)))
    f.SetValue(active, new GameObject(f.Name).AddComponent<Text>());
var w1 = player.AddComponent<Weapon1>(); w1.damage = 10; w1.fireRate = 0.5f;
var w2 = player.AddComponent<Weapon2>(); w2.damage = 25; w2.fireRate = 0.25f;
var w3 = player.AddComponent<Weapon3>(); w3.damage = 40; w3.fireRate = 1f;
var w4 = player.AddComponent<Weapon4>(); w4.damage = 15; w4.fireRate = 0.1f;
var w5 = player.AddComponent<Weapon5>(); w5.damage = 60; w5.fireRate = 1.5f;
var shooter = player.AddComponent<Projectiles>();
shooter.bulletSpeed = 10;
shooter.Bullet = new GameObject("Bullet");
shooter.Bullet.AddComponent<Rigidbody2D>();
var quest = player.AddComponent<questScript>();
quest.goblinQuestActive = true;
quest.requiredKills = 3;
quest.questCompleted = new GameObject("Quest Completed");
quest.questCompleted.SetActive(false);

var menu = new GameObject("Menu");
menu.AddComponent<AudioSource>();
menu.AddComponent<StartScreen>();
menu.AddComponent<MenuScript>();
var firstMusic = AddMusic();
var board = new GameObject("Quest Board").AddComponent<Quest>();
board.quest1Ui = new GameObject("Quest 1 Panel");
board.quest1Ui.SetActive(false);
var gate = new GameObject("Town Gate").AddComponent<returnToTown>();
var thirst = gate.gameObject.AddComponent<PlayerThirst>();
thirst.desert = true;

Console.WriteLine("Main Camera and Player at the origin; quest panels hidden; damage/fireRate of weapons 1-5: " +
    string.Format(inv, "{0}/{1} {2}/{3} {4}/{5} {6}/{7} {8}/{9}", w1.damage, w1.fireRate, w2.damage, w2.fireRate,
        w3.damage, w3.fireRate, w4.damage, w4.fireRate, w5.damage, w5.fireRate));
Console.WriteLine($"bulletSpeed {shooter.bulletSpeed}; goblinQuestActive {quest.goblinQuestActive}, requiredKills {quest.requiredKills}; gate desert {thirst.desert}");

string line;
while ((line = Console.ReadLine()) != null)
{
    // The line is split at most once, so the argument keeps its inner spaces: "mouse 460 540"
    // gives "mouse" and "460 540".
    var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    string arg = words.Length > 1 ? words[1] : "";
    int loads = SceneManager.scenesLoaded.Count, frames = 1;
    switch (words[0])
    {
        case "button": menu.SendMessage("LoadScene", arg); break;
        case "quest": board.onClick(); break;
        case "gate":
            // The first active object with that tag gives its Collider2D. If there is none, or it
            // has no Collider2D, a new tagged object with one is made, so "gate Goblin" works with
            // no goblin present.
            var who = GameObject.FindGameObjectWithTag(arg)?.GetComponent<Collider2D>()
                ?? new GameObject(arg) { tag = arg }.AddComponent<Collider2D>();
            gate.gameObject.SendMessage("OnTriggerEnter2D", who);
            break;
        // A number such as "key 99" parses but is not a defined KeyCode, so it falls through to
        // the unknown-command message.
        case "key" when Enum.TryParse(arg, out KeyCode key) && Enum.IsDefined(key): Input.keysPressed.Add(key); break;
        case "mouse" when arg.Split(' ') is [var x, var y] && float.TryParse(x, inv, out var mx) && float.TryParse(y, inv, out var my):
            Input.mousePosition = new Vector3(mx, my, 0);
            Input.leftButtonHeld = true;
            break;
        case "release": Input.leftButtonHeld = false; break;
        // A failed Set makes the guard false, which also leads to that message.
        case "set" when Set(arg): break;
        // Seconds round to whole frames: "wait 0.5" runs 25. "wait 0.01" gives exactly 0.5, which
        // Math.Round rounds to even 0, so no frame runs.
        case "wait" when double.TryParse(arg, inv, out var seconds): frames = (int)Math.Round(seconds / 0.02); break;
        // continue skips both the frames and the status, so a bad command leaves game time
        // unchanged.
        default: Console.WriteLine($"unknown command or value: {line.Trim()}"); continue;
    }
    if (SceneManager.scenesLoaded.Count > loads) AddMusic();
    for (int i = 0; i < frames; i++) PlayerLoop.Run(0.02f);
    if (Application.quitRequested)
    {
        Console.WriteLine("The game quit.");
        break;
    }
    Status();
}

Music AddMusic()
{
    var music = new GameObject("Music");
    music.AddComponent<AudioSource>();
    return music.AddComponent<Music>();
}

// Takes "Component.field value", e.g. "Weapon1.fireRate 0.5"; the split stops at three parts, so
// the dot in the value survives. It returns false for too few parts, an unknown component or
// public field, or text the field's type cannot take, such as "abc" for an int.
bool Set(string arg)
{
    var parts = arg.Split(new[] { '.', ' ' }, 3);
    var component = parts.Length == 3 ? player.GetComponent(parts[0]) : null;
    var field = component?.GetType().GetField(parts[1]);
    if (field == null) return false;
    try { field.SetValue(component, Convert.ChangeType(parts[2], field.FieldType, inv)); }
    catch (Exception e) when (e is FormatException || e is InvalidCastException) { return false; }
    return true;
}

void Status()
{
    string Label(string name) => ((Text)typeof(ActiveWeapon).GetField(name).GetValue(active)).text;
    // The Bullet template has a Rigidbody2D and stays active, so it is left out of the count.
    var bullets = UnityEngine.Object.FindObjectsOfType<Rigidbody2D>().Where(b => b.gameObject != shooter.Bullet).ToArray();
    var musics = UnityEngine.Object.FindObjectsOfType<Music>();
    Console.WriteLine(string.Format(inv, "scene {0} | time {1:F2} timeScale {2}", SceneManager.scenesLoaded.LastOrDefault() ?? "(none)", Time.time, Time.timeScale));
    // Each slot shows its Unlock and Lock text run together, then its Active text, e.g. "Unlocked
    // Active" or "Locked Weapon 2".
    Console.WriteLine("  slots: " + string.Join(" | ", Enumerable.Range(1, 5).Select(i => $"{Label($"weapon{i}Unlock")}{Label($"weapon{i}Lock")} {Label($"weapon{i}Active")}")));
    Console.WriteLine(string.Format(inv, "  damage {0} fireRate {1} | bullets {2}{3}", active.activeWeaponDamage, active.activeFireRate, bullets.Length,
        bullets.Length > 0 ? ", newest velocity " + bullets.Last().velocity : ""));
    Console.WriteLine($"  goblins killed {quest.goblinsKilled}, completed panel {(quest.questCompleted.activeSelf ? "shown" : "hidden")}" +
        $" | quest 1 panel {(board.quest1Ui.activeSelf ? "shown" : "hidden")} | gate desert {thirst.desert}" +
        $" | music objects {musics.Length}, first kept {(Music.Instance == firstMusic ? "yes" : "no")}");
}
