using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public partial class GameScene : SceneBase
{
	public void ShowTutorialBoard(string t)
	{
       
        if (TutorialHelper.GetLRState() == false && t == "LR")
        {
            SampleSound2D.PlayEffect("1003");
            ccTutorial1Label_Text.text = StringTemplate.Tem("@9007").text;
            
            ccTutorial1Transform.DOKill();
            ccTutorial1Transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
        }
        else if (TutorialHelper.GetTState() == false && t == "T")
        {
            SampleSound2D.PlayEffect("1003");
            ccTutorial1Label_Text.text = StringTemplate.Tem("@9008").text;
            ccTutorial1Transform.DOKill();
            ccTutorial1Transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
        }
        else if (TutorialHelper.GetTrapState() == false && t == "Trap")
        {
            SampleSound2D.PlayEffect("1003");
            ccTutorial1Label_Text.text = StringTemplate.Tem("@9009").text;
            ccTutorial1Transform.DOKill();
            ccTutorial1Transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
        }
    }

	void ShowBonusTip()
	{
		if(LevelInfoHelper.IsBonus(mLevelInfoCur))
		{
			ccTutorial1.SetActive(true);
			ccTutorial1Transform.localScale = Vector3.zero;
			ccTutorial1Label_Text.text = StringTemplate.Tem("@9010").text;
			ccTutorial1Transform.DOKill();
			ccTutorial1Transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
			ccTutorial1Transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack).SetDelay(5f);
		}
	}

	public void ShowCombKill(int comb)
	{
		List<CombKillTemplate> list = CombKillTemplate.Lis();
		CombKillTemplate template = list[Mathf.Clamp (comb - 1, 0, list.Count - 1)];

        SampleSound2D.PlayEffect(template.soundKey);

		cccombKill_Image.color = Color.white;
		cccombKill_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, template.icon);
		cccombKill_Image.SetNativeSize();

		cccombKill_RectTransform.DOKill();
		cccombKill_RectTransform.anchoredPosition = new Vector2(100f, cccombKill_RectTransform.anchoredPosition.y);
		cccombKill_RectTransform.DOAnchorPosX(-30f, 0.6f).SetEase(Ease.OutBounce).SetUpdate(true);

		cccombKillCount_Image.color = Color.white;
		cccombKillCount_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, template.numbericon);
		cccombKillCount_Image.SetNativeSize();

		cccombKillCountTransform.localScale = new Vector3(3f, 0f, 1f);
		cccombKillCountTransform.DOKill();
		cccombKillCountTransform.DOScale(1f, 0.6f).SetEase(Ease.OutBounce).SetUpdate(true);

		cccombKill_Image.DOKill();
		cccombKillCount_Image.DOKill();
		cccombKill_Image.DOFade(0f, 0.15f).SetEase(Ease.Linear).SetUpdate(true).SetDelay(3f);
		cccombKillCount_Image.DOFade(0f, 0.15f).SetEase(Ease.Linear).SetUpdate(true).SetDelay(3f);
	}

	void RefreshCheatingSelectLevel()
	{
		ccCheatingSelectLevel.SetActive(GameManager.getInstance().IsCheatingSelectLevel);
		if(GameManager.getInstance().IsCheatingSelectLevel)
		{
			ccCSL_Next1_CustomButton.onClick = OnCSLNext1BtnClicked;
			ccCSL_Next10_CustomButton.onClick = OnCSLNext10BtnClicked;
			ccCSL_Pre1_CustomButton.onClick = OnCSLPre1BtnClicked;
			ccCSL_Pre10_CustomButton.onClick = OnCSLPre10BtnClicked;
		}
	}

	void OnCSLNext1BtnClicked()
	{
		CheatingLevel(1);
	}

	void OnCSLNext10BtnClicked()
	{
		CheatingLevel(10);
	}

	void OnCSLPre1BtnClicked()
	{
		CheatingLevel(-1);
	}

	void OnCSLPre10BtnClicked()
	{
		CheatingLevel(-10);
	}

	void CheatingLevel(int num)
	{
		GameManager.getInstance().CurrentLevel += num;
		if(GameManager.getInstance().CurrentLevel < 1)
		{
			GameManager.getInstance().CurrentLevel = 1;
		}
		GameManager.getInstance().ResetGameData(true);

		LoadingScene.GotoScene("GameScene", "LoadingScene");
		int levelIndex = PlayerPrefs.GetInt("LevelIndex", GameManager.getInstance().CurrentLevel);
	}

    void LevelStartEvent()
    {
        GameTimeManager.getInstance().StartTimer();

		string playerWeaponLevel = string.Format("{0}_{1}_{2}", mUpgradeLayer.WeaponLevelFR, mUpgradeLayer.WeaponLevelLR, mUpgradeLayer.WeaponLevelT);
		bool isBonus = LevelInfoHelper.IsBonus(mLevelInfoCur);
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		parameters["scenetype"]				= isBonus? "bonus":"normal";
		parameters["sceneresult"]			= 0;
		parameters["playerCar"]				= mHost.mCarTemplate.key;
		parameters["playerWeapon"]			= CarStuffsHelper.GetUsedAll();
		parameters["playerWeaponLevel"]		= playerWeaponLevel;
		parameters["gameDuration"]			= 0;
		parameters["continueTimes"]			= 0;
		parameters["levelKillAI"]			= 0;
		parameters["failtype"]				= "None";
		parameters["levelProcess"]			= 0;
		GameManager.getInstance().Track("melravan_game_scenemap", parameters);
	}

	void LevelEndEvent()
	{
		string playerWeaponLevel = string.Format("{0}_{1}_{2}", mUpgradeLayer.WeaponLevelFR, mUpgradeLayer.WeaponLevelLR, mUpgradeLayer.WeaponLevelT);
		bool isBonus = LevelInfoHelper.IsBonus(mLevelInfoCur);
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["scenetype"]				= isBonus? "bonus":"normal";
		parameters["sceneresult"]			= 1;
		parameters["playerCar"]				= mHost.mCarTemplate.key;
		parameters["playerWeapon"]			= CarStuffsHelper.GetUsedAll();
		parameters["playerWeaponLevel"]		= playerWeaponLevel;
		parameters["gameDuration"]			= GameTimeManager.getInstance().GetLevelTime();
		parameters["continueTimes"]			= GameManager.getInstance().mRebornCount;
		parameters["levelKillAI"]			= GameManager.getInstance().KillAICountTotal;
		parameters["failtype"]				= "None";
		parameters["levelProcess"]			= 1;
		GameManager.getInstance().Track("melravan_game_scenemap", parameters);

		GameTimeManager.getInstance().EndTimer();
	}

	void LevelFailEvent(string dieType)
	{
		string playerWeaponLevel = string.Format("{0}_{1}_{2}", mUpgradeLayer.WeaponLevelFR, mUpgradeLayer.WeaponLevelLR, mUpgradeLayer.WeaponLevelT);
		bool isBonus = LevelInfoHelper.IsBonus(mLevelInfoCur);
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["scenetype"]				= isBonus? "bonus":"normal";
		parameters["sceneresult"]			= 2;
		parameters["playerCar"]				= mHost.mCarTemplate.key;
		parameters["playerWeapon"]			= CarStuffsHelper.GetUsedAll();
		parameters["playerWeaponLevel"]		= playerWeaponLevel;
		parameters["gameDuration"]			= 0;
		parameters["continueTimes"]			= 0;
		parameters["levelKillAI"]			= 0;
		parameters["failtype"]				= dieType;
		parameters["levelProcess"]			= ccMapRoot_GameWorldMap.gameProgress;
		GameManager.getInstance().Track("melravan_game_scenemap", parameters);
	}
		
	void ShowMoreGame()
	{
		if (GameManager.getInstance().CurrentLevel > 0)

			MoreGameManager.Instance.ShowWithSite("Moregame_home", "UI/Prefabs/MoreGame", ccMoreGameNodeTransform);
	}

	void ShowATTGiftpack() {
		GameManager.getInstance().attGiftpackDisplayTimes++;

		GameManager.getInstance().dailyAirdropATTGiftpackShowed = true;

		HideUIs();
		var cip = ContentInfoBox.Create(GameManager.getInstance().attGiftpackRewardCount,
			StringTemplate.Tem("@30001").text,
			StringTemplate.Tem("@30002").text,
			StringTemplate.Tem("@30003").text,
			() => {
				GameApplication.Instance.GotoAppSettings();
            }, () => {
				ShowUIs();
			}
		);
		cip.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
	}

	void ShowAirdropGiftpack() {
		HideUIs();
		var dal = DiamondAdsLayer.Create(2, ccUIRootTransform, ()=>{
			RefreshCurrencyCount();
			ShowUIs();
        });
        dal.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
	}

	void OnClickAirdropGiftBox() {
		if (GameManager.getInstance().attGiftpackEnable &&
			GameManager.getInstance().attGiftpackDisplayTimes <= GameManager.getInstance().attGiftpackMaxDisplayTimes &&
			!GameApplication.Instance.appTrackingTransparencyEnable &&
			!GameManager.getInstance().attGiftpackRewardsGetted &&
			!GameManager.getInstance().dailyAirdropATTGiftpackShowed) {
			ShowATTGiftpack();
		}
		else {
			ShowAirdropGiftpack();
		}
	}

	void Update()
	{
		if(ShowSkillTarget)
		{
            mHost.TopWeaponHelper.SetHintTargets(true);
		}

		RefreshGameProgress();
    }

}
