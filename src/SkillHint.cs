/*
 * Shows an aim marker over a car: Create spawns the marker under the game UI layer and binds it to
 * the car, Show and Hide switch it on and off, and Update moves it every frame to the car's world
 * position converted to UI coordinates while it is shown.
 */
using UnityEngine;

public class SkillHint : MonoBehaviour
{
    private Car mCar;
    private RectTransform ParentRT;
    public bool isShow;

    public SkillHint()
    {
    }

    public static SkillHint Create(Car car)
    {
        SkillHint sh = YHUtils.Instantiate("Effect/UIeffect/aim", GameManager.getInstance().GetGameScene().ccGameLayerTransform).AddComponent<SkillHint>();
        sh.mCar = car;
        sh.ParentRT = GameManager.getInstance().GetGameScene().ccGameLayer_RectTransform;

        return sh;
    }

    /// <summary>
    /// Show and Hide keep isShow and the object's active state together, and repeated calls do
    /// nothing.
    /// </summary>
    public void Show()
    {
        if (!isShow)
        {
            isShow = true;
            gameObject.SetActive(isShow);
        }
    }
    public void Hide()
    {
        if (isShow)
        {
            isShow = false;
            gameObject.SetActive(isShow);
        }
    }
    private void Update()
    {
        if (isShow)
        {
            transform.localPosition = GameManager.getInstance().GetUGUIPosition(ParentRT, mCar.transform.position);
        }
    }
}
