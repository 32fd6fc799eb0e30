// The start: the scene table's level selection, gameplay and scoreboard scenes, and the gameplay prefabs.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The level buttons in the order GameModeAndLevelHandler numbers them.</summary>
    static readonly string[] Levels = { "baby", "easy", "normal", "medium", "hard", "crazy", "mad", "expert", "canada_flag", "philipience_flag",
        "india_flag", "uk_flag", "usa_flag", "sa_flag", "snake", "leopard", "zebra", "sporty" };
    /// <summary>
    /// The number of wire objects in each layout, named obj1 to obj130. With the 45-cell grid in
    /// Wiring, each cell ends up holding two or three of them.
    /// </summary>
    const int Wires = 130;

    /// <summary>
    /// Builds the level-select scene. It makes one button per entry of Levels, each with a Text
    /// child and, for every level but the first, a lock button child. It then hands slices of these
    /// arrays to ButtonClicked and GameModeAndLevelHandler.
    /// </summary>
    static void GameOption()
    {
        Camera();
        var panel = Obj("GameOptionScrollPanel", null);
        var levels = new Button[Levels.Length];
        var locks = new Button[Levels.Length];
        for (int i = 0; i < Levels.Length; i++)
        {
            var level = Obj(Levels[i], panel, typeof(Image), typeof(Button), typeof(Animator), typeof(AnimationCallbackHandler));
            // The animator's completion event is configured, but the animator is left disabled.
            Animate(level, "animationComplete", "0").enabled = false;
            Obj(Levels[i] + "Text", level, typeof(Text));
            // The first level, "baby", gets no lock, so locks[0] stays null. The slices below
            // start at index 1 and never read it.
            if (i > 0) locks[i] = Obj(Levels[i] + "Lock", level, typeof(Image), typeof(Button)).GetComponent<Button>();
            levels[i] = level.GetComponent<Button>();
        }
        var old = Obj("LevelLocks", null, typeof(ButtonClicked)).GetComponent<ButtonClicked>();
        // The range 1..8 excludes its end, so ButtonClicked gets the seven locks of "easy" through
        // "expert". The next line gives it the images of the same seven buttons.
        old.mImageLock = locks[1..8];
        old.mImageNumber = levels[1..8].Select(level => level.image).ToArray();
        // mImageLock[0] is the lock of "easy" (Levels[1]), and mImageLock[4] is that of "crazy"
        // (Levels[5]).
        old.mPromotionLock = old.mImageLock[0];
        old.mPromotionLock1 = old.mImageLock[4];
        var modes = Obj("ButtonPanelInOptionMenu", null);
        foreach (var mode in new[] { "ModeClassic", "TimeMode", "ModeInfinity", "ModeColor" })
            Obj(mode + "Text", Obj(mode, modes, typeof(Image), typeof(Button)), typeof(Text));
        var handler = Obj("GameModeAndLevel", null, typeof(GameModeAndLevelHandler), typeof(GameOption)).GetComponent<GameModeAndLevelHandler>();
        // Every level but "baby" goes to the handler, so its index k is Levels[k + 1]: index 0 is
        // "easy" and index 16 is "sporty".
        handler.mButtonOfLevels = levels[1..];
        // Only the four mode objects carry Buttons; the panel and the Text children have none, so
        // this yields exactly those four.
        handler.mModeArray = modes.GetComponentsInChildren<Button>();
        Obj("TitleTextForOtherLang", null, typeof(Text));
        Obj("TitleTextImage", null, typeof(Image));
        var resume = Obj("ResumeGame", null, typeof(Button), typeof(Text));
        Obj("ResumeImageAnimation", resume, typeof(Image), typeof(Animator));
        Obj("RvideoIcon", Obj("GiftButtonIcon", null, typeof(Image), typeof(Button)), typeof(Image));
        // A count of 1 gives a single Text with no children.
        Texts("PlayVideoAlert", null, 1);
        OptionDialog();
    }

    static void Camera()
    {
        // The level, gameplay and score scenes each call this first, so each of them gets its own
        // camera object tagged "MainCamera" that holds the ads manager.
        var camera = Obj("MainCamera", null, typeof(Camera), typeof(UnityAdsManager));
        camera.tag = "MainCamera";
    }

    /// <summary>The alert that OptionDialogPanel opens with its message.</summary>
    static void OptionDialog()
    {
        var dialog = Obj("OptionDialog", null);
        // The alert and its text are found by these tags, and the alert also keeps a reference to
        // its parent OptionDialog object.
        var alert = Obj("OptionAlertDialog", dialog, typeof(OptionDialogPanel), typeof(Animator));
        alert.tag = "OptionAlertDialog";
        Animate(alert, "animationComplete", "0");
        alert.GetComponent<OptionDialogPanel>().mOptionDialog1 = dialog;
        Obj("OptionDialogText", alert, typeof(Text)).tag = "OptionDialogText";
        Obj("PlayVideoIcon", alert, typeof(Image));
    }

    static void GamePlay()
    {
        Camera();
        var game = Obj("GamePlay", null, typeof(AudioSource), typeof(GamePlay), typeof(SubmitScore), typeof(GameOverScript), typeof(AnimationHandler));
        // Set writes private fields by name; here 8 clips named game_1 to game_8 go into
        // GamePlay's mClip.
        Set(game.GetComponent<GamePlay>(), "mClip", Clips("game_", 8));
        Set(game.GetComponent<SubmitScore>(), "_TextAsset", Resources.Load<TextAsset>("score/countries"));
        var alert = Obj("AlertDialogCanvas", null);
        Texts("targetScoreDialogTitle", alert, 1);
        // The GamePlay scene builds no OptionDialog, so this text under the alert canvas is the
        // scene's only object tagged "OptionDialogText".
        Obj("OptionDialogText", alert, typeof(Text)).tag = "OptionDialogText";
        var pause = Obj("GamePauseCanvas", null);
        Texts("GamePauseTitleText", pause, 1);
        // Both sound buttons are named "SoundButton". Only their tags and parent panels tell them
        // apart, so look them up by tag.
        Obj("SoundButton", Obj("InfinityLevelPanel", pause), typeof(Image), typeof(Button)).tag = "SoundButtonInfinityPause";
        Obj("SoundButton", Obj("NonInfinityLevelPanel", pause), typeof(Image), typeof(Button)).tag = "SoundButtonNonInfinityPause";
        Obj("GamePauseImage", pause, typeof(Image), typeof(Button)).tag = "GamePauseImageTag";
        var submit = Obj("SubmitScoreDlg", null);
        Texts("SubmitScoreTitleText", submit, 1);
        Obj("EnterPlayerName", submit, typeof(InputField));
        Obj("EnterCountryName", submit, typeof(InputField));
        Obj("SubmitDialogFlagImage", submit, typeof(Image));
        Texts("CancelSubmitScore", submit, 1);
        Texts("SubmitScoreButtonText", submit, 1);
        var message = Obj("ShowMsgDialog", null);
        Texts("MessageDialogNoteTitle", message, 1);
        Texts("ShowMsgDialogText", message, 1);
        var over = Obj("GameOverCanvas", null, typeof(GameOver), typeof(RateUsDropDown));
        // A new, empty GUISkin fills GameOver's private _GuiSkin, as ScoreScene's _guiSKin is
        // filled below.
        Set(over.GetComponent<GameOver>(), "_GuiSkin", new GUISkin());
        Texts("GamePauseTitleMain", over, 1).tag = "GameOverPopUpTag";
        Texts("gameOverLocalPlayerName", over, 1).tag = "gameOverLocalPlayerNameTag";
        foreach (var name in new[] { "gameOverLocalScore", "gameOverLocalCountry", "GlobalScoreTitleGameOver", "LocalScoreTitleGameOver", "gameOverGlobalName", "gameOverGlobalCountry", "gameOverGlobalScore" }) Texts(name, over, 1);
        Obj("GameOverDialogFlagImage", over, typeof(Image));
        Obj("GameOverSoundTag", over, typeof(Image), typeof(Button)).tag = "GameOverSoundTag";
        var overImage = Obj("GameOverMsgCanvas", null, typeof(Animator), typeof(gameOverNotifier));
        Obj("gameOverMsgImageObject", overImage, typeof(Image));
        Texts("GameOverTextMsgCanvas", null, 1);
        var notice = Obj("ShowPickTopMostCanvas", null, typeof(Animator), typeof(AnimationCallbackHandler));
        // Unlike the other animators here, this one gets a null event argument and a length of 2.
        Animate(notice, "animationCompletePickPencil", null).length = 2;
        Texts("TopPopUpAlertText", notice, 1);
        Obj("BestScoreAlertMessage", null);
        // The rate-us dialog is built here as it is in Menu, so each of the two scenes has its own
        // copy.
        RateUsDialog();
    }

    static void GlobalScoreScene()
    {
        Camera();
        Set(Obj("ScoreScene", null, typeof(ScoreScene)).GetComponent<ScoreScene>(), "_guiSKin", new GUISkin());
        var view = Obj("ScoreViewCanvas", null, typeof(ElnonorScoreModuleHandler), typeof(ElnonorScoreTabHandler));
        // Four tab buttons, TabButton1 to TabButton4.
        for (int i = 0; i < 4; i++) Obj("TabButton" + (i + 1), view, typeof(Image), typeof(Button));
        // Ten score rows, Panel0 to Panel9, each with Name, Country and Score texts and an image,
        // for example Panel3Name, Panel3Country, Panel3Score and Panel3Image.
        for (int i = 0; i < 10; i++)
        {
            var row = Obj("Panel" + i, view);
            foreach (var part in new[] { "Name", "Country", "Score" }) Obj("Panel" + i + part, row, typeof(Text));
            Obj("Panel" + i + "Image", row, typeof(Image));
        }
    }

    /// <summary>Four wire layouts, curved and plain: obj1..obj130 overlapping on a grid, obj130 on top.</summary>
    static void RegisterPrefabs()
    {
        // Two prefabs per layout, curved and plain, giving eight paths from GameObject1 to
        // GameObjectPlain4.
        for (int layout = 1; layout <= 4; layout++)
        {
            // A fresh copy is made on each pass because a C# for loop shares one variable across
            // iterations. Lambdas capturing layout directly would all see 5 once the loop ends.
            int shift = layout;
            // The factory runs Wiring on every call, so each request for the prefab builds a new
            // object tree.
            Engine.RegisterPrefab("Prefebs/gameplay/GameObject" + layout, () => Wiring("GameObject", shift, typeof(BgResize)));
            Engine.RegisterPrefab("Prefebs/gameplay/GameObjectPlain" + layout, () => Wiring("GameObjectPlain", shift, typeof(BgResize1)));
        }
    }

    static GameObject Wiring(string name, int shift, System.Type resize)
    {
        var root = Obj(name + shift, null);
        // The background gets the resize component that was passed in: BgResize for the curved
        // layouts and BgResize1 for the plain ones.
        Obj("Background", root, typeof(SpriteRenderer), typeof(ChangeBg), resize);
        for (int i = 1; i <= Wires; i++)
        {
            var wire = Obj("obj" + i, root, typeof(SpriteRenderer), typeof(Collider2D), typeof(ChangeBg1), typeof(Wire));
            // The column (i + shift) % 5 gives x from -2.2 to 2.2 in steps of 1.1, and the row (i
            // * 7 + shift) % 9 gives y from -3.5 to 2.9 in steps of 0.8. For i = 1 and shift = 1,
            // that is x = 0, y = 2.9. The pair repeats every 45 wires, and shift changes which
            // wire lands in which cell.
            wire.transform.position = new Vector3(-2.2f + (i + shift) % 5 * 1.1f, -3.5f + (i * 7 + shift) % 9 * 0.8f, 0);
            var collider = wire.GetComponent<Collider2D>();
            // The hit area is 1.6 wide, more than the 1.1 column spacing, so the hit areas of
            // wires in neighbouring columns overlap.
            collider.size = new Vector2(1.6f, 0.3f);
            // Each wire gets a Hint child whose Animator starts disabled.
            Obj("Hint", wire, typeof(Animator)).GetComponent<Animator>().enabled = false;
        }
        return root;
    }
}
