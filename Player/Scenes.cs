// The start: the scene table the engine builds, with the objects, names, tags and components that the game's scripts look up.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Program.Main calls this before Engine.Start, so every scene and all eight gameplay prefabs
    /// are registered before the first frame runs.
    /// </summary>
    public static void Register()
    {
        Engine.Reset();
        Engine.RegisterScene("Splash", Splash);
        Engine.RegisterScene("Menu", Menu, "MainMenu");
        Engine.RegisterScene("GameOption", GameOption);
        Engine.RegisterScene("GamePlay", GamePlay);
        Engine.RegisterScene("GlobalScoreScene", GlobalScoreScene);
        // The Authentication scene is a single object built inline.
        Engine.RegisterScene("Authentication", () => Obj("Authentication", null, typeof(Elnonor_Authentication)));
        RegisterPrefabs();
    }

    static void Splash()
    {
        var splash = Obj("Splash", null, typeof(Splash), typeof(LoadingScriptOnAdd), typeof(InitializeAddHandler), typeof(Loading), typeof(LoadingScreen));
        var background = Resources.Load<Texture2D>("splash/Splash");
        // The same splash texture goes into the private _TextureBg fields of both loading
        // components.
        Set(splash.GetComponent<LoadingScriptOnAdd>(), "_TextureBg", background);
        Set(splash.GetComponent<LoadingScreen>(), "_TextureBg", background);
        var ads = Obj("ElnonorPopupAds", null, typeof(TextureLoader), typeof(LanguageLoader));
        ads.tag = "ElnonorPopupAdsTag";
        Obj("Advertisement", ads, typeof(Image));
        // Two audio players, each tagged with its own name and given 12 clips, for example
        // AudioPlayer1_1 to AudioPlayer1_12 for the second.
        foreach (var name in new[] { "AudioPlayer", "AudioPlayer1" })
        {
            var player = Obj(name, null, typeof(AudioSource), typeof(AudioPlayer));
            player.tag = name;
            Set(player.GetComponent<AudioPlayer>(), "_Sound", Clips(name + "_", 12));
        }
        var layer = Obj("LayerSound", null, typeof(AudioSource), typeof(LayerSound));
        layer.tag = "LayerSound";
        // Four layer clips, layer_1 to layer_4.
        Set(layer.GetComponent<LayerSound>(), "_Sound", Clips("layer_", 4));
        Obj("BannerLoad", null, typeof(BannerLoad));
    }

    static void Menu()
    {
        var menu = Obj("MainMenu", null, typeof(MainMenuHandler), typeof(RateUsDropDown), typeof(AudioSource), typeof(menuSound));
        // The menu's only clip, menu_1, is set on the AudioSource, and the same instance is passed
        // to menuSound's _Sound.
        menu.GetComponent<AudioSource>().clip = Clips("menu_", 1)[0];
        Set(menu.GetComponent<menuSound>(), "_Sound", menu.GetComponent<AudioSource>().clip);
        var canvas = Obj("MainCanvas", null);
        canvas.tag = "MainCanvasTag";
        foreach (var name in new[] { "ButtonPlay", "ButtonShare", "ButtonAbout", "ButtonHelp", "ButtonFacebook", "ButtonScore", "ButtonStore" })
        {
            var button = Obj(name, canvas, typeof(Image), typeof(Button), typeof(MainMenuOnCanvas), typeof(Animator));
            // Each menu button's animator gets its completion event but starts disabled.
            Animate(button, "AnimationCompleted", "0").enabled = false;
        }
        Obj("SoundButton", canvas, typeof(Image), typeof(Button)).tag = "SoundButtonOnOff";
        Obj("LanguageSelector", canvas, typeof(Image), typeof(Button), typeof(setCountryFlag));
        var buy = Obj("buy_button", canvas, typeof(Button), typeof(HandleBuyButton), typeof(Animator));
        Animate(buy, "changeSprite", "0");
        Obj("Image", buy, typeof(Image));
        Obj("AboutCanvas", null).tag = "MainCanvasAbout";
        var help = Obj("HelpCanvas", null, typeof(HelpCanvasHandler));
        help.tag = "MainCanvasHelp";
        // A count of 2 gives a Text on the mode object plus one child Text, for example
        // classicMode and classicMode1.
        foreach (var mode in new[] { "classicMode", "timeMode", "infinityMode", "colorMode" }) Texts(mode, help, 2);
        var languages = Obj("LanguageSelectDialog", null, typeof(LanguageSelectionDlg));
        var content = Obj("LanguagePanelContent", languages);
        foreach (var language in new[] { "English", "French", "Dutch", "Portuguese", "Spanish", "Polish", "Russian", "German", "Romanian", "Turkish", "Danish" })
            Obj(language, Obj("Button" + language, content, typeof(Image), typeof(Button)), typeof(Text)).GetComponent<Text>().text = language;
        RateUsDialog();
        var sound = Obj("SoundPopupCanvas", null, typeof(LoadSoundUiData));
        Texts("SoundPopuTitleText", sound, 1);
        Texts("soundAlertText", sound, 1);
        Obj("PromoImage", sound, typeof(Image), typeof(SetTextureOnAds)).tag = "GameStartAdsTag";
        Obj("SoundPopup", sound, typeof(SoundPopup));
        var exit = Obj("ExitPopupCanvas", null, typeof(HandleExitAds), typeof(LoadExitUiData));
        Texts("GamePauseTitle", exit, 1);
        Texts("exitPopupTextItem", exit, 1);
        // There are two objects named PromoImage, one under the sound popup and one under the exit
        // popup; their tags GameStartAdsTag and ExitGameAdsTag tell them apart.
        Obj("PromoImage", exit, typeof(Image), typeof(Button)).tag = "ExitGameAdsTag";
        Obj("ExitPromo", exit, typeof(ExitPromo));
    }

    static void RateUsDialog()
    {
        var rate = Obj("RateUsDialogCanvas", null, typeof(RateUsHandler));
        foreach (var name in new[] { "RemindMeLater", "FeedbackButton", "FeedbackButtonText", "rate_us_tap_smiley_text", "rate_us_tap_smiley_text_1" }) Texts(name, rate, 1);
    }

    /// <summary>
    /// Makes a named object, parents it when parent is not null, and adds the components in the
    /// order given. Obj sets no tag, so callers tag objects afterwards.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        foreach (var type in components) go.AddComponent(type);
        return go;
    }

    /// <summary>An object holding a Text on itself, then count - 1 child Texts.</summary>
    static GameObject Texts(string name, GameObject parent, int count)
    {
        var go = Obj(name, parent, typeof(Text));
        for (int i = 1; i < count; i++) Obj(name + i, go, typeof(Text));
        return go;
    }

    /// <summary>
    /// Configures the Animator already on go, so each caller must add one through Obj first. The
    /// animator is returned so callers can disable it or set more fields.
    /// </summary>
    static Animator Animate(GameObject go, string eventName, string eventArg)
    {
        var animator = go.GetComponent<Animator>();
        animator.eventName = eventName;
        animator.eventArg = eventArg;
        return animator;
    }

    /// <summary>
    /// Writes a field by its exact name through reflection, whether it is public or private.
    /// GetField gives null for a wrong name, which makes SetValue throw. Private fields declared on
    /// a base class are not found through GetType.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Makes count clips named name1 up to namecount; for example, Clips("game_", 8) gives game_1
    /// to game_8, and a count of 0 gives an empty array.
    /// </summary>
    static AudioClip[] Clips(string name, int count)
    {
        return Enumerable.Range(1, count).Select(i => new AudioClip { name = name + i }).ToArray();
    }
}
