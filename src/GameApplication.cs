/*
 * Boots the game: Awake stores this component as the shared instance, wires language, sound, ad
 * and remote-parameter callbacks into the base application and managers, then shows the splash
 * node before loading StartupScene. Each focus change clears local notifications, and three
 * notifications built from message templates are added only when focus is lost. Instance creates
 * the component on demand when none exists.
 */
using System;
using UnityEngine;

public class GameApplication : YHApplicationImp
{
	public GameApplication()
	{
	}

	public static GameApplication Instance
	{
		get
		{
			// AddComponent runs Awake, which stores the new component in _instance for later
			// calls.
			return GameApplication._instance ?? new GameObject().AddComponent<GameApplication>();
		}
	}

	protected override void Awake()
	{
		GameApplication._instance = this;
		base.Awake();
		ConfigManager.onLanguageConvert += delegate(string language)
		{
			// The argument is overwritten, so the result is always the lowercased system language;
			// for example, English gives "english".
			language = Application.systemLanguage.ToString().ToLower();
			if (language == "chinesesimplified")
			{
				language = "chinese";
			}
			return language;
		};
		Application.targetFrameRate = 60;
		SampleSound2D.OnKey2Audio = new SampleSound2D.EventKey2AudioInfo(Sound2DKey2AudioProxy.OnKey2Audio);
		SampleSound2D.OnKey2AudioNoParam = new SampleSound2D.EventKey2AudioInfoNoParam(Sound2DKey2AudioProxy.OnKey2AudioNoParam);
		this.Login();
		Input.multiTouchEnabled = false;
		base.RegisterLocalNotification();
		ItemManager.Instance.Initialize();
		base.onADWasClicked += new Action(delegate()
		{
			GameManager.getInstance().OnADWasClicked();
		});
		base.onGetRemoteParamsCompleted += new Action(delegate()
		{
			GameManager.getInstance().RefreshRemoteParams();
		});
		ABTestManager.SetWithWeights(new int[]
		{
			5,
			1,
			1,
			1,
			1
		});
		GameManager.getInstance().Track("melravan_game_init");
		// An empty StartupScene skips both the splash and the scene load.
		if (StartupScene != string.Empty)
		{
			GameObject.Find("SplashNode").GetComponent<SplashNode>().Show(delegate
			{
				LoadingScene.GotoScene(StartupScene, "LoadingScene");
			});
		}
	}

	private void OnApplicationFocus(bool isFocus)
	{
		base.ClearAllLocalNotifications();
		if (!isFocus)
		{
			base.AddCommonLocalNotifications(MessageTemplate.Tem("notify:nextday").text.text,
				MessageTemplate.Tem("notify:thirdday").text.text, MessageTemplate.Tem("notify:fourthday").text.text);
		}
	}

	public static string StartupScene = "GameScene";

	private static GameApplication _instance;
}
