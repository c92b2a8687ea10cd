/*
 * xUnit tests that drive the game's scripts through the stub UnityEngine: they stage input, send
 * messages and run 0.02 s frames, then check labels, fields, bullets and loaded scenes. The
 * constructor rebuilds the camera and a Player with the weapon panel and five weapons for every
 * test. Helpers add the menu, shooter or goblin quest only where a test needs them. Many checks
 * count frames, so they depend on the step and the call order in PlayerLoop.Run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in holds static state: tests run one at a time, each from a clean start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly GameObject player;
    readonly ActiveWeapon weapons;

    public GameTests()
    {
        PlayerLoop.Reset();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Collider2D>();
        weapons = player.AddComponent<ActiveWeapon>();
        foreach (var f in typeof(ActiveWeapon).GetFields().Where(f => f.FieldType == typeof(Text)))
            f.SetValue(weapons, new GameObject(f.Name).AddComponent<Text>());
        var weapon1 = player.AddComponent<Weapon1>();
        weapon1.damage = 10;
        weapon1.fireRate = 0.1f;
        player.AddComponent<Weapon2>().damage = 20;
        player.AddComponent<Weapon3>();
        player.AddComponent<Weapon4>().damage = 40;
        player.AddComponent<Weapon5>();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) PlayerLoop.Run(0.02f);
    }

    /// <summary>
    /// A key counts only in the frame that follows, because Run clears keysPressed, so Press stages
    /// the key and runs exactly that frame.
    /// </summary>
    static void Press(KeyCode key)
    {
        Input.keysPressed.Add(key);
        Frames(1);
    }

    /// <summary>
    /// One frame runs Start on the new scripts before a test sends them messages.
    /// </summary>
    static GameObject Menu()
    {
        var menu = new GameObject("Menu");
        menu.AddComponent<AudioSource>();
        menu.AddComponent<StartScreen>();
        menu.AddComponent<MenuScript>();
        Frames(1);
        return menu;
    }

    (string, string, string) Labels(int slot)
    {
        string Text(string kind) => ((Text)typeof(ActiveWeapon).GetField($"weapon{slot}{kind}").GetValue(weapons)).text;
        return (Text("Unlock"), Text("Lock"), Text("Active"));
    }

    Projectiles Shooter()
    {
        var shooter = player.AddComponent<Projectiles>();
        shooter.bulletSpeed = 10;
        shooter.Bullet = new GameObject("Bullet");
        shooter.Bullet.AddComponent<Rigidbody2D>();
        // Through the stub camera at the origin, screen (460, 540) maps to world (1, 4):
        // (460-400)*10/600 = 1 and (540-300)*10/600 = 4.
        Input.mousePosition = new Vector3(460, 540, 0);
        Input.leftButtonHeld = true;
        return shooter;
    }

    static Rigidbody2D[] Bullets(Projectiles shooter) =>
        Object.FindObjectsOfType<Rigidbody2D>().Where(b => b.gameObject != shooter.Bullet).ToArray();

    questScript GoblinQuest()
    {
        var quest = player.AddComponent<questScript>();
        quest.goblinQuestActive = true;
        quest.requiredKills = 3;
        quest.questCompleted = new GameObject("Quest Completed");
        quest.questCompleted.SetActive(false);
        return quest;
    }

    [Fact]
    public void TitleScreenStartsOrQuitsAndIgnoresOtherLabels()
    {
        var menu = Menu();
        // Each LoadScene message reaches every component on the menu that has that method, so the
        // expected scenes are what StartScreen and MenuScript do together.
        menu.SendMessage("LoadScene", "Options");
        Assert.Empty(SceneManager.scenesLoaded);
        Assert.False(Application.quitRequested);
        menu.SendMessage("LoadScene", "Start Game");
        Assert.Equal(new[] { "MainMenu" }, SceneManager.scenesLoaded);
        menu.SendMessage("LoadScene", "Quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void TownMenuLoadsTheSceneOfEachLabel()
    {
        var menu = Menu();
        foreach (var label in new[] { "Main Menu", "Quests", "Leave City", "Quest 1", "Merchant", "Previous Page", "Next Page" })
            menu.SendMessage("LoadScene", label);
        Assert.Equal(new[] { "MainMenu", "Quests", "Desert", "Desert", "Merchant", "Merchant", "MerchantTwo" }, SceneManager.scenesLoaded);
    }

    [Fact]
    public void MusicKeepsTheFirstCopyAcrossLoads()
    {
        var first = new GameObject("Music").AddComponent<Music>();
        Frames(1);
        new GameObject("Music").AddComponent<Music>();
        Frames(1);
        Assert.Same(first, Music.Instance);
        // A Destroy takes effect only at the end of a frame, so this count reflects the frame run
        // just before it.
        Assert.Single(Object.FindObjectsOfType<Music>());
    }

    [Fact]
    public void WeaponPanelShowsLocksAndCopiesTheActiveWeapon()
    {
        weapons.weapon3Unlocked = true;
        Frames(1);
        Assert.Equal(("Unlocked", "", "Active"), Labels(1));
        Assert.Equal(("", "Locked", "Weapon 2"), Labels(2));
        Assert.Equal(("Unlocked", "", "Weapon 3"), Labels(3));
        Assert.Equal((10, 0.1f), (weapons.activeWeaponDamage, weapons.activeFireRate));
    }

    [Fact]
    public void FirstSelectedWeaponWinsAndWeaponOneReturnsWhenNoneIs()
    {
        // With two slots selected, the lower one is expected to win, so weapon 2's damage of 20 is
        // copied rather than weapon 4's 40.
        weapons.weapon1 = false;
        weapons.weapon2 = weapons.weapon4 = true;
        Frames(1);
        Assert.Equal(("Weapon 1", "Active", "Weapon 4"), (Labels(1).Item3, Labels(2).Item3, Labels(4).Item3));
        Assert.Equal(20, weapons.activeWeaponDamage);
        weapons.weapon2 = weapons.weapon4 = false;
        Frames(2);
        Assert.Equal("Active", Labels(1).Item3);
        Assert.Equal(10, weapons.activeWeaponDamage);
    }

    [Fact]
    public void HeldMouseShootsFromThePlayerTowardTheCursor()
    {
        var shooter = Shooter();
        player.transform.position = new Vector3(1, 2, 0);
        Frames(1);
        // The cursor's world point (1, 4) minus the player's (1, 2) gives the direction (0, 2). At
        // length 10, the bulletSpeed, that is the expected velocity (0, 10).
        var bullet = Assert.Single(Bullets(shooter));
        Assert.Equal((1f, 2f), (bullet.transform.position.x, bullet.transform.position.y));
        Assert.Equal((0f, 10f), (bullet.velocity.x, bullet.velocity.y));
    }

    [Fact]
    public void NextShotWaitsForTheFireRateAndBulletsLastHalfASecond()
    {
        var shooter = Shooter();
        // The first shot comes in frame 1, at time 0. With weapon 1's fire rate of 0.1 s, no
        // second shot comes within five frames, but one does by frame 8.
        Frames(5);
        Assert.Single(Bullets(shooter));
        Frames(3);
        Assert.Equal(2, Bullets(shooter).Length);
        Input.leftButtonHeld = false;
        // Each frame adds the float 0.02, slightly under 0.02 s, so game time first reaches half a
        // second, the first bullet's expected life, at the end of frame 26, not frame 25.
        Frames(16);
        Assert.Equal(2, Bullets(shooter).Length);
        Frames(2);
        Assert.Single(Bullets(shooter));
    }

    [Fact]
    public void GoblinQuestCompletionStopsTimeUntilSpace()
    {
        var quest = GoblinQuest();
        for (int i = 0; i < 3; i++) Press(KeyCode.Return);
        Frames(1);
        Assert.True(quest.questCompleted.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal((false, true), (weapons.weapon1, weapons.weapon2));
        // At timeScale 0 the stub still calls Update, so Space is read, but it skips FixedUpdate
        // and lets no game time pass.
        Press(KeyCode.Space);
        Assert.False(quest.questCompleted.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GoblinQuestWaitsForTheCountAndCompletesOnce()
    {
        var quest = GoblinQuest();
        Press(KeyCode.Return);
        Press(KeyCode.Return);
        Frames(1);
        Assert.False(quest.questCompleted.activeSelf);
        Press(KeyCode.Return);
        Frames(1);
        Press(KeyCode.Space);
        // The frames after Space check that reaching the count does not show the panel a second
        // time.
        Frames(2);
        Assert.False(quest.questCompleted.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void QuestBoardClickShowsQuestOneForGood()
    {
        var board = new GameObject("Quest Board").AddComponent<Quest>();
        board.quest1Ui = new GameObject("Quest 1 Panel");
        board.quest1Ui.SetActive(false);
        Frames(1);
        Assert.False(board.quest1Ui.activeSelf);
        board.onClick();
        Frames(1);
        // Hiding the panel after the click and then running a frame tests whether the click's
        // effect lasts; the panel is expected back.
        board.quest1Ui.SetActive(false);
        Frames(1);
        Assert.True(board.quest1Ui.activeSelf);
    }

    [Fact]
    public void OnlyThePlayerReturnsToTownThroughTheGate()
    {
        var gate = new GameObject("Town Gate");
        gate.AddComponent<returnToTown>();
        var thirst = gate.AddComponent<PlayerThirst>();
        thirst.desert = true;
        // SendMessage hands the collider to OnTriggerEnter2D as its only argument, and only the
        // tag differs between the two calls.
        gate.SendMessage("OnTriggerEnter2D", new GameObject("Goblin") { tag = "Goblin" }.AddComponent<Collider2D>());
        Assert.Empty(SceneManager.scenesLoaded);
        Assert.True(thirst.desert);
        gate.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(new[] { "MainMenu" }, SceneManager.scenesLoaded);
        Assert.False(thirst.desert);
    }
}
