using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class GameScene : SceneBase
{
    void OnSkillBtnClicked()
    {
        if (mHost)
        {
            if (mHost.TopWeaponHelper.HintType == 0 && !ccMapRoot_GameWorldMap.GetNearestCarAI())
            {
                Tips.Show(StringTemplate.Tem("@3009").text);
                return;
            }

            SkillIsEffect = true;
            SkillCanUse = false;
            GameManager.getInstance().StopEffects(mSkillEffectIdle);
            GameManager.getInstance().StopEffects(mSkillEffectReady);
            ccBtnImage1_Image.DOColor(Color.white, 0.2f).SetDelay(0);
            ccBtnImage2_Image.DOColor(new Color(1, 1, 1, 0), 0.2f).SetDelay(0);
            ccBtnImage1Transform.DOLocalRotate(new Vector3(0, 0, 360), 1.25f, RotateMode.FastBeyond360).SetEase(Ease.OutBack).SetDelay(0);
            ccSkillBtnProgressTransform.DOLocalRotate(new Vector3(0, 0, 360), 1.25f, RotateMode.FastBeyond360).SetEase(Ease.OutBack).SetDelay(0);

            float FireRatio = 0f;
            float time = 0f;
            mHost.ActivityWeaponAttack(ref FireRatio, ref time);

            ccSkillBtnProgress.SetActive(true);
            ccSkillBtnProgress_Image.fillClockwise = false;

            DOTween.Sequence().SetId("SkillProgress").AppendInterval(1.25f).Append(ccSkillBtnProgress_Image.DOFillAmount(0, time).SetEase(Ease.Linear)).AppendCallback(() => 
            {
                ccSkillBtnProgress_Image.fillClockwise = true;
                StartProgressSkillBtn();
                ShowSkillTarget = false;
                SkillIsEffect = false;
                mHost.TopWeaponHelper.SetHintTargets(false);
            });
        }
    }

    void OnSkillBtnTouchBegin()
    {
        if (mHost.TopWeaponHelper && SkillCanUse)
        {
            IsDragSkillBtn = false;
            DOTween.Kill(ccSkillBtnTransform, false);
            ccSkillBtnTransform.DOScale(Vector3.one * 1.05f, 0.1f).SetEase(Ease.Linear);
        }
    }

    void OnSkillBtnDrag()
    {
        if (mHost.TopWeaponHelper && SkillCanUse)
        {
            IsDragSkillBtn = true;
            DOTween.Kill(ccSkillBtnTransform, false);
            ccSkillBtnTransform.DOScale(Vector3.one, 0.1f).SetEase(Ease.Linear);
        }
    }

    void OnSkillBtnTouchEnd()
    {
        if (mHost.TopWeaponHelper && SkillCanUse)
        {
            DOTween.Kill(ccSkillBtnTransform, false);
            ccSkillBtnTransform.DOScale(Vector3.one, 0.1f).SetEase(Ease.Linear);
            if (!IsDragSkillBtn)
            {
                OnSkillBtnClicked();
            }
        }
    }

    public void ClearSkillCD()
    {
        if (mHost.TopWeaponHelper && !SkillIsEffect)
        {
            ccSkillBtnProgress_Image.DOKill(false);
            DOTween.Kill("SkillProgress", false);
            ChargeFullSkillBtn();
        }
    }

    public void AddHealth()
    {
        mHost.AddHealth(0.3f);
        DoHPHeartAction();
    }

    public void SetTrialWeapon(StoreTemplate t)
    {
        GameManager.getInstance().TrialUse = true;
        GameManager.getInstance().TrialTemplate = t;
    }

    void CheckTrialWeapon()
    {
        if (mLevelInfoCur.LevelType == "1" && WeaponTrialHelper.GetCanPop())
        {
            mTrialWeaponTemplate = WeaponTrialHelper.GetWepaon();
            if (mTrialWeaponTemplate != null)
            {
                HideUIs();
                WeaponTrialHelper.SetLastPopLevelIndex();
                TrialLayer DieLayerObj = TrialLayer.Create(
                    ccTopLayerTransform,
                    mTrialWeaponTemplate,
                    1,
                    new Action(() =>
                    {
                        IsUseTrialWeapon = true;
                        CarStuffsHelper.SetTrial(mTrialWeaponTemplate.Slot, mTrialWeaponTemplate.Index);
                        if (mUpgradeLayer)
                        {
                            mUpgradeLayer.UpdatePanel();
                        }
                        mHost.RefreshWeapon(mTrialWeaponTemplate.Slot, mTrialWeaponTemplate.Index);
                        if (mTrialWeaponTemplate.Slot == 2)
                        {
                            RefreshSkillBtn();
                        }
                        InitHP();
                        RefreshCarSceneBtn();
                        ShowUIs();
                    }),
                    new Action(() =>
                    {
                    }),
                    new Action(() =>
                    {
                        ShowUIs();
                    }));
                DieLayerObj.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
            }
        }
    }

    void HideUIs()
    {
        if (mAirdropGiftbox)
        {
            mAirdropGiftbox.Hide();
        }
        ccStaticLayer.SetActive(false);
        ccHomeLayer.SetActive(false);
    }

    void ShowUIs()
    {
        if (mAirdropGiftbox)
        {
            mAirdropGiftbox.Show();
        }
        ccStaticLayer.SetActive(true);
        ccStaticLayer_CanvasGroup.alpha = 0;
        ccStaticLayer_CanvasGroup.DOFade(1, 0.5f);
        ccHomeLayer.SetActive(true);
        ccHomeLayer_CanvasGroup.alpha = 0;
        ccHomeLayer_CanvasGroup.DOFade(1, 0.5f);
    }

    void PlayingGame()
    {
        if (!mIsPlayingGame)
        {
            mIsPlayingGame = true;
            SampleSound2D.PlayBackground("1001_b", 1.0f, 1.0f);
            if (mAirdropGiftbox)
            {
                Destroy(mAirdropGiftbox.gameObject);
            }
            InitHP();
            SetCameraFarView();
            ccHomeLayer_CanvasGroup.DOFade(0, 0.3f).OnComplete(() => { ccHomeLayer.SetActive(false); });
            ccTopLayer_CanvasGroup.DOFade(0, 0.3f);
            ccGameLayer.SetActive(true);
            ccGameLayer_CanvasGroup.DOFade(1, 0.3f).SetDelay(0.15f);
            ccdrag2Play_CanvasGroup.DOFade(0, 0.3f);
            ccHomeSettingBtn_RectTransform.DOAnchorPosX(-130, 0.25f).SetUpdate(true).SetEase(Ease.Linear);
            ccGameSettingBtn_RectTransform.DOAnchorPosX(0, 0.25f).SetUpdate(true).SetEase(Ease.Linear).SetDelay(0.25f);
            ccMapRoot_GameWorldMap.Play();
            ShowTutorialBoard("LR");
            StartProgressSkillBtn();
            LevelStartEvent();
            ShowBonusTip();
            mHost.StopIdleAction();
            if (mLevelInfoCur.UrgentTask != null)
            {
                mUrgentTaskPanel = UrgentTaskPanel.Create(mLevelInfoCur.UrgentTask);
            }
        }
        else if (mIsStandForReborn)
        {
            mIsStandForReborn = false;
            ccMapRoot_GameWorldMap.StartByReborn();
            ccdrag2Play_CanvasGroup.DOFade(0, 0.3f);
            mHost.StartAccelerate(2f, 1f);
            mHost.StopIdleAction();
        }
    }

    void DoGameFinishUIAction()
    {
        ccGameSettingBtn_CanvasGroup.DOFade(0, 0.5f);
        ccGameLayer_CanvasGroup.DOFade(0, 0.5f).OnComplete(() =>
        {
            SampleSound2D.PlayEffect("1004");
            SampleSound2D.PlayEffect("1005");
            GameObject tKongfetti2 = YHUtils.Instantiate("Effect/ITO/victory", ccMainCameraTransform);
        });
    }

    void RefreshGameProgress()
    {
        if (mIsPlayingGame && ccMapRoot_GameWorldMap)
        {
            ccGameProgress_RectTransform.sizeDelta = new Vector2(336 * ccMapRoot_GameWorldMap.gameProgress, 30);
        }
    }

    void OnGameCompleted()
    {
        GameManager.getInstance().GameFinish(1.25f);
        SetCameraNearView();
        ccMapRoot_GameWorldMap.Stop();
    }

    public void GameFinish(float delay)
    {
        StopProgressSkillBtn();
        LevelEndEvent();
        DoGameFinishUIAction();
        CarStuffsHelper.ClearTrial();
        CarIndexHelper.ClearTrial();
        TakeUrgentTaskRewards();
        Sequence sequence = DOTween.Sequence().AppendInterval(delay);
        sequence.AppendCallback(() =>
        {
            int gainDiamondCount = GameManager.getInstance().GainDiamondCount;
            if (gainDiamondCount <= 0)
            {
                if (LevelInfoHelper.IsBonus(mLevelInfoCur))
                {
                    gainDiamondCount = 10;
                }
            }
            FinishLayer DieLayerObj = FinishLayer.Create(ccPopLayerTransform, mLevelInfoPre, mLevelInfoCur, gainDiamondCount,
                new Action(NextLevel), 
                new Action(() =>
                {
                    if (mTrialWeaponTemplate != null && IsUseTrialWeapon)
                    {
                        IsUseTrialWeapon = false;
                        TrialLayer RestLayerObj = TrialLayer.Create(
                            ccTopLayerTransform,
                            mTrialWeaponTemplate,
                            2,
                            new Action(() =>
                            {
                            }),
                            new Action(() =>
                            {
                                GameManager.getInstance().NextLevel();
                                GameManager.getInstance().ResetGameData(true);
                                OnCarSceneBtnClicked();
                            }),
                            new Action(() =>
                            {
                                ShowInterstitial(GameManager.eAdsTag.inter_end, new Action(() =>
                                {
                                    NextLevel();
                                }));
                            }));
                        RestLayerObj.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
                    }
                    else
                    {
                        ShowInterstitial(GameManager.eAdsTag.inter_end, new Action(() =>
                        {
                            NextLevel();
                        }));
                    }
                }));
            DieLayerObj.doPanelClickedAction(PopupPanel.ShowAction.eNormalFade);
            ccTopLayer_CanvasGroup.DOFade(1, 0.3f);
        });
    }

    void NextLevel()
    {
        GameManager.getInstance().NextLevel();
        GameManager.getInstance().ResetGameData(true);
        LoadingScene.GotoScene("GameScene", "LoadingScene");
    }

    public void ExcuteUrgentTask(UrgentTaskType type)
    {
        if (mUrgentTaskPanel)
        {
            mUrgentTaskPanel.Excute(type);
        }
    }
    public void TakeUrgentTaskRewards()
    {
        if (mUrgentTaskPanel)
        {
            mUrgentTaskPanel.TakeRewards();
        }
    }

    void ShowInterstitial(GameManager.eAdsTag adsTag, Action callback)
    {
        string defaultName = GameManager.getInstance().GetInterstitialAdsDefault();
        string ABName = GameManager.getInstance().GetInterstitialAdsNameWithABT();
        bool canShow = GameManager.getInstance().GetCanInterstitialAds(adsTag, ABName, defaultName);
        if (!canShow)
        {
            callback.Invoke();
            return;
        }

        GameManager.getInstance().TrackAdShow(adsTag);
        if (GameApplication.Instance.IsInterstitialAdAvailable())
        {
            GameManager.getInstance().SendInterstitialAdsSuccess(adsTag);
            GameApplication.Instance.ShowInterstitialAd(()=>
            {
                GameManager.getInstance().SetInterstitialAdsNextCD(defaultName);
                callback.Invoke();
            });
        }
        else
        {
            GameManager.getInstance().SendInterstitialAdsFail(adsTag);
            callback.Invoke();
        }

    }

    public void GameDie(float delay, string dieType)
    {
        StopProgressSkillBtn();
        DOTween.Sequence().AppendInterval(delay).SetUpdate(false).AppendCallback(PopDieLayer);
        LevelFailEvent(dieType);
        ccMapRoot_GameWorldMap.StopByHostDie();
    }

    void PopDieLayer()
    {
        DieLayer DieLayerObj = DieLayer.Create(
            ccUIRootTransform,
            new Action(RebornGame),
            new Action(RestartGameByDie)
            );
        DieLayerObj.doPanelClickedAction(PopupPanel.ShowAction.eNormalFade);
    }

    void RebornGame()
    {
        Vector3 diePosition = mHost.DiePosition;
        CarBody carBody = mHost.GetComponent<CarBody>();
        carBody.RemoveCarBodys();
        Destroy(mHost.gameObject);
        ccMapRoot_GameWorldMap.RemoveCar(mHost);
        AddCar(diePosition);
        InitHP();
        GameManager.getInstance().ResetGameData(false);
        mIsStandForReborn = true;
        ccdrag2Play_CanvasGroup.alpha = 1;
        ChargeFullSkillBtn();
    }

    void RestartGameByPause()
    {
        GameManager.getInstance().ResetGameData(true);
        LoadingScene.GotoScene("GameScene", "LoadingScene");
    }

    void RestartGameByDie()
    {
        CarStuffsHelper.ClearTrial();
        CarIndexHelper.ClearTrial();
        
        ShowInterstitial(GameManager.eAdsTag.inter_die, new Action(()=>
        {
            GameManager.getInstance().ResetGameData(true);
            LoadingScene.GotoScene("GameScene", "LoadingScene");
        }));
    }

    #region 玩家操作相关
    private void OnScreenTouchBegin(PointerEventData ped)
    {
        if (GameManager.getInstance().IsFinish || GameManager.getInstance().IsDie)
        {
            return;
        }
        mHost.StartDrive();
        PlayingGame();
        SetCameraDrive();
        OnSkillBtnTouchBegin();
        mLastTouchScreenPoint = ped.position;
        mBeginTouchScreenPoint = ped.position;
        mHost.targetX = mHost.transform.position.x;
        mHost.idlingDrive = false;
    }

    private void OnScreenDrag(PointerEventData ped)
    {
        if (GameManager.getInstance().IsFinish || GameManager.getInstance().IsDie)
        {
            return;
        }
        float offsetX = (ped.position.x - mLastTouchScreenPoint.x) * car_horizontal_move / Screen.width;
        mLastTouchScreenPoint = ped.position;
        mHost.targetX += offsetX;

        if (!IsDragSkillBtn)
        {
            Vector2 magnitude = mLastTouchScreenPoint - mBeginTouchScreenPoint;
            float sqrMagnitude = magnitude.sqrMagnitude;
            if (sqrMagnitude > 1500)
            {
                OnSkillBtnDrag();
            }
        }
    }

    private void OnScreenTouchEnd(PointerEventData ped)
    {
        if (GameManager.getInstance().IsFinish || GameManager.getInstance().IsDie)
        {
            return;
        }
        mHost.idlingDrive = true;
        SetCameraIdle();
        OnSkillBtnTouchEnd();
    }
    #endregion

    #region 摄像机移动
    void SetCameraNearView()
    {
        ccMainCameraTransform.DOKill(false);
        ccMainCameraTransform.DOLocalRotate(new Vector3(0.0f, 15.0f, -4f), 1.0f).SetEase(Ease.InOutSine);
        ccMainCameraTransform.DOLocalMove(new Vector3(-6f, 0.0f, -5f), 1.0f).SetEase(Ease.InOutSine).OnComplete(() =>
        {
            ccFollowCamera_FollowCamera.Target = null;
        });
    }
    void SetCameraFarView()
    {
        CameraSpeedFix = true;
        ccMainCameraTransform.DOKill(false);
        ccMainCameraTransform.DOLocalMove(new Vector3(0f, 0.0f, 0f), 1.0f).SetEase(Ease.InOutSine);
        ccMainCameraTransform.DOLocalRotate(new Vector3(0.0f, 0.0f, 0f), 1.0f).SetEase(Ease.InOutSine).OnComplete(() =>
        {
            CameraSpeedFix = false;
        });
    }
    public void SetCameraSprintView()
    {
        if (!mAccEffect)
        {
            mAccEffect = GameManager.getInstance().PlayITOEffect("suduxian", ccMainCameraTransform).GetComponent<ParticleSystem>();
        }
        mAccEffect.Play();
        CameraSpeedFix = true;
        DOTween.Kill("CameraSmooth", false);
        ccMainCameraTransform.DOLocalMove(new Vector3(0f, 0.0f, -6f), 1.0f).SetEase(Ease.InOutSine).SetId("CameraSmooth");
    }
    public void SetCameraRunningView()
    {
        if (mAccEffect)
        {
            mAccEffect.Stop();
        }
        DOTween.Kill("CameraSmooth", false);
        ccMainCameraTransform.DOLocalMove(new Vector3(0f, 0.0f, -2f), 1.0f).SetEase(Ease.InOutSine).SetId("CameraSmooth").OnComplete(() =>
        {
            CameraSpeedFix = false;
        });
    }
    void SetCameraDrive()
    {
        if (!CameraSpeedFix)
        {
            DOTween.Kill("CameraSmooth", false);
            ccMainCameraTransform.DOLocalMove(new Vector3(0f, 0.0f, -2f), 1.0f).SetEase(Ease.InOutSine).SetId("CameraSmooth");
        }
    }

    void SetCameraIdle()
    {
        if (!CameraSpeedFix)
        {
            DOTween.Kill("CameraSmooth", false);
            ccMainCameraTransform.DOLocalMove(new Vector3(0f, 0.0f, 0f), 1.0f).SetEase(Ease.InOutSine).SetId("CameraSmooth");
        }
    }
    #endregion

    #region 界面刷新
    public void RefreshCurrencyCount()
    {
        ccCashLabel_Text.text = KMHelper.KM(GameManager.getInstance().GetCashCount());
        ccDiamondLabel_Text.text = KMHelper.KM(GameManager.getInstance().GetDiamondCount());
    }

    public void RefreshCash(int c)
    {
        ccCashLabel_Text.text = KMHelper.KM(c);
    }
    public void RefreshDiamond(int d)
    {
        ccDiamondLabel_Text.text = KMHelper.KM(d);
    }
    #endregion

    #region 升级界面

    void AddUpgradeLayer()
    {
        mUpgradeLayer = UpgradeLayer.Create(this, ccHomeBottomTransform, mHost, new Action(WeaponLevelUpEffectCallback), OnClickMaxWeaponItem);
        mUpgradeLayer.doPanelClickedAction(PopupPanel.ShowAction.eNormalFade);
    }

    void WeaponLevelUpEffectCallback()
    {
        SampleSound2D.PlayEffect("1012");
        Transform theTransform = GameManager.getInstance().PlayITOEffect("levelup", mHost.transform.parent, 3.0f);
        theTransform.position = new Vector3(mHost.transform.position.x, 0.001f, mHost.transform.position.z);
        theTransform.localScale = Vector3.one * 0.94f;
    }

    void OnClickMaxWeaponItem(string type)
    {
        StoreTemplate storeTemplate = CarStuffsHelper.GetOpenButLock(type);
        if (storeTemplate != null)
        {
            NewWeaponLayer DieLayerObj = NewWeaponLayer.Create(
            ccTopLayerTransform,
            storeTemplate,
            new Action(() =>
            {
                OnCarSceneBtnClicked();
            }));
            DieLayerObj.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
        }
    }
    #endregion

    #region 关数
    void AddLevelMarkLayer()
    {
        LevelMarkLayer levelMarkLayer = LevelMarkLayer.Create(ccLevelMarkTransform);
    }
    #endregion

    #region 击杀列表
    void AddKillLayer()
    {
        m_KillLayer = KillLayer.Create(ccKillLayerTransform, ccMapRoot_GameWorldMap.AICount);
    }
    public void RefreshKillLayer(string vehicleType)
    {
        m_KillLayer.RefreshKillLayer(vehicleType);
    }
    #endregion

    #region 玩家AI伤害文字表现
    public void ShowDeduct(bool isHost, Vector3 pos, string t, float delay, bool isAdd = false)
    {
        Text tText = YHUtils.Instantiate("UI/Prefabs/GameScene/Deduct", ccGameLayerTransform).GetComponent<Text>();
        tText.transform.localPosition = GameManager.getInstance().GetUGUIPosition(ccGameLayer_RectTransform, pos) + new Vector2(0, 80);
        tText.text = t;
        tText.color = isAdd ? Color.green : isHost ? Color.red : Color.white;
        tText.transform.DOLocalMove(new Vector3(UnityEngine.Random.Range(-32, 32), UnityEngine.Random.Range(40, 60), 0), 0.3f).SetEase(Ease.OutSine).SetRelative();
        tText.DOFade(0, 0.15f).SetDelay(delay);
        Destroy(tText.gameObject, 0.5f);
    }
    #endregion

    #region 引导
    void RefreshCarSceneBtn()
    {
        ccCarSceneBtn.SetActive(GameManager.getInstance().TrialWeaponIndex <= 0 && !(GameManager.getInstance().TrialCarIndex > 0));
    }

    void OnCarSceneBtnClicked()
    {
        LoadingScene.GotoScene("CarScene", "LoadingScene");
    }
    #endregion

    #region 签到
    void OnSigninBtnClicked()
    {
        HideUIs();
        SigninPanel DieLayerObj = SigninPanel.Create(ccUIRootTransform, new Action(() =>
        {
            ShowUIs();
        }));
        DieLayerObj.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
    }
    #endregion

    #region 设置
    void OnHomeSettingBtnClicked()
    {
        HomeSetting DieLayerObj = HomeSetting.Create(ccUIRootTransform, new Action(()=>
            {
                GameManager.getInstance().IsFreeAll = true;
                PlayerPrefs.SetInt("cheatingState", 1);
                GameManager.getInstance().AddCashCount(99999, "Cheating");
                GameManager.getInstance().AddDiamondCount(99999, "Cheating");
                RefreshCurrencyCount();

                GameManager.getInstance().IsCheatingSelectLevel = true;
                RefreshCheatingSelectLevel();
            }));
        DieLayerObj.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
    }

    void OnGameSettingBtnClicked()
    {
        PauseGame();
        GameSetting DieLayerObj = GameSetting.Create(ccUIRootTransform, new Action(() =>
        {
            ResumeGame();
            RestartGameByPause();
        }), new Action(() =>
        {
            ResumeGame();
        }));
        DieLayerObj.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
    }

    void PauseGame()
    {
        TimeScaleWhenPause = Time.timeScale;
        Time.timeScale = 0;
    }
    void ResumeGame()
    {
        Time.timeScale = TimeScaleWhenPause;
    }
    #endregion

    #region 引导

    public void FinishTutorialLR()
    {
        TutorialHelper.SetLRState();
        ccTutorial1Transform.DOKill(false);
        ccTutorial1Transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack);
    }
    public void FinishTutorialT()
    {
        TutorialHelper.SetTState();
        GameManager.getInstance().SlowTime(0.15f, 2);
        ccTutorial1Transform.DOKill(false);
        ccTutorial1Transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack).OnComplete(() =>
        {
            ShowTutorialBoard("LR");
        });
    }
    public void FinishTutorialTrap()
    {
        TutorialHelper.SetTrapState();
        ccTutorial1Transform.DOKill(false);
        ccTutorial1Transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack);
    }

    #endregion
}
