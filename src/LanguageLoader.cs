/*
 * Loads the UI text for the selected language from an XML resource and stores every string in
 * PlayerPrefs, where the rest of the game reads it by key. LoadTagArray builds an ordered list of
 * keys, once per run. LoadInternationalizationLanguage2 loads the resource named after the saved
 * language_selected preference and passes its text to the localization parser, whose completion
 * event runs XmlParsingComplete. That handler writes each parsed value under the key at the same
 * position in the key list, so the list order must match the order of the parsed values. Lookups
 * go through get_translation_by_key, which reads PlayerPrefs directly and so also sees strings
 * saved in earlier sessions.
 */
using UnityEngine;
using System.Collections;

public class LanguageLoader : MonoBehaviour
{
	
	//Language to be displayed
	public static string mCurrentLanguage ="dutch";
	/// <summary>
	/// Raw XML text of the last loaded language file, kept after it is passed to the parser.
	/// </summary>
	private static string mData;
	
	//**	Language key
	public const string sound_option_key = "sound_option";
	public const string enable_sound_key = "enable_sound";
	public const string review_us_on_gplay_key = "review_us_on_gplay";
	public const string baby_key = "baby";
	public const string easy_key = "easy";
	public const string normal_key = "normal";
	public const string medium_key = "medium";
	public const string hard_key = "hard";
	public const string crazy_key = "crazy";
	public const string mad_key = "mad";
	public const string expert_key = "expert";
	public const string classic_key = "classic";
	public const string time_key = "time";
	public const string infinity = "infinity";
	public const string color = "color";
	public const string selection_key = "selection";
	public const string pick_key = "pick";
	public const string pencils_key = "pencils";
	public const string target_key = "target";
	public const string pick_top_most_pencil_key = "pick_top_most_pencil";
	public const string you_are_ready_to_go = "you_are_ready_to_go";
	public const string game_over = "game_over";
	public const string time_over = "time_over";
	public const string local_top_score = "local_top_score";
	/// <summary>
	/// Because this constant is called name, it hides the inherited Object.name inside this class,
	/// so name below means the key string.
	/// </summary>
	public const string name = "name";
	public const string current_score = "current_score";
	public const string local_best_score = "local_best_score";
	public const string global_top_scorer = "global_top_scorer";
	public const string world_master = "world_master";
	public const string achieved_score = "achieved_score";
	public const string proud_country = "proud_country"; 
	public const string submit_score = "submit_score";
	public const string player_name = "player_name";
	public const string country_name = "country_name";
	public const string cancel = "cancel";
	public const string submit = "submit";
	public const string game_pause = "game_pause";
	public const string this_mode_is = "this_mode_is";
	public const string help = "help";
	public const string classic = "classic";
	public const string classic_help = "classic_help";
	public const string time = "time";
	public const string time_help = "time_help";
	public const string infinity_help = "infinity_help";
	public const string color_help = "color_help";
	public const string tap_smiley_to_rate = "tap_smiley_to_rate";
	public const string feedback = "feedback";
	public const string remind_me_later = "remind_me_later";
	public const string do_you_want_to_exit = "do_you_want_to_exit";
	public const string enable_sound = "enable_sound";
	public const string exit_game = "exit_game";
	public const string you_need = "you_need";
	public const string three_hundred_coins = "three_hundred_coins";
	public const string level_does_not_supo_color = "level_does_not_supo_color";
	public const string you_got_your_best_score = "you_got_your_best_score";
	public const string congrats_new_level_unlocked = "congrats_new_level_unlocked";
	public const string pencils_in = "pencils_in";
	public const string seconds = "seconds";
	public const string this_mode_is_infinity = "this_mode_is_infinity";
	public const string red = "red";
	public const string green = "green";
	public const string sky_blue = "sky_blue";
	public const string pink = "pink";
	public const string purple = "purple";
	public const string yellow = "yellow";	
	public const string unable_to_connect = "unable_to_connect";
	public const string enter_player_name = "enter_player_name";
	public const string enter_player_country = "enter_player_country";
	
	public const string connection_failure = "connection_failure";
	public const string congratulations = "congratulations";
	public const string hello = "hello";
	public const string youhave = "youhave";
	public const string score_in_the_world = "score_in_the_world";
	public const string you_made_your_Country = "you_made_your_Country";
	public const string proud_since = "proud_since";
	public const string you_haves_heights = "you_haves_heights";
	public const string has_heights_score = "has_heights_score";
	public const string now_its_your_turn = "now_its_your_turn";
	public const string try_again = "try_again";
	public const string from_text = "from";
	public const string you_are_among = "you_are_among";
	public const string top_ten_scre = "top_ten_scre";
	public const string note = "note";
	/// <summary>
	/// From here the keys are mutable static fields rather than constants. LoadTagArray adds their
	/// literal names, so they keep matching stored entries only while their values are left
	/// unchanged.
	/// </summary>
	public static string score_is_invalid =  "score_is_invalid";
	public static string Encountered_error = "Encountered_error";
	public static string levelbaby = "level_baby";
	public static string levelEasiest = "level_easiest";
	public static string levelEasier = "level_easier";
	public static string levelEasy = "level_easy";
	public static string levelNormal = "level_normal";
	public static string levelMedium = "level_medium";
	public static string levelHard = "level_hard";
	public static string levelHarder = "level_harder";
	public static string levelHardest = "level_hardest";
	public static string levelCrazy = "level_crazy";
	public static string levelCrazier = "level_crazier";
	public static string levelCraziest = "level_craziest";
	public static string levelMad = "level_mad";
	public static string levelMadder = "level_madder";
	public static string levelMaddest = "level_maddest";
	public static string levelExpert = "level_expert";
	public static string levelMaster = "level_master";
	public static string resume = "resume"; 
	public static string play_video_and_get_30_coins = "play_video_and_get_30_coins";
	public static string cantplay_rvideo_try_later = "cantplay_rvideo_try_later";
	public static string failed_to_play_rewarded_video = "failed_to_play_rewarded_video";
	public static string you_have_earned_30_coins = "you_have_earned_30_coins";
	public static string video_skipped = "video_skipped";
	
	/// <summary>
	/// Ordered key list: entry i names the PlayerPrefs key for the i-th value the parser reports.
	/// It is built once and never cleared.
	/// </summary>
	private static ArrayList mTagArrayList;

	//## For available language constants 
	public const int ENGLISH = 1;
	public const int FRENCH = 2;
	public const int DUTCH = 3;
	public const int PORTUGUESE = 4;
	public const int SPANISH = 5;
	public const int POLISH = 6;
	public const int RUSSIAN = 7;
	public const int GERMAN = 8;
	public const int ROMANIAN = 9;
	public const int TURKISH = 10;
	public const int DANISH = 11;
	
	
	/// <summary>
	/// Display names for the numeric language identifiers above, in mixed capitalisation.
	/// </summary>
	public const string ENGLISH_text = "English";
	public const string FRENCH_text = "French";
	public const string DUTCH_text = "Dutch";
	public const string PORTUGUESE_text = "PORTUGUESE";
	public const string SPANISH_text = "SPANISH";
	public const string POLISH_text = "POLISH";
	public const string RUSSIAN_text = "RUSSIAN";
	public const string GERMAN_text = "GERMAN";
	public const string ROMANIAN_text = "ROMANIAN";
	public const string TURKISH_text = "TURKISH";
	public const string DANISH_text = "DANISH";

	/// <summary>
	/// Set as soon as a load starts, before the parser has reported any values.
	/// </summary>
	public static bool mIsLangLoaded = false;

	void Start()                                                      
	{
		Debug.Log("Langauge Loader   start ");
		// Survives scene loads, and builds the key list at startup so it is ready before any
		// parse.
		DontDestroyOnLoad(this.gameObject);  
		LoadTagArray();
		Debug.Log("Langauge Loader   end ");
	 }

	public static string getCountryName()
 	{
          // Returns the saved language choice; with nothing saved it is "english".
          return PlayerPrefs.GetString ("language_selected", "english");
	}

	public static void LoadInternationalizationLanguage2()
	{
		Debug.Log("Langauge LoadInternationalizationLanguage2   start ");
		// Called again so the key list exists even if Start has not run yet; it returns at once
		// when the list is already built.
		LoadTagArray();
		mIsLangLoaded = true;
		// With nothing saved the path is "xml/lang_english". If no TextAsset exists at the built
		// path, lAsset is null and reading its text below throws.
		TextAsset lAsset = Resources.Load("xml/lang_" + PlayerPrefs.GetString ("language_selected", "english")) as TextAsset;
		mCurrentLanguage = "lang_" + PlayerPrefs.GetString ("language_selected", "english");
		mData = lAsset.text;   
		// Removed first, so each parse runs XmlParsingComplete once.
		XmlParser.GetInstanceForXmlLocalization().mParsingEvent -= XmlParsingComplete;
		XmlParser.GetInstanceForXmlLocalization().mParsingEvent += XmlParsingComplete;
		// Values reach PlayerPrefs only when the parser raises mParsingEvent and
		// XmlParsingComplete runs.
		XmlParser.GetInstanceForXmlLocalization().startParsingFromData(mData);
	
		Debug.Log("Langauge LoadInternationalizationLanguage2   end ");
	}
	public static void LoadTagArray()
	{
		Debug.Log("Langauge LoadTagArray   start ");
		// The guard builds the list only once per run, so a second call keeps the existing order.
		if(mTagArrayList != null) {
			return;
		}
		
		mTagArrayList = new ArrayList();
		// The "xml" entry holds index 0 and shifts every later key one slot, so the first value
		// the parser reports is stored under the key "xml".
		mTagArrayList.Add("xml");
		mTagArrayList.Add(sound_option_key);
		mTagArrayList.Add(enable_sound_key);
		mTagArrayList.Add(review_us_on_gplay_key);
		mTagArrayList.Add(baby_key);
		mTagArrayList.Add(easy_key);
		mTagArrayList.Add(normal_key);
		mTagArrayList.Add(medium_key);
		mTagArrayList.Add(hard_key);
		mTagArrayList.Add(crazy_key);
		mTagArrayList.Add(mad_key);
		mTagArrayList.Add(expert_key);
		mTagArrayList.Add(classic_key);
		mTagArrayList.Add(time_key);
		mTagArrayList.Add(infinity);
		mTagArrayList.Add(color);
		mTagArrayList.Add(selection_key);
		mTagArrayList.Add( target_key);
		mTagArrayList.Add(pick_key);
		mTagArrayList.Add(pencils_key);
		mTagArrayList.Add(pick_top_most_pencil_key);
		mTagArrayList.Add(you_are_ready_to_go);
		mTagArrayList.Add(game_over);
		mTagArrayList.Add(local_top_score);
		mTagArrayList.Add(name);
		mTagArrayList.Add(current_score);
		mTagArrayList.Add(local_best_score);
		mTagArrayList.Add(global_top_scorer);
		mTagArrayList.Add(world_master);
		mTagArrayList.Add(achieved_score);
		mTagArrayList.Add(proud_country);
		mTagArrayList.Add(submit_score);
		mTagArrayList.Add(player_name);
		mTagArrayList.Add(country_name);
		mTagArrayList.Add(cancel);
		mTagArrayList.Add(submit);
		mTagArrayList.Add(game_pause);
		mTagArrayList.Add(this_mode_is);
		mTagArrayList.Add(help);
		// Some keys appear more than once, such as classic_key here and sound_option_key below.
		// The value at the later index is written last, so it is the one PlayerPrefs keeps.
		mTagArrayList.Add(classic_key);
		mTagArrayList.Add(classic_help);
		mTagArrayList.Add(time_key);
		mTagArrayList.Add(time_help);
		mTagArrayList.Add(infinity);
		mTagArrayList.Add(infinity_help);
		mTagArrayList.Add(color);
		mTagArrayList.Add(color_help);
		mTagArrayList.Add(tap_smiley_to_rate);
		mTagArrayList.Add(feedback);
		mTagArrayList.Add(remind_me_later);
		mTagArrayList.Add(exit_game);
		mTagArrayList.Add(do_you_want_to_exit);
		mTagArrayList.Add(enable_sound);
		mTagArrayList.Add(sound_option_key);
		
		mTagArrayList.Add(you_need);
		mTagArrayList.Add(three_hundred_coins);
		mTagArrayList.Add(level_does_not_supo_color);
		mTagArrayList.Add(you_got_your_best_score);
		mTagArrayList.Add(congrats_new_level_unlocked);
		mTagArrayList.Add(pencils_in);
		mTagArrayList.Add(seconds);
		mTagArrayList.Add(this_mode_is_infinity);
		mTagArrayList.Add(red);
		mTagArrayList.Add(green);
		mTagArrayList.Add(sky_blue);
		mTagArrayList.Add(pink);
		mTagArrayList.Add(purple);
		mTagArrayList.Add(yellow);
		mTagArrayList.Add(time_over);
		
		mTagArrayList.Add(unable_to_connect);
		mTagArrayList.Add(enter_player_name);
		mTagArrayList.Add(enter_player_country);
		mTagArrayList.Add(connection_failure);
		mTagArrayList.Add(congratulations);
		mTagArrayList.Add(hello);
		mTagArrayList.Add(youhave);

		mTagArrayList.Add(score_in_the_world); 
		mTagArrayList.Add(you_made_your_Country); 
 		mTagArrayList.Add(proud_since); 
		mTagArrayList.Add(you_haves_heights); 
		mTagArrayList.Add(you_haves_heights); 
		mTagArrayList.Add(has_heights_score);
		mTagArrayList.Add(now_its_your_turn); 
		mTagArrayList.Add(try_again); 
		mTagArrayList.Add(from_text); 
		mTagArrayList.Add(has_heights_score);
		mTagArrayList.Add(you_are_among); 
		mTagArrayList.Add(top_ten_scre); 
 		mTagArrayList.Add(note);


		// These literals equal the initial values of the static fields declared for them, so
		// lookups through those fields reach the same entries.
		mTagArrayList.Add("score_is_invalid");
		mTagArrayList.Add("Encountered_error");
		mTagArrayList.Add("level_baby");
		mTagArrayList.Add("level_easiest");
		mTagArrayList.Add("level_easier");
		mTagArrayList.Add("level_easy");
		mTagArrayList.Add("level_normal");
		mTagArrayList.Add("level_medium");
		mTagArrayList.Add("level_hard");
		mTagArrayList.Add("level_harder");
		mTagArrayList.Add("level_hardest");
		// Storage is positional, so this order, with level_crazier before level_crazy, must follow
		// the order of values in the language data.
		mTagArrayList.Add("level_crazier");
		mTagArrayList.Add("level_crazy");
		mTagArrayList.Add("level_craziest");
		mTagArrayList.Add("level_mad");
		mTagArrayList.Add("level_madder");
		mTagArrayList.Add("level_maddest");
		mTagArrayList.Add("level_expert");
		mTagArrayList.Add("level_master");
		mTagArrayList.Add("resume");

		mTagArrayList.Add(play_video_and_get_30_coins);
		mTagArrayList.Add(cantplay_rvideo_try_later);
		mTagArrayList.Add(failed_to_play_rewarded_video);
		mTagArrayList.Add(you_have_earned_30_coins);
		mTagArrayList.Add(video_skipped);
		Debug.Log("Langauge LoadTagArray   end ");
	}
	
	/// <summary>
	/// Handler for the parser's completion event; it receives parallel lists of tag names and
	/// values.
	/// </summary>
	public static void XmlParsingComplete(ArrayList aTagArray, ArrayList aValueArray)
	{
		Debug.Log("Langauge XmlParsingComplete   start ");
		// The loop bound comes from the parser's tag list, while the key comes from mTagArrayList
		// at the same index; the parser's own tag names are only logged. Example: when ai is 3,
		// the fourth value is saved under review_us_on_gplay.
		for(int ai = 0; ai < aTagArray.Count; ai++)
		{
			// PlayerPrefs keeps these strings across runs until a later parse overwrites them.
			// When fewer values arrive than there are keys, the remaining keys keep their earlier
			// values.
			PlayerPrefs.SetString(mTagArrayList[ai].ToString(),aValueArray[ai].ToString());
			Debug.Log("Index = " + ai + " " +aTagArray[ai] + " " + aValueArray[ai]);
		}
		Debug.Log("Langauge XmlParsingComplete   end ");
	}
	
	public string get_translation(string aKey)
	{
		// Instance twin of get_translation_by_key, with the same fallback.
		return PlayerPrefs.GetString(aKey,"0000");
	}
	public static string get_translation_by_key(string aKey)
	{
		// Returns "0000" for a key that was never stored, for example before any language has been
		// parsed.
		return PlayerPrefs.GetString(aKey,"0000");
	}

	void Update()
	{
	}
}
