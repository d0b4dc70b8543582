using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class CarScene : SceneBase
{		
		private void AddCar(bool dropAction)
		{  
				
				if (mCar)
				{
						ccCarRoot_GameWorldMap.RemoveCar(mCar);
						Object.Destroy(mCar.gameObject);
				}
				
				if (mCarDefault)
				{
						Object.Destroy(mCarDefault);
				}
				
				mHostTemplate = HostTemplate.Tem(string.Format("{0:D4}", mShowCarIndex));                                                  
				mCarTemplate = mHostTemplate.car;     
				RefreshCarUnlockInfo();
				
				if (IsUnlockCar)
					{  
						mTrueUseIndex = mShowCarIndex;
						CarIndexHelper.SetUsed(mTrueUseIndex);
				}
				else if (IsOpenCar)
				{
						GameManager.getInstance().mShowCarIndex = mShowCarIndex;
				}
				
				if (!IsOpenCar)
				{	
						if (dropAction)
						{
								SampleSound2D.PlayEffect("1009_b");
						}
						mCarDefault = YHUtils.Instantiate("Entities/Car/car_00", ccCarRootTransform);
						mCarDefault.transform.localPosition = new Vector3(0, 0.6f, 0);
						mCarDefault.transform.DOLocalMove(Vector3.zero, 0.6f).SetEase(Ease.OutBounce);
				}
				else
				{
						mCar = CarHost.Create(mHostTemplate, ccCarRoot_GameWorldMap);
						mCar.JustShow = true;         
						GameObject wheelColliders = YHUtils.FindGameObjectByName(mCar.CarWheels, "WheelColliders");
						WheelCollider wheelCollider = null;
						JointSpring spring;
						foreach (Transform t in wheelColliders.transform)
						{
								wheelCollider = t.GetComponent<WheelCollider>();
								spring = wheelCollider.suspensionSpring;
								spring.spring = 100000;
								spring.damper = 2500;
								wheelCollider.suspensionSpring = spring;
						}
				}
				
				ccNameLabel_Text.text = IsOpenCar ? StringTemplate.Tem(mHostTemplate.car.Name).text : "???";    
				
				if (dropAction)
				{
						if (mCar)
						{
								mCar.transform.localPosition = new Vector3(0, 0.5f, 0);
						}
						ccNameBgTransform.DOKill();
						ccNameBgTransform.localRotation = Quaternion.Euler(0, 0, 0);
						ccNameBgTransform.DOLocalRotate(new Vector3(360, 0, 0), 0.75f, RotateMode.FastBeyond360).SetEase(Ease.OutQuad);
				}
				
				ReinitAttributeLayer(dropAction);
				
				if (IsOpenCar)
				{
						if (dropAction)
						{
								SampleSound2D.PlayEffect("1009");
						}
						ccCylinder001_DOTweenAnimation.DOPause();
						ccCarRoot_DOTweenAnimation.DOPause();
						ccCarRootTransform.eulerAngles = Vector3.zero;
						DOTween.Kill("CarSceneDrop");
						DOTween.Sequence().SetId("CarSceneDrop").AppendInterval(0.75f).AppendCallback(delegate
						{
								ccCarRoot_DOTweenAnimation.DORestart();
								ccCylinder001_DOTweenAnimation.DOPlay();
						});
				}
				
				GameManager.getInstance().mShowCarIndex = 0;	
		}
		
		private void ReinitAttributeLayer(bool action)
		{
				if(action)
				{
						DOTween.Kill("AttributeLayerAction");
						DOTween.Sequence().SetId("AttributeLayerAction")
						.Append(ccAttributeLayer_RectTransform.DOAnchorPos(new Vector2(-225, -335), 0.25f).SetEase(Ease.OutSine))
						.AppendCallback(ReinitAttributeLayer)
						.Append(ccAttributeLayer_RectTransform.DOAnchorPos(new Vector2(0, -335), 0.25f).SetEase(Ease.OutSine));
				}
				else
				{
						ReinitAttributeLayer();
				}
		}
		
		private void ReinitAttributeLayer()
		{
				// Star
				int starCount = mHostTemplate.car.Star;
				GameObject starGameObject = null;
				for (int i = 0; i < 5; ++i)
				{
						starGameObject = YHUtils.FindGameObjectByName(ccStarLayer, string.Format("Star{0}", i + 1));
						starGameObject.SetActive(starCount > i);
				}
				// HP
				ccHPUpIcon.SetActive(false);
				EquipedHP = mCar.HP;
				
				ccHPCountLabel_Text.text = IsOpenCar ? EquipedHP.ToString() : "???";
				ccHPUpPro_Image.fillAmount = 0;
				ccHPCurPro_Image.fillAmount = (float)EquipedHP / (float)AttributeMaxHP;
				ccHPDownPro_Image.fillAmount = 0;
				
				// Power
				ccGSUpIcon.SetActive(false);
				EquipedPower = mCar.Power;
				ccGSCountLabel_Text.text = IsOpenCar ? EquipedPower.ToString() : "???";
				
				ccGSUpPro_Image.fillAmount = 0;
				ccGSCurPro_Image.fillAmount = (float)EquipedPower / (float)AttributeMaxPower;
				ccGSDownPro_Image.fillAmount = 0;
		}

		private void RefreshAttributeLayer()
		{
				// HP
				float newHP = mCar.HP;
				if (newHP > EquipedHP)
				{
						ccHPUpIcon.SetActive(true);
						ccHPUpIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "store_attribute_up");
						ccHPUpPro_Image.fillAmount = (float)newHP / (float)AttributeMaxHP;
						ccHPCurPro_Image.fillAmount = (float)EquipedHP / (float)AttributeMaxHP;
						ccHPDownPro_Image.fillAmount = 0;
				}
				else if (newHP < EquipedHP)
				{
						ccHPUpIcon.SetActive(true);
						ccHPUpIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "store_attribute_down");
						ccHPUpPro_Image.fillAmount = 0;
						ccHPCurPro_Image.fillAmount = (float)newHP / (float)AttributeMaxHP;
						ccHPDownPro_Image.fillAmount = (float)EquipedHP / (float)AttributeMaxHP;
				}
				else
				{
						ccHPUpIcon.SetActive(false);
						ccHPUpPro_Image.fillAmount = 0;
						ccHPCurPro_Image.fillAmount = (float)EquipedHP / (float)AttributeMaxHP;
						ccHPDownPro_Image.fillAmount = 0;
				}
				ccHPCountLabel_Text.text = newHP.ToString();
				
				// Power
				float newPower = mCar.Power;
				if (newPower > EquipedPower)
				{
						ccGSUpIcon.SetActive(true);
						ccGSUpIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "store_attribute_up");
						ccGSUpPro_Image.fillAmount = (float)newPower / (float)AttributeMaxPower;
						ccGSCurPro_Image.fillAmount = (float)EquipedPower / (float)AttributeMaxPower;
						ccGSDownPro_Image.fillAmount = 0;
				}
				else if (newPower < EquipedPower)
				{
						ccGSUpIcon.SetActive(true);
						ccGSUpIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "store_attribute_down");
						ccGSUpPro_Image.fillAmount = 0;
						ccGSCurPro_Image.fillAmount = (float)newPower / (float)AttributeMaxPower;
						ccGSDownPro_Image.fillAmount = (float)EquipedPower / (float)AttributeMaxPower;
				}
				else
				{
						ccGSUpIcon.SetActive(false);
						ccGSUpPro_Image.fillAmount = 0;
						ccGSCurPro_Image.fillAmount = (float)EquipedPower / (float)AttributeMaxPower;
						ccGSDownPro_Image.fillAmount = 0;
				}
				ccGSCountLabel_Text.text = newPower.ToString();
		}
		
		private float GetOffset(PointerEventData ped)
		{ 
				
				float offset = (ped.position.x - mLastTouchScreenPosX) * (ccCanvas_RectTransform.rect.width / Screen.width) * 0.003f;   
				float s = offset < 0 ? -1 : 1;
				float baseScale = 0.15f;
				float factor = 0.15f;       
				offset = Mathf.Abs(offset);
				if (offset > baseScale)     
				{       
						offset = baseScale + factor - factor / (1 + offset - baseScale);       
				}     
				return offset * s;
		}
		
		private void OnTouchScreenBegin(PointerEventData ped)                    
		{       
				mLastTouchScreenPosX = ped.position.x; 
				ccFullScreenEvent_UGUIEvent.onDrag-= OnDragScreen;
				ccFullScreenEvent_UGUIEvent.onPointerUp-= OnTouchScreenEnd;
				ccFullScreenEvent_UGUIEvent.onDrag += OnDragScreen;
				ccFullScreenEvent_UGUIEvent.onPointerUp += OnTouchScreenEnd;
		}
		
		private void OnDragScreen(PointerEventData ped)                   
		{       
				float offset = GetOffset(ped);
				
				ccCarRootTransform.DOKill();
				ccCarRootTransform.localPosition = CarRootPosition + new Vector3(0, 0, offset);           
				
				bool flag = Mathf.Abs(offset) > 0.2f && 
					(offset > 0 && mShowCarIndex > 1||
					offset < 0 && mShowCarIndex < mCount);
				if (flag)       
				{  
						ccFullScreenEvent_UGUIEvent.onDrag -= OnDragScreen;
						ccFullScreenEvent_UGUIEvent.onPointerUp -= OnTouchScreenEnd;
    				    
						GameApplication.Instance.TapticImpact(YHApplication.TapticImpactType.Medium); 
    			       
						mShowCarIndex += offset > 0 ? -1 : 1;
						ChangeCarPage();         
		   
				}   
		
		}
		
		private void OnTouchScreenEnd(PointerEventData ped)                      
		{
				ccCarRootTransform.DOKill();
				ccCarRootTransform.DOLocalMove(CarRootPosition, 0.3f).SetEase(Ease.OutBounce);  
		}
		
		private void ChangeCarPage()
		{		
				if (mShowCarIndex < 1)
				{
						mShowCarIndex = 1;
				}
				else if (mShowCarIndex > mCount)
				{
						mShowCarIndex = mCount;
				}

				RefreshCarPageLayer(true);   
				ccCarRootTransform.DOKill();
				ccCarRootTransform.localPosition = CarRootPosition;
				AddCar(true);
				
				FindDefaultSelectedItem(true);
				
		}
		
		public Transform GetUIRoot()
		{
				return ccUIRootTransform;
		}
		
		public void RefreshPanel()
		{
				RefreshCurrencyCount();
				foreach (WeaponItem item in FRItems)
				{
						item.RefreshItem();
				}
				foreach (WeaponItem item in LRItems)
				{
						item.RefreshItem();
				}
				foreach (WeaponItem item in TItems)
				{
						item.RefreshItem();
				}
		}
		
		private void LateUpdate()
		{
				if (UpdateComplete == false)
				{ 
						UpdateComplete = true;
						FindDefaultSelectedItem(false);
						SwitchPages(false);
				}
		}
		
		private void OnBackBtnClicked()
		{
				LoadingScene.GotoScene("GameScene", "LoadingScene");
		}
		
		
		public void RefreshCurrencyCount()
		{
				ccCashLabel_Text.text = KMHelper.KM(GameManager.getInstance().GetCashCount());
				ccDiamondLabel_Text.text = KMHelper.KM(GameManager.getInstance().GetDiamondCount());
		}
		
		/// <summary>
		/// Track
		/// </summary>
		
		private void EventTrial()
		{
				Dictionary<string, object> values = new Dictionary<string, object>();
				values["key"] = mHostTemplate.car.key;
				GameManager.getInstance().Track("UEvent_TrialCar", values, null);
		}
}
