// The three scenes, built in code from the game's classes and wired as the inspector would.
// Missing art is a blank placeholder: a Sprite with a name.
using System;
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each new object starts as a scene root and moves under parent when one is given, so children
    /// keep the order they were made in, and the host and the level loader index into that order.
    /// An inactive object is hidden from the host's taps and screen.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static Text Label(GameObject parent, string text)
    {
        var label = Obj("Text", parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The label is made before the Button, so it is child 0. A tap by the object's name or by its
    /// label finds the button, and the screen shows the button once rather than also printing its
    /// label. Listeners run in the order given, so the action runs before the click sound.
    /// </summary>
    static GameObject Btn(GameObject parent, string name, params UnityAction[] calls)
    {
        var go = Obj(name, parent);
        Label(go, name);
        var button = go.AddComponent<Button>();
        foreach (var call in calls) button.onClick.AddListener(call);
        return go;
    }

    /// <summary>
    /// A null sprite leaves the Image with nothing to print. Any other name becomes a blank Sprite
    /// carrying only that name, which the screen can show in brackets.
    /// </summary>
    static Image Img(GameObject go, string sprite)
    {
        var image = go.AddComponent<Image>();
        image.sprite = sprite == null ? null : new Sprite { name = sprite };
        return image;
    }

    /// <summary>
    /// Sound objects are inactive roots outside the canvas, so the screen shows ♪name only while
    /// something has activated them.
    /// </summary>
    static GameObject Sound(string name)
    {
        var go = Obj(name, null, false);
        go.AddComponent<AudioSource>();
        return go;
    }

    static buttonSoundController Sounds()
    {
        var sounds = Obj("Button Sounds").AddComponent<buttonSoundController>();
        sounds.buttonSound = Sound("Button Sound");
        sounds.whirlsound = Sound("Whirl Sound");
        return sounds;
    }

    /// <summary>
    /// Each scene builder runs while the engine's building flag is set, so AddComponent wakes
    /// nothing here, and Awake runs for every root only after the whole builder returns. That is
    /// why fields such as controller.diamond can be wired after their component is added.
    /// </summary>
    public static void PlayScene()
    {
        var canvas = Obj("Canvas");
        var title = Obj("Title", canvas);
        foreach (char c in "WORDSLINK")
        {
            var letter = Obj(c.ToString(), title);
            letter.AddComponent<Text>().text = c.ToString();
            letter.AddComponent<Animator>();
        }
        Obj("Title Animation").AddComponent<aniamtionController>().title = title;
        var starter = Obj("Ads Starter").AddComponent<Ads_StaterScript>();
        // Prefab takes the object out of the scene, so neither it nor the components added to it
        // afterwards wake. Only copies made by Instantiate come alive.
        starter.ads = Engine.Prefab(Obj("ads"));
        starter.ads.AddComponent<Ads_Script>();
        starter.bgmusic = Engine.Prefab(Obj("bg music"));
        starter.bgmusic.AddComponent<AudioSource>();
        var sounds = Sounds();
        Obj("Coins Manager").AddComponent<CoinsManager>();
        Obj("In Apps").AddComponent<UnityInAppsIntegration>();
        var switcher = Obj("Scene Switch").AddComponent<SceneSwitch>();
        var controller = Obj("Scenes Controller").AddComponent<scenescontroler>();
        controller.diamond = Obj("Gems", canvas);
        controller.diamond.AddComponent<Text>().text = GameVariables.diamonds.ToString();
        Btn(canvas, "Play", switcher.play, sounds.buttonsoundOn);
        Btn(canvas, "Chapters", switcher.chapterScene, sounds.buttonsoundOn);
        Btn(canvas, "Sound", sounds.soundOnOff, sounds.buttonsoundOn);
        Btn(canvas, "Music", sounds.bgOn, sounds.buttonsoundOn);
        // Each pass of foreach has its own pack, so every pack button calls IAPButton with its own
        // id.
        foreach (var pack in CoinsManager.Consumeable_Ides)
            Btn(canvas, pack, () => controller.IAPButton(pack), sounds.buttonsoundOn);
        Btn(canvas, "Remove Ads", controller.removeads, sounds.buttonsoundOn);
        Btn(canvas, "Restore", controller.restorepur, sounds.buttonsoundOn);
    }

    public static void Chapters()
    {
        var canvas = Obj("Canvas");
        var list = Obj("Chapter List", canvas);
        var scrollbar = Obj("Scrollbar", canvas);
        var contrlr = list.AddComponent<CharContrlr>();
        contrlr.scrollbar = scrollbar;
        scrollbar.AddComponent<Scrollbar>().onValueChanged.AddListener(value => contrlr.scrollvaluechange());

        var panel = Engine.Prefab(Obj("levelPanel"));
        Btn(panel, "Close");
        var completed = Template("levelCompleted", "completedLevel", "completed");
        var current = Template("Currentlevel", "currentLevel", "current");
        var box = Engine.Prefab(Obj("levelBox"));
        var boxButton = box.AddComponent<Button>();
        boxButton.enabled = false;
        Img(box, "lockedLevel");
        // The children end up as Text 0, Star 1 and Mark 2, the same order Template gives its
        // looks, so child 2 is the Mark in both a box and a template.
        Label(box, "Level ");
        Img(Obj("Star", box), "star").enabled = false;
        Img(Obj("Mark", box), null).enabled = false;
        var index = box.AddComponent<levelIndex>();
        index.levelCompleted = completed;
        index.Currentlevel = current;
        boxButton.onClick.AddListener(index.level);
        var chapterComplete = Engine.Prefab(Obj("chapterComplete"));
        Img(chapterComplete, "chapterComplete");
        var chapterBox = new Sprite { name = "chapterBox" };

        // This is the same level list that loadjson reads, and rows start at entry 1 so that row k
        // matches chapter entry k. With 21 entries, for example, Chapter 1 to Chapter 20 are made,
        // and only the first 15 start active.
        var data = JsonMapper.ToObject(Resources.Load("gamelevels").ToString());
        for (int k = 1; k < data["chapters"].Count; k++)
        {
            var entry = Obj("Chapter " + k, list, k < 16);
            Label(entry, "Chapter " + k);
            Img(Obj("Box", entry), null);
            var manager = entry.AddComponent<chapterManager>();
            manager.ChapterParent = list;
            manager.levelBox = box;
            manager.levelPanel = panel;
            manager.chapterComplete = chapterComplete;
            manager.chapterBox = chapterBox;
            // The Button is added after the label, so the host's tap finds a chapter by its text,
            // as in tap Chapter 3.
            entry.AddComponent<Button>().onClick.AddListener(manager.chapterIndex);
        }
        Btn(canvas, "Home", Obj("Scene Switch").AddComponent<SceneSwitch>().homeScene);
        Obj("Scenes Controller").AddComponent<scenescontroler>();
    }

    /// <summary>A level box look that levelIndex copies: its own sprite and that of child 2.</summary>
    static GameObject Template(string name, string sprite, string mark)
    {
        // The Text child is an empty placeholder with no Text component. It only keeps Star at
        // child 1 and Mark at child 2, matching the level box.
        var template = Engine.Prefab(Obj(name));
        Img(template, sprite);
        Obj("Text", template);
        Obj("Star", template);
        Img(Obj("Mark", template), mark);
        return template;
    }

    public static void GameScene()
    {
        var canvas = Obj("Canvas");
        var words = Obj("Word Comparison").AddComponent<wordComparison>();
        var loader = Obj("Level Loader").AddComponent<loadjson>();
        var controller = Obj("Scenes Controller").AddComponent<scenescontroler>();
        var switcher = Obj("Scene Switch").AddComponent<SceneSwitch>();
        var sounds = Sounds();
        words.jasonobj = loader;
        words.Sceneobj = controller;
        words.canvas = canvas;
        loader.wordobj = words;

        // Panel 0: four rows of one answer; panel 1: four rows of two sub-rows, one answer each.
        words.answersPanel = loader.wordPanel = new GameObject[2];
        // Both answer panels and all their rows start inactive, and the level loader turns on only
        // the panel and rows a level uses. Panel 1's sub-rows are named Row 1a, Row 1b and so on.
        // The loader puts answer i in row i / 2, sub-row i % 2, so answer 4 goes to Row 3a and
        // eight answers fill the panel.
        for (int p = 0; p < 2; p++)
        {
            words.answersPanel[p] = Obj("Answer Panel" + p, canvas, false);
            for (int r = 1; r <= 4; r++)
            {
                var row = Obj("Row " + r, words.answersPanel[p], false);
                row.AddComponent<HorizontalLayoutGroup>();
                for (int s = 0; p == 1 && s < 2; s++)
                    Obj("Row " + r + "ab"[s], row, false).AddComponent<HorizontalLayoutGroup>();
            }
        }
        loader.letterBox = Engine.Prefab(Obj("letterBox"));
        Img(loader.letterBox, null);
        // The label is child 0 of each box and starts with alpha 0, so an unrevealed letter prints
        // as an underscore.
        Label(loader.letterBox, "").color = new Color(0.196f, 0.196f, 0.196f, 0);

        // Five letter panels: n points, n letter tiles and n drag handles, on a circle.
        words.continuestring = Obj("Word", canvas, false);
        Label(words.continuestring, "");
        var join = Sound("Join Sound");
        loader.charcterPanels = new GameObject[5];
        // n runs from 3 to 7 into slots 0 to 4. Each panel is named for its letter count, which is
        // how the level loader picks the panel for a level's letters.
        for (int n = 3; n <= 7; n++)
        {
            var panel = loader.charcterPanels[n - 3] = Obj("Charcter Panel" + n, canvas, false);
            string[] kinds = { "Point", "Letter", "Handle" };
            // The three loops leave points at children 0 to n-1, letter tiles at n to 2n-1 and
            // handles at 2n to 3n-1. The host finds a tile's handle by adding childCount / 3: with
            // n = 5, letter index 7 plus 15 / 3 gives 12, which is Handle 3.
            foreach (var kind in kinds)
                for (int i = 0; i < n; i++)
                {
                    var go = Obj(kind + " " + (i + 1), panel);
                    // Item i sits at angle 2πi/n on a circle of radius 100, so the point, letter
                    // and handle of one index share a position. Colliders of radius 20 overlap
                    // when their centres are under 40 apart, while neighbours on the 7-letter
                    // circle are about 87 apart.
                    go.transform.position = new Vector3(100 * (float)Math.Cos(2 * Math.PI * i / n), 100 * (float)Math.Sin(2 * Math.PI * i / n));
                    go.AddComponent<Collider2D>().radius = 20;
                    if (kind == "Point") go.tag = "LRP";
                    if (kind == "Letter") { go.tag = "charcters"; Label(go, ""); }
                    if (kind != "Handle") continue;
                    go.AddComponent<LineRenderer>();
                    var line = go.AddComponent<LineRenderController>();
                    line.contString = words.continuestring;
                    line.wordobj = words;
                    line.joinsound = join;
                }
            // Child 2n + 2 is the third handle, Handle 3, and its Animator starts disabled.
            panel.transform.GetChild(2 * n + 2).gameObject.AddComponent<Animator>().enabled = false;
        }

        words.particleSystem = Engine.Prefab(Obj("particle"));
        words.particleSystem2 = Engine.Prefab(Obj("celebration"));
        for (int i = 0; i < 4; i++) Obj("Sparkles", words.particleSystem2, false);
        words.levelsprite1 = Engine.Prefab(Obj("marker"));
        var empty = Img(words.levelsprite1, "empty").sprite;
        words.worddiscovered = new Sprite { name = "found" };
        words.ansblock = new Sprite { name = "answer" };

        words.ContinuePanel = Obj("Continue Panel", canvas, false);
        Label(words.ContinuePanel, "Level complete");
        // Continue Panel's children are, in order, the label, three Decor placeholders, Level
        // Markers and the Continue button, so Level Markers is child 4.
        for (int i = 1; i <= 3; i++) Obj("Decor", words.ContinuePanel);
        Obj("Level Markers", words.ContinuePanel).AddComponent<HorizontalLayoutGroup>();
        Btn(words.ContinuePanel, "Continue", words.Continpanel, sounds.whirlOn);

        // Extra Words holds, in order, the label, four Decor placeholders, Slots, one more Decor
        // and the 0/10 counter, so Slots is child 5 and the counter is child 7. Slots gets ten
        // images showing the marker prefab's empty sprite.
        words.validWordPanel = Obj("Extra Words", canvas);
        Label(words.validWordPanel, "");
        for (int i = 1; i <= 4; i++) Obj("Decor", words.validWordPanel);
        var slots = Obj("Slots", words.validWordPanel);
        for (int i = 0; i < 10; i++) Obj("Slot", slots).AddComponent<Image>().sprite = empty;
        Obj("Decor", words.validWordPanel);
        Label(words.validWordPanel, "0/10");

        words.validwordstring = Obj("Extra Word", canvas, false);
        Label(words.validwordstring, "");
        words.lenthMessage = Obj("Length Message", canvas, false);
        Label(words.lenthMessage, "No answer has that length");
        words.alreadydiscovered = Obj("Already Discovered", canvas, false);
        Label(words.alreadydiscovered, "Already found");
        words.appreciatveWords = Obj("Praise", canvas);
        foreach (var praise in new[] { "Good", "Great", "Awesome", "Excellent" })
        {
            var go = Obj(praise, words.appreciatveWords, false);
            Label(go, praise);
            go.AddComponent<Animator>();
        }
        words.levelCompleteAnim = Obj("Level Complete", canvas, false);
        words.levelCompleteAnim.AddComponent<Animator>();
        words.animationSound = Sound("Animation Sound");
        words.addDiamondSound = Sound("Gem Sound");
        words.sparkleSound = Sound("Sparkle Sound");
        words.victorySound = Sound("Victory Sound");

        words.uidiamonds = controller.diamond = Obj("Gems", canvas);
        words.uidiamonds.AddComponent<Text>();
        Btn(canvas, "Hint", words.hint);
        words.videoadbutton = Btn(canvas, "Video", controller.ShowVideoAd);
        words.videoadbutton.SetActive(false);
        words.diamondCollect = Btn(canvas, "Collect", words.validdiamond);
        words.diamondCollect.SetActive(false);
        words.settingpanel = Obj("Settings", canvas);
        Btn(words.settingpanel, "Sound", sounds.soundOnOff);
        Btn(words.settingpanel, "Music", sounds.bgOn);
        Btn(words.settingpanel, "Home", switcher.homeScene);
    }
}
