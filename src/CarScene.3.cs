using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TelvoNexUtilities;
using TelvoNexServices;
using YHUtilitiesLib;
using Template;

//此场景显示车的信息，可供玩家自由选择车的配置（如：武器、子弹等）
public partial class CarScene : SceneBase
{
    int mCount;
    int mTrueUseIndex;//实际使用的编号
    int mShowCarIndex;//显示的编号
    List<Image> mCarPageIndexImages = new List<Image>();//底部页码
    GameObject LeftArrow;
    GameObject RightArrow;
    List<WeaponItem> FRItems = new List<WeaponItem>();
    List<WeaponItem> LRItems = new List<WeaponItem>();
    List<WeaponItem> TItems = new List<WeaponItem>();
    DOTweenAnimation mCylinder001_DOTweenAnimation = null; public DOTweenAnimation ccCylinder001_DOTweenAnimation { get { if (mCylinder001_DOTweenAnimation == null) { mCylinder001_DOTweenAnimation = ccCylinder001.GetComponent<DOTweenAnimation>(); } return mCylinder001_DOTweenAnimation; } }
    GameObject mMainCamera = null; public GameObject ccMainCamera { get { if (!mMainCamera) { mMainCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "MainCamera"); } return mMainCamera; } }
    Transform mMainCameraTransform = null; public Transform ccMainCameraTransform { get { if (!mMainCameraTransform) { mMainCameraTransform = ccMainCamera.transform; } return mMainCameraTransform; } }
    Transform mMainCamera_Transform = null; public Transform ccMainCamera_Transform { get { if (mMainCamera_Transform == null) { mMainCamera_Transform = ccMainCamera.GetComponent<Transform>(); } return mMainCamera_Transform; } }
    Camera mMainCamera_Camera = null; public Camera ccMainCamera_Camera { get { if (mMainCamera_Camera == null) { mMainCamera_Camera = ccMainCamera.GetComponent<Camera>(); } return mMainCamera_Camera; } }
    GameObject mCarRoot = null; public GameObject ccCarRoot { get { if (!mCarRoot) { mCarRoot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CarRoot"); } return mCarRoot; } }
    Transform mCarRootTransform = null; public Transform ccCarRootTransform { get { if (!mCarRootTransform) { mCarRootTransform = ccCarRoot.transform; } return mCarRootTransform; } }
    Transform mCarRoot_Transform = null; public Transform ccCarRoot_Transform { get { if (mCarRoot_Transform == null) { mCarRoot_Transform = ccCarRoot.GetComponent<Transform>(); } return mCarRoot_Transform; } }
    GameWorldMap mCarRoot_GameWorldMap = null; public GameWorldMap ccCarRoot_GameWorldMap { get { if (mCarRoot_GameWorldMap == null) { mCarRoot_GameWorldMap = ccCarRoot.GetComponent<GameWorldMap>(); } return mCarRoot_GameWorldMap; } }
    DOTweenAnimation mCarRoot_DOTweenAnimation = null; public DOTweenAnimation ccCarRoot_DOTweenAnimation { get { if (mCarRoot_DOTweenAnimation == null) { mCarRoot_DOTweenAnimation = ccCarRoot.GetComponent<DOTweenAnimation>(); } return mCarRoot_DOTweenAnimation; } }
    GameObject mParticlePos = null; public GameObject ccParticlePos { get { if (!mParticlePos) { mParticlePos = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ParticlePos"); } return mParticlePos; } }
    Transform mParticlePosTransform = null; public Transform ccParticlePosTransform { get { if (!mParticlePosTransform) { mParticlePosTransform = ccParticlePos.transform; } return mParticlePosTransform; } }
    Transform mParticlePos_Transform = null; public Transform ccParticlePos_Transform { get { if (mParticlePos_Transform == null) { mParticlePos_Transform = ccParticlePos.GetComponent<Transform>(); } return mParticlePos_Transform; } }
    GameObject mEventSystem = null; public GameObject ccEventSystem { get { if (!mEventSystem) { mEventSystem = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "EventSystem"); } return mEventSystem; } }
    Transform mEventSystemTransform = null; public Transform ccEventSystemTransform { get { if (!mEventSystemTransform) { mEventSystemTransform = ccEventSystem.transform; } return mEventSystemTransform; } }
    Transform mEventSystem_Transform = null; public Transform ccEventSystem_Transform { get { if (mEventSystem_Transform == null) { mEventSystem_Transform = ccEventSystem.GetComponent<Transform>(); } return mEventSystem_Transform; } }
    EventSystem mEventSystem_EventSystem = null; public EventSystem ccEventSystem_EventSystem { get { if (mEventSystem_EventSystem == null) { mEventSystem_EventSystem = ccEventSystem.GetComponent<EventSystem>(); } return mEventSystem_EventSystem; } }
    StandaloneInputModule mEventSystem_StandaloneInputModule = null; public StandaloneInputModule ccEventSystem_StandaloneInputModule { get { if (mEventSystem_StandaloneInputModule == null) { mEventSystem_StandaloneInputModule = ccEventSystem.GetComponent<StandaloneInputModule>(); } return mEventSystem_StandaloneInputModule; } }

    protected override void Awake()
    {
        base.Awake();
        GameManager.getInstance().SetCarScene(this);
        GameManager.getInstance().SetGameScene(null);
        SampleSound2D.StopAllEffect();
        SampleSound2D.PlayBackground("1001", 1f, 1f);//进来都播放界面1的背景音乐【车】
        Text[] textArr = GetComponentsInChildren<Text>();
        for (int i = 0; i < textArr.Length; i++)
        {
            if (textArr[i].name.StartsWith("@"))
            {
                textArr[i].text = StringTemplate.Tem(textArr[i].name).text;
            }
        }
        StateSavePosition = ccCylinder001Transform.localPosition;
        CarRootPosition = ccCarRootTransform.localPosition;
        AttributeMaxHP = GlobalTemplate.Tem("AttributeMaxHP").value;
        AttributeMaxPower = GlobalTemplate.Tem("AttributeMaxPower").value;
        mCount = (int)GlobalTemplate.Tem("CarCount").value;//车辆个数
        ccFullScreenEvent_UGUIEvent.onPointerDown += OnTouchScreenBegin;
        ccFRBtn_CustomButton.onClick += OnFRBtnClicked;
        ccLRBtn_CustomButton.onClick += OnLRBtnClicked;
        ccTBtn_CustomButton.onClick += OnTBtnClicked;
        ccBackBtn_CustomButton.onClick += OnBackBtnClicked;
        ccCDiamondBtn_CustomButton.onClick += OnCDiamondBtnClicked;
        ccCAdsBtn_CustomButton.onClick += onCAdsBtnClicked;
        ccCGotBtn_CustomButton.onClick += OnCGotBtnClicked;
        ccGSNameLabel_Text.text = StringTemplate.Tem("@2007").text;
        ccHPNameLabel_Text.text = StringTemplate.Tem("@2008").text;
        ccStarLabel_Text.text = StringTemplate.Tem("@2009").text;
        RefreshCurrencyCount();
        PageIndexCur = 1;//初始化、默认进来显示的是【1左右装备】界面
        PageIndexPre = 1;
        foreach (var method in ItemManager.Instance.wfrInfos)
            ccFRScrollView_ScrollRectSwapperGrid.Add(method, true);
        ccFRScrollView_ScrollRectSwapperGrid.onCreateCellItem += CreateFRItem;
        ccFRScrollView_ScrollRectSwapperGrid.ExcuteUpdate();
        foreach (var method in ItemManager.Instance.wlrInfos)
            ccLRScrollView_ScrollRectSwapperGrid.Add(method, true);
        ccLRScrollView_ScrollRectSwapperGrid.onCreateCellItem += CreateLRItem;
        ccLRScrollView_ScrollRectSwapperGrid.ExcuteUpdate();
        foreach (var method in ItemManager.Instance.wtInfos)
            ccTScrollView_ScrollRectSwapperGrid.Add(method, true);
        ccTScrollView_ScrollRectSwapperGrid.onCreateCellItem += CreateTItem;
        ccTScrollView_ScrollRectSwapperGrid.ExcuteUpdate();
        mTrueUseIndex = CarIndexHelper.GetUsed(false);
        if (GameManager.getInstance().NewOpenCarIndex > 0)
        {
            EnterByLocateCarIndex = GameManager.getInstance().NewOpenCarIndex;//买新车时，进入的车编号，非试用
            mShowCarIndex = EnterByLocateCarIndex;
            GameManager.getInstance().NewOpenCarIndex = 0;
        }
        else
            mShowCarIndex = mTrueUseIndex;
        if (GameManager.getInstance().NewWeaponTrial != null)
        {
            if (GameManager.getInstance().NewWeaponTrial.Slot == 0)
                PageIndexCur = 3;
            else if (GameManager.getInstance().NewWeaponTrial.Slot == 1)
                PageIndexCur = 1;
            else if (GameManager.getInstance().NewWeaponTrial.Slot == 2)
                PageIndexCur = 2;
            GameManager.getInstance().NewWeaponTrial = null;
        }
        InitCarPageLayer();
        RefreshCarPageLayer(false);
        AddCar(false);
        GameManager.getInstance().ShowBanner();
    }

    //初始化，构建箭头、页索引点、按钮
    void InitCarPageLayer()
    {
        LeftArrow = YHUtils.Instantiate("UI/Prefabs/CarScene/CarPageArrow", ccCarPageLayerTransform);
        LeftArrow.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "store_slide_left");
        LeftArrow.GetComponent<CustomButton>().onClick += OnLeftArrowClicked;
        Image tImg = null;
        for (int i = 0; i < mCount; i++)
        {
            tImg = YHUtils.Instantiate("UI/Prefabs/CarScene/CarPageIndex", ccCarPageLayerTransform).GetComponent<Image>();
            mCarPageIndexImages.Add(tImg);
        }
        RightArrow = YHUtils.Instantiate("UI/Prefabs/CarScene/CarPageArrow", ccCarPageLayerTransform);
        RightArrow.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "store_slide_right");
        RightArrow.GetComponent<CustomButton>().onClick += OnRightArrowClicked;
    }

    //初始化、重置、切换车辆时会调用
    void RefreshCarPageLayer(bool isManual)
    {
        for (int i = 0; i < mCarPageIndexImages.Count; i++)
        {
            YHUtils.FindGameObjectByName(mCarPageIndexImages[i].gameObject, "cover").SetActive(mShowCarIndex == i + 1);
        }
        LeftArrow.GetComponent<CanvasGroup>().alpha = mShowCarIndex > 1 ? 1 : 0;
        LeftArrow.GetComponent<Image>().raycastTarget = mShowCarIndex > 1;
        RightArrow.GetComponent<CanvasGroup>().alpha = mShowCarIndex < mCount ? 1 : 0;
        RightArrow.GetComponent<Image>().raycastTarget = mShowCarIndex < mCount;
        if (isManual && EnterByLocateCarIndex > 0)
        {
            EnterByLocateCarIndex = 0;
        }
    }

    void OnLeftArrowClicked()
    {
        mShowCarIndex--;
        ChangeCarPage();
    }

    void OnRightArrowClicked()
    {
        mShowCarIndex++;
        ChangeCarPage();
    }

    GameObject CreateFRItem()
    {
        WeaponItem item = WeaponItem.Create(this);
        item.SelecteCallback += OnWeaponItemSelected;//选择
        item.EquipCallback += OnWeaponItemEquiped;//装备
        item.LevelUpCallback += WeaponLevelUpCallback;//升级
        FRItems.Add(item);
        return item.gameObject;
    }

    GameObject CreateLRItem()
    {
        WeaponItem item = WeaponItem.Create(this);
        item.SelecteCallback += OnWeaponItemSelected;//选择
        item.EquipCallback += OnWeaponItemEquiped;//装备
        item.LevelUpCallback += WeaponLevelUpCallback;//升级
        LRItems.Add(item);
        return item.gameObject;
    }

    GameObject CreateTItem()
    {
        WeaponItem item = WeaponItem.Create(this);
        item.SelecteCallback += OnWeaponItemSelected;//选择
        item.EquipCallback += OnWeaponItemEquiped;//装备
        item.LevelUpCallback += WeaponLevelUpCallback;//升级
        TItems.Add(item);
        return item.gameObject;
    }

    //显示武器标记
    void RefreshFlag(WeaponItem item, string name)
    {
        var flagObj = YHUtils.FindGameObjectByName(ccTopLayer, string.Format("{0}Flag", name));
        var sIcon = YHUtils.FindGameObjectByName(flagObj, "Icon");
        var sDefaultIcon = YHUtils.FindGameObjectByName(flagObj, "DefaultIcon");
        bool showDefault = (!item || !IsUnlockCar);
        sDefaultIcon.SetActive(showDefault);
        sIcon.SetActive(!showDefault);
        if (!showDefault)
        {
            sIcon.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icons, item.IconName);//显示武器图标
        }
    }

    //默认装备
    void FindDefaultSelectedItem(bool refreshAll)
    {
        if (refreshAll)
        {
            //换车的时候会调用
            //取消选中状态
            if (CurSelectFRItem) CurSelectFRItem.SetSelected(false);
            if (CurSelectLRItem) CurSelectLRItem.SetSelected(false);
            if (CurSelectTItem) CurSelectTItem.SetSelected(false);
            CurSelectFRItem = null;
            CurSelectLRItem = null;
            CurSelectTItem = null;
            CurEquipFRItem = null;
            CurEquipLRItem = null;
            CurEquipTItem = null;
        }
        for (int i = 0; i < FRItems.Count; i++)
        {
            if (refreshAll)
            {
                FRItems[i].RefreshItem();
            }
            if (FRItems[i].IsEquip)
            {
                CurSelectFRItem = FRItems[i];
                CurEquipFRItem = FRItems[i];
                CurSelectFRItem.SetSelected(true);
                CurSelectFRItem.RefreshItem();
            }
        }
        for (int i = 0; i < LRItems.Count; i++)
        {
            if (refreshAll)
            {
                LRItems[i].RefreshItem();
            }
            if (LRItems[i].IsEquip)
            {
                CurSelectLRItem = LRItems[i];
                CurEquipLRItem = LRItems[i];
                CurSelectLRItem.SetSelected(true);
                CurSelectLRItem.RefreshItem();
            }
        }
        for (int i = 0; i < TItems.Count; i++)
        {
            if (refreshAll)
            {
                TItems[i].RefreshItem();
            }
            if (TItems[i].IsEquip)
            {
                CurSelectTItem = TItems[i];
                CurEquipTItem = TItems[i];
                CurSelectTItem.SetSelected(true);
                CurSelectTItem.RefreshItem();
            }
        }
        RefreshFlag(CurEquipFRItem, CurEquipFRItem ? CurEquipFRItem.mType : "FR");
        RefreshFlag(CurEquipLRItem, CurEquipLRItem ? CurEquipLRItem.mType : "LR");
        RefreshFlag(CurEquipTItem, CurEquipTItem ? CurEquipTItem.mType : "T");
    }

    //选中一个武器(回调)
    void OnWeaponItemSelected(WeaponItem item, string type, bool needSound)
    {
        if (type == "FR")
        {
            if (needSound)
            {
                SampleSound2D.PlayEffect("1011");
            }
            if (CurSelectFRItem)
            {
                CurSelectFRItem.SetSelected(false);
                CurSelectFRItem.RefreshItem();
                CurSelectFRItem = item;
                CurSelectFRItem.SetSelected(true);
                CurSelectFRItem.RefreshItem();
            }
            else
            {
                CurSelectFRItem = item;
                CurSelectFRItem.SetSelected(true);
                CurSelectFRItem.RefreshItem();
            }
            mCar.RefreshWeapon(CurSelectFRItem.mIndex, CurSelectFRItem.mType);//刷新武器
        }
        else if (type == "LR")
        {
            if (needSound)
            {
                SampleSound2D.PlayEffect("1011");
            }
            if (CurSelectLRItem)
            {
                CurSelectLRItem.SetSelected(false);
                CurSelectLRItem.RefreshItem();
                CurSelectLRItem = item;
                CurSelectLRItem.SetSelected(true);
                CurSelectLRItem.RefreshItem();
            }
            else
            {
                CurSelectLRItem = item;
                CurSelectLRItem.SetSelected(true);
                CurSelectLRItem.RefreshItem();
            }
            mCar.RefreshWeapon(CurSelectLRItem.mIndex, CurSelectLRItem.mType);//刷新武器
        }
        else if (type == "T")
        {
            if (needSound)
            {
                SampleSound2D.PlayEffect("1011");
            }
            if (CurSelectTItem)
            {
                CurSelectTItem.SetSelected(false);
                CurSelectTItem.RefreshItem();
                CurSelectTItem = item;
                CurSelectTItem.SetSelected(true);
                CurSelectTItem.RefreshItem();
            }
            else
            {
                CurSelectTItem = item;
                CurSelectTItem.SetSelected(true);
                CurSelectTItem.RefreshItem();
            }
            mCar.RefreshWeapon(CurSelectTItem.mIndex, CurSelectTItem.mType);//刷新武器
        }
        RefreshAttributeLayer();
    }

    //装备武器(回调)
    void OnWeaponItemEquiped(WeaponItem item, string type, bool needSound)
    {
        if (needSound)
        {
            SampleSound2D.PlayEffect("1011_b");
        }
        if (type == "FR")
        {
            CarStuffsHelper.SetUsedFR(item.mIndex);
            if (CurEquipFRItem) CurEquipFRItem.RefreshItem();
            CurEquipFRItem = item;
            CurEquipFRItem.RefreshItem();
            RefreshFlag(CurEquipFRItem, CurEquipFRItem.mType);
        }
        else if (type == "LR")
        {
            CarStuffsHelper.SetUsedLR(item.mIndex);
            if (CurEquipLRItem) CurEquipLRItem.RefreshItem();
            CurEquipLRItem = item;
            CurEquipLRItem.RefreshItem();
            RefreshFlag(CurEquipLRItem, CurEquipLRItem.mType);
        }
        else if (type == "T")
        {
            CarStuffsHelper.SetUsedT(item.mIndex);
            if (CurEquipTItem) CurEquipTItem.RefreshItem();
            CurEquipTItem = item;
            CurEquipTItem.RefreshItem();
            RefreshFlag(CurEquipTItem, CurEquipTItem.mType);
        }
        ItemsButtonShowTrack();
        ReinitAttributeLayer(false);
        if (needSound)
        {
            SampleSound2D.PlayEffect("1011");
        }
    }

    void OnFRBtnClicked()
    {
        if (PageIndexCur != 3)
        {
            SampleSound2D.PlayEffect("1010_c");
            PageIndexPre = PageIndexCur;
            PageIndexCur = 3;
            SwitchPages(true);
        }
    }

    void OnLRBtnClicked()
    {
        if (PageIndexCur != 1)
        {
            SampleSound2D.PlayEffect("1010");
            PageIndexPre = PageIndexCur;
            PageIndexCur = 1;
            SwitchPages(true);
        }
    }

    void OnTBtnClicked()
    {
        if (PageIndexCur != 2)
        {
            SampleSound2D.PlayEffect("1010_b");
            PageIndexPre = PageIndexCur;
            PageIndexCur = 2;
            SwitchPages(true);
        }
    }

    //装备提升等级(回调)
    void WeaponLevelUpCallback(WeaponItem item, string type, bool needSound)
    {
        if (type == "FR")
        {
            mCar.AddWeaponLevelFront();
            mCar.AddWeaponLevelRear();
        }
        else if (type == "LR")
        {
            mCar.AddWeaponLevelLeft();
            mCar.AddWeaponLevelRight();
        }
        else if (type == "T")
        {
            mCar.AddWeaponLevelTop();
        }
        ReinitAttributeLayer(false);
        if (needSound)
        {
            SampleSound2D.PlayEffect("1012");
        }
        GameManager.getInstance().PlayITOEffect("levelup", ccParticlePosTransform, 3f);
    }

    void SwitchPages(bool needSound)
    {
        ccFRBtn_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, PageIndexCur == 3 ? "store_select_1" : "store_select_2");
        ccFRBtn_Image.SetNativeSize();
        ccLRBtn_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, PageIndexCur == 1 ? "store_select_1" : "store_select_2");
        ccLRBtn_Image.SetNativeSize();
        ccTBtn_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, PageIndexCur == 2 ? "store_select_1" : "store_select_2");
        ccTBtn_Image.SetNativeSize();
        ccFRScrollLayer.SetActive(PageIndexCur == 3);
        ccLRScrollLayer.SetActive(PageIndexCur == 1);
        ccTScrollLayer.SetActive(PageIndexCur == 2);
        if (needSound)
        {
            SampleSound2D.PlayEffect("1010");
        }
        if (PageIndexCur != PageIndexPre && ResetSelectedItemToEquipItem)
        {
            //切换界面的时候保证装备始终处于被选中状态
            Debug.Log(PageIndexPre);
            if (PageIndexPre == 3 && CurEquipFRItem)
            {
                OnWeaponItemSelected(CurEquipFRItem, "FR", false);
            }
            else if (PageIndexPre == 1 && CurEquipLRItem)
            {
                OnWeaponItemSelected(CurEquipLRItem, "LR", false);
            }
            else if (PageIndexPre == 2 && CurEquipTItem)
            {
                OnWeaponItemSelected(CurEquipTItem, "T", false);
            }
        }
        ItemsButtonShowTrack();
    }

    //购物车按钮显示埋点
    void ItemsButtonShowTrack()
    {
        if (PageIndexCur == 3 && CurEquipFRItem)
        {
            CurEquipFRItem.SendButtonShow();
        }
        else if (PageIndexCur == 1 && CurEquipLRItem)
        {
            CurEquipLRItem.SendButtonShow();
        }
        else if (PageIndexCur == 2 && CurEquipTItem)
        {
            CurEquipTItem.SendButtonShow();
        }
    }

    //刷新解锁信息
    void RefreshCarUnlockInfo()
    {
        IsOpenCar = CarUnlockHelper.GetIsOpen(mCarTemplate);
        IsUnlockCar = (CarUnlockHelper.GetIsUnlock(mCarTemplate) && IsOpenCar);
        if (IsUnlockCar)
        {
            ccPageBtnLayer.SetActive(true);
            ccWeaponLayer.SetActive(true);
            ccCUnlockLevel.SetActive(false);
            ccCUnlockAds.SetActive(false);
        }
        else
        {
            ccPageBtnLayer.SetActive(false);
            ccWeaponLayer.SetActive(false);
            ccCUnlockLevel.SetActive(!IsOpenCar);
            ccCUnlockAds.SetActive(IsOpenCar);
            if (!IsOpenCar)
            {
                ccCUnlockLevelLabel_Text.text = string.Format(StringTemplate.Tem("@2013").text, mCarTemplate.OpenLevel);
            }
            else
            {
                AdsNeedCount = mCarTemplate.UnlockAds;
                AdsGotCount = CarUnlockHelper.GetAdsCount();
                if (AdsGotCount >= AdsNeedCount)
                {
                    ccCGotBtn.SetActive(true);
                    ccCDiamondBtn.SetActive(false);
                    ccCAdsBtn.SetActive(false);
                    ccGotLabel.SetActive(true);
                    ccGotLabel_Text.text = StringTemplate.Tem("@2015").text;
                    ccCUnlockAdsLabel.SetActive(false);
                    ccCGotBtnLabel_Text.text = StringTemplate.Tem("@2017").text;
                    ccTrialLabel_Text.text = StringTemplate.Tem("@2018").text;
                }
                else
                {
                    ccCGotBtn.SetActive(false);
                    ccCDiamondBtn.SetActive(true);
                    ccCAdsBtn.SetActive(true);
                    ccCAdsBtn_CustomButton.StartTrackState();
                    ccGotLabel.SetActive(false);
                    ccCUnlockAdsLabel.SetActive(true);
                    ccCUnlockAdsLabel_Text.text = string.Format(StringTemplate.Tem("@2014").text, AdsNeedCount - AdsGotCount);
                    int ads_price = (int)GlobalTemplate.Tem("AdsPrice").value;
                    DiamondCost = ads_price * (AdsNeedCount - AdsGotCount);
                    ccCDiamondBtnLabel_Text.text = DiamondCost.ToString();
                    ccCAdsBtnLabel_Text.text = string.Format(StringTemplate.Tem("@2016").text, AdsGotCount, AdsNeedCount);
                }
            }
        }
    }

    //买车
    void OnCDiamondBtnClicked()
    {
        int diamondCount = GameManager.getInstance().GetDiamondCount();
        if (diamondCount >= DiamondCost)
        {
            if (EnterByLocateCarIndex > 0)
            {
                mTrueUseIndex = EnterByLocateCarIndex;
                EnterByLocateCarIndex = 0;
            }
            GameManager.getInstance().AddDiamondCount(-DiamondCost, "BuyCar");
            UnlockCarByDiamond = true;
            OnCGotBtnClicked();
            RefreshPanel();
        }
        else
        {
            Tips.Show(StringTemplate.Tem("@10003").text);
        }
    }

    //看广告
    void onCAdsBtnClicked()
    {
        //广告
        var adsTag = GameManager.eAdsTag.ad_reward_game_gotAdsCount;
        GameManager.getInstance().TrackAdButtonClick(adsTag);
        bool bReward = GameManager.getInstance().GetCanRewardAds(adsTag);
        if (GameApplication.Instance.IsIncentivizedAdAvailable() && bReward)
        {
            GameManager.getInstance().TrackAdShow(adsTag);
            GameApplication.Instance.ShowIncentivizedAd((bool success) =>
            {
                if (success)
                {
                    GameManager.getInstance().TrackAdShowEnd(adsTag, "success");
                    CarUnlockHelper.AddAdsCount();
                    int trialCarIndex = mShowCarIndex;
                    if (EnterByLocateCarIndex > 0)
                    {
                        trialCarIndex = EnterByLocateCarIndex;
                        EnterByLocateCarIndex = 0;
                    }
                    EventTrial();
                    GameManager.getInstance().TrialCarIndex = trialCarIndex;
                    LoadingScene.GotoScene("GameScene", "LoadingScene");
                }
                else
                {
                    GameManager.getInstance().TrackAdShowEnd(adsTag, "interrupt");
                    Tips.Show(StringTemplate.Tem("@10002").text);
                }
            }, 5f);
        }
        else
        {
            GameManager.getInstance().TrackAdShowEnd(adsTag, "failed");
            Tips.Show(StringTemplate.Tem("@10001").text);
        }
    }

    //解锁
    void OnCGotBtnClicked()
    {
        SampleSound2D.PlayEffect("1006");
        CarUnlockHelper.SetIsUnlock(mCarTemplate);
        if (UnlockCarByDiamond)
        {
            CarUnlockHelper.SetAdsCount(0);
            UnlockCarByDiamond = false;
            GameManager.getInstance().TrackItemsUnlock("buy", mCarTemplate.key, DiamondCost);
        }
        else
        {
            CarUnlockHelper.SetAdsCount(AdsGotCount - AdsNeedCount);
            GameManager.getInstance().TrackItemsUnlock("exchange", mCarTemplate.key, 0);
        }
        RefreshCarUnlockInfo();
        mTrueUseIndex = mShowCarIndex;
        CarIndexHelper.SetUsed(mTrueUseIndex);
        FindDefaultSelectedItem(true);
    }
}
